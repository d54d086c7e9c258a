/*
 * Calls the game scripts in-process and captures Console output in a StringWriter, so a test can
 * count the log lines it printed. The constructor points PLAYERPREFS at one temp file, empties the
 * prefs and redirects the console; Dispose restores the console. Because the console, the
 * environment variable and the prefs file are shared across the process, parallel test runs are
 * disabled for the whole assembly.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The rules the jobs rest on, run in-process through the scripts on the engine stand-in.
public class RuleTests : IDisposable
{
    readonly StringWriter output = new StringWriter();
    /// <summary>
    /// The original writer is kept so Dispose can put it back.
    /// </summary>
    readonly TextWriter console = Console.Out;

    public RuleTests()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "rule-tests-prefs.txt"));
        // Every test starts with empty prefs.
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    static T Make<T>() where T : Component
    {
        return new GameObject(typeof(T).Name).AddComponent<T>();
    }

    static void Call(object target, string method, params object[] args)
    {
        // Reaches non-public instance methods by name. If no such method exists, GetMethod returns
        // null and the call throws.
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
    }

    int Count(string text)
    {
        // Counts matches in everything printed since this test's constructor.
        return output.ToString().Split(text).Length - 1;
    }

    [Fact]
    public void LevelCountStartsAtOneKeptEncodedAndWrapsAbove146()
    {
        var levels = Make<LevelLockManager>();
        Player.Frame();
        Assert.Equal(1, levels.getNumberOfLevelsCrossed());
        levels.setNumberOfLevelsCrossed(5);
        Assert.Equal(5, levels.getNumberOfLevelsCrossed());
        // The stored string must not contain the digit, so the count is kept encoded.
        Assert.DoesNotContain("5", PlayerPrefs.GetString("LEVELS-CROSSED-NEW"));
        levels.setNumberOfLevelsCrossed(147);
        // 147 and 0 both read back as 1, as does an unparsable stored string.
        Assert.Equal(1, levels.getNumberOfLevelsCrossed());
        levels.setNumberOfLevelsCrossed(0);
        Assert.Equal(1, levels.getNumberOfLevelsCrossed());
        PlayerPrefs.SetString("LEVELS-CROSSED-NEW", "not a count");
        Assert.Equal(1, levels.getNumberOfLevelsCrossed());
    }

    [Fact]
    public void LegacyLevelCountIsMigratedOnceAndDeleted()
    {
        PlayerPrefs.SetInt("LEVELS-CROSSED", 7);
        var levels = Make<LevelLockManager>();
        Player.Frame();
        Assert.Equal(7, levels.getNumberOfLevelsCrossed());
        Assert.False(PlayerPrefs.HasKey("LEVELS-CROSSED"));
        // A second manager with no old key present leaves 7 in place, so the migration runs only
        // once.
        Make<LevelLockManager>();
        Player.Frame();
        Assert.Equal(7, levels.getNumberOfLevelsCrossed());

        PlayerPrefs.SetInt("LEVELS-CROSSED", 200);
        Make<LevelLockManager>();
        Player.Frame();
        // Read through the first instance: an old value of 200 is out of range and gives 1.
        Assert.Equal(1, levels.getNumberOfLevelsCrossed());
    }

    [Fact]
    public void EveryLevelWheelBuildsItsOwnButtons()
    {
        Make<LevelLockManager>();
        Player.Frame();
        var levelButton = new GameObject("LevelButton", typeof(RectTransform));
        levelButton.AddComponent<Button>();
        new GameObject("Number", typeof(RectTransform)).AddComponent<Text>().transform.SetParent(levelButton.transform);
        new GameObject("Lock").transform.SetParent(levelButton.transform);
        for (int i = 0; i < 2; i++)
        {
            var wheel = new GameObject("Wheel");
            // The wheel stays inactive until both fields are set, so the buttons are built only on
            // activation.
            wheel.SetActive(false);
            var buttons = wheel.AddComponent<ButtonGenerationScript>();
            buttons.parentPanel = wheel;
            buttons.levelButton = levelButton;
            wheel.SetActive(true);
            // The second wheel must also hold exactly 10 buttons, not 20, so button lists are not
            // shared between instances.
            Assert.Equal(10, buttons.myLevels.Count);
        }
    }

    [Fact]
    public void AdsAreDueOnEveryFrecvencyThCall()
    {
        var ads = Make<HZManager>();
        ads.frecvency = 3;
        var due = new bool[6];
        // With a frequency of 3, only the 3rd and 6th calls return true.
        for (int i = 0; i < 6; i++) due[i] = ads.AdsAvailable();
        Assert.Equal(new[] { false, false, true, false, false, true }, due);
    }

    [Fact]
    public void TapdaqShowsOnceAnEnableAndOnlyForTheScreensOrientation()
    {
        Screen.SetResolution(720, 1280, true);
        var tapdaq = Make<TapdaqManager>();
        Player.Frame();
        Assert.Equal(1, Count("[Tapdaq] interstitial"));
        // A second request in the same enable shows nothing.
        Call(tapdaq, "DisplayInterstitialWhenAvailable", "0");
        Assert.Equal(1, Count("[Tapdaq] interstitial"));

        tapdaq.gameObject.SetActive(false);
        tapdaq.gameObject.SetActive(true);
        // After re-enabling, "1" is refused in portrait and "0" in landscape, but "1" is accepted
        // in landscape.
        Call(tapdaq, "DisplayInterstitialWhenAvailable", "1");
        Assert.Equal(1, Count("[Tapdaq] interstitial"));
        Screen.SetResolution(1280, 720, true);
        Call(tapdaq, "DisplayInterstitialWhenAvailable", "0");
        Assert.Equal(1, Count("[Tapdaq] interstitial"));
        Call(tapdaq, "DisplayInterstitialWhenAvailable", "1");
        Assert.Equal(2, Count("[Tapdaq] interstitial"));

        tapdaq.gameObject.SetActive(false);
        PlayerPrefs.SetInt("RemoveAds", 1);
        tapdaq.gameObject.SetActive(true);
        Player.Frame();
        // With RemoveAds set, a fresh enable shows nothing.
        Assert.Equal(2, Count("[Tapdaq] interstitial"));
        tapdaq.gameObject.SetActive(false);
        // Portrait resolution is restored so the next test starts from the same screen.
        Screen.SetResolution(720, 1280, true);
    }
}
