/*
 * Plays the office scene from scripted command lines (press, wait, type, click, show, quit) and
 * checks the printed output, the save folder and the static office controller. Each show's output
 * contains "Main Camera". Splitting on that string therefore puts the i-th show in shows[i], and
 * whatever was printed before the first show goes to shows[0]. Continue resumes from a save with a
 * chosen time and stats, so a test can start at a given hour and day. Play.Stats reads back the
 * saved values after a run.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

// The office scene's jobs, played from a new game or from a save.
public class OfficeTests
{
    /// <summary>
    /// OOC is static, so each assertion on Office checks the controller left by the latest run; in
    /// ExitBefore17 the stress check therefore comes before the next Continue replaces it.
    /// </summary>
    static OvalOfficeController Office => OvalOfficeController.OOC;

    /// <summary>
    /// Writes a save with the given time, approval, health and stress through Play.Save and hands
    /// its folder back in dir. Then it waits 2.1 seconds, presses Continue and waits 0.1 seconds
    /// before running the test's own commands.
    /// </summary>
    static string Continue(DateTime time, float approval, float health, float stress, string commands, out string dir)
    {
        dir = Play.Save(time, approval, 0, health, stress, 1);
        return Play.Run("wait 2.1\npress Continue\nwait 0.1\n" + commands, dir);
    }

    [Fact]
    public void ClockRunsAMinuteAQuarterSecondFasterWithTheComputerAndIsSavedOnQuit()
    {
        string dir = Play.Folder();
        string output = Play.Run(Play.ToOffice + "show\nwait 11\nshow\npress Computer\nwait 11\nquit\n", dir);
        Assert.Contains("Clock \"Friday,January 20 2017 12:00 PM \"", output);
        Assert.Contains("Clock \"Friday,January 20 2017 12:41 PM \"", output);
        // CurrentTime holds a DateTime's ToBinary value written as text, so it is parsed as a long
        // and turned back with FromBinary; quitting after 11 seconds on the computer saved 14:02.
        var time = DateTime.FromBinary(long.Parse(File.ReadAllText(Path.Combine(dir, "CurrentTime"))));
        Assert.Equal(new DateTime(2017, 1, 20, 14, 2, 0), time);
        Assert.Equal(5, Play.Stats(dir).Length);
    }

    [Fact]
    public void StatsAreCreatedThenEveryTenSecondsScoreStressAndHealthMove()
    {
        string dir = Play.Folder();
        Play.Run(Play.ToOffice, dir);
        // A new game saves 50, 0, 100, 0 and 1. Comparing this with the save passed in
        // ExitBefore17 shows that the third and fourth values follow health and stress and the
        // last one follows the day.
        Assert.Equal(new[] { "50", "0", "100", "0", "1" }, Play.Stats(dir));
        string output = Play.Run(Play.ToOffice + "wait 10\nshow\n");
        // One ten-second tick from the new game's stats: the score becomes ln(51), stress goes
        // from 0 to 10, health goes from 100 to 99, and the health bar's fill reads 0.01.
        Assert.Equal(Math.Log(51), Office.Score, 4);
        Assert.Equal(10, Office.Stress);
        Assert.Equal(99, Office.Health);
        Assert.Contains("HealthBar image HealthBar fill 0.01", output);
    }

    [Fact]
    public void HealthAtZeroRefillsForFiveApprovalAndHalfTheStress()
    {
        // Health 1 hits 0 on the tick, which refills it to 100 and takes approval from 50 to 45;
        // stress ends at 33.75, which is half of 67.5.
        Continue(new DateTime(2017, 1, 23, 9, 0, 0), 50, 1, 50, "wait 10\n", out _);
        Assert.Equal(45, Office.ApprovalRating);
        Assert.Equal(100, Office.Health);
        Assert.Equal(33.75f, Office.Stress);
    }

    [Fact]
    public void ApprovalAtZeroLoadsTheEscape()
    {
        // The same refill from approval 5 takes it to 0, and the escape scene loads.
        Assert.Contains("[scene] RussiaEscape", Continue(new DateTime(2017, 1, 23, 9, 0, 0), 5, 1, 50, "wait 10.1\n", out _));
    }

    [Fact]
    public void AdvisorTellsNewsTakesPraiseAndFiringAndCloses()
    {
        string output = Play.Run(Play.ToOffice + "press Strategist\nshow\npress Praise\nshow\npress Fire\nshow\npress Ok\nshow\n");
        var shows = output.Split("Main Camera");
        Assert.Contains("Icon image Advisor 2", shows[1]);
        Assert.Contains("Name \"Strategist\"\n    Text \"Strategist: the p", shows[1]);
        Assert.Contains("[audio] Fantastic", shows[1]);
        // Praise gets one of two replies, so the pattern accepts either one.
        Assert.Matches("Text \"Strategist: (thank you, sir!|you are too kind.)\"", shows[2]);
        Assert.Contains("[audio] YoureFired", shows[2]);
        Assert.Contains("Text \"Strategist: ", shows[3]);
        // The fourth show no longer lists AdvisorTalk, so Ok closed the panel.
        Assert.DoesNotContain("AdvisorTalk", shows[4]);
    }

    [Fact]
    public void TrumpOpensTakeActionAndLocksThenClosesIt()
    {
        string output = Play.Run(Play.ToOffice + "press Trump\nshow\npress Newspaper\npress Trump\nshow\n");
        var shows = output.Split("Main Camera");
        // The pattern needs the Gym button on the line just under TakeAction(Clone), with any
        // indent.
        Assert.Matches("TakeAction\\(Clone\\)\n +Gym \\(button\\)", shows[1]);
        // Newspaper pressed while the panel is open plays no sound, and the second Trump press
        // closes the panel, leaving stress at 0 and the office clickable.
        Assert.DoesNotContain("[audio] FakeNews", shows[2]);
        Assert.DoesNotContain("TakeAction", shows[2]);
        Assert.True(Office.isClickable);
        Assert.Equal(0, Office.Stress);
    }

    [Fact]
    public void NewspaperNotifiesFadesAndStresses()
    {
        string output = Play.Run(Play.ToOffice + "press Newspaper\nshow\nwait 4\nshow\n");
        var shows = output.Split("Main Camera");
        Assert.Contains("[audio] FakeNews", shows[0]);
        // The notification shows at full fill and alpha; 4 seconds later it is gone and stress has
        // risen by 10.
        Assert.Contains("Notification(Clone) image  fill 1 alpha 1\n      Text \"Trump doesn't read\"", shows[1]);
        Assert.DoesNotContain("Notification", shows[2]);
        Assert.Equal(10, Office.Stress);
    }

    [Fact]
    public void ExitBefore17ThenOnAWeekdayThenOnAFriday()
    {
        // Before 17:00, Exit only shows a message and adds 1 stress.
        Assert.Contains("Text \"It's not 5PM yet\"", Play.Run(Play.ToOffice + "press Exit\nshow\n"));
        Assert.Equal(1, Office.Stress);

        // A Monday at 17:00: one second after Exit the clock reads Tuesday 09:01, and the save
        // goes from health 60, stress 40 and day 1 to 70, 10 and 2.
        string output = Continue(new DateTime(2017, 1, 23, 17, 0, 0), 50, 60, 40, "press Exit\nwait 1\nshow\n", out string dir);
        Assert.Contains("[ads] interstitial interstitial shown", output);
        Assert.Contains("Clock \"Tuesday,January 24 2017 09:01 AM \"", output);
        Assert.Equal(new[] { "50", "0", "70", "10", "2" }, Play.Stats(dir));

        // A Friday at 17:00: Exit brings the weekend panel and locks the office.
        output = Continue(new DateTime(2017, 1, 20, 17, 0, 0), 50, 60, 40, "press Exit\nshow\n", out _);
        Assert.Contains("Weekend(Clone)", output);
        Assert.False(Office.isClickable);
    }

    [Fact]
    public void WeekendChoiceJumpsToMondayCountingEachDay()
    {
        // Work jumps from Friday 17:00 to Monday 09:01 and counts Saturday, Sunday and Monday, so
        // the day goes from 1 to 4. Approval goes from 50 to 55, health from 60 to 50 and stress
        // from 40 to 70.
        string output = Continue(new DateTime(2017, 1, 20, 17, 0, 0), 50, 60, 40, "press Exit\npress Work\nwait 1\nshow\n", out string dir);
        Assert.Contains("Clock \"Monday,January 23 2017 09:01 AM \"", output);
        Assert.DoesNotContain("Weekend", output.Split("Main Camera")[1]);
        Assert.True(Office.isClickable);
        Assert.Equal(4, Office.day);
        Assert.Equal(55, Office.ApprovalRating);
        Assert.Equal(50, Office.Health);
        Assert.Equal(70, Office.Stress);
    }

    [Fact]
    public void ComputerBootsTweetsNukesOpensEmailsAndShutsDown()
    {
        // The tweet field gets no words, so no CNN appears; the keypad shows 1 then 3 as "13",
        // Enter swaps it for the refusal, and Shut down returns to the office.
        string output = Play.Run(Play.ToOffice + "press Computer\nwait 5\nshow\npress Open Twitter\ntype Tweet text \npress Tweet\n"
            + "press Open Nuke\npress 1\npress 3\nshow\npress Enter\nshow\npress Clear\npress Open Emails\nshow\npress Shut down\nwait 0.1\nshow\n");
        var shows = output.Split("Main Camera");
        Assert.Contains("[audio] Computer", shows[0]);
        Assert.Contains("[ads] computer-bottom banner shown", shows[0]);
        Assert.Contains("Approval \"Approval Rating\\n%50\"", shows[1]);
        Assert.DoesNotContain("CNN", output);
        Assert.Contains("[audio] NuclearSiren", shows[1]);
        Assert.Contains("Launch code \"13\"", shows[2]);
        Assert.Contains("Launch code \"You were actually never given the launch codes\"", shows[3]);
        Assert.Contains("Emails\n      Inbox", shows[4]);
        // Opening the emails hides both computer banners, then shows an interstitial, in that
        // order.
        Assert.Contains("[ads] computer-top banner hidden\n[ads] computer-bottom banner hidden\n[ads] interstitial interstitial shown", shows[4]);
        Assert.Contains("  Office\n", shows[5]);
        Assert.DoesNotContain("Computer(Clone)", shows[5]);
        Assert.Equal(1, Office.Stress);
    }

    [Fact]
    public void TweetOpensCnnThatStopsTimeAndClosesBackToTheComputer()
    {
        // After a tweet, CNN shows at once without the theme. The Close button comes only after 5
        // more seconds, and closing brings back the theme and an empty tweet field.
        string output = Play.Run(Play.ToOffice + "press Computer\npress Open Twitter\ntype Tweet text Hello\npress Tweet\nwait 0.1\nshow\nwait 5\nshow\nwait 5\nshow\npress Close\nwait 0.1\nshow\npress Open Twitter\nshow\n");
        var shows = output.Split("Main Camera");
        Assert.Contains("Tweet \"Hello\"\n    Time \"Jan 20 2017 12:00 PM\"", shows[1]);
        Assert.DoesNotContain("playing Theme", shows[1]);
        Assert.DoesNotContain("Close", shows[2]);
        Assert.Contains("Close (button)", shows[3]);
        Assert.Contains("[ads] computer-bottom banner shown", shows[3]);
        Assert.Contains("playing Theme", shows[4]);
        Assert.Contains("Tweet text []", shows[5]);
        // The tweet costs 1 approval, and the manager's DT still reads noon after more than ten
        // seconds of play.
        Assert.Equal(49, Office.ApprovalRating);
        Assert.Equal(new DateTime(2017, 1, 20, 12, 0, 0), UnityEngine.Camera.main.GetComponent<Manager>().DT);
        // A click instead of the 5-second wait brings the Close button at once.
        Assert.Contains("Close (button)", Play.Run(Play.ToOffice + "press Computer\npress Open Twitter\ntype Tweet text Hi\npress Tweet\nwait 0.1\nclick\nshow\n"));
    }

    [Fact]
    public void EmptyTweetDoesNothing()
    {
        // Tweeting with nothing typed opens no CNN and leaves approval at 50.
        string output = Play.Run(Play.ToOffice + "press Computer\npress Open Twitter\npress Tweet\nwait 0.1\nshow\n");
        Assert.DoesNotContain("CNN", output);
        Assert.Equal(50, Office.ApprovalRating);
    }

    [Fact]
    public void CellphoneFitsTheBannersAndTracksStressAndHealth()
    {
        // With stress 30 and health 60, the phone's bars read fill 0.3 and 0.6, and opening it
        // shows the bottom banner before hiding the top one.
        string output = Continue(new DateTime(2017, 1, 23, 9, 0, 0), 50, 60, 30, "press Cellphone\nwait 0.1\nshow\n", out _);
        Assert.Contains("[ads] computer-bottom banner shown\n[ads] computer-top banner hidden", output);
        Assert.Contains("Stress image StressBar fill 0.3", output);
        Assert.Contains("Health image HealthBar fill 0.6", output);
        Assert.Contains("Open Twitter (button)", output);
    }

    [Fact]
    public void PhoneCallsAContactAndHangsUp()
    {
        // Call 1 fills the call panel and Hang up closes it. Pressing Phone twice opens and closes
        // it again, and the office stays clickable.
        string output = Play.Run(Play.ToOffice + "press Phone\npress Call 1\nshow\npress Hang up\nwait 0.1\nshow\npress Phone\npress Phone\nwait 0.1\nshow\n");
        var shows = output.Split("Main Camera");
        Assert.Contains("Called image Photo 1 fill 1 alpha 1\n      Trump \"Contact 1: the polls are in.\"\n      Response \"Contact 1: thank you, sir!\"", shows[1]);
        Assert.DoesNotContain("Phone(Clone)", shows[2]);
        Assert.DoesNotContain("Phone(Clone)", shows[3]);
        Assert.True(Office.isClickable);
    }

    [Fact]
    public void StereoPlaysATrackOnTheCameraAndCloses()
    {
        string output = Play.Run(Play.ToOffice + "press Stereo\npress Track 1\nwait 0.1\nshow\n");
        // The track plays on the camera, and the stereo panel closes by itself.
        Assert.Contains("Main Camera camera aspect 1.78 playing Music 1", output);
        Assert.DoesNotContain("Stereo(Clone)", output);
        Assert.True(Office.isClickable);
    }

    [Fact]
    public void TelevisionShowsChannelsAtDoubleSpeed()
    {
        // The second press moves to channel 1; after 2 seconds the clock reads 12:09 and stress is
        // 20.
        string output = Play.Run(Play.ToOffice + "press Television\nshow\npress Television\nwait 2\nshow\n");
        var shows = output.Split("Main Camera");
        Assert.Contains("TV image TVSprite 0 fill 1 alpha 1\n      TVText \"Channel 0\"", shows[1]);
        Assert.Contains("[audio] Steam", shows[1]);
        Assert.Contains("TV image TVSprite 1", shows[2]);
        Assert.Contains("AngerClouds particles", shows[2]);
        Assert.Contains("Clock \"Friday,January 20 2017 12:09 PM \"", shows[2]);
        Assert.Equal(20, Office.Stress);
    }

    [Fact]
    public void TelevisionWrapsToOffAfterTheLastChannel()
    {
        // Four presses go past the last channel and switch the set off: there is no TV image, the
        // clock reads 12:04 against 12:09 with the set on, and stress is 15.
        string output = Play.Run(Play.ToOffice + "press Television\npress Television\npress Television\npress Television\nwait 2\nshow\n");
        Assert.DoesNotContain("TV image", output);
        Assert.Contains("Clock \"Friday,January 20 2017 12:04 PM \"", output);
        Assert.Equal(15, Office.Stress);
    }

    [Fact]
    public void BellBringsTheServant()
    {
        // Eating and thanking take health from 60 to 58 and stress from 30 to 10, and the servant
        // leaves.
        string output = Continue(new DateTime(2017, 1, 23, 9, 0, 0), 50, 60, 30, "press Bell\nshow\npress Eat\npress Thanks\nwait 0.1\nshow\n", out _);
        var shows = output.Split("Main Camera");
        Assert.Contains("Servant(Clone)", shows[1]);
        Assert.DoesNotContain("Servant", shows[2]);
        Assert.Equal(58, Office.Health);
        Assert.Equal(10, Office.Stress);
        Assert.True(Office.isClickable);
    }

    [Fact]
    public void GymReplacesTheOfficeAndWorksOut()
    {
        // Arms with 4 seconds of waiting leaves the office and theme out of the show. Return
        // brings both back, and health ends at 61, checked to two decimals.
        string output = Continue(new DateTime(2017, 1, 23, 9, 0, 0), 50, 60, 30,
            "press Trump\npress Gym\npress Arms\nwait 4\nshow\npress Return\nwait 0.1\nshow\npress Trump\nshow\n", out _);
        var shows = output.Split("Main Camera");
        Assert.DoesNotContain("Office", shows[1]);
        Assert.DoesNotContain("playing Theme", shows[1]);
        Assert.Contains("Ryan \"You feel winded! You ought to rest.\"", shows[1]);
        Assert.Contains("[ads] interstitial interstitial shown", shows[1]);
        Assert.Contains("playing Theme", shows[2]);
        Assert.Contains("  Office\n", shows[2]);
        Assert.Matches("TakeAction\\(Clone\\)\n +Gym \\(button\\)", shows[3]);
        Assert.Equal(61, Office.Health, 2);
    }

    [Fact]
    public void SenateDrainsLegislatesAndThrowsYouOut()
    {
        // The Senate drains energy to 0 within the 40 seconds and puts the player outside;
        // approval goes from 50 to 48, and Return reopens the take-action panel.
        string output = Continue(new DateTime(2017, 1, 23, 9, 0, 0), 50, 60, 30,
            "press Trump\npress Senate\nwait 1\npress Legislate\nshow\nwait 2.1\nshow\nwait 40\nshow\npress Return\nwait 0.1\nshow\n", out _);
        var shows = output.Split("Main Camera");
        Assert.Contains("Ryan \"Pass the bill!\"", shows[1]);
        Assert.Contains("Floor", shows[1]);
        Assert.Contains("Ryan \"*Idle chatter*\"", shows[2]);
        Assert.Contains("Outside", shows[3]);
        Assert.Contains("Energy image Energy fill 0", shows[3]);
        Assert.Equal(48, Office.ApprovalRating);
        Assert.Contains("TakeAction(Clone)", shows[4]);
    }

    [Fact]
    public void SpeechCollectsTenWordsThenEndsInTwoPresses()
    {
        // Nine rounds of half-second wait, word press and show fill shows 1 to 9. The tenth word's
        // show is shows[10], the first End speech press is shows[11] and the second is shows[12].
        string words = string.Concat(Enumerable.Repeat("wait 0.5\npress Word(Clone)\nshow\n", 9));
        string output = Continue(new DateTime(2017, 1, 23, 9, 0, 0), 50, 60, 40,
            "press Trump\npress Speech\nwait 0.2\n" + words + "wait 0.5\npress Word(Clone)\nshow\npress End speech\nshow\npress End speech\nwait 0.1\nshow\n", out _);
        var shows = output.Split("Main Camera");
        // The End speech button is absent after nine words and present after the tenth.
        Assert.DoesNotContain("End speech", shows[9]);
        // The range 1..10 covers shows 1 to 9, so "light 8" has to appear before the tenth word.
        Assert.Contains("light 8", string.Concat(shows[1..10]));
        Assert.Contains("End speech (button)", shows[10]);
        Assert.Contains("Document \"", shows[11]);
        Assert.Contains("Text \"Return\"", shows[11]);
        Assert.DoesNotContain("Word(Clone)", shows[11]);
        Assert.Contains("[ads] interstitial interstitial shown", shows[11]);
        Assert.Contains("TakeAction(Clone)", shows[12]);
        Assert.Contains("playing Theme", shows[12]);
        Assert.Equal(47, Office.ApprovalRating);
    }

    [Fact]
    public void ScratchClearsABlockOfTheInboxWhereTheMouseIsHeld()
    {
        // A click at pixel 320, 180 is reported as (3.20, 1.80, -0.50), a hundredth of each pixel
        // value, and the inbox shows 100 cleared.
        string output = Play.Run(Play.ToOffice + "press Computer\npress Open Emails\nclick 320 180\nshow\n");
        Assert.Contains("(3.20, 1.80, -0.50)", output);
        Assert.Contains("Inbox image Inbox fill 1 alpha 1 clear 100", output);
    }

    [Fact]
    public void CameraAspectIsSixteenToNine()
    {
        Assert.Contains("Main Camera camera aspect 1.78", Play.Run(Play.ToOffice + "show\n"));
        // 16 divided by 9 is about 1.778, which the show prints as 1.78.
        Assert.Equal(16f / 9f, UnityEngine.Camera.main.aspect);
    }
}
