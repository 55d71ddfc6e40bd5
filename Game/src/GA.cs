/*
 * A static facade over the GoogleAnalyticsV4 instance. Every log method fetches the instance again
 * and does nothing when none exists, so calls made before analytics starts are dropped.
 */
using UnityEngine;


/*
 * Acts as a Unified Access Point to GA for the scripts
 * This class acts on the current GoogleAnalyticsV4 instance
*/
public static class GA  {
	private static GoogleAnalyticsV4 ga;
	
	private static bool CheckInstance() {
		ga = GoogleAnalyticsV4.getInstance();
		return ga != null;
	}
	
	public static void LogScreen(string title) {
		Debug.Log ("GA.LogScreen: " + title);
		// The Unity log line is written even when no analytics instance exists.
		if( CheckInstance() ) { 
			ga.LogScreen(title);
		}
	}
	
	public static void LogEvent( string eventCategory, string eventAction, string eventLabel, long  value) {
		if( CheckInstance() ) {
			ga.LogEvent(eventCategory, eventAction, eventLabel, value);
		}
	}

	public static void LogException(string exceptionDescription, bool isFatal){
		if( CheckInstance() ) {
			ga.LogException(exceptionDescription, isFatal);
		}
	}

	public static void LogTiming(string timingCategory, long timingInterval, string timingName, string timingLabel ) {
		if( CheckInstance() ) {
			ga.LogTiming(timingCategory, timingInterval, timingName, timingLabel);
		}
	}

	//for social interactions
	public static void LogSocial( string socialNetwork, string socialAction, string socialTarget) {
		if( CheckInstance() ) {
			ga.LogSocial(socialNetwork, socialAction, socialTarget);
		}
	}

	public static string GetGooglePlayParamString(string content_LinkName = "") {
		// The campaign fields are percent-encoded, %3D for = and %26 for &, so the whole set
		// travels as the value of the single referrer parameter. With AppNameExt Nature and no
		// content name, the medium part reads %26utm_medium%3DNature.
		string result = "&referrer=utm_source%3Dtorvotor-app";
		result += "%26utm_medium%3D" + AppInfo.AppNameExt;
		if (!string.IsNullOrEmpty(content_LinkName))
			result += "%26utm_content%3D" + content_LinkName;
		return result;
	}
}
