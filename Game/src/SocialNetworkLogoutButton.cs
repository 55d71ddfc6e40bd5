/*
 * Shows the logout button only while either social network component reports a login, rechecking
 * on a one-second timeout. When clicked, it logs out of each network that is logged in.
 */
using UnityEngine;

public class SocialNetworkLogoutButton : MonoBehaviour {
	
	public MyButton logoutButton;
	public MyVkontakte vk;
	public MyFacebook fb;
	
	private float startTime;
	
	// Use this for initialization
	void Start () {
		
		if (!logoutButton || !vk || !fb) {
			Debug.LogError("SocialNetworkLogoutButton: missing valuses");
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Utils.IsTimeoutReached(ref startTime, 1f)) {
			
			bool isLoggedIn = (vk && vk.IsLoggedIn()) || (fb && fb.IsLoggedIn());
			
			if (logoutButton) {
				logoutButton.gameObject.SetActive(isLoggedIn);
			}
		}
	}
	
	private void LogountButtonClick() {
		
		if (vk && vk.IsLoggedIn()) {
			vk.Logout();
		}
		if (fb && fb.IsLoggedIn()) {
			fb.Logout();
		}
	}
}
