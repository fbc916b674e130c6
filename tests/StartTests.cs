/*
 * Plays the game from the splash screen through the menu, intro, office and Russia escape by
 * feeding command scripts to Play.Run. The tests then check the printed log, the save files and
 * the objects the scenes leave behind. Tests that need a save folder build it with Play.Save or
 * Play.Folder and pass it in, so later file checks read the same folder. Asserts on
 * GameObject.Find and OvalOfficeController.OOC read the static state left after the run returns.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Splash, menu, intro, Russia, the escape and sharing, played from the start.
public class StartTests
{
    [Fact]
    public void SplashPlaysItsAnimationThenLoadsTheMenuAndEscapeQuits()
    {
        // Showing at once catches the splash while its animation still plays, before the menu has
        // loaded.
        string output = Play.Run("show\n");
        Assert.True(GameObject.Find("IAGG").GetComponent<Animation>().isPlaying);
        Assert.DoesNotContain("[scene] Menu", output);
        // Each run starts again from the splash, and waiting 2.1 seconds is enough for it to load
        // the menu.
        Assert.Contains("[scene] Menu", Play.Run("wait 2.1\n"));
        // Escape during the splash quits, so the menu never loads even after three seconds.
        Assert.DoesNotContain("[scene] Menu", Play.Run("key Escape\nwait 3\n"));
    }

    [Fact]
    public void MenuShowsItsBannersAndHidesTheComputers()
    {
        string output = Play.Run("wait 2.1\n");
        Assert.Contains("[ads] menu-top banner shown", output);
        Assert.Contains("[ads] menu-bottom banner shown", output);
        // The computer banner being hidden is the last line printed once the menu loads.
        Assert.EndsWith("[ads] computer-bottom banner hidden", output.Trim());
    }

    [Fact]
    public void NewGameWritesTheClockFileAndLoadsTheIntro()
    {
        string dir = Play.Folder();
        string output = Play.Run("wait 2.1\nshow\npress New\n", dir);
        Assert.Contains("New (button)", output);
        Assert.Contains("Continue (button, not interactable)", output);
        Assert.Contains("[scene] Intro", output);
        // The clock file holds DateTime.ToBinary as decimal text, the same format Play.Save
        // writes.
        var time = DateTime.FromBinary(long.Parse(File.ReadAllText(Path.Combine(dir, "CurrentTime"))));
        Assert.Equal(new DateTime(2017, 1, 20, 12, 0, 0), time);
    }

    [Fact]
    public void ContinueLoadsTheOfficeAtTheSavedTimeAndStats()
    {
        // By Play.Save's order this is approval 40, score 5, health 80, stress 20, day 2.
        string dir = Play.Save(new DateTime(2017, 1, 24, 15, 30, 0), 40, 5, 80, 20, 2);
        string output = Play.Run("wait 2.1\npress Continue\nwait 0.1\nshow\n", dir);
        Assert.Contains("Clock \"Tuesday,January 24 2017 03:30 PM \"", output);
        Assert.Equal(40, OvalOfficeController.OOC.ApprovalRating);
        Assert.Equal(80, OvalOfficeController.OOC.Health);
        Assert.Equal(2, OvalOfficeController.OOC.day);
    }

    [Fact]
    public void WithASaveNewIsOffAndIntroShows()
    {
        string dir = Play.Save(new DateTime(2017, 1, 24, 15, 30, 0), 40, 5, 80, 20, 2);
        // New is pressed while not interactable, so only the Intro press loads the scene.
        string output = Play.Run("wait 2.1\nshow\npress New\npress Intro\n", dir);
        Assert.Contains("Continue (button)", output);
        Assert.Contains("Intro (button)", output);
        Assert.Contains("New is not interactable", output);
        Assert.Contains("[scene] Intro", output);
    }

    [Fact]
    public void IntroSwitchesThemeThenShowsPutinAndPlay()
    {
        string output = Play.Run("wait 2.1\npress New\nwait 5.1\nshow\nwait 10\nshow\nwait 10\nshow\npress Play\n");
        // Each show listing contains Main Camera once. Splitting on it gives shows[0] before the
        // first listing, then the text after each show, with the Play press falling into shows[3].
        var shows = output.Split("Main Camera");
        Assert.Contains("[audio] ImReallyRich", shows[0]);
        Assert.Contains("playing SovietTheme\nIntro\nRF\n", shows[1]);
        Assert.DoesNotContain("Putin", shows[1]);
        Assert.Contains("Putin\n", shows[2]);
        Assert.DoesNotContain("Play (button)", shows[2]);
        Assert.Contains("Play (button)", shows[3]);
        Assert.Contains("[scene] Main2", shows[3]);
        // A click during the intro skips straight to the Play button.
        Assert.Contains("Play (button)", Play.Run("wait 2.1\npress New\nclick\nshow\n"));
    }

    [Fact]
    public void RussiaWarnsTwiceThenSavesAndEscapes()
    {
        // Two presses only give the warning, and the third (below) escapes.
        string output = Play.Run(Play.ToOffice + "press Russia\nshow\npress Russia\n");
        Assert.Contains("Text \"DO NOT PUSH!\"", output);
        Assert.DoesNotContain("[scene] RussiaEscape", output);
        Assert.Contains("[scene] RussiaEscape", Play.Run(Play.ToOffice + "press Russia\npress Russia\npress Russia\n"));
    }

    [Fact]
    public void EscapeShowsTheFinalScoreDeletesTheSaveAndReturnsToANewMenu()
    {
        string dir = Play.Save(new DateTime(2017, 1, 24, 15, 30, 0), 40, 40, 80, 20, 3);
        string output = Play.Run("wait 2.1\npress Continue\nwait 0.1\npress Russia\npress Russia\npress Russia\nshow\npress Map\nshow\npress Menu\nwait 0.1\nshow\n", dir);
        Assert.Contains("FinalScore \"Final score: 49\"", output);
        Assert.False(File.Exists(Path.Combine(dir, "CurrentTime")));
        Assert.False(File.Exists(Path.Combine(dir, "Stats")));
        Assert.Contains("PutinTrump", output);
        Assert.Contains("[ads] interstitial interstitial shown", output);
        // With the save files deleted, the new menu has Continue disabled again.
        Assert.EndsWith("New (button)\n  Continue (button, not interactable)\n  Share (button)", output.Trim());
    }

    [Fact]
    public void MenuSharesTheGameAsTextAndTheOfficeAScreenshot()
    {
        Assert.Contains("[android] startActivity action=android.intent.action.SEND type=text/plain android.intent.extra.TEXT=http",
            Play.Run("wait 2.1\npress Share\n"));
        string dir = Play.Folder();
        string output = Play.Run(Play.ToOffice + "press Share\n", dir);
        string png = Path.Combine(dir, "Screenshots", "Screenshot0.png");
        Assert.Contains("type=image/png android.intent.extra.STREAM=file://" + png, output);
        // The file starts with the standard PNG signature bytes.
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(png)[..4]);
    }
}
