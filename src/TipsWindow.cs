/*
 * Hints popup for the word scene. open enables the ad button only when a rewarded ad is ready, and
 * the letter button only when at least three tips are held. openLetter spends three tips to reveal
 * one more leading letter of the current word, then reloads WordScene, whose Start rebuilds the
 * guess from openedLetters.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TipsWindow : MonoBehaviour
{
    public Button buttonAd;
    public Text buttonAdText;

    public Button buttonOpenLetter;
    public Text buttonOpenLetterText;

    public void openLetter()
    {
        // The check is repeated here because the button state was set only when the popup opened.
        if (Database.instance.tips >= 3)
        {
            Database.instance.albums[GameManager.instance.currentAlbumId].pictures[GameManager.instance.currentWord].openedLetters++;
            WordSceneManager.instance.removeTips(3);
            if (Database.instance.tutorialState == 5)
			{
				Database.instance.tutorialState++;
			}
			SceneManager.LoadScene("WordScene");
        }
    }

    public void startAd()
    {
        close();
        AdsScript.instance.showRewardedAd();
    }

    public void open()
    {
        // During the tutorial the popup opens only at step 5, which openLetter advances to 6.
        if (Database.instance.tutorialState < 999 && Database.instance.tutorialState != 5)
        {
            return;
        }

        if (AdsScript.instance.isReadyToShowRewardedAd())
        {
            buttonAd.interactable = true;
            buttonAdText.text = "Отримати одну підказку, переглянувши рекламу";
        }
        else
        {
            buttonAd.interactable = false;
            buttonAdText.text = "Зараз немає доступної реклами";
        }

        if (Database.instance.tips >= 3)
        {
            buttonOpenLetter.interactable = true;
            buttonOpenLetterText.text = "Відкрити одну букву, використавши три підказки";
        }
        else
        {
            buttonOpenLetter.interactable = false;
            buttonOpenLetterText.text = "Потрібно мати три підказки, щоб відкрити букву";
        }

        gameObject.SetActive(true);
    }

    public void close()
    {
        gameObject.SetActive(false);
    }
}
