/*
 * Shows only one of two ad tiles when neither advertised app is installed and the build flag on
 * AppInfo is not set. Because hideFirst is static and flips on every Start, the hidden tile
 * alternates between scene loads. The grid is repositioned after hiding so the remaining tile
 * closes the gap.
 */
using UnityEngine;

public class ShowOneAdOnly : MonoBehaviour {

	static bool hideFirst = false;

	public UITexture Ad1_Image;
	public AppInfo.ID Ad1_AppId;
    public UITexture Ad2_Image;
	public AppInfo.ID Ad2_AppId;
    public UIAnchor filmFillerRight;
	public bool enableOneAdOnly = true;

	// Use this for initialization
	void Start () {
		if (AppInfo.IsAmazonBuild) {
			enableOneAdOnly = false;
		}
		if (enableOneAdOnly) {
			AppInfo info1 = AppInfo.Get(this.Ad1_AppId);
			AppInfo info2 = AppInfo.Get(this.Ad2_AppId);
			enableOneAdOnly = !info1.isAppInstalled && !info2.isAppInstalled;
		}

		if (enableOneAdOnly) {
			if(hideFirst) {
				Ad1_Image.transform.parent.gameObject.SetActive(false);
			} else {
				Ad2_Image.transform.parent.gameObject.SetActive(false);
				filmFillerRight.widgetContainer = Ad1_Image;
			}
			GetComponent<UIGrid>().Reposition();
		}
		hideFirst = !hideFirst;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
