// Stand-in for the UniStorm asset-store plug-in: the weather and time-of-day system, of which the
// game reads the hour it started at (realStartTime) and advances its clock (startTime).
using UnityEngine;

public class UniStormMobileWeatherSystem_C : MonoBehaviour
{
    public float startTime;
    public float realStartTime;
}
