using System.Collections.Generic;
using UnityEngine;

public static class Utils
{
    /// <summary>
    /// True, and last set to now, once secs have passed since last.
    /// </summary>
    public static bool IsTimeoutReached(ref float last, float secs)
    {
        float now = Time.realtimeSinceStartup;
        if (now - last >= secs) {
            last = now;
            return true;
        }
        return false;
    }

    /// <summary>
    /// True on every n-th call.
    /// </summary>
    public static bool CheckIdle(ref int counter, int n)
    {
        if (++counter >= n) {
            counter = 0;
            return true;
        }
        return false;
    }

    /// <summary>
    /// True, and the size saved, when the screen size differs from saved.
    /// </summary>
    public static bool IsScreenResolutionChanged(ref Vector2 saved)
    {
        if (saved.x == Screen.width && saved.y == Screen.height) {
            return false;
        }
        saved = new Vector2(Screen.width, Screen.height);
        return true;
    }

    public static void PlaySound(AudioClip clip)
    {
        if (clip) {
            NGUITools.PlaySound(clip);
        }
    }

    public static void PlayAnimation(Animation anim, string clipName, bool forward)
    {
        if (anim) {
            anim.Play();
        }
    }

    /// <summary>
    /// Fisher–Yates shuffle in place.
    /// </summary>
    public static void Shuffle<T>(List<T> list)
    {
        for (int i = list.Count - 1; i > 0; i--) {
            int j = Random.Range(0, i + 1);
            T tmp = list[i];
            list[i] = list[j];
            list[j] = tmp;
        }
    }
}
