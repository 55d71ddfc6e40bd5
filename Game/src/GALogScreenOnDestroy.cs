using UnityEngine;

/// <summary>
/// Logs to Google Analytics the name of the current screen or window
/// </summary>
public class GALogScreenOnDestroy : MonoBehaviour {

	/// <summary>
	/// The name of the screen or window
	/// </summary>
	public string screenName;

	/// <summary>
	/// Logs when this object is destroyed; skipped if no analytics instance exists.
	/// </summary>
	private void OnDestroy () {
		doLogScreen();
	}
	
    private void doLogScreen()
    {
        GA.LogScreen(screenName);
    }
}
