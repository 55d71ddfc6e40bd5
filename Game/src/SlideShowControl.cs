/*
 * Runs the slide show for the card set chosen in the menu. It builds the list of cards available
 * in the current language, optionally shuffled, starts from the card named by CurrentResName, and
 * loops with a camera transition between two card views. Each step loads the next card into the
 * incoming view, swaps cameras, unloads the outgoing view, then plays the card's name sound unless
 * the card is clicked. After the start card comes round repeatCount times, the level returns to
 * the main menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CameraTransitions;

public class SlideShowControl : MonoBehaviour {

    public float delayBefore;
    public int repeatCount = 3;
    public float delayAfter = 1f;

    public MyButton buttonBack;

    public SlideShowCardView cardView1;
    public SlideShowCardView cardView2;

    /// <summary>
    /// Toggles each step so cardView1 and cardView2 take turns being the outgoing view A and the
    /// incoming view B.
    /// </summary>
    private bool cam1_is_camA = true;

	private string cardSetId;
    private CardSetInfo currentCardSetInfo;
	public List<StudyCardInfo> slideShowCardInfos;
	public int startCardInfoIndex;
	public int currentCardInfoIndex;
	
	private CameraTransitionsAssistant transAssistant;
	private Vector2 savedScreenResolution;

	private SlideShowCardView cardViewA;
	private SlideShowCardView cardViewB;

    private bool _clicked;

    // Use this for initialization
	void Start () {

        buttonBack.messageTarget = gameObject;

		transAssistant = GetComponent<CameraTransitionsAssistant>();

		FillSlideShowCardInfoList();

        startCardInfoIndex = 0;
        string curCardResName = Params.Get<string>("CurrentResName");

        // Falls back to index 0 when no card has the saved resource name.
        for(int i = 0; i < slideShowCardInfos.Count; i++) {
            if (slideShowCardInfos[i].resName == curCardResName) {
                startCardInfoIndex = i;
                break;
            }
        }

        cardView1.InitAndPlay(slideShowCardInfos[startCardInfoIndex], currentCardSetInfo.resourcePath);

        StartCoroutine(PlaySlideShow());
	}

	private void LoadCardsAndAssignCameras() {

		if (cam1_is_camA) {
			cardViewA = cardView1;
			cardViewB = cardView2;
		} else {
			cardViewA = cardView2;
			cardViewB = cardView1;
		}
		cam1_is_camA = !cam1_is_camA;

		cardViewB.InitAndPlay(slideShowCardInfos[currentCardInfoIndex], currentCardSetInfo.resourcePath);

		transAssistant.cameraA = cardViewA.GetCamera();
		transAssistant.cameraB = cardViewB.GetCamera();
	}

	private void FillSlideShowCardInfoList() {
 
		cardSetId = Params.Get<string>("CardSet");
        currentCardSetInfo = new CardSetInfo(cardSetId);

		slideShowCardInfos = new List<StudyCardInfo>();
		for (int i = 0; i < currentCardSetInfo.cardSet.Length; i++) {
            if (currentCardSetInfo.cardSet[i].IsCardAvailableForCurrentLanguage) {
                slideShowCardInfos.Add(currentCardSetInfo.cardSet[i]);
            }
		}

		bool isShuffleCards = PlayerPrefs.GetInt("RandomCardOrder", 0) > 0;
		if(isShuffleCards) {
			Utils.Shuffle(slideShowCardInfos);
		}
	}

	private IEnumerator PlaySlideShow() {

		Resources.UnloadUnusedAssets();
		yield return 0;

		int count = 0;

        currentCardInfoIndex = startCardInfoIndex;

		while(true) {

			// The index moves before loading, so the card already shown in Start is not repeated;
			// past the end it wraps to 0.
			if (++currentCardInfoIndex >= slideShowCardInfos.Count) {
				currentCardInfoIndex = 0;
			}

			LoadCardsAndAssignCameras();

			transAssistant.ExecuteTransition();
			while (transAssistant.IsRunning) { yield return 0; }

			// View A has just been transitioned away from, so its card resources are released.
			cardViewA.Unload();

			yield return 0;

            _clicked = false;

			yield return new WaitForSeconds(delayBefore);

            // A click during delayBefore skips the sound, and a click while the sound plays stops
            // it; either way delayAfter is skipped.
            if (!_clicked) {
                cardViewB.studyCard.PlayNameSound(true, true);
                while(cardViewB.studyCard.IsPlaying()) {
                    yield return 0;
                    if (_clicked) {
                        cardViewB.studyCard.StopPlayAnimalSound();
                        break;
                    }
                }
            }

			if (!_clicked) {
				yield return new WaitForSeconds(delayAfter);
			}

            if (Utils.IsScreenResolutionChanged(ref savedScreenResolution)) {
                cardViewA.studyCard.ApplyFullScreen();
                cardViewB.studyCard.ApplyFullScreen();
            }

            // Counts passes back to the start card: with repeatCount 3 the loop ends on the third
            // return, and a value of 0 or less never ends it.
            if (currentCardInfoIndex == startCardInfoIndex && repeatCount > 0) {
                if (++count >= repeatCount) {
                    break;
                }
            }
		}

        ExitLevel();
	}

    private void ExitLevel() {
        cardViewB.Unload();

        Levels.SelectLevel(Levels.mainMenu);
    }

    /// <summary>
    /// Sets the flag that PlaySlideShow checks to cut short the name sound and the pause after it.
    /// </summary>
    private void OnCardClicked() {
        _clicked = true;
    }
}
