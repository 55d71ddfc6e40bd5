using UnityEngine;

public static class VkApi
{
    // View.SYSTEM_UI_FLAG_IMMERSIVE_STICKY | HIDE_NAVIGATION | FULLSCREEN and the three LAYOUT flags.
    private const int immersiveFlags = 4096 | 2 | 4 | 256 | 512 | 1024;

    /// <summary>
    /// Asks the Android activity for immersive full screen, or for the normal screen.
    /// </summary>
    public static void GoImmersiveMode(bool on)
    {
        try {
            AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject decorView = ca.Call<AndroidJavaObject>("getWindow").Call<AndroidJavaObject>("getDecorView");
            decorView.Call("setSystemUiVisibility", on ? immersiveFlags : 0);
        } catch (System.Exception ex) {
            Debug.Log("VkApi.GoImmersiveMode(" + on + ") failed: " + ex.Message);
        }
    }
}
