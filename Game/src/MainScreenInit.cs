/*
 * Sets up the main menu screen: restores the camera x position that an earlier screen saved in
 * Params, constrains the draggable camera a frame later, and makes the language button respond to
 * a normal click or a 3-second long click according to a stored preference. The About and language
 * handlers save the current camera x before switching level, so coming back restores the scroll
 * position. On Android and WP8, one Escape press arms the exit and a second press quits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainScreenInit : MonoBehaviour {

	public UIGrid itemGrid;
    public MyButton hintMessageSun;
    public MyButton buttonLanguage;

	private MyDraggableCamera cam;
	private UIRoot mRoot;

    private float startTime = -1f;

	// Use this for initialization
	void Start () {
        Debug.Log("*** MainScreenInit.Start() ***");

        Resources.UnloadUnusedAssets();

		cam = GetComponent<MyDraggableCamera>();

		mRoot = NGUITools.FindInParents<UIRoot>(gameObject);

		float posX = Params.Get<float>("CameraPosX");
		// Zero is read as nothing saved, so a camera stored at exactly x = 0 is left where the
		// scene placed it.
		if(posX != 0) {
			Debug.Log("*** GetComponent<Camera>().transform.localPosition = " + posX);
			GetComponent<Camera>().transform.localPosition = new Vector3(posX, GetComponent<Camera>().transform.position.y,
				GetComponent<Camera>().transform.position.z);
		}

		StartCoroutine(ConstrainToBounds());

        bool isLongTapToChangeLanguage = PlayerPrefs.GetInt("LongTapToChangeLanguage", 0) > 0;
		SetLongTapToChangeLanguage(isLongTapToChangeLanguage);
	}

    private void SetLongTapToChangeLanguage(bool on) {
        Debug.Log("SetLongTapToChangeLanguage(" + on + ")");
        if (buttonLanguage) {
            if (on) {
                buttonLanguage.longClickSecs = 3f;
                buttonLanguage.functionName = string.Empty;
                buttonLanguage.functionNameLongClick = "OnButtonLanguageClick";
            } else {
                buttonLanguage.longClickSecs = 0f;
                buttonLanguage.functionName = "OnButtonLanguageClick";
            }
        } else {
            Debug.LogError("SetLongTapToChangeLanguage() buttonLanguage == null");
        }
    }

	private IEnumerator ConstrainToBounds() {
        Debug.Log("IEnumerator ConstrainToBounds()");
		yield return 0;
		cam.ConstrainToBounds(true);
	}

	void LateUpdate () {
		if(Application.platform == RuntimePlatform.Android ||
            Application.platform == RuntimePlatform.WP8Player) {

            // startTime above zero means Escape was pressed once. After 0.5 s, as judged by
            // Utils.IsTimeoutReached, it resets to -1 and the hint button is shown for 1.8 s.
            if (startTime > 0f && Utils.IsTimeoutReached(ref startTime, 0.5f)) {
                startTime = -1f;
                if (hintMessageSun != null) {
                    hintMessageSun.ShowButtonTimeout(1.8f);
                }
            }

			if(Input.GetKeyDown(KeyCode.Escape)) {
				if(startTime > 0f) {
					Application.Quit();
				} else {
					// A first press only records the time; Quit needs a second press before the
					// reset above runs.
					startTime = Time.realtimeSinceStartup;
				}
			}
		}
    }

    void OnButtonAboutLongClick() {

        if (cam && cam.GetComponent<Camera>()) {
            Params.Put("CameraPosX", cam.GetComponent<Camera>().transform.localPosition.x);
        }

        Levels.SelectLevel(Levels.appInfo);
    }

	void OnButtonLanguageClick() {

		if(cam && cam.GetComponent<Camera>()) {
			Params.Put("CameraPosX", cam.GetComponent<Camera>().transform.localPosition.x);
		}

		Levels.SelectLevel(Levels.settings);
	}
}
