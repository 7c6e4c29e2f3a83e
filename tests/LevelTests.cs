/*
 * Scene tests for menus and level flow: the main menu's ads and buttons, the level picker unlocked
 * by the saved opl value, the HUD's pause, restart, next and menu buttons, finishing and failing a
 * level, the Escape key and the countdown timer. Scenes are registered by name in
 * Application.levels. Where a test needs a scene's contents, a function in Application.builders
 * builds them when LoadLevel loads that name. The Level helper keeps the last built HUD and camera
 * in fields, so later taps reach the objects of the scene currently loaded.
 */
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void MenuStartsTheAdsTintsButtonsAndRoutesPlayMoreAndRate()
    {
        Application.levels.AddRange(new[] { "MenuScene", "LevelsScene" });
        // timeScale starts at 0 so the test can see the menu set it back to 1 on its first frame.
        Time.timeScale = 0;
        var cam = Camera();
        cam.gameObject.AddComponent<ManuSceneScript>().cam = cam;
        var play = Button("play", -2, 0);
        Button("more", 0, 0);
        Button("rate", 2, 0);
        // A collider that is no named button. Tapping it must not throw, which the Exception check
        // below covers.
        Make("bare", 4, 0, 5).AddComponent<BoxCollider>();
        Host.Step();
        Assert.Equal(1, Time.timeScale);
        Assert.True(Chartboost.cached && Chartboost.shown == 1 && Ads_Manager.requested);

        // Tapping more and rate must open the store's search and details URLs; the OpenURL calls
        // appear in the captured output.
        var output = Output(() => new[] { "more", "rate", "bare" }.ToList().ForEach(b => Host.Tap(cam, GameObject.Find(b))));
        Assert.Contains("OpenURL market://search", output);
        Assert.Contains("OpenURL market://details", output);
        Assert.DoesNotContain("Exception", output);

        // The play button acts on release: grey while pressed, white on the mouse-up frame, and
        // LevelsScene loaded on the frame after.
        Press(cam, play);
        Assert.Equal(Color.gray, play.GetComponent<SpriteRenderer>().color);
        Input.mouseUp = true;
        Host.Step();
        Assert.Equal(Color.white, play.GetComponent<SpriteRenderer>().color);
        Host.Step();
        Assert.Equal("LevelsScene", Application.loadedLevelName);
    }

    static (Camera, LevelsScript1) Picker()
    {
        var cam = Camera("Main Camera");
        cam.gameObject.tag = "MainCamera";
        var picker = Make("picker").AddComponent<LevelsScript1>();
        Make("bg", parent: picker.transform);
        Make("loading", parent: picker.transform).SetActive(false);
        // Three entries at x -2, 0 and 2, each starting locked with its collider off and tinted
        // red.
        picker.levels = new[] { "1", "2", "3" }.Select((n, i) => Button(n, i * 2 - 2, 0)).ToArray();
        foreach (var level in picker.levels)
            (level.GetComponent<BoxCollider>().enabled, level.GetComponent<SpriteRenderer>().color) = (false, Color.red);
        Button("back", 0, -3);
        return (cam, picker);
    }

    [Fact]
    public void PickerUnlocksEntriesUpToOplAndLoadsTheTappedLevel()
    {
        Application.levels.AddRange(new[] { "MenuScene", "Level1", "Level 2", "Level 3", "LevelsScene" });
        PlayerPrefs.SetInt("opl", 1);
        var (cam, picker) = Picker();
        // With opl 1, entries up to index 1 unlock and turn white, while index 2 stays red.
        Host.Step();
        Assert.Equal(Color.white, picker.levels[1].GetComponent<SpriteRenderer>().color);
        Assert.Equal(Color.red, picker.levels[2].GetComponent<SpriteRenderer>().color);

        // Tapping the locked third entry leaves bg shown. Tapping entry 1 hides bg, shows loading
        // and on the next frame loads Level 2, build index 2: one above the entry's own index.
        Host.Tap(cam, picker.levels[2]);
        Assert.True(picker.transform.FindChild("bg").gameObject.activeSelf);
        Host.Tap(cam, picker.levels[1]);
        Assert.False(picker.transform.FindChild("bg").gameObject.activeSelf);
        Assert.True(picker.transform.FindChild("loading").gameObject.activeSelf);
        Host.Step();
        Assert.Equal("Level 2", Application.loadedLevelName);
    }

    [Fact]
    public void PickerBackAndEscapeLoadTheMenu()
    {
        Application.levels.AddRange(new[] { "MenuScene", "LevelsScene" });
        Camera cam = null;
        // The builder rebuilds the picker each time LevelsScene loads and keeps the new camera for
        // the taps.
        Application.builders["LevelsScene"] = () => cam = Picker().Item1;
        Application.LoadLevel("LevelsScene");
        Host.Step();
        Host.Tap(cam, GameObject.Find("back"));
        Host.Step();
        Assert.Equal("MenuScene", Application.loadedLevelName);

        Application.LoadLevel("LevelsScene");
        Host.Step();
        Input.key = KeyCode.Escape;
        Host.Step();
        Host.Step();
        Assert.Equal("MenuScene", Application.loadedLevelName);
    }

    Camera cam;
    GAMEStates states;

    /// <summary>Loads Level1 of a build list: the HUD with pause and rate in play, and resume, restart, menu, next and back on the pause panel.</summary>
    void Level(int killed, int target)
    {
        Application.levels.AddRange(new[] { "MenuScene", "Level1", "Level 2" });
        Application.builders["Level1"] = () =>
        {
            states = Hud();
            states.tootalenemykill = target;
            cam = Camera();
            states.gameObject.AddComponent<ButtonsRaycasting>().uicam = cam;
            var names = new[] { "pause", "rate", "resume", "restart", "menu", "next", "back" };
            // Seven buttons 1.5 apart from x -4.5. The first two, pause and rate, go under the HUD
            // buttons panel, and the rest under the pause panel.
            for (int i = 0; i < names.Length; i++) Button(names[i], i * 1.5f - 4.5f, 0, (i < 2 ? states.butttons : states.pause).transform);
            GAMEStates.killedEnimies = killed;
        };
        Application.LoadLevel("Level1");
        Host.Step();
    }

    /// <summary>
    /// Finds the button by name in the scene currently loaded and taps it through the camera that
    /// Level kept.
    /// </summary>
    void Tap(string button) => Host.Tap(cam, GameObject.Find(button));

    [Fact]
    public void PauseAndResumeButtonsSwitchThePanelsAndShowTheAds()
    {
        Level(0, 1);
        Assert.True(Chartboost.shown == 1 && Ads_Manager.requested);
        // Zooming is raised so the test can see the pause turn it off.
        Gun.Zooming = true;
        // Pause acts on release. While pressed it is grey. On the mouse-up frame the pause panel
        // shows, both HUD panels and zoom turn off, one ad is shown, and the button is white
        // again.
        Press(cam, GameObject.Find("pause"));
        Assert.Equal(Color.gray, GameObject.Find("pause").GetComponent<SpriteRenderer>().color);
        Input.mouseUp = true;
        Host.Step();
        Assert.True(states.pause.activeSelf);
        Assert.False(states.butttons.activeSelf || states.buttonsss.activeSelf || Gun.Zooming);
        Assert.Equal(1, Ads_Manager.shown);
        Assert.Equal(Color.white, states.butttons.transform.FindChild("pause").GetComponent<SpriteRenderer>().color);

        Tap("resume");
        Assert.True(states.butttons.activeSelf && states.buttonsss.activeSelf && AdController.loaded);
        Assert.False(states.pause.activeSelf);
        Assert.Contains("OpenURL market://details", Output(() => Tap("rate")));
    }

    [Fact]
    public void RestartNextMenuAndBackResetTheLevelAndLoadTheirScenes()
    {
        Level(2, 5);
        var before = states;
        (FPSInputController.isShot, AS_Bullet.heartshot, Gun.shotsFired) = (true, 1, 3);
        // The statics set above should all be back at zero or false right after restart.
        Tap("pause");
        Tap("restart");
        // Restart shows the old HUD's loading object at once. On the next frame Level1 is rebuilt
        // with a new HUD.
        Assert.True(before.loading.activeSelf);
        Assert.Equal((0, false, 0, 0), (GAMEStates.killedEnimies, FPSInputController.isShot, AS_Bullet.heartshot, Gun.shotsFired));
        Host.Step();
        Assert.NotSame(before, states);
        Assert.Equal("Level1", Application.loadedLevelName);

        // Each button is tried from a freshly loaded Level1: next loads Level 2, while menu and
        // back both load MenuScene.
        foreach (var (button, level) in new[] { ("next", "Level 2"), ("menu", "MenuScene"), ("back", "MenuScene") })
        {
            Application.LoadLevel("Level1");
            Host.Step();
            Tap("pause");
            Tap(button);
            Host.Step();
            Assert.Equal(level, Application.loadedLevelName);
        }
    }

    [Fact]
    public void MeetingTheKillTargetHidesTheHudThenShowsCompleteAndStopsPlay()
    {
        var states = Hud();
        states.tootalenemykill = 2;
        GAMEStates.killedEnimies = 2;
        Host.Step();
        Assert.False(states.butttons.activeSelf || states.buttonsss.activeSelf);
        Assert.Equal(("2", "2"), (states.totalenenmykilltext.text, states.killedenemiestext.text));
        // After 78 steps of 0.02 s the complete panel is still hidden. The 79th step shows it and
        // sets timeScale and audio volume to 0.
        Host.Run(78 * 0.02f);
        Assert.False(states.complete.activeSelf);
        Host.Step();
        Assert.True(states.complete.activeSelf);
        Assert.Equal((0, 0), (Time.timeScale, AudioListener.volume));
        Assert.False(states.failed.activeSelf);
    }

    [Theory]
    [InlineData("Level 3", 3, 1, 3)]
    [InlineData("Level 3", 3, 5, 5)]
    [InlineData("Level20", 11, 0, 0)]
    public void FinishingRaisesOplToTheLevelsIndexExceptInLevel20(string name, int index, int opl, int after)
    {
        (Application.loadedLevelName, Application.loadedLevel) = (name, index);
        // Cases: in Level 3, build index 3, opl 1 is raised to 3 but opl 5 is kept. In Level20,
        // opl stays 0 despite index 11.
        PlayerPrefs.SetInt("opl", opl);
        Hud().isfinish();
        Assert.Equal(after, PlayerPrefs.GetInt("opl"));
    }

    [Fact]
    public void FailingShowsTheFailedPanelOnceAndASecondCallChangesNothing()
    {
        var states = Hud();
        states.tootalenemykill = 5;
        Host.Step();
        // The second isfailed and the isfinish, 40 steps after the first call, change nothing. At
        // 79 steps the failed panel shows, while complete and the HUD buttons stay hidden.
        states.isfailed();
        Host.Run(40 * 0.02f);
        states.isfailed();
        states.isfinish();
        Host.Run(39 * 0.02f);
        Assert.True(states.failed.activeSelf);
        Assert.False(states.complete.activeSelf || states.butttons.activeSelf);
    }

    [Fact]
    public void EscapePausesAndResumesButNotOnAnEndPanel()
    {
        var states = Hud();
        void Escape()
        {
            Input.key = KeyCode.Escape;
            Host.Step();
        }
        Escape();
        Assert.True(states.pause.activeSelf && GAMEStates.ispauseActive);
        Escape();
        Assert.False(states.pause.activeSelf || GAMEStates.ispauseActive);
        // With the complete panel up, Escape no longer opens the pause panel.
        states.complete.SetActive(true);
        Escape();
        Assert.False(states.pause.activeSelf);
    }

    [Fact]
    public void CountdownShowsTimeLeftStandsStillWhilePausedAndFailsAtZero()
    {
        var states = Hud();
        var timer = states.gameObject.AddComponent<timerscript>();
        timer.timetext = Make("time").AddComponent<TextMesh>();
        timer.time = 125.37f;
        // 125.37 s reads as 02:05:37: 2 minutes, 5 seconds, then the hundredths, 37.
        Host.Step(0);
        Assert.Equal("02:05:37", timer.timetext.text);

        // While paused the time does not count down. After resuming, 0.05 s runs out within the 2
        // s and the level fails with timeScale 0.
        states.ispause(true);
        Host.Run(1);
        Assert.Equal(125.37f, timer.time);

        states.ispause(false);
        timer.time = 0.05f;
        Host.Run(2);
        Assert.True(states.failed.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }
}
