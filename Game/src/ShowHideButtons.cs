/*
 * Shows or hides every button in buttonList when the show flag changes, fading each button's tween
 * target in over showDelay or out over hideDelay.
 */
using UnityEngine;

public class ShowHideButtons : MonoBehaviour {

    public UIButton[] buttonList;

    private bool _shown;
    public bool show = true;
    public float showDelay = 0.25f; 
    public float hideDelay = 0.1f;
#region Приватные группы функций

    void Start() {
    }

    void Update () {
        // _shown starts false, so when show is true the buttons are activated and faded in on the
        // first Update.
        if (show != _shown) {

        	_shown = show;

            for(int i = 0; i < buttonList.Length; i++) {
                buttonList[i].gameObject.SetActive(show);

                GameObject obj = buttonList[i].tweenTarget;

                if (obj) {
                    TweenAlpha.Begin(obj, show ? showDelay
                                               : hideDelay,
                                          show ? 1f : 0f);
                }
            }
        }
    }
#endregion
}
