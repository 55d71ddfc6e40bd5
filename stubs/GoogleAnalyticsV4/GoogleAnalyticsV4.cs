// Stand-in for the Google Analytics plug-in: the instance registers itself in Start and lives on
// across levels; each hit is logged with the tracking code. Nothing is sent anywhere.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public string androidTrackingCode;
    public string IOSTrackingCode;
    public string otherTrackingCode;
    public string productName;
    public string bundleIdentifier;
    public string bundleVersion;

    private static GoogleAnalyticsV4 instance;

    public static GoogleAnalyticsV4 getInstance() { return instance; }

    void Start()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
        Debug.Log("GA started: " + productName + " " + bundleIdentifier + " " + bundleVersion + " [" + androidTrackingCode + "]");
    }

    /// <summary>
    /// Every hit is tagged with androidTrackingCode on any platform; the real plug-in uses the
    /// Android, iOS or other code depending on the platform it runs on.
    /// </summary>
    private void Hit(string hit) { Debug.Log("GA hit [" + androidTrackingCode + "] " + hit); }

    public void LogScreen(string title) { Hit("screen: " + title); }
    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value) { Hit("event: " + eventCategory + "/" + eventAction + "/" + eventLabel + "/" + value); }
    public void LogException(string exceptionDescription, bool isFatal) { Hit("exception: " + exceptionDescription + (isFatal ? " (fatal)" : "")); }
    public void LogTiming(string timingCategory, long timingInterval, string timingName, string timingLabel) { Hit("timing: " + timingCategory + "/" + timingInterval + "/" + timingName + "/" + timingLabel); }
    public void LogSocial(string socialNetwork, string socialAction, string socialTarget) { Hit("social: " + socialNetwork + "/" + socialAction + "/" + socialTarget); }
}
