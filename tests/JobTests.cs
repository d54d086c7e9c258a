/*
 * Runs the start program end to end in a child process: each test writes a newline-separated
 * command script to its standard input, closes it, and reads everything it prints. That output
 * mixes log lines (sound, ads, quit, messages) with scene dumps, each of which begins with a
 * "Scene" line; Shown cuts out the indented tree after the n-th dump and Count counts substrings.
 * Prefs live in a temp file named per test instance and handed over through the PLAYERPREFS
 * variable, so a test can seed it before a run, and later runs in the same test see what earlier
 * runs stored.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Each job runs the start program in a child process on a command script, with its own
// PlayerPrefs file, and reads what it prints.
public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so the GUID gives each test its own prefs file,
    /// while repeated Run calls inside one test share it.
    /// </summary>
    readonly string prefs = Path.Combine(Path.GetTempPath(), "job-prefs-" + Guid.NewGuid() + ".txt");

    string Run(params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll"))
        {
            RedirectStandardInput = true, RedirectStandardOutput = true
        };
        start.Environment["PLAYERPREFS"] = prefs;
        using (var p = Process.Start(start))
        {
            // Closing stdin after the whole script is written marks the end of the commands.
            p.StandardInput.Write(string.Join("\n", commands) + "\n");
            p.StandardInput.Close();
            // Reading all output before WaitForExit keeps the child from blocking on a full stdout
            // pipe.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }
    }

    static int Count(string output, string text)
    {
        // Splitting yields one more piece than there are non-overlapping matches: "xAyA" split on
        // "A" gives 3 pieces, so 2.
        return output.Split(text).Length - 1;
    }

    // The tree that the n-th "show" printed.
    static string Shown(string output, int n)
    {
        // Piece 0 is the text before the first dump, so n counts from 1. The regex keeps only the
        // leading run of lines that start with a space, so any unindented log line printed after
        // the dump is cut off. An n past the last dump throws.
        return Regex.Match(output.Split("Scene\n")[n], "^( .*\n)*").Value;
    }

    [Fact]
    public void StartShowsHomeWithMusicThenTheLaunchAdsOnce()
    {
        // The dumps come at 0 s, 0.3 s and 1.9 s. The third check means no ad line appears before
        // 1.9 s, yet each launch ad appears exactly once by 2.2 s.
        string output = Run("show", "wait 0.3", "show", "wait 1.6", "show", "wait 0.3");
        Assert.StartsWith("[sound] InGameMusic", output);
        // The second dump catches the title partway through its scale animation.
        Assert.Contains("  Home\n    Title\n    Play\n", Shown(output, 1));
        Assert.Contains("    Title scale=0.94\n", Shown(output, 2));
        Assert.DoesNotContain("[Heyzap]", output.Substring(0, output.LastIndexOf("Scene\n")));
        Assert.Equal(1, Count(output, "[Heyzap] interstitial GameLaunch"));
        Assert.Equal(1, Count(output, "[Heyzap] banner bottom"));
        Assert.Equal(1, Count(output, "[Tapdaq] interstitial"));

        // Overwriting the prefs with RemoveAds=1 must silence both interstitials and the banner
        // for 4 s.
        File.WriteAllText(prefs, "RemoveAds=1\n");
        output = Run("wait 4");
        Assert.DoesNotContain("[Heyzap]", output);
        Assert.DoesNotContain("[Tapdaq] interstitial", output);
    }

    [Fact]
    public void LevelPanelShowsTenButtonsWithLockedOnesDisabled()
    {
        // Clicking the locked Button 2 only prints its disabled message. Leaving and reopening the
        // panel must give an identical dump, so no extra buttons are added on a second visit.
        string output = Run("click Play", "wait 1", "show", "click Level - Button 2", "click Back", "wait 1", "click Play", "wait 1", "show");
        string level = Shown(output, 1);
        Assert.Equal(10, Count(level, "      Level - Button "));
        Assert.Contains("      Level - Button 1\n        Number \"1\" z=324\n", level);
        Assert.Contains("      Level - Button 2 (disabled)\n        Lock z=288\n", level);
        Assert.Contains("Level - Button 2 is disabled", output);
        Assert.Equal(level, Shown(output, 2));
    }

    [Fact]
    public void SwipeTurnsTheWheelWhichSlowsToAStop()
    {
        // Dumps 3 and 4 are 1 s apart and must be equal, so the wheel has stopped within 5.5 s of
        // the swipe.
        string output = Run("click Play", "wait 1", "swipe 300", "show", "wait 0.5", "show", "wait 5", "show", "wait 1", "show");
        Func<int, float> angle = n => float.Parse(Regex.Match(Shown(output, n), "Wheel z=([0-9.]+)").Groups[1].Value);
        Assert.True(angle(1) > 40);
        Assert.True(angle(2) > angle(1) + 30);
        Assert.True(angle(3) > angle(2));
        Assert.Equal(angle(3), angle(4));
    }

    [Fact]
    public void BackGoesHomeAndEverySixthReturnShowsTheGameOverAd()
    {
        // The initial 2.1 s lets the launch ads print before the loop starts.
        var commands = new System.Collections.Generic.List<string> { "wait 2.1" };
        for (int i = 0; i < 6; i++) commands.AddRange(new[] { "click Play", "wait 1", "click Back", "wait 1" });
        commands.Add("show");
        string output = Run(commands.ToArray());
        Assert.Contains("  Home\n", Shown(output, 1));
        // Seven banners: one at launch plus one for each of the six returns home.
        Assert.Equal(7, Count(output, "[Heyzap] banner bottom"));
        Assert.Equal(1, Count(output, "[Heyzap] interstitial GameOver"));
        // The single GameOver interstitial comes after the last back press, so it is the sixth
        // return that triggers it.
        Assert.True(output.IndexOf("[Heyzap] interstitial GameOver") > output.LastIndexOf("OnBackButtonPressed"));
    }

    [Fact]
    public void RateOpensThePopupAndOkClosesIt()
    {
        string output = Run("click Rate", "show", "click OK", "show");
        Assert.Contains("  RatePanel\n    OK\n", Shown(output, 1));
        Assert.DoesNotContain("RatePanel", Shown(output, 2));
    }

    [Fact]
    public void SoundButtonSwapsItsSpriteAndMutesEverySound()
    {
        // Rate and OK are clicked while muted. After the SoundOff dump, the first sound line must
        // be the music followed by "playing start", so those clicks log no sound.
        string output = Run("click Sound", "show", "click Rate", "click OK", "click Sound", "show");
        Assert.Contains("Sound [SoundOff]", Shown(output, 1));
        Assert.Contains("Sound [SoundOn]", Shown(output, 2));
        string muted = output.Substring(output.IndexOf("Sound [SoundOff]"));
        Assert.StartsWith("[sound] InGameMusic\nplaying start", muted.Substring(muted.IndexOf("[sound]")));
    }

    [Fact]
    public void QuitDialogAndTheBackKeyQuit()
    {
        string output = Run("click Quit", "show", "click No", "show", "click Quit", "click Yes", "show");
        Assert.Contains("  QuitPanel\n    Yes\n    No\n", Shown(output, 1));
        Assert.DoesNotContain("QuitPanel", Shown(output, 2));
        // Three pieces means only two dumps were printed; the last "show" after Yes never ran.
        Assert.Equal(3, output.Split("Scene\n").Length);
        Assert.Contains("[quit]", output);
        Assert.Contains("[quit]", Run("back", "show"));
    }

    [Fact]
    public void MoreGamesShowsItsInterstitial()
    {
        Assert.Contains("[Heyzap] interstitial MoreGames", Run("click MoreGames"));
    }

    [Fact]
    public void LevelsCrossedSurviveARestartStoredEncoded()
    {
        // The old key is seeded, and an empty script just starts and exits, leaving the stored
        // file to be inspected.
        File.WriteAllText(prefs, "LEVELS-CROSSED=3\n");
        Run();
        string stored = File.ReadAllText(prefs);
        Assert.DoesNotContain("LEVELS-CROSSED=", stored);
        // Neither the old key nor the plain number survives in the file.
        Assert.DoesNotContain("LEVELS-CROSSED-NEW=3", stored);
        string level = Shown(Run("click Play", "wait 1", "show"), 1);
        Assert.Contains("Level - Button 3\n", level);
        Assert.Contains("Level - Button 4 (disabled)\n", level);
    }

    /// <summary>
    /// The two taps come with no wait between them, which is the failing case; the 1.5 s wait lets
    /// the result panel appear.
    /// </summary>
    static readonly string[] Fail1 = { "click Play", "wait 1", "click Level - Button 1", "tap", "tap", "wait 1.5" };

    [Fact]
    public void ClearingALevelShowsSuccessAndPlayGoesOnToTheNextOrReplaysTheLast()
    {
        // Level 1 is cleared with taps 1 s apart. Play from Success opens the next level, shown as
        // dump 2. That level is then failed and the level panel checked: clearing level 1 unlocked
        // button 2 only.
        string output = Run("click Play", "wait 1", "click Level - Button 1", "tap", "wait 1", "tap", "wait 1", "tap", "wait 1.5", "show",
            "click Play", "wait 1", "show", "tap", "tap", "wait 1.5", "click Back", "wait 1", "click Play", "wait 1", "show");
        Assert.Contains("  Success\n", Shown(output, 1));
        Assert.Contains("Count \"1\"", Shown(output, 1));
        Assert.Contains("  Rotator z=288.83\n", Shown(output, 2));
        Assert.Equal(3, Count(Shown(output, 2), "Dot(Clone)"));
        Assert.Contains("Level - Button 2\n", Shown(output, 3));
        Assert.Contains("Level - Button 3 (disabled)\n", Shown(output, 3));

        // With ten levels crossed, level 10 is cleared. Play from its Success screen must replay
        // level 10, giving dump 2 its rotator angle and six dots.
        File.WriteAllText(prefs, "LEVELS-CROSSED=10\n");
        output = Run("click Play", "wait 1", "click Level - Button 10", "wait 0.0333", "tap", "wait 0.2667", "tap", "wait 0.1333", "tap",
            "wait 0.2667", "tap", "wait 0.1167", "tap", "wait 0.2833", "tap", "wait 0.1167", "tap", "wait 1.3167", "tap", "wait 0.1833", "tap",
            "wait 1.5", "show", "click Play", "wait 1", "show");
        Assert.Contains("Count \"10\"", Shown(output, 1));
        Assert.Contains("  Rotator z=227.83\n", Shown(output, 2));
        Assert.Equal(6, Count(Shown(output, 2), "Dot(Clone)"));
    }

    [Fact]
    public void DotsPinnedTooCloseFailAndRetryPlaysTheLevelAgain()
    {
        // A Retry half a second after the fail must restart the same level with its starting angle
        // and two dots.
        var commands = new System.Collections.Generic.List<string>(Fail1) { "show", "click Retry", "wait 0.5", "show" };
        string output = Run(commands.ToArray());
        Assert.Contains("  Fail\n    FailText\n    Retry\n    Play\n", Shown(output, 1));
        // One fail is recorded in prefs.
        Assert.Contains("FailForSkip=1", File.ReadAllText(prefs));
        Assert.Contains("  Rotator z=31\n", Shown(output, 2));
        Assert.Equal(2, Count(Shown(output, 2), "Dot(Clone)"));

        // A second tap pattern must end on the Fail panel as well.
        output = Run("click Play", "wait 1", "click Level - Button 1", "wait 0.05", "tap", "wait 5.8", "tap", "wait 1.5", "show");
        Assert.Contains("  Fail\n", Shown(output, 1));
    }

    [Fact]
    public void ThirdFailOffersTheSkipWhichPlaysTheNextLevel()
    {
        // Fail1 plus two retries make three fails. Dump 1 follows the second fail and dump 2 the
        // third, so the skip offer appears only on the third.
        var commands = new System.Collections.Generic.List<string>(Fail1) { "click Retry", "tap", "tap", "wait 1.5", "show", "click Retry", "tap", "tap", "wait 1.5", "show" };
        string output = Run(commands.Concat(new[] { "click Watch", "wait 1", "show", "wait 0.5", "tap", "tap", "wait 1.5", "show" }).ToArray());
        Assert.DoesNotContain("SkipLevel", Shown(output, 1));
        Assert.Contains("  Fail\n    Share\n    SkipLevel\n      Watch\n      Close\n", Shown(output, 2));
        Assert.Contains("[Heyzap] video VideoAd_GameOver_SkipLevel", output);
        // After the video, the next level starts at the same angle that level 2 has in the
        // clearing test.
        Assert.Contains("  Rotator z=288.83\n", Shown(output, 3));
        // Failing again after the skip shows the plain panel, so the fail count was reset.
        Assert.Contains("  Fail\n    FailText\n    Retry\n    Play\n", Shown(output, 4));
        Assert.DoesNotContain("SkipLevel", Shown(output, 4));
        // A fresh run shows that the skip unlocked button 2.
        Assert.Contains("Level - Button 2\n", Shown(Run("click Play", "wait 1", "show"), 1));

        // Close on the skip offer must fall back to the plain Fail panel.
        output = Run(commands.Concat(new[] { "click Close", "show" }).ToArray());
        Assert.Contains("  Fail\n    FailText\n    Retry\n    Play\n", Shown(output, 3));
        Assert.DoesNotContain("SkipLevel", Shown(output, 3));
    }

    [Fact]
    public void ALevelWithDirectionAndSpeedChangesTurnsAsItsDetailSays()
    {
        File.WriteAllText(prefs, "LEVELS-CROSSED=10\n");
        // Dumps come about 1, 2, 2.5, 4 and 5 s into level 9. The expected angles rise from 120 to
        // 240, fall to 180 and then 90, and rise again to 150, so the turning direction flips
        // twice. The tolerance is ±5 degrees.
        string output = Run("click Play", "wait 1", "click Level - Button 9", "wait 0.9833", "show", "wait 1", "show", "wait 0.5", "show", "wait 1.5", "show", "wait 1", "show");
        float[] expected = { 120, 240, 180, 90, 150 };
        for (int i = 0; i < expected.Length; i++)
            Assert.InRange(float.Parse(Regex.Match(Shown(output, i + 1), "Rotator z=([0-9.]+)").Groups[1].Value), expected[i] - 5, expected[i] + 5);
    }
}
