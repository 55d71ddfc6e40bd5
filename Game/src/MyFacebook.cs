using UnityEngine;

/// <summary>
/// The Facebook login, kept as the access token saved in PlayerPrefs.
/// </summary>
public class MyFacebook : MonoBehaviour {

    private const string tokenKey = "FbAccessToken";

    public bool IsLoggedIn() {
        return PlayerPrefs.GetString(tokenKey) != string.Empty;
    }

    public void Logout() {
        PlayerPrefs.DeleteKey(tokenKey);
        Debug.Log("MyFacebook: logged out");
    }
}
