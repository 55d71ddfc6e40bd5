/*
 * Fills the About screen's name, version and rating labels with localized text in Start. Its
 * handlers open the website, a support email or the store rating page, or return to the main menu.
 */
using UnityEngine;

public class About : MonoBehaviour
{
    public UILabel labelAppName;
    public UILabel labelVersion;

    public UILabel labelVote;

    // Use this for initialization
    void Start()
    {
        if (labelAppName)
        {
            // The localization key is built from AppNameExt, so the Nature entry looks up
            // APPNAME:Nature.
            labelAppName.text = Language.Get("APPNAME:" + AppInfo.AppNameExt);
        }
        else
        {
            Debug.LogError("labelAppName == NULL !!!");
        }
        if (labelVersion)
        {
            // IsAmazonBuild returns false, so appType stays the plain localized full or free
            // label; for the Nature entry it is the full label.
            string appType = AppInfo.IsFullVersion ? Language.Get("FULL_VERSION") : Language.Get("FREE_VERSION");
            if (AppInfo.IsAmazonBuild)
            {
                if (AppInfo.IsAmazonUndergroundBuild)
                    appType += " / underground";
                else
                    appType += " / Amazon";
            }
            labelVersion.text = string.Format(Language.Get("ABOUT_VERSION"), AppVersion.Version, appType);
        }
        else
        {
            Debug.LogError("labelVersion == NULL !!!");
        }
        if (labelVote)
        {

            if (AppInfo.IsAmazonBuild)
            {
                labelVote.text = string.Format(Language.Get("ABOUT_RATE_IT"));
            }
            else
            {
                labelVote.text = string.Format(Language.Get("ABOUT_RATE_IT_GOOGLEPLAY"));
            }
        }
        else
        {
            Debug.LogError("labelVote == NULL !!!");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnWebsiteClick()
    {
        Application.OpenURL("http://torvotor.example/");
    }

    private void OnEmailClick()
    {
        // The subject reads Platform-AppNameExt-language, for example Android-Nature followed by
        // the value of Language.CurrentLanguage().
        var subj = AppInfo.Platform + "-" + AppInfo.AppNameExt + "-" + Language.CurrentLanguage();
        Application.OpenURL("mailto:support@torvotor.example?subject=[" + subj + "]");
    }

    private void OnRateClick()
    {
        // Opens the current app's own store page, not that of a linked full edition.
        Application.OpenURL(AppInfo.AppRateURL);
    }

    private void OnCloseClick()
    {
        Levels.SelectLevel(Levels.mainMenu);
    }
}
