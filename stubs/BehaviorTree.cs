// Stand-in for the Behavior Designer asset-store plug-in: the partner AI, of which the game only
// switches enabled on and off. No behaviour runs.
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    public class BehaviorTree : MonoBehaviour { }
}
