/*
 * Sends a click on this object back to the main menu level.
 */
using UnityEngine;

public class BackToMenuOnClick : MonoBehaviour {
	
	void OnClick() {
        Levels.SelectLevel(Levels.mainMenu);
	}
}
