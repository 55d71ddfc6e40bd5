using UnityEngine;

/// <summary>
/// Starts Google Analytics (GA) and initializes its variables, then self-destruct
/// </summary>
public class StartGoogleAnalytics : MonoBehaviour {

	/// <summary>
	/// A GoogleAnalyticsV4 instance
	/// </summary>
	public GoogleAnalyticsV4 googleAnalyticsPrefab;
	/// <summary>
	/// Reference of the current instance; singleton
	/// </summary>
	private GoogleAnalyticsV4 ga;
	
	public bool dryRubOnEditor = true;

	private void Start () {
		
		if (GoogleAnalyticsV4.getInstance() == null) {
			
			StartGoogleAnalyticsNow();
		}
		
		// Destroyed in every case; only the instantiated prefab is kept.
		Destroy(this.gameObject);
	}
	
	/// <summary>
	/// Creates an instance of GoogleAnalyticsV4 if it not already exists
	/// </summary>
	private void StartGoogleAnalyticsNow() {
		ga = GameObject.Instantiate(googleAnalyticsPrefab) as GoogleAnalyticsV4;
		
		// An instance already registered here means the prefab set itself up in Awake, before the
		// codes below were assigned.
		if (GoogleAnalyticsV4.getInstance() != null) {
			Debug.Log ("ERROR: Awake() method should be renamed to Start() in GoogleAnalyticsV4.cs!!!");
		}

        // The same tracking code serves Android, iOS and other platforms.
        ga.androidTrackingCode = AppInfo.CurrentAppInfo.googleAnalyticsTrackingCode;
		

        ga.IOSTrackingCode = AppInfo.CurrentAppInfo.googleAnalyticsTrackingCode;

        ga.otherTrackingCode = AppInfo.CurrentAppInfo.googleAnalyticsTrackingCode;

		ga.productName = AppInfo.CurrentAppInfo.appNameExt; 
		
		ga.bundleIdentifier = AppInfo.CurrentAppInfo.bundleId; 

		ga.bundleVersion = AppVersion.Version;
		
	}
}
