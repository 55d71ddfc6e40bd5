using UnityEngine;

/// <summary>
/// A label that can be shown or hidden.
/// </summary>
public class MyLabel : UILabel {

    public bool Visible {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }
}
