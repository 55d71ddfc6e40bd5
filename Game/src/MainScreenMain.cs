using UnityEngine;

/// <summary>
/// Empty scene script with no behavior.
/// </summary>
public class MainScreenMain : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
}
