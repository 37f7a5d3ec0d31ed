// Stand-in for the Advanced Night Vision asset-store plug-in: the night-vision camera effect,
// of which the game only switches enabled on and off. Nothing is rendered.
using UnityEngine;

namespace AdvancedNightVision
{
    public class DemoAdvancedNightVision : MonoBehaviour { }
}
