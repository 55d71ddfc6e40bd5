using UnityEngine;

/// <summary>
/// The VK login, kept as the access token saved in PlayerPrefs.
/// </summary>
public class MyVkontakte : MonoBehaviour {

    private const string tokenKey = "VkAccessToken";

    public bool IsLoggedIn() {
        return PlayerPrefs.GetString(tokenKey) != string.Empty;
    }

    public void Logout() {
        PlayerPrefs.DeleteKey(tokenKey);
        Debug.Log("MyVkontakte: logged out");
    }
}
