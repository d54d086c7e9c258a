// The start: does Unity's part and no more. It builds the scene from the game's scripts (objects,
// their fields, the button wiring) with the root switched off, switches it on, and runs the
// stand-in's frame loop on typed commands from standard input.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// With ui true the object gets a RectTransform in place of a plain Transform, as UI objects
    /// have; the constructor registers it as a root and SetParent then moves it under the parent.
    /// </summary>
    static GameObject Make(string name, GameObject parent, bool ui = true)
    {
        var g = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        if (parent != null) g.transform.SetParent(parent.transform);
        return g;
    }

    /// <summary>
    /// A button made without an action can still be clicked by name, but its onClick has no
    /// listener, so the click does nothing unless a script adds one.
    /// </summary>
    static GameObject Btn(string name, GameObject parent, UnityAction onClick = null)
    {
        var g = Make(name, parent);
        var button = g.AddComponent<Button>();
        if (onClick != null) button.onClick.AddListener(onClick);
        return g;
    }

    static GameObject Label(string name, GameObject parent, string text = "")
    {
        var g = Make(name, parent);
        g.AddComponent<Text>().text = text;
        return g;
    }

    /// <summary>
    /// An interval of 0 turns that change off; a positive one switches it on and sets its period.
    /// Level(80, 4, 5, ClockWise, 2) pins 4 dots, needs 5 more taps, starts at rotationalSpeed 80
    /// and reverses every 2 seconds.
    /// </summary>
    static LevelManager.LevelDetail Level(float speed, int initial, int playing, LevelManager.Direction direction,
        float directionEvery = 0, float speedEvery = 0, float newSpeed = 0)
    {
        return new LevelManager.LevelDetail
        {
            rotationalSpeed = speed, initialDot = initial, playingDot = playing, initialDirection = direction,
            isDirectionChange = directionEvery > 0, timeAfterDirectionIsChange = directionEvery,
            isRotationalSpeedChange = speedEvery > 0, timeAfterRotationalSpeedIsChange = speedEvery, newRotationalSpeed = newSpeed
        };
    }

    static void Main()
    {
        // Everything is built under an inactive root, so no Awake or OnEnable runs until all
        // fields and listeners are set; the SetActive(true) at the end wakes them in tree order.
        var scene = new GameObject("Scene");
        scene.SetActive(false);
        var managers = Make("Managers", scene, false);
        var rotator = Make("Rotator", scene, false);
        var home = Make("Home", scene);
        var level = Make("Level", scene);
        var success = Make("Success", scene);
        var fail = Make("Fail", scene);
        var ratePanel = Make("RatePanel", scene);
        var quitPanel = Make("QuitPanel", scene);
        var fade = Make("Fade", scene);
        // Fade is left active so its FadeManager wakes and sets FadeManager.Instance; it hides
        // itself after its first switch.
        foreach (var panel in new[] { home, level, success, fail, ratePanel, quitPanel }) panel.SetActive(false);

        var ui = managers.AddComponent<UIManager>();
        ui.listOfPanels = new List<UIManager.PanelDetail>();
        // UIManager gets only the four screen panels, keyed by object name; the rate and quit
        // pop-ups stay out of its list.
        foreach (var panel in new[] { home, level, success, fail })
            ui.listOfPanels.Add(new UIManager.PanelDetail { key = panel.name, panel = panel });
        var sound = managers.AddComponent<SoundManager>();
        sound.audioSourceList = new List<SoundManager.AudioSourceDetail>();
        // Each source sits on a child named after its clip, the name AudioSource.Play prints.
        foreach (var clip in new[] { "InGameMusic", "Button" })
            sound.audioSourceList.Add(new SoundManager.AudioSourceDetail { name = clip, audioSource = Make(clip, managers, false).AddComponent<AudioSource>() });
        managers.AddComponent<LevelLockManager>();
        // Levels are keyed from 1 to 10.
        var levels = managers.AddComponent<LevelManager>().dictionaryLevelDetail;
        levels[1] = Level(60, 2, 3, LevelManager.Direction.AntiClockWise);
        levels[2] = Level(70, 3, 4, LevelManager.Direction.ClockWise);
        levels[3] = Level(80, 3, 5, LevelManager.Direction.AntiClockWise);
        levels[4] = Level(80, 4, 5, LevelManager.Direction.ClockWise, 2);
        levels[5] = Level(90, 4, 6, LevelManager.Direction.AntiClockWise);
        // Level 6 keeps its direction and switches speed between 90 and 150 every 2 seconds; level
        // 9 also reverses every 2 seconds while switching between 120 and 60 every 2.5.
        levels[6] = Level(90, 4, 6, LevelManager.Direction.ClockWise, 0, 2, 150);
        levels[7] = Level(100, 5, 7, LevelManager.Direction.AntiClockWise, 1.5f);
        levels[8] = Level(110, 5, 7, LevelManager.Direction.ClockWise, 0, 3, 160);
        levels[9] = Level(120, 6, 8, LevelManager.Direction.AntiClockWise, 2, 2.5f, 60);
        levels[10] = Level(130, 6, 9, LevelManager.Direction.ClockWise, 1.5f, 2, 180);
        // Components on Managers wake in the order added, since activation walks each component
        // list; every Start then runs on the first frame, after all have woken.
        var game = managers.AddComponent<GameManager>();
        managers.AddComponent<EventManager>();
        managers.AddComponent<InputManager>();
        // The dot prefab is its own inactive root, so it never wakes or shows; the copies
        // Instantiate makes keep that inactive state until GetDot switches them on.
        var dot = new GameObject("Dot");
        dot.SetActive(false);
        dot.AddComponent<Renderer>();
        managers.AddComponent<PoolManager>().dotPrefab = dot;
        managers.AddComponent<HZManager>();
        var ads = managers.AddComponent<GoogleMobileAdsDemoScript>();
        ads.homePanel = home;
        ads.successPanel = success;
        ads.faiPanel = fail;
        managers.AddComponent<TapdaqManager>();
        var panels = managers.AddComponent<PanelSwitch>();
        panels.ratePanel = ratePanel;
        var quit = managers.AddComponent<QuitManager>();
        quit.quitPanel = quitPanel;
        var skip = managers.AddComponent<scriptForSkipLevel>();

        // Dots circle this point at GameManager.dotDistance.
        rotator.transform.position = new Vector3(0, 1, 0);
        rotator.AddComponent<Renderer>();
        rotator.AddComponent<RotatorEffect>();
        // The rotator's Background is both what GameManager turns and what it hangs the dots on.
        game.background = rotator.AddComponent<Background>();

        var homePanel = home.AddComponent<HomePanel>();
        homePanel.Title = Make("Title", home);
        homePanel.Title.AddComponent<Zoom>();
        // LeaderBoard, Share, RemoveAds and Restore get no listener here.
        homePanel.playButton = Btn("Play", home, panels.OnPlayClickHome);
        homePanel.leaderBoard = Btn("LeaderBoard", home);
        homePanel.shareButton = Btn("Share", home);
        homePanel.rateButton = Btn("Rate", home, panels.RateClick);
        homePanel.removeAddsButton = Btn("RemoveAds", home);
        homePanel.restoreButton = Btn("Restore", home);
        Btn("MoreGames", home, panels.OnMoreGamesPressed);
        var soundButton = Btn("Sound", home);
        var soundImage = soundButton.AddComponent<SoundImageManager>();
        soundImage.soundButton = soundButton.GetComponent<Button>();
        // Sprites carry only names; the Image starts on SoundOn, which show prints in brackets.
        soundImage.SoundActive = new Sprite { name = "SoundOn" };
        soundImage.SoundDeActive = new Sprite { name = "SoundOff" };
        soundButton.AddComponent<Image>().sprite = soundImage.SoundActive;
        // This listener is added after Btn because the SoundImageManager it calls is made on the
        // button itself.
        soundImage.soundButton.onClick.AddListener(soundImage.onSoundButtonPress);
        // Quit only opens the quit pop-up; its Yes and No buttons, wired below, go to QuitManager.
        Btn("Quit", home, () => quitPanel.SetActive(true));

        // The level button is an inactive template outside the scene, handed to
        // ButtonGenerationScript; like the dot prefab it never wakes.
        var levelButton = new GameObject("LevelButton", typeof(RectTransform));
        levelButton.SetActive(false);
        var setup = levelButton.AddComponent<ButtonSetup>();
        setup.myButton = levelButton.AddComponent<Button>();
        levelButton.AddComponent<Image>();
        setup.myText = Label("Number", levelButton);
        setup.myLock = Make("Lock", levelButton);
        var wheel = Make("Wheel", level);
        var buttons = wheel.AddComponent<ButtonGenerationScript>();
        buttons.levelButton = levelButton;
        buttons.parentPanel = wheel;
        buttons.radius = 250;
        buttons.levelButtonWidth = buttons.levelButtonHeight = 100;
        wheel.AddComponent<SwipeLevelsScript>().smoothTime = 0.5f;
        Btn("Back", level, panels.OnBackButtonPressed);

        var successPanel = success.AddComponent<SuccessPanel>();
        successPanel.playButton = Btn("Play", success, panels.OnPlayClickSuccess);
        successPanel.leaderBoard = Btn("LeaderBoard", success);
        successPanel.shareButton = Btn("Share", success);
        successPanel.rateButton = Btn("Rate", success, panels.RateClick);
        successPanel.removeAddsButton = Btn("RemoveAds", success);
        successPanel.MedalLevelLabel = Make("MedalLevelLabel", success);
        successPanel.textMaxLevelCrossed = Label("Count", successPanel.MedalLevelLabel).GetComponent<Text>();
        Btn("Back", success, panels.OnBackButtonPressed);

        var failPanel = fail.AddComponent<FailPanel>();
        // The same FailText, Retry, LeaderBoard, Rate and RemoveAds objects go to both FailPanel
        // and scriptForSkipLevel, while Play and Back are known only to the latter.
        failPanel.failText = skip.failText = Make("FailText", fail);
        failPanel.playButton = skip.retryLevelButton = Btn("Retry", fail, panels.OnPlayClickFail);
        skip.playButton = Btn("Play", fail, panels.OnPlayClickHome);
        failPanel.leaderBoard = skip.leaderBoardbutton = Btn("LeaderBoard", fail);
        failPanel.shareButton = Btn("Share", fail);
        failPanel.rateButton = skip.rateButton = Btn("Rate", fail, panels.RateClick);
        failPanel.removeAddsButton = skip.removeApps = Btn("RemoveAds", fail);
        skip.backButton = Btn("Back", fail, panels.OnBackButtonPressed);
        // The skip-level pop-up starts hidden; GameManager.LevelFailed opens it through
        // ActivatingSkipLevel from the third counted failure.
        skip.medalPopUp = Make("SkipLevel", fail);
        skip.medalPopUp.SetActive(false);
        Btn("Watch", skip.medalPopUp, skip.DeactivatingSkipLevelPanelAndAlsoSkipsTheLevel);
        Btn("Close", skip.medalPopUp, skip.DeactivatingSkipLevel);

        // popUpMessage sits on the rate panel, and its SuccessfulyRemoved answers OK.
        Btn("OK", ratePanel, ratePanel.AddComponent<popUpMessage>().SuccessfulyRemoved);
        Btn("Yes", quitPanel, quit.onQuitYes);
        Btn("No", quitPanel, quit.onQuitNo);
        // FadeManager fades the alpha of the Image on its own object.
        fade.AddComponent<FadeManager>().fadeImage = fade.AddComponent<Image>();

        scene.SetActive(true);
        // One frame runs before any command is read, so every script's Start has run by the first
        // command.
        Player.Frame();
        Player.Run(Console.In);
    }
}
