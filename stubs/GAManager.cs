// Stand-in for the analytics service: logs each event instead of sending it.
using UnityEngine;

public class GAManager : MonoBehaviour
{
    public void LogDesignEvent(string eventName)
    {
        Debug.Log("Analytics: design event " + eventName);
    }

    public void LogBusinessEvent(int amount, string currency, string itemId, string cartType, string receipt)
    {
        Debug.Log("Analytics: business event " + itemId + " for " + amount + " " + currency);
    }
}
