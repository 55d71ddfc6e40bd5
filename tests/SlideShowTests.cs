/*
 * Checks the slide show opened from the Fruits and Berries tiles. The tests cover card order,
 * repeats, the saved start card, shuffling, language filtering, skipping a sound and the immersive
 * study screen. Card order is read from the "no picture" lines the log holds for each card.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class SlideShowTests
{
    /// <summary>The cards of the set, in the order the slide show loaded their pictures.</summary>
    private static string[] Shown(string log, string set)
    {
        // Each match runs to the end of its line, so a trailing \r from Windows line endings is
        // trimmed off.
        return Regex.Matches(log, "no picture " + set + "/(.+)").Select(m => m.Groups[1].Value.TrimEnd('\r')).ToArray();
    }

    [Fact]
    public void SlideShowPlaysEachCardsSoundsForRepeatCountRoundsThenReturns()
    {
        string name = Game.WriteWav("Fruits/en/Names/apple", 0.2f), sound = Game.WriteWav("Fruits/Sounds/apple", 0.2f);
        try {
            string log = Game.Start("tap", "Fruits", "wait", "0.1");
            Assert.Equal("APPLE", Game.Get<MyLabel>("Label1").text);
            log = Game.Run("wait", "25");
            // Within 25 seconds the show loads apple, pear and banana three times, then apple
            // again.
            Assert.Equal(new[] { "apple", "pear", "banana", "apple", "pear", "banana", "apple", "pear", "banana", "apple" }, Shown(log, "Fruits"));
            // Both the name file and the sound file log as "Sound played: apple", so this count
            // covers plays of both across the rounds.
            Assert.Equal(6, Regex.Matches(log, "Sound played: apple").Count);
            // Cuts the log at its last SlideShow screen line; the text before that cut must end
            // with the return to level 0.
            Assert.EndsWith("Application.LoadLevel: 0", log.Substring(0, log.LastIndexOf("GA.LogScreen: SlideShow")).TrimEnd());
        } finally {
            File.Delete(name);
            File.Delete(sound);
        }
    }

    [Fact]
    public void SlideShowStartsAtTheSavedCardWithNamesAsWrittenWhenCapitalLettersIsOff()
    {
        Game.Reset();
        // Starting at the saved banana, the next card wraps around to apple. CapitalLetters 0
        // keeps the names as written instead of APPLE.
        Params.Put("CurrentResName", "banana");
        string log = Game.Run("pref", "CapitalLetters", "0", "tap", "Fruits", "wait", "1.5");
        Assert.Equal(new[] { "banana", "apple" }, Shown(log, "Fruits"));
        Assert.Equal("Banana", Game.Get<MyLabel>("Label1").text);
        Assert.Equal("Apple", Game.Get<MyLabel>("Label2").text);
    }

    [Fact]
    public void SlideShowShufflesWhenRandomCardOrderIsSet()
    {
        Game.Reset();
        // A fixed seed makes the shuffle repeatable. The first three cards must be all three
        // cards, but not in the default order.
        Random.InitState(1);
        string log = Game.Run("pref", "RandomCardOrder", "1", "tap", "Fruits", "wait", "5");
        string[] shown = Shown(log, "Fruits");
        Assert.Equal(new[] { "apple", "banana", "pear" }, shown.Take(3).OrderBy(c => c));
        Assert.NotEqual(new[] { "apple", "pear", "banana" }, shown.Take(3));
    }

    [Fact]
    public void SlideShowTakesOnlyTheCardsOfTheCurrentLanguage()
    {
        // In English, cloudberry is never loaded. In Russian it is, and names come from
        // Berries/ru/Names/.
        Assert.DoesNotContain("cloudberry", Shown(Game.Start("tap", "Berries", "wait", "8"), "Berries"));

        string log = Game.Start("pref", "Language", "ru", "tap", "Berries", "wait", "8");
        Assert.Contains("cloudberry", Shown(log, "Berries"));
        Assert.Contains("Berries/ru/Names/", log);
    }

    [Fact]
    public void TapSkipsTheSoundOfTheCurrentCard()
    {
        // A five-second pear name keeps the show on pear. The logs are cumulative, so banana
        // appears nowhere until the ButtonBack tap skips that sound.
        string wav = Game.WriteWav("Fruits/en/Names/pear", 5f);
        try {
            string log = Game.Start("tap", "Fruits", "wait", "1.5");
            Assert.Contains("Sound played: pear", log);
            Assert.DoesNotContain("banana", Game.Run("wait", "1"));
            Assert.Contains("no picture Fruits/banana", Game.Run("tap", "ButtonBack", "wait", "1.2"));
        } finally {
            File.Delete(wav);
        }
    }

    [Fact]
    public void StudyScreenGoesImmersiveAndItsMenuButtonReturns()
    {
        Game.Start("wait", "0.1");
        // Zeroed after the menu loads, so the 5894 read below comes from the study screen.
        AndroidDevice.systemUiVisibility = 0;
        Game.Run("tap", "Fruits", "wait", "0.1");
        Assert.Equal(5894, AndroidDevice.systemUiVisibility);

        ShowHideButtons buttons = Game.Get<ShowHideButtons>("Buttons");
        // Hiding the buttons removes ButtonMenu after a short wait. Showing them again lets a tap
        // on it load level 0.
        buttons.show = false;
        Game.Run("wait", "0.1");
        Assert.False(Game.IsShown("ButtonMenu"));
        buttons.show = true;
        Assert.Contains("Application.LoadLevel: 0", Game.Run("wait", "0.1", "tap", "ButtonMenu"));
    }
}
