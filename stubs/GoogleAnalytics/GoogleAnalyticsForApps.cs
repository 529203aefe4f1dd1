// Stand-in for the Google Analytics measurement client (GoogleAnalyticsForApps): it logs each hit
// and sends nothing.
using UnityEngine;

public class GoogleAnalyticsForApps
{
    readonly string profileId;
    readonly string appName;
    readonly string appVersion;

    public GoogleAnalyticsForApps(string profileId, string appName, string appVersion, MonoBehaviour owner)
    {
        this.profileId = profileId;
        this.appName = appName;
        this.appVersion = appVersion;
    }

    public void TrackAppview(string screen) { Debug.Log("[analytics] view " + screen); }
    public void TrackSession(bool start) { Debug.Log("[analytics] session " + (start ? "start" : "end")); }
    public void TrackEvent(string category, string label, string action, int value)
    {
        Debug.Log("[analytics] event " + category + " " + label + " " + action + " " + value);
    }
}
