/*
 * Drives the game through Host.Run exactly as lines of standard input would, then checks saved
 * prefs, object state and printed output. The constructor registers the host's scenes and switches
 * to Splash so the previous test's objects are dropped. Only after that does it wipe the save,
 * restore timeScale and make the interstitial ready again. Because Engine, PlayerPrefs and Time
 * are static, the assembly attribute runs the tests one at a time. Run redirects Console to a
 * StringWriter, so what the engine and SDK classes print (sounds, ads, leaderboards) can be
 * asserted. Frames advance only through "wait", at 50 a second, so any step that needs Start,
 * Update or a scene switch is followed by a wait.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each thing the player does, then the rules those rest on. Each runs the scenes
/// that host/ sets up, with the host's own commands, on a fresh save.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Same order as the host's list, so index i gives theme i's "Reached" key prefix.
    /// </summary>
    static readonly string[] Themes = { "Desert", "Grass", "Snow", "Lava", "City", "Water" };

    public GameTests()
    {
        // Register only replaces the same three dictionary entries, so calling it for each test
        // changes nothing else.
        Host.Register();
        // Drops the last test's scene first, so that none of its scripts writes the new save.
        SceneManager.LoadScene("Splash");
        // This frame runs the old scene once more, then destroys it and builds Splash. Splash's
        // scripts get no frame before the test's own Load.
        Engine.Frame();
        // Clears the saved values in memory and rewrites the file empty.
        PlayerPrefs.DeleteAll();
        // Game over can leave timeScale at 0, which would make Time.deltaTime 0 in the next test.
        Time.timeScale = 1;
        // One test turns the interstitial off.
        MeldeniaSdk.instance.interstitialReady = true;
    }

    /// <summary>Runs the host's commands and returns what they printed.</summary>
    static string Run(params string[] commands)
    {
        // A new writer per call, so the result holds only these commands' output.
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        foreach (string command in commands)
        {
            Host.Run(command);
        }
        return output.ToString();
    }

    static string Load(string scene)
    {
        SceneManager.LoadScene(scene);
        // Two frames: the first switches scene and builds it, the second gives its scripts Awake,
        // Start and a first Update.
        return Run("wait 0.04");
    }

    static string OpenThemes()
    {
        // The theme panel opens late: 0.6 s is 30 frames, and the panel test still sees it closed
        // at 0.4 s.
        return Load("HomePage") + Run("click UiManager enviromentUnlockPanel", "wait 0.6");
    }

    static string Complete()
    {
        // Sends a trigger tagged levelcompleted to the first active EndGame, which is how a level
        // ends in these tests.
        return Load("GamePlay") + Run("trigger EndGame levelcompleted");
    }

    static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    static string ActiveChild(Component holder)
    {
        Transform t = holder.transform;
        // Single throws unless exactly one child is active, so this also checks that only one is
        // shown.
        return Enumerable.Range(0, t.childCount).Select(t.GetChild).Single(c => c.gameObject.activeSelf).gameObject.name;
    }

    /// <summary>
    /// The AudioSource that Audiomanager.Awake made for that sound.
    /// </summary>
    static AudioSource Source(string sound) => Find<Audiomanager>().sounds.First(s => s.name == sound).source;

    [Fact]
    public void SplashFillsTheBarThenOpensHomePage()
    {
        Load("Splash");
        homepageprogressbar bar = Find<homepageprogressbar>();
        // 105 frames.
        Run("wait 2.1");
        Assert.Equal("100%", bar.text.text);
        Assert.Equal(1f, bar.loadingBar.GetComponent<Image>().fillAmount);
        Assert.Equal("HomePage", Engine.Scene);
    }

    [Fact]
    public void ThemePanelOpensLateAndEscapeClosesLevelCarThemeThenAsksToExit()
    {
        Load("HomePage");
        UiManager ui = UiManager.instance;
        string output = Run("click UiManager enviromentUnlockPanel", "wait 0.4");
        Assert.Contains("ad: interstitial", output);
        Assert.Contains("play Click", output);
        Assert.False(ui.enviromentUnlock.activeSelf);
        // Theme 0 and car 0 cost nothing, so selecting them walks on to the level panel.
        Run("wait 0.2", "click ThemeUnlocker releasedTheme 0", "wait 0.04", "click CarUnlocker releasedCar 0", "wait 0.04");
        Assert.True(ui.LevelUnlocker.activeSelf);
        // One frame after the press, since Engine clears the key at the end of each frame.
        Run("key Escape", "wait 0.02");
        Assert.Equal((false, true), (ui.LevelUnlocker.activeSelf, ui.carUnlock.activeSelf));
        Run("key Escape", "wait 0.02");
        Assert.Equal((false, true), (ui.carUnlock.activeSelf, ui.enviromentUnlock.activeSelf));
        Run("key Escape", "wait 0.02");
        // The third Escape closes the theme panel without showing the exit prompt; only a fourth
        // asks to exit.
        Assert.Equal((false, false), (ui.enviromentUnlock.activeSelf, ui.ExitPanel.activeSelf));
        Run("key Escape", "wait 0.02");
        Assert.True(ui.ExitPanel.activeSelf);
    }

    [Fact]
    public void NoExitHidesThePromptWithAnAdAndYesExitQuits()
    {
        Load("HomePage");
        Run("key Escape", "wait 0.02");
        Assert.Contains("ad: interstitial", Run("click UiManager noExit"));
        Assert.False(UiManager.instance.ExitPanel.activeSelf);
        // Without an interstitial ready, noExit shows a video instead.
        MeldeniaSdk.instance.interstitialReady = false;
        Assert.Contains("ad: video", Run("click UiManager noExit"));
        bool quit = false;
        // Application.Quit only raises quitting here, so a handler records the call and is removed
        // again, so that no later test triggers it.
        Action quitting = () => quit = true;
        Application.quitting += quitting;
        Run("click UiManager yesExit");
        Application.quitting -= quitting;
        Assert.True(quit);
    }

    [Fact]
    public void HelpPanelOpensAndClosesAndMoreGamesOpensItsAddress()
    {
        Load("HomePage");
        // The argument word is converted to Helppanel's parameter type; 1 opens the panel and 0
        // closes it.
        Run("click UiManager Helppanel 1");
        Assert.True(UiManager.instance.helpPanel.activeSelf);
        Run("click UiManager Helppanel 0");
        Assert.False(UiManager.instance.helpPanel.activeSelf);
        Assert.Contains("open https://example.com/games", Run("click UiManager MoreGames https://example.com/games"));
    }

    [Fact]
    public void ThemeShopBuysRefusesAndSelectsWithThePreviewFollowing()
    {
        // 600 coins buy Grass at 500, leaving 100, and then fall short of Snow's 1000. Desert, at
        // price 0, shows no lock from the start.
        PlayerPrefs.SetInt("Coins", 600);
        OpenThemes();
        ThemeManager[] themes = ThemeUnlocker.instance.mycarmanager;
        Assert.Equal((false, true), (themes[0].image.activeSelf, themes[1].image.activeSelf));
        Assert.Contains("play Purchase", Run("click ThemeUnlocker releasedTheme 1"));
        Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("Total Coins : 100", UiManager.instance.enviromentLeftCoins.text);
        Assert.Equal((false, true), (themes[1].image.activeSelf, themes[1].animator.enabled));
        Assert.Contains("play NotEnough", Run("click ThemeUnlocker releasedTheme 2"));
        Assert.True(UiManager.instance.notEnoughCoins.activeSelf);
        Run("click UiManager ok");
        Assert.False(UiManager.instance.notEnoughCoins.activeSelf);
        // Selecting an owned theme spends nothing; going on to a car saves Themeselected 1 and
        // shows Grass in the preview.
        Run("click ThemeUnlocker releasedTheme 1", "wait 0.04", "click CarUnlocker releasedCar 0", "wait 0.04");
        Assert.Equal(1, PlayerPrefs.GetInt("Themeselected"));
        Assert.Equal("Grass", ActiveChild(EnviromentSelection.instance));
        // Going back twice reaches the theme panel; picking Desert moves on to the cars and
        // switches the preview back.
        Run("click UiManager backToCar", "click UiManager backToEnviroment", "click ThemeUnlocker releasedTheme 0");
        Assert.True(UiManager.instance.carUnlock.activeSelf);
        Assert.Equal("Desert", ActiveChild(EnviromentSelection.instance));
    }

    [Fact]
    public void CarShopBuysRefusesAndSelectingOpensTheLevels()
    {
        // 300 coins buy Car1 at exactly 300, leaving 0, and cannot pay for Car2's 600.
        PlayerPrefs.SetInt("Coins", 300);
        OpenThemes();
        Run("click ThemeUnlocker releasedTheme 0", "wait 0.04");
        CarManager car = CarUnlocker.instance.mycarmanager[1];
        Assert.True(car.carimage.activeSelf);
        Assert.Contains("play Purchase", Run("click CarUnlocker releasedCar 1"));
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("Total Coins : 0", UiManager.instance.carLeftCoins.text);
        Assert.Equal((false, true), (car.carimage.activeSelf, car.animator.enabled));
        Assert.Contains("play NotEnough", Run("click CarUnlocker releasedCar 2"));
        Assert.True(UiManager.instance.notEnoughCoins.activeSelf);
        // Choosing the now-owned Car1 saves it and opens the level panel in place of the car
        // panel.
        Run("click CarUnlocker releasedCar 1");
        Assert.Equal(1, PlayerPrefs.GetInt("carselected"));
        Assert.Equal((true, false), (UiManager.instance.LevelUnlocker.activeSelf, UiManager.instance.carUnlock.activeSelf));
    }

    [Fact]
    public void ShopsTreatASlotWhoseNumberDiffersAsUnaffordableUnlessOwned()
    {
        PlayerPrefs.SetInt("Coins", 5000);
        OpenThemes();
        // Slots 2 and 0 now carry themeNo 3. Slot 2 is refused even with 5000 coins, and its
        // Theme2 key stays 0, while slot 0, which starts owned, still moves on.
        ThemeUnlocker.instance.mycarmanager[2].themeNo = 3;
        ThemeUnlocker.instance.mycarmanager[0].themeNo = 3;
        Run("click ThemeUnlocker releasedTheme 2");
        Assert.Equal((0, true), (PlayerPrefs.GetInt("Theme2"), UiManager.instance.notEnoughCoins.activeSelf));
        Run("click UiManager ok", "click ThemeUnlocker releasedTheme 0", "wait 0.04");
        Assert.True(UiManager.instance.carUnlock.activeSelf);
        // The same for cars: slot 1 is refused, slot 0 still opens the levels, and the untouched
        // 5000 coins show that nothing was bought.
        CarUnlocker.instance.mycarmanager[1].carNo = 2;
        CarUnlocker.instance.mycarmanager[0].carNo = 2;
        Run("click CarUnlocker releasedCar 1");
        Assert.Equal((0, true), (PlayerPrefs.GetInt("Car1"), UiManager.instance.notEnoughCoins.activeSelf));
        Run("click UiManager ok", "click CarUnlocker releasedCar 0");
        Assert.True(UiManager.instance.LevelUnlocker.activeSelf);
        Assert.Equal(5000, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void LevelsPastTheSelectedThemesCounterAreLockedAndAPressLoads()
    {
        // For theme t, owned and with counter t + 2, levels 0 to t + 2 must be pressable with
        // their lock hidden, and the rest locked. For Desert, levels 0 to 2 are open and 3 to 10
        // are locked. Each pass reloads HomePage.
        for (int theme = 0; theme < 6; theme++)
        {
            PlayerPrefs.SetInt("Theme" + theme, 1);
            PlayerPrefs.SetInt(Themes[theme] + "Reached", theme + 2);
            OpenThemes();
            Run("click ThemeUnlocker releasedTheme " + theme, "wait 0.04", "click CarUnlocker releasedCar 0", "wait 0.04");
            LevelManager levels = Find<LevelManager>();
            for (int i = 0; i < 11; i++)
            {
                Assert.Equal((i <= theme + 2, i > theme + 2), (levels.buttonList[i].interactable, levels.imageList[i].enabled));
            }
        }
        // The level panel from the last pass, for Water, is still open.
        Run("click LevelManager selectScene 3");
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
        Assert.True(LoadingScreen.instance.LoadScreenObj.activeSelf);
    }

    [Fact]
    public void LoadingScreenSliderClimbsThenGamePlayLoads()
    {
        Load("HomePage");
        // Engine raises an async load's progress by 0.3 a frame up to 0.9, then switches scene
        // once activation is allowed. After these 3 frames the slider is part way, and 5 more
        // frames reach GamePlay.
        Run("click LoadingScreen LoadScreenExample", "wait 0.06");
        Slider slider = LoadingScreen.instance.slider;
        Assert.InRange(slider.value, 0.1f, 0.8f);
        Run("wait 0.1");
        Assert.Equal(1f, slider.value);
        Assert.Equal("GamePlay", Engine.Scene);
    }

    [Fact]
    public void GamePlayShowsOnlyTheSavedLevelThemeAndCar()
    {
        Load("GamePlay");
        Rope rope = Find<Rope>();
        Assert.Same(rope.transform.parent.GetComponent<Rigidbody>(), rope.GetComponent<CharacterJoint>().connectedBody);
        // 0.5625 is 1080 / 1920, the engine's fixed screen width over height.
        Assert.Equal(0.5625f, Find<Camera>().aspect);
        // Level 10, Water (theme 5) and Car2 must be the only children shown after a reload.
        PlayerPrefs.SetInt("Level", 10);
        PlayerPrefs.SetInt("Themeselected", 5);
        PlayerPrefs.SetInt("carselected", 2);
        Load("GamePlay");
        Assert.Equal(("Level10", "Water", "Car2"), (ActiveChild(Find<GamePlay>()), ActiveChild(EnviromentSelection.instance), ActiveChild(Find<CarSelection>())));
    }

    [Fact]
    public void DriveButtonsMoveAndTurnTheSelectedCarAndSaveTheDistance()
    {
        PlayerPrefs.SetInt("carselected", 1);
        PlayerPrefs.SetInt("Totaldistance", 100);
        Load("GamePlay");
        Assert.Equal("Car1", CarController.instance.gameObject.name);
        Rigidbody2D car = CarController.instance.rb;
        Animator wheel = Speedmanager.instance.Cycleani[1];
        // The wheel animation runs only while accelerating.
        Assert.False(wheel.enabled);
        Run("click Speedmanager SpeedDown", "wait 1");
        Assert.True(wheel.enabled);
        Run("click Speedmanager SpeedUp", "click Speedmanager BreakDown", "wait 1", "click Speedmanager BreakUp");
        Assert.False(wheel.enabled);
        Assert.InRange(car.velocity.x, -0.1f, 0.1f);
        // Accelerating for 50 frames adds 20 × 0.02 = 0.4 to velocity each frame, reaching 20 and
        // covering 10.2. Braking for 50 frames brings it back to about 0 over 9.8, so distance
        // rounds to 20 and Totaldistance to 100 + 20.
        Assert.Equal((20, 120), (PlayerPrefs.GetInt("distance"), PlayerPrefs.GetInt("Totaldistance")));
        // Torque 100 adds 2 to angular velocity each frame. 25 frames to the left reach 50, and
        // then 50 frames to the right take it to −50.
        Run("click Speedmanager leftRotationDown", "wait 0.5", "click Speedmanager leftRotationUp");
        Assert.True(car.rotation > 0);
        Run("click Speedmanager rightRotationDown", "wait 1");
        Assert.True(car.angularVelocity < 0);
    }

    [Fact]
    public void ACoinOnTheCarOrAWheelAddsTenCoinsAndGoes()
    {
        // Two coins of 10 on top of 5 give 25, both in the save and on the HUD.
        PlayerPrefs.SetInt("Coins", 5);
        Load("GamePlay");
        string output = Run("trigger EndGame coin", "trigger WheelCollisionDetection coin");
        Assert.Contains("play Coin", output);
        Assert.Equal((25, "25"), (PlayerPrefs.GetInt("Coins"), Controller.instance.Coins.text));
        // Each coin leaves an active particle copy and is itself destroyed.
        Assert.Equal(2, Engine.Objects.Count(o => o.name == "CoinParticles(Clone)" && o.activeSelf));
        Assert.DoesNotContain(Engine.Objects, o => o.tag == "coin");
    }

    [Fact]
    public void CrashingShowsGameOver()
    {
        Load("GamePlay");
        // Hitting a Player-tagged body ends the run, hides the controls and freezes only the car's
        // X position.
        Assert.Contains("play GameOver", Run("trigger EndGame Player"));
        Assert.Equal((true, false), (Controller.instance.gameOver.activeSelf, Controller.instance.HideControllers.activeSelf));
        Assert.Equal(RigidbodyConstraints2D.FreezePositionX, CarController.instance.rb.constraints);
        Load("GamePlay");
        // A wheel touching "dead" also ends the run and stops time, which is why the constructor
        // resets timeScale.
        Run("collide WheelCollisionDetection dead");
        Assert.True(Controller.instance.gameOver.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void CompletingALevelShowsItsLabelsAndSavesTheProgress()
    {
        // With Themeselected unset it reads 0, Desert. Desert's counter equals the level, so
        // completing raises both to 3. One second of driving covers 10.2, shown as 10M.
        PlayerPrefs.SetInt("Level", 2);
        PlayerPrefs.SetInt("DesertReached", 2);
        PlayerPrefs.SetInt("Coins", 30);
        Load("GamePlay");
        Run("click Speedmanager SpeedDown", "wait 1");
        // A second completion in the same run must change nothing further: Level stays 3.
        string output = Run("trigger EndGame levelcompleted", "trigger EndGame levelcompleted");
        Controller c = Controller.instance;
        Assert.Equal((true, false), (c.levelcompleted.activeSelf, c.HideControllers.activeSelf));
        Assert.Equal("Total Distance : 10M", c.totalDistance.text);
        Assert.Equal("Current Distance : 10M", c.distance.text);
        Assert.Equal("    Total coins : 30", c.totalCoins.text);
        Assert.Equal("Level : 3", c.levelCompleted.text);
        Assert.Equal((3, 3, 3), (PlayerPrefs.GetInt("DesertReached"), PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("totalLevelReached")));
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, CarController.instance.rb.constraints);
        Assert.Contains("leaderboard LEADERBOARD_ID_PLACEHOLDER", output);
        Assert.Contains("play Cmplt", output);
        Assert.Contains("play Fireworks", output);
    }

    [Fact]
    public void OnlyTheSelectedThemesCounterMovesWhenLevelEqualsItAndLevelStopsAtTen()
    {
        string output = "";
        // For theme t, Level and the counter both equal t, so each completion moves that counter
        // to t + 1.
        for (int theme = 0; theme < 6; theme++)
        {
            PlayerPrefs.SetInt("Themeselected", theme);
            PlayerPrefs.SetInt("Level", theme);
            PlayerPrefs.SetInt(Themes[theme] + "Reached", theme);
            output = Complete();
            Assert.Equal(theme + 1, PlayerPrefs.GetInt(Themes[theme] + "Reached"));
        }
        // 21 is the sum of the six counters after the loop, 1 + 2 + … + 6.
        Assert.Equal(21, PlayerPrefs.GetInt("totalLevelReached"));
        Assert.Contains("Stunt Master", output);
        PlayerPrefs.SetInt("Themeselected", 0);
        // With Level 10 and DesertReached at 1 from the loop, the counter does not move and Level
        // does not go past 10.
        PlayerPrefs.SetInt("Level", 10);
        Complete();
        Assert.Equal((1, 10), (PlayerPrefs.GetInt("DesertReached"), PlayerPrefs.GetInt("Level")));
    }

    [Fact]
    public void WheelContactsClearHazardsCountBoxesAndCirclesAndGround()
    {
        Load("GamePlay");
        WheelCollisionDetection wheel = Find<WheelCollisionDetection>();
        // Collisions with oilbarrel and box play their sounds, leave particle copies, destroy the
        // body and ground the wheel; leaving ungrounds it.
        string output = Run("collide WheelCollisionDetection oilbarrel", "collide WheelCollisionDetection box");
        Assert.Contains("play OilboxSound", output);
        Assert.Contains("play BoxSound", output);
        Assert.Contains(Engine.Objects, o => o.name == "OilParticles(Clone)");
        Assert.Contains(Engine.Objects, o => o.name == "BoxParticles(Clone)");
        Assert.DoesNotContain(Engine.Objects, o => o.tag == "oilbarrel" || o.tag == "box");
        Assert.True(wheel.isGrounded);
        Run("leave WheelCollisionDetection");
        Assert.False(wheel.isGrounded);
        // Triggers only count: a box is counted and kept, an invinsiblebox is removed, and a
        // circle sets circlecollision while its count stays 0.
        Run("trigger WheelCollisionDetection box", "trigger WheelCollisionDetection invinsiblebox", "trigger WheelCollisionDetection circle");
        Assert.Equal((1, true, 0, true), (wheel.boxcollisioncount, wheel.findBoxes, wheel.circlecollisioncount, wheel.circlecollision));
        Assert.Contains(Engine.Objects, o => o.tag == "box");
        Assert.DoesNotContain(Engine.Objects, o => o.tag == "invinsiblebox");
    }

    [Fact]
    public void SoundButtonFlipsTheParitySpriteMusicAndEffects()
    {
        Load("GamePlay");
        // The coin sets the Coin source playing before the toggle.
        Run("trigger EndGame coin");
        Button button = Find<enabledisablesound>().mybutton;
        Assert.True(Source("GamePlaySound").isPlaying);
        // The saved sound value counts presses. Odd (1) means off, with the SoundOff sprite and
        // both sources stopped; even (2) means on, with the music playing again.
        Run("click enabledisablesound change");
        Assert.Equal((1, "SoundOff"), (PlayerPrefs.GetInt("sound"), button.image.overrideSprite.name));
        Assert.Equal((false, false), (Source("GamePlaySound").isPlaying, Source("Coin").isPlaying));
        Run("click enabledisablesound change");
        Assert.Equal((2, "SoundOn"), (PlayerPrefs.GetInt("sound"), button.image.overrideSprite.name));
        Assert.True(Source("GamePlaySound").isPlaying);
    }

    [Fact]
    public void WithSoundOffNoEffectPlaysInTheMenusOrTheLevel()
    {
        PlayerPrefs.SetInt("sound", 1);
        PlayerPrefs.SetInt("Coins", 800);
        // Sound is off from the start. 800 coins buy Grass (500) and Car1 (300) and fall short of
        // Snow and Car2. The 10 frames after selectScene cover the load and the scene switch.
        // Refusals, purchases, contacts and endings must all pass without a "play " line.
        string output = OpenThemes() + Run("click ThemeUnlocker releasedTheme 1", "click ThemeUnlocker releasedTheme 2",
            "click ThemeUnlocker releasedTheme 0", "wait 0.04", "click CarUnlocker releasedCar 1", "click CarUnlocker releasedCar 2",
            "click CarUnlocker releasedCar 0", "wait 0.04", "click LevelManager selectScene 0", "wait 0.2",
            "trigger EndGame coin", "trigger WheelCollisionDetection coin", "collide WheelCollisionDetection box",
            "collide WheelCollisionDetection oilbarrel", "trigger EndGame Player", "collide WheelCollisionDetection dead",
            "trigger EndGame levelcompleted");
        Assert.Equal((1, 1, "GamePlay"), (PlayerPrefs.GetInt("Theme1"), PlayerPrefs.GetInt("Car1"), Engine.Scene));
        Assert.DoesNotContain("play ", output);
    }

    [Fact]
    public void LeaderboardAchievementsAndARewardedVideo()
    {
        Load("HomePage");
        // Coins are set after the load; the rewarded video in purchaseCoins adds 1000.
        PlayerPrefs.SetInt("Coins", 5);
        Assert.Contains("leaderboards:", Run("click UiManager ShowLeaderboard"));
        Assert.Contains("achievements screen opens", Run("click UiManager ShowAchievement"));
        Run("click UiManager purchaseCoins");
        Assert.Equal(1005, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void RestartPlaysOnTheNextLevelAfterACompletionAndHomeReturns()
    {
        // After a completion Level is 1, so restart shows Level1. A crash stops time, and restart
        // must reset timeScale without moving the level.
        Complete();
        Run("click Controller restart", "wait 0.04");
        Assert.Equal("Level1", ActiveChild(Find<GamePlay>()));
        Run("collide WheelCollisionDetection dead", "click Controller restart", "wait 0.04");
        Assert.Equal((1f, "Level1"), (Time.timeScale, ActiveChild(Find<GamePlay>())));
        Run("click Controller home", "wait 0.04");
        Assert.Equal("HomePage", Engine.Scene);
    }
}
