using UnityEngine;

/// <summary>
/// Logs to Google Analytics the name of the current screen or window
/// </summary>
public class GALogScreen : MonoBehaviour {

	/// <summary>
	/// The name of the screen or window
	/// </summary>
	public string screenName;

	private void Start () {
		// The delay gives the analytics instance time to appear; without one GA skips the log.
		Invoke("doLogScreen", 0.5f);
	}
	
    private void doLogScreen()
    {
        GA.LogScreen(screenName);
    }
}
