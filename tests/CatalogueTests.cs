/*
 * Checks the About screen, the app catalogue in AppInfo, the card sets, the language strings and
 * the WP8 helpers. Each test starts from a Game.Reset launch, either directly or through
 * Game.Start. Game.Run returns everything printed since that reset, so a later log still holds the
 * lines from earlier actions.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityWP8Plugin;
using Xunit;

public class CatalogueTests
{
    /// <summary>
    /// Appended to every store link the tests expect, both for this app's own page and for the
    /// other apps.
    /// </summary>
    private const string referrer = "&referrer=utm_source%3Dtorvotor-app%26utm_medium%3DNature";

    [Fact]
    public void AboutShowsTheAppAndOpensItsLinks()
    {
        // Holding About for one second opens the About screen; MenuTests shows that half a second
        // is not enough.
        string log = Game.Start("hold", "ButtonAbout", "1", "wait", "0.1");
        Assert.Equal("Nature for Babies", Game.Get<UILabel>("AppName").text);
        Assert.Equal("Version 4.7, full version", Game.Get<UILabel>("Version").text);
        Assert.Equal("Please rate this app on Google Play!", Game.Get<UILabel>("Vote").text);

        // Each link button logs its OpenURL, and Close returns to level 0, which must be the last
        // line logged.
        log = Game.Run("tap", "Website", "tap", "Email", "tap", "Rate", "tap", "Close");
        Assert.Contains("Application.OpenURL: http://torvotor.example/", log);
        Assert.Contains("Application.OpenURL: mailto:support@torvotor.example?subject=[Android-Nature-en]", log);
        Assert.Contains("Application.OpenURL: market://details?id=net.torvotor.Nature" + referrer, log);
        Assert.EndsWith("Application.LoadLevel: 0", log.TrimEnd());
    }

    [Fact]
    public void AppCatalogueGivesLinksAndStartsAnInstalledFullVersion()
    {
        Game.Reset();
        // Sets the private static currentAppInfo to null through reflection, so the AppInfo reads
        // below start from that cleared state and not from whatever an earlier test left there.
        typeof(AppInfo).GetField("currentAppInfo", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Assert.Equal("market://details?id=net.torvotor.Nature" + referrer, AppInfo.AppRateURL);
        Assert.Equal(AppInfo.ID.Nature, AppInfo.Id);
        Assert.True(AppInfo.IsFullVersion);
        AppInfo free = AppInfo.Get(AppInfo.ID.VegeFruits);
        Assert.False(free.isFullVersion);
        Assert.Equal("market://details?id=net.torvotor.VegeFruits" + referrer, free.appDownloadURL);
        Assert.Equal("market://details?id=net.torvotor.Nature" + referrer, free.appPurchaseURL);
        // With true as the second argument, the link uses the http Play Store form instead of the
        // market: scheme.
        Assert.Equal("http://play.google.com/store/apps/details?id=net.torvotor.Nature" + referrer, AppInfo.GetAndroidMarketLink("net.torvotor.Nature", true));
        Assert.Equal("LearnAnimals-Full", AppInfo.Get(AppInfo.ID.LearnAnimalsEx).appNameExt);
        Assert.Equal("LearnAnimals", AppInfo.Get(AppInfo.ID.LearnAnimalsFree).appNameExt);

        // Returns false while the full version's package is missing from installedPackages, which
        // Reset empties. Once the package is added, the log shows that package started, not the
        // free app's own.
        Assert.False(free.StartAppIfInstalled());
        AndroidDevice.installedPackages.Add("net.torvotor.Nature");
        Assert.True(free.StartAppIfInstalled());
        Assert.Contains("Android: started net.torvotor.Nature", Game.Run());
    }

    [Fact]
    public void EveryCardSetHasANameAndCardsInEachLanguage()
    {
        Game.Reset();
        foreach (string language in new[] { "en", "ru" }) {
            PlayerPrefs.SetString("Language", language);
            foreach (string id in Scenes.cardSetIds) {
                CardSetInfo set = new CardSetInfo(id);
                // For both en and ru, each set's main card must have its resource name as a key in
                // the Cards strings, and at least one card must be usable in that language.
                Assert.True(Language.HasKey(set.mainCardInfo.resName, "Cards"), language + " " + id);
                Assert.Contains(set.cardSet, card => card.IsCardAvailableForCurrentLanguage);
            }
        }
        // The loop leaves the Language pref at ru, so this name comes back in Russian.
        Assert.Equal("Природа", new CardSetInfo("Nature").name);
        Assert.Equal(8, new CardSetInfo("zMoreApps").cardSet.Length);
    }

    [Fact]
    public void CardSetsKeepTheirDemoFlagsAndAnUnknownIdFallsBackToTheAppsSet()
    {
        Game.Reset();
        Assert.True(new CardSetInfo("zNature").isDemoCardset);
        Assert.False(new CardSetInfo("Birds").isDemoCardset);
        // Same checks reference identity, so the set holds the shared StudyCards array itself.
        Assert.Same(StudyCards.natureBerries, new CardSetInfo("Berries").cardSet);
        Assert.False(new CardSetInfo("Seasons").RandomizeCardsOnExam);
        // An unknown id yields the Fruits set for both the path and the name.
        CardSetInfo unknown = new CardSetInfo("NoSuchSet");
        Assert.Equal("Fruits", unknown.resourcePath);
        Assert.Equal("Fruits", unknown.name);
    }

    [Fact]
    public void MissingStringsGiveTheirKeyOrTheCardsOwnName()
    {
        Game.Start();
        // A missing key comes back unchanged, and a warning naming the en/Main table is printed.
        Assert.Equal("NO_SUCH_KEY", Language.Get("NO_SUCH_KEY"));
        Assert.Contains("Warning: Language.Get: no \"NO_SUCH_KEY\" in en/Main", Game.Run());
        Assert.Equal("Морошка", new StudyCardInfo("Морошка", "cloudberry").name);
        // A changed Language pref takes effect without a reset.
        PlayerPrefs.SetString("Language", "ru");
        Assert.Equal("Выберите альбом", Language.Get("SELECT_ALBUM"));
    }

    [Fact]
    public void WP8GuidsCompareWhateverTheirCaseDashesAndBraces()
    {
        // Braces, dashes and letter case are ignored in the comparison, while a null first
        // argument throws NullReferenceException.
        Assert.True(WP8.IsGuidEqual("{0A1B2C3D-AAAA-4BBB-8CCC-123456789ABC}", "0a1b2c3daaaa4bbb8ccc123456789abc"));
        Assert.False(WP8.IsGuidEqual("0a1b2c3d", "0a1b2c3e"));
        Assert.Throws<NullReferenceException>(() => WP8.IsGuidEqual(null, "0a"));
        Assert.False(WP8.IsApplicationInstalled("0a1b2c3d") || WP8.StartApplicationIfInstalled("0a1b2c3d"));
        Assert.Equal("GetDeviceName: Not Windows Phone", WP8.GetDeviceName);
    }
}
