using UnityEngine;

/// <summary>
/// Sends functionName to messageTarget on a click, or functionNameLongClick once a press has been
/// held for longClickSecs. A click counts only while longClickSecs is 0; an empty name sends nothing.
/// </summary>
public class MyButton : MonoBehaviour {

    public GameObject messageTarget;
    public string functionName;
    public string functionNameLongClick;
    public float longClickSecs;

    private bool isPressed;
    private float pressTime;

    void OnPress(bool pressed) {
        isPressed = pressed;
        pressTime = Time.realtimeSinceStartup;
    }

    void OnClick() {
        if (longClickSecs == 0f) {
            Send(functionName);
        }
    }

    void Update() {
        if (isPressed && longClickSecs > 0f && Time.realtimeSinceStartup - pressTime >= longClickSecs) {
            isPressed = false;
            Send(functionNameLongClick);
        }
    }

    private void Send(string function) {
        if (!string.IsNullOrEmpty(function)) {
            (messageTarget ? messageTarget : gameObject).SendMessage(function);
        }
    }

    /// <summary>
    /// Shows the button and hides it again after secs.
    /// </summary>
    public void ShowButtonTimeout(float secs) {
        gameObject.SetActive(true);
        CancelInvoke("HideButton");
        Invoke("HideButton", secs);
    }

    private void HideButton() {
        gameObject.SetActive(false);
    }
}
