/*
 * Wraps one card view of the slide show: it finds its StudyCard and camera, loads a card's info
 * and resources into the StudyCard, and shows the card name in a label, upper-cased when the
 * CapitalLetters preference is on. SlideShowControl keeps two of these and alternates them,
 * calling InitAndPlay on the incoming one and Unload on the outgoing one.
 */
using UnityEngine;

public class SlideShowCardView : MonoBehaviour {

	public MyLabel infoLabel;
	public UIButton infoCopyright;

	public StudyCard studyCard;

	public float infoShowDelay 	= 0.8f;

	private bool capitalLetters;

	private Camera mCamera;

	// Use this for initialization
	void Start () {
		if (!studyCard) {
			studyCard = gameObject.GetComponentInChildren<StudyCard>();
		}
		mCamera = gameObject.GetComponentInChildren<Camera>();
	}

	public Camera GetCamera()
	{
		return mCamera;
	}

    public void InitAndPlay(StudyCardInfo cardInfo, string resPath)
    {
        Init(cardInfo, resPath);
        Play();
    }

	public void Init(StudyCardInfo cardInfo, string resPath) {

		// The default of 1 keeps capitals on unless the preference is stored as 0 or below.
		capitalLetters = PlayerPrefs.GetInt("CapitalLetters", 1) > 0;

		if(studyCard.isLoaded) {
            Debug.Log("SlideShowCardView, screenCard.isLoaded");
			studyCard.UnLoad();
		}

		studyCard.info = cardInfo;
		studyCard.resourcePath = resPath;
        studyCard.Load();
	}

    public void Play()
    {
        if(!studyCard.isLoaded) {
            Debug.Log("SlideShowCardView.Play(), not initialized");
            studyCard.Load();
        }
        ShowInfoMessage(studyCard.info.name, true);
    }

	public void Unload() {
		studyCard.UnLoad();
	}

#region Private functions

	private void ShowInfoMessage(string message, bool show) {
		if (infoLabel) {
			if (show) {
				if (capitalLetters) {
					infoLabel.text = message.ToUpper();
				} else {
					infoLabel.text = message;
				}
			}
			infoLabel.Visible = show;
		}
	}

    #endregion
}
