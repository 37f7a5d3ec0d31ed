// Stand-in for the ad service: logs each request and never serves an ad.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public void RequestAd()
    {
        Debug.Log("Ads: ad requested, none served");
    }
}
