using System.Collections;
using UnityEngine;

/// <summary>
/// Shows one card's picture and plays its spoken name and its own sound. A missing picture or
/// sound is a blank: logged, nothing shown or played.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class StudyCard : MonoBehaviour {

    public StudyCardInfo info;
    public string resourcePath;
    public bool isLoaded;
    public UITexture texture;

    private bool isPlaying;

    public void Load() {
        string path = resourcePath + "/" + info.resName;
        texture.mainTexture = Resources.Load(path) as Texture2D;
        if (!texture.mainTexture) {
            Debug.Log("StudyCard: no picture " + path);
        }
        ApplyFullScreen();
        isLoaded = true;
    }

    public void UnLoad() {
        StopPlayAnimalSound();
        texture.mainTexture = null;
        isLoaded = false;
    }

    /// <summary>
    /// Scales the picture to cover the screen, keeping its aspect.
    /// </summary>
    public void ApplyFullScreen() {
        Texture2D tex = texture.mainTexture;
        if (!tex) {
            return;
        }
        float adjust = UIRoot.GetPixelSizeAdjustment(gameObject);
        float s = System.Math.Max((float)Screen.width / tex.width, (float)Screen.height / tex.height) * adjust;
        texture.transform.localScale = new Vector3(tex.width * s, tex.height * s, 1f);
    }

    /// <summary>
    /// Plays the spoken name, then the card's own sound.
    /// </summary>
    public void PlayNameSound(bool playName, bool playCardSound) {
        StopPlayAnimalSound();
        isPlaying = true;
        StartCoroutine(PlaySounds(playName, playCardSound));
    }

    private IEnumerator PlaySounds(bool playName, bool playCardSound) {
        AudioSource source = GetComponent<AudioSource>();
        if (playName && Play(source, resourcePath + "/" + Language.CurrentLanguage() + "/Names/" + info.resName)) {
            while (source.isPlaying) {
                yield return 0;
            }
        }
        if (playCardSound && Play(source, resourcePath + "/Sounds/" + info.resName)) {
            while (source.isPlaying) {
                yield return 0;
            }
        }
        isPlaying = false;
    }

    private bool Play(AudioSource source, string path) {
        source.clip = Resources.Load(path) as AudioClip;
        if (!source.clip) {
            Debug.Log("StudyCard: no sound " + path);
            return false;
        }
        source.Play();
        return true;
    }

    public bool IsPlaying() {
        return isPlaying;
    }

    public void StopPlayAnimalSound() {
        StopAllCoroutines();
        GetComponent<AudioSource>().Stop();
        isPlaying = false;
    }
}
