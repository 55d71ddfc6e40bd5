/*
 * Drives the main menu through Game's scripted actions and checks what they do. The tests cover
 * the hint and sound on holding a tile, opening the slide show, scroll bounds, the About and
 * language buttons, Back handling, the ads, analytics, logout and the decorations. Every Run
 * returns the whole log since the last reset, so each DoesNotContain check also covers all earlier
 * actions of that test.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void TileHoldSpeaksTheAlbumNameAndTapOpensItsSlideShow()
    {
        // Writes a half-second name sound for the Fruits album under Resources; the finally block
        // deletes it even when an assertion fails.
        string wav = Game.WriteWav("Fruits/en/Names/Fruits", 0.5f);
        try {
            // A one-second hold shows the name in the hint and plays its sound, but it must not
            // open level 1.
            string log = Game.Start("hold", "Fruits", "1");
            Assert.Equal("Fruits", Game.Get<UILabel>("HintLabel").text);
            Assert.Contains("Sound played: Fruits", log);
            Assert.DoesNotContain("LoadLevel: 1", log);

            // Dragging −100 pixels moves the camera to 160, which is 1.6 units per pixel, as −500
            // giving 800 shows below. The tile tap stores that position in CameraPosX.
            log = Game.Run("drag", "Fruits", "-100", "tap", "Fruits");
            Assert.Contains("Application.LoadLevel: 1", log);
            Assert.Equal("Fruits", Params.Get<string>("CardSet"));
            Assert.Equal(160f, Params.Get<float>("CameraPosX"), 3);
        } finally {
            File.Delete(wav);
        }
    }

    [Fact]
    public void MenuRestoresTheScrollWithinBoundsAndAboutOpensOnALongClick()
    {
        Game.Reset();
        // A saved position far past the end is clamped to 5600 once the menu has run briefly.
        Params.Put("CameraPosX", 99999f);
        Game.Run("wait", "0.2");
        Assert.Equal(5600f, Game.Get<Camera>("Menu Camera").transform.localPosition.x);

        // Half a second on About is not a long click. One second loads level 2 and saves the
        // clamped scroll.
        Assert.DoesNotContain("LoadLevel: 2", Game.Run("hold", "ButtonAbout", "0.5"));
        Assert.Contains("Application.LoadLevel: 2", Game.Run("hold", "ButtonAbout", "1"));
        Assert.Equal(5600f, Params.Get<float>("CameraPosX"));
    }

    [Fact]
    public void LanguageButtonOpensSettingsByTapOrOnlyByLongHold()
    {
        // By default a plain tap opens the settings at level 3.
        Assert.Contains("Application.LoadLevel: 3", Game.Start("tap", "ButtonLanguage"));

        // With LongTapToChangeLanguage set, neither a tap nor a 2.5-second hold opens settings,
        // but a 3-second hold does.
        string log = Game.Start("pref", "LongTapToChangeLanguage", "1", "tap", "ButtonLanguage", "hold", "ButtonLanguage", "2.5");
        Assert.DoesNotContain("LoadLevel: 3", log);
        Assert.Contains("Application.LoadLevel: 3", Game.Run("hold", "ButtonLanguage", "3"));
    }

    [Fact]
    public void BackShowsTheHintAfterHalfASecondAndTwiceQuits()
    {
        // The hint appears between 0.4 and 0.6 seconds after Back and is gone two seconds later.
        Game.Start("back", "wait", "0.4");
        Assert.False(Game.IsShown("HintMessageSun"));
        Game.Run("wait", "0.2");
        Assert.True(Game.IsShown("HintMessageSun"));
        Game.Run("wait", "2");
        Assert.False(Game.IsShown("HintMessageSun"));

        // Two presses 0.6 seconds apart do not quit, but another press 0.3 seconds after the
        // second one does.
        Assert.DoesNotContain("Quit", Game.Run("back", "wait", "0.6", "back"));
        Assert.Contains("Application.Quit", Game.Run("wait", "0.3", "back"));
    }

    [Fact]
    public void DragMovesTheMenuCameraByTheViewPortScaleWithinBounds()
    {
        Game.Start("wait", "0.2");
        Camera menu = Game.Get<Camera>("Menu Camera");
        // The viewport is given in screen fractions at 1280×800: x is 40/1280, width is 1200/1280
        // = 0.9375, y is 0.25 and height is 500/800 = 0.625.
        Assert.True(new Rect(40f / 1280f, 0.25f, 0.9375f, 0.625f) == menu.rect);
        Assert.Equal(0.625f, menu.orthographicSize);

        Game.Run("drag", "Fruits", "-500");
        Assert.Equal(800f, menu.transform.localPosition.x, 3);
        Game.Run("drag", "Fruits", "1000");
        // Dragging +1000 from 800 would reach −800, so the camera stops at the lower bound of 0.
        Assert.Equal(0f, menu.transform.localPosition.x);
    }

    [Fact]
    public void OneAdIsShownAndTheOtherNextTimeUnlessAnAdvertisedAppIsInstalled()
    {
        Engine.Run(31f);
        Game.Start("wait", "0.2");
        // Which ad comes first is not fixed, so the test reads it and then expects the other one
        // after a return from About.
        string shown = Game.IsShown("VegeFruits") ? "VegeFruits" : "HumanWorld";
        string other = shown == "VegeFruits" ? "HumanWorld" : "VegeFruits";
        Assert.False(Game.IsShown(other));
        Assert.Equal(0f, GameObject.Find(shown).transform.localPosition.x);

        Game.Run("hold", "ButtonAbout", "1", "tap", "Close", "wait", "0.2");
        Assert.True(Game.IsShown(other));
        Assert.False(Game.IsShown(shown));

        Engine.Run(31f);
        // With HumanWorld's package installed, both ad objects are present.
        Game.Start("installed", "net.torvotor.HumanWorld", "wait", "0.2");
        Assert.True(Game.IsShown("VegeFruits") && Game.IsShown("HumanWorld"));
    }

    [Fact]
    public void AnalyticsStartsWithTheAppsCodesAndLogsEachScreen()
    {
        string log = Game.Start("wait", "0.4");
        Assert.Contains("GA started: Nature net.torvotor.Nature 4.7 [XX-XXXXXXXX-5]", log);
        Assert.False(Game.IsShown("StartGoogleAnalytics"));
        Assert.DoesNotContain("screen: MainMenu", log);
        // The MainMenu screen hit appears only after 0.6 seconds, later than the analytics start
        // line.
        Assert.Contains("GA hit [XX-XXXXXXXX-5] screen: MainMenu", Game.Run("wait", "0.2"));

        // Logged outside the run, yet its hit appears in the run's log with the tracking code.
        GA.LogEvent("menu", "tap", "Fruits", 1);
        log = Game.Run("tap", "Fruits", "wait", "0.5", "tap", "ButtonMenu");
        Assert.Contains("GA hit [XX-XXXXXXXX-5] event: menu/tap/Fruits/1", log);
        Assert.Contains("GA hit [XX-XXXXXXXX-5] screen: SlideShow", log);
    }

    [Fact]
    public void LogoutButtonShowsWhileLoggedInAndLogsBothOut()
    {
        Game.Start("pref", "FbAccessToken", "fb", "wait", "1.1");
        Assert.True(Game.IsShown("LogoutButton"));

        // The logout tap clears both tokens to empty strings and hides the button again.
        Game.Run("pref", "VkAccessToken", "vk", "tap", "LogoutButton", "wait", "1.1");
        Assert.Equal("", PlayerPrefs.GetString("VkAccessToken") + PlayerPrefs.GetString("FbAccessToken"));
        Assert.False(Game.IsShown("LogoutButton"));
    }

    [Fact]
    public void BalloonRisesAndDiesAndTheFilmScalesWithTheAspect()
    {
        Game.Start("wait", "0.2");
        Balloon balloon = Game.Get<Balloon>("Balloon");
        Assert.Contains(balloon.sprite.spriteName, new[] { "red", "green", "blue", "yellow" });
        Assert.Equal(80f, balloon.transform.localScale.x, 3);
        // The film's scale is 222 at 1280×800 and 166.5 after the screen becomes 1100×750.
        Assert.Equal(222f, Game.Get<TransformResizer>("Film").transform.localScale.x);

        Game.Get<TransformResizer>("Film").target = null;
        Game.Run("screen", "1100", "750", "wait", "0.5");
        Assert.Equal(166.5f, Game.Get<TransformResizer>("Film").transform.localScale.x, 1);
        Assert.True(Game.IsShown("Balloon"));
        // The balloon is still shown after 0.5 seconds and is gone after 8 more seconds.
        Game.Run("wait", "8");
        Assert.False(Game.IsShown("Balloon"));
    }
}
