// Stand-ins for the phone's ad and analytics SDKs behind SDKManager. The ad SDK plays each rewarded
// video to its end at once and hands the reward back; the analytics SDK prints each event.
using System;
using UnityEngine;

public static class RewardedVideoAd
{
    public static void Show(Action onWatched)
    {
        Debug.Log("ad: rewarded video played to its end");
        onWatched();
    }
}

public static class Analytics
{
    public static void Event(string eventId, string value)
    {
        Debug.Log("analytics: event " + eventId + " = " + value);
    }
}
