using UnityEngine;
using UnityEngine.UI;

public class DenScript : MonoBehaviour
{
    // Set in the scene for a den that the pride owns from the start.
    public bool OwnDen;
    public int DenNumber;
    public Text StatsText;

    // A den captured in saved progress (Constants.DenCaptured, filled by UserPrefs.Load) is owned.
    public void Call_At_Start()
    {
        if (Constants.DenCaptured[DenNumber])
        {
            OwnDen = true;
        }
    }

    public void DisplayStats()
    {
        StatsText.text = gameObject.name + (OwnDen ? " : Owned" : " : Not Owned");
    }
}
