// Stand-in for the Google Analytics plug-in (GoogleAnalyticsV4, AppViewHitBuilder): each hit is printed.
using System;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public void LogScreen(AppViewHitBuilder builder)
    {
        Console.WriteLine("[analytics] screen " + builder.screenName);
    }

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        Console.WriteLine("[analytics] event " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
    }
}

public class AppViewHitBuilder
{
    internal string screenName;

    public AppViewHitBuilder SetScreenName(string screenName)
    {
        this.screenName = screenName;
        return this;
    }
}
