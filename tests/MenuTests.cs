/*
 * Checks the main menu, level select, quality, sound and sign-in scripts by building their
 * objects, calling their public methods directly and asserting on animator flags, active states,
 * PlayerPrefs values and the level Application reports as loaded. Menu builds the menu scene and
 * keeps its pieces in fields that later assertions read. Tests that need a second scene call
 * Host.Reset and build again, which replaces those fields. Preferences written before Menu or
 * Stage are what the scripts find when they start, and values saved in one scene are read by the
 * next one built after a reset.
 */
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The main menu, settings and Google Play.</summary>
public class MenuTests : GameTest
{
    /// <summary>
    /// Filled by each Menu call and replaced by the next one, so after a rebuild they refer to the
    /// newest menu.
    /// </summary>
    GameObject controller;
    menuControlsMain_home home;
    Animator menu;
    soundManager sound;
    levelManager level;

    /// <summary>The main menu's objects as its scene wires them.</summary>
    void Menu(float aspect = 16f / 9f, System.Action setup = null)
    {
        Host.Build(() =>
        {
            menu = Obj("menuGUI_home").AddComponent<Animator>();
            // The camera's aspect picks which of the three scene objects the home script turns on:
            // the default 16/9 is expected to give sceneWide, 1.5 sceneMid and 4/3 sceneNormal.
            Obj("Main Camera", tag: "MainCamera").AddComponent<Camera>().aspect = aspect;
            controller = Obj("gameController");
            sound = StageScene.Sound(controller);
            level = controller.AddComponent<levelManager>();
            home = controller.AddComponent<menuControlsMain_home>();
            // Every public GameObject field of the home script gets its own object named after the
            // field, so reflection can later find fields such as stageBarrel03 or lock2 by name
            // and read their active state.
            foreach (var f in typeof(menuControlsMain_home).GetFields().Where(f => f.FieldType == typeof(GameObject))) f.SetValue(home, Obj(f.Name));
            // The three aspect objects start off, so the check after the build shows only what the
            // home script switched on.
            home.sceneWide.SetActive(false);
            home.sceneMid.SetActive(false);
            home.sceneNormal.SetActive(false);
            home.sManager = sound;
            // Setup runs last inside the build, so its extra objects share the scene with the
            // menu's.
            setup?.Invoke();
        });
    }

    [Fact]
    public void MenuNavigationKeepsOneMenuOnAndPicksTheSceneByAspect()
    {
        Menu();
        Assert.True(home.sceneWide.activeSelf && !home.sceneMid.activeSelf && !home.sceneNormal.activeSelf);
        Assert.True(home.stageBarrel01.activeSelf && !home.stageBarrel02.activeSelf && !home.stageImageIntro1.activeSelf);
        // Opening the play menu is expected to set the animator bool of the same name, allow
        // swiping and play a gunshot; opening settings next clears both the play bool and
        // allowSwipe.
        home.goToMenu("playMenu");
        Assert.True(home.allowSwipe && menu.GetBool("playMenu"));
        Assert.True(Played("gunshot"));
        home.goToMenu("settingsMenu");
        Assert.False(home.allowSwipe || menu.GetBool("playMenu"));
        Assert.True(menu.GetBool("settingsMenu"));
        // stageSwitch is set to 3 only so the next step can show goBackFromMenu putting it back to
        // 0 while clearing the menu's bool.
        menu.SetInteger("stageSwitch", 3);
        home.goBackFromMenu("settingsMenu");
        Assert.False(menu.GetBool("settingsMenu"));
        Assert.Equal(0, menu.GetInteger("stageSwitch"));
        // pauseAnim leaves the animator at speed 1 while showInstructions is false and stops it at
        // speed 0 once the flag is set.
        home.pauseAnim();
        Assert.Equal(1f, menu.speed);
        level.showInstructions = true;
        home.pauseAnim();
        Assert.Equal(0f, menu.speed);

        // Each aspect needs a fresh scene, so the menu is rebuilt after Host.Reset and the
        // expected scene object is read back through reflection by its field name.
        foreach (var (aspect, scene) in new[] { (1.5f, "sceneMid"), (4f / 3f, "sceneNormal") })
        {
            Host.Reset();
            Menu(aspect);
            Assert.True(((GameObject)typeof(menuControlsMain_home).GetField(scene).GetValue(home)).activeSelf);
            Assert.False(home.sceneWide.activeSelf);
        }

        GameObject voice = Obj("menuVoice");
        voice.AddComponent<AudioSource>();
        var voices = voice.AddComponent<menuSoundManager>();
        voices.losetins = StageScene.Clip("losetins");
        voices.limitedbullets = StageScene.Clip("limitedbullets");
        // With both game types flagged, only the losetins clip is expected to play, not both.
        level.dontLoseTins = true;
        level.LimitedBullets = true;
        voices.gameType();
        Assert.True(Played("losetins") && !Played("limitedbullets"));
        var logs = new List<string>();
        // Debug.logger collects each logged line in the list, which lets the assertion require
        // exactly one line from playStage02music.
        Debug.logger = logs.Add;
        var music = Obj("menuMusic").AddComponent<menuSounds>();
        music.mSoundManager = voices;
        music.playStage02music();
        Assert.Equal(new[] { "play stage 02" }, logs);
    }

    [Fact]
    public void TheOtherHomeControllerNavigatesAndSwitchesBarrelsTheSameWay()
    {
        // Declared outside the lambda so the setup callback, run during the menu build, can hand
        // back the second home script.
        menuControlsMainHome other = null;
        Menu(setup: () =>
        {
            other = Obj("homeControls").AddComponent<menuControlsMainHome>();
            foreach (var f in typeof(menuControlsMainHome).GetFields().Where(f => f.FieldType == typeof(GameObject))) f.SetValue(other, Obj(f.Name));
            other.sManager = sound;
        });
        Assert.True(other.stageBarrel01.activeSelf && !other.stageBarrel09.activeSelf);
        other.goToMenu("playMenu");
        Assert.True(other.allowSwipe && menu.GetBool("playMenu"));
        // Selecting stage 9 is expected to show barrel 9 and hide barrel 1, the same switch the
        // first home script makes.
        other.stageSelect = 9;
        other.switchStageBarrel();
        Assert.True(other.stageBarrel09.activeSelf && !other.stageBarrel01.activeSelf);
        level.showInstructions = true;
        other.pauseAnim();
        Assert.Equal(0f, menu.speed);
    }

    [Fact]
    public void StageLocksOpenOnTheLastLevelsRatingAndOneBarrelShows()
    {
        // Each key holds the rating of a stage's twelfth level. With no stage 1 rating lock1 stays
        // on, a "none" rating for stage 2 turns lock2 off, and a "failed" rating for stage 3
        // leaves lock3 on.
        PlayerPrefs.SetString("stage2_12star", "none");
        PlayerPrefs.SetString("stage3_12star", "failed");
        Menu();
        Assert.True(home.lock1.activeSelf);
        Assert.False(home.lock2.activeSelf);
        Assert.True(home.lock3.activeSelf);
        home.stageSelect = 3;
        home.switchStageBarrel();
        // Reflection lists every stageBarrel field whose object is active; exactly stageBarrel03
        // must remain after selecting stage 3, while a selection of 10 leaves all of them off.
        Assert.Equal(new[] { "stageBarrel03" }, typeof(menuControlsMain_home).GetFields().Where(f => f.Name.StartsWith("stageBarrel") && ((GameObject)f.GetValue(home)).activeSelf).Select(f => f.Name));
        home.stageSelect = 10;
        home.switchStageBarrel();
        Assert.DoesNotContain(typeof(menuControlsMain_home).GetFields().Where(f => f.Name.StartsWith("stageBarrel")), f => ((GameObject)f.GetValue(home)).activeSelf);
        // The wheel reset is expected to put barrelC at 70 degrees around z, compared to two
        // decimal places.
        home.stagewheelReset();
        Assert.Equal(70f, home.barrelC.transform.eulerAngles.z, 2);
    }

    /// <summary>
    /// The object stays inactive while its fields and five sprites are filled and is then switched
    /// on, so the script starts with everything set. Each sprite is named after its field, so
    /// assertions can read which one IMG ends up showing.
    /// </summary>
    static levelDetails Round(int stage, int round)
    {
        GameObject go = Obj("round" + round);
        go.SetActive(false);
        var d = go.AddComponent<levelDetails>();
        d.stageNumber = stage;
        d.roundNumber = round;
        d.roundName = "Round " + round;
        d.IMG = go.AddComponent<Image>();
        d.roundNumberText = Obj("number").AddComponent<Text>();
        d.roundNameText = Obj("name").AddComponent<Text>();
        foreach (string sprite in new[] { "locked", "noStar", "oneStar", "twoStar", "threeStar" }) typeof(levelDetails).GetField(sprite).SetValue(d, new Sprite(sprite));
        go.SetActive(true);
        return d;
    }

    [Fact]
    public void LevelSelectShowsStarsAndLocksAndLoadsOnlyUnlockedLevels()
    {
        // An int of 1 under the level's key marks round 3 of stage 1 as open, and its "silver"
        // rating is expected to show the twoStar sprite and the round number. Round 4, with no
        // key, shows the locked sprite and an empty number.
        PlayerPrefs.SetInt("stage1_3", 1);
        PlayerPrefs.SetString("stage1_3star", "silver");
        levelDetails unlocked = Round(1, 3);
        Assert.Equal("twoStar", unlocked.IMG.sprite.name);
        Assert.Equal("3", unlocked.roundNumberText.text);
        levelDetails locked = Round(1, 4);
        Assert.Equal("locked", locked.IMG.sprite.name);
        Assert.Equal(string.Empty, locked.roundNumberText.text);

        Menu();
        // With levelBuilder set, a level load builds a StageScene for the requested name. The
        // locked stage1_4 leaves loadLevel false, while the open stage1_3 sets it and shows the
        // stage 1 intro image. The loaded name changes only after ActivateScene and one more
        // frame.
        Host.levelBuilder = StageScene.Build;
        home.levelLoadOutro("stage1_4");
        Assert.False(menu.GetBool("loadLevel"));
        home.levelLoadOutro("stage1_3");
        Assert.True(menu.GetBool("loadLevel") && home.stageImageIntro1.activeSelf);
        home.loadLevel();
        Host.Frames(2);
        Assert.True(menu.GetBool("showNewStageImage"));
        home.ActivateScene();
        Host.Frame();
        Assert.Equal("stage1_3", Application.loadedLevelName);
    }

    [Fact]
    public void FirstRoundsOpenFromThePreviousStageAndANewInstallStartsAtStageOne()
    {
        // Round 1 of stage 1 is open on a new install, while round 1 of stage 2 stays locked until
        // stage 1's twelfth level has any saved rating, here "bronze". Each Round call builds a
        // new script that reads the preferences as they stand, so the later "gold" rating shows
        // threeStar.
        Assert.Equal("noStar", Round(1, 1).IMG.sprite.name);
        Assert.Equal("locked", Round(2, 1).IMG.sprite.name);
        PlayerPrefs.SetString("stage1_12star", "bronze");
        levelDetails opened = Round(2, 1);
        Assert.Equal("noStar", opened.IMG.sprite.name);
        Assert.Equal("1", opened.roundNumberText.text);
        PlayerPrefs.SetString("stage2_1star", "gold");
        Assert.Equal("threeStar", Round(2, 1).IMG.sprite.name);

        Menu();
        // loadLevel1 is expected to refuse the still unopened stage2_1 while showing stage 2's
        // intro image, then load stage1_1 and swap the intro images back.
        home.loadLevel1("stage2_1");
        Assert.False(menu.GetBool("loadLevel"));
        Assert.True(home.stageImageIntro2.activeSelf);
        home.loadLevel1("stage1_1");
        Assert.True(menu.GetBool("loadLevel") && home.stageImageIntro1.activeSelf && !home.stageImageIntro2.activeSelf);
        PlayerPrefs.SetInt("stage3_1", 1);
        // loadLevel is cleared by hand, so the next check shows levelLoadOutro3 setting it again
        // for the now open stage3_1.
        menu.SetBool("loadLevel", false);
        home.levelLoadOutro3("stage3_1");
        Assert.True(menu.GetBool("loadLevel") && home.stageImageIntro3.activeSelf);
        home.loadLevel1("stage3_1");
        Assert.False(home.lock2.activeSelf);
    }

    [Fact]
    public void QualityChoicesAreSavedAndAppliedAtTheNextStart()
    {
        // A saved level of 1 is expected, one frame after the build, to select the low toggle, set
        // quality level 0, switch off truckMain, remove the Dust Storm object and save a screen
        // reduction of 2.
        PlayerPrefs.SetFloat("qualityLevel", 1);
        gameQualitySettings quality = null;
        GameObject truck = null;
        Menu(setup: () =>
        {
            truck = Obj("truckMain");
            Obj("Dust Storm");
            quality = Obj("quality").AddComponent<gameQualitySettings>();
            quality.mainMenu = true;
            quality.setQualityToggle = Obj("toggles").AddComponent<toggleValue>();
            quality.setQualityToggle.togHigh = Obj("high").AddComponent<Toggle>();
            quality.setQualityToggle.togMedium = Obj("medium").AddComponent<Toggle>();
            quality.setQualityToggle.togLow = Obj("low").AddComponent<Toggle>();
        });
        Host.Frame();
        Assert.True(quality.setQualityToggle.togLow.isOn && !quality.setQualityToggle.togHigh.isOn);
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.False(truck.activeSelf);
        Assert.Null(GameObject.Find("Dust Storm"));
        Assert.Equal(2f, PlayerPrefs.GetFloat("screenResReduction"));
        // Choosing high saves 3 but leaves the running quality level at 0. The choice applies only
        // when a later scene starts, where a saved 3 gives level 2 and the medium choice gives
        // level 1.
        quality.highQualityToggle();
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.Equal(3f, PlayerPrefs.GetFloat("qualityLevel"));

        // The stage built next reads the quality choice saved before the reset.
        Host.Reset();
        StageScene s = Stage(setup: st =>
        {
            Obj("Dust Storm");
            Obj("stageQuality").AddComponent<gameQualitySettings>();
        });
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        // quality still refers to the menu's script from before the reset, and its toggle still
        // writes the preference.
        quality.mediumQualityToggle();
        Host.Reset();
        Stage(setup: st => { Obj("Dust Storm"); Obj("stageQuality").AddComponent<gameQualitySettings>(); });
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.Null(GameObject.Find("Dust Storm"));

        // The saved reduction lowers the resolution before the menu loads.
        quality.lowQualityToggle();
        Obj("loader").AddComponent<setScreenRes>().loadGame();
        // With the low choice saved the screen is expected at 960 by 540, and one frame later the
        // main menu is the loaded level.
        Assert.Equal(960, Screen.width);
        Assert.Equal(540, Screen.height);
        Host.Frame();
        Assert.Equal("mainMenu_v1", Application.loadedLevelName);
        // One frame after initialQualityCheck is added, the saved quality level is expected to be
        // 1.
        Obj("firstRun").AddComponent<initialQualityCheck>();
        Host.Frame();
        Assert.Equal(1f, PlayerPrefs.GetFloat("qualityLevel"));
    }

    [Fact]
    public void SoundGuideInstructionAndStageSettingsRoundTrip()
    {
        GameObject mute = null;
        // The mute icon is made during the build and then handed to the sound manager. toggleSound
        // flips the playSounds preference, the music volume and the icon together, while
        // toggleSoundIngame only mutes and leaves the icon hidden.
        Menu(setup: () => mute = Obj("soundOffIcon"));
        sound.soundToggle = mute;
        Assert.Equal(1f, sound.musicFX.volume);
        sound.toggleSound();
        Assert.Equal(0, PlayerPrefs.GetInt("playSounds"));
        Assert.Equal(0f, sound.musicFX.volume);
        Assert.True(mute.activeSelf);
        sound.toggleSound();
        Assert.Equal(1, PlayerPrefs.GetInt("playSounds"));
        Assert.Equal(1f, sound.musicFX.volume);
        Assert.False(mute.activeSelf);
        sound.toggleSoundIngame();
        Assert.Equal(0f, sound.musicFX.volume);
        Assert.False(mute.activeSelf);
        Host.Reset();
        PlayerPrefs.filePath = PlayerPrefs.filePath;
        // The menu built after the reset starts muted, because it reads the playSounds value of 0
        // saved earlier.
        Menu();
        Assert.Equal(0f, sound.musicFX.volume);

        var quality = Obj("guide").AddComponent<gameQualitySettings>();
        // guideToggleOff writes 1 and guideToggleOn writes 0. One frame after instructionReset is
        // added, instructions1 to instructions7 are all expected to be 1.
        quality.guideToggleOff();
        Assert.Equal(1, PlayerPrefs.GetInt("guideSetting"));
        quality.guideToggleOn();
        Assert.Equal(0, PlayerPrefs.GetInt("guideSetting"));
        Obj("reset").AddComponent<instructionReset>();
        Host.Frame();
        Assert.All(Enumerable.Range(1, 7), i => Assert.Equal(1, PlayerPrefs.GetInt("instructions" + i)));

        GameObject debug = Obj("stageDebug");
        debug.SetActive(false);
        // Without overrideStagePrefs, allLevelsOn alone is expected to write nothing, so stage9_12
        // has no key.
        var stages = debug.AddComponent<stageManager>();
        stages.allLevelsOn = true;
        debug.SetActive(true);
        Assert.False(PlayerPrefs.HasKey("stage9_12"));
        // Each tuple is allLevelsOff, allLevelsOn, deleteAllPrefs, then the expected stage1_1 and
        // stage9_12 values. Off gives 1 and 0, so only the first level stays open; on gives 1 and
        // 1; delete gives 0 and 0 and also removes guideSetting.
        foreach (var (off, on, delete, first, second) in new[] { (true, false, false, 1, 0), (false, true, false, 1, 1), (false, true, true, 0, 0) })
        {
            GameObject o = Obj("stageDebug");
            o.SetActive(false);
            var m = o.AddComponent<stageManager>();
            m.overrideStagePrefs = true;
            m.allLevelsOff = off;
            m.allLevelsOn = on;
            m.deleteAllPrefs = delete;
            o.SetActive(true);
            Assert.Equal(first, PlayerPrefs.GetInt("stage1_1"));
            Assert.Equal(second, PlayerPrefs.GetInt("stage9_12"));
        }
        Assert.False(PlayerPrefs.HasKey("guideSetting"));
    }

    [Fact]
    public void SigningInAndOutSwapsTheButtonsAndSavesTheState()
    {
        // Login is expected to save signin as 1, swap the buttons and authenticate the
        // PlayGamesPlatform instance; Logout reverses all three.
        Stage();
        var login = Obj("login").AddComponent<googleLogin>();
        login.loginButton = Obj("loginButton");
        login.logoutButton = Obj("logoutButton");
        login.logoutButton.SetActive(false);
        login.Login();
        Assert.Equal(1, PlayerPrefs.GetInt("signin"));
        Assert.True(login.logoutButton.activeSelf && !login.loginButton.activeSelf);
        Assert.True(PlayGamesPlatform.Instance.IsAuthenticated());
        login.Logout();
        Assert.Equal(0, PlayerPrefs.GetInt("signin"));
        Assert.True(login.loginButton.activeSelf && !login.logoutButton.activeSelf);

        var call = Obj("gps").AddComponent<signInOutCall>();
        call.signInObject = Obj("signIn");
        call.signOutObject = Obj("signOut");
        call.achievementButton = Obj("achievements");
        call.leaderboardButton = Obj("leaderboards");
        // GPSsignIn also shows the achievement and leaderboard buttons. showButton follows the
        // saved signin value one frame after it is added, and GPSsignOut hides both buttons,
        // clears the value and signs out.
        call.GPSsignIn();
        Assert.True(call.signOutObject.activeSelf && !call.signInObject.activeSelf && call.achievementButton.activeSelf && call.leaderboardButton.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("signin"));
        var shown = Obj("buttons").AddComponent<showButton>();
        shown.signIn = Obj("in");
        shown.signOut = Obj("out");
        Host.Frame();
        Assert.True(shown.signOut.activeSelf && !shown.signIn.activeSelf);
        call.GPSsignOut();
        Assert.False(call.achievementButton.activeSelf || call.leaderboardButton.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("signin"));
        Assert.False(PlayGamesPlatform.Instance.IsAuthenticated());
    }

    [Fact]
    public void ShowButtonOffersSignInBeforeAnyoneSignsIn()
    {
        // With no signin value saved, showButton is expected to show the sign-in object and hide
        // sign-out.
        var shown = Obj("buttons").AddComponent<showButton>();
        shown.signIn = Obj("in");
        shown.signOut = Obj("out");
        Host.Frame();
        Assert.True(shown.signIn.activeSelf && !shown.signOut.activeSelf);
    }

    [Fact]
    public void LeaderboardsOpenForTheLevelAndStageSixStopsAtTen()
    {
        // The leaderboard is chosen from the loaded level's stage and round, for example
        // LEADERBOARD_ID_S2_L5 for stage2_5. stage6_11 opens none, while stage6_10 opens its
        // board.
        Stage("stage2_5");
        var board = Obj("boards").AddComponent<leaderboardCall>();
        board.callLeaderboard();
        Assert.Equal("LEADERBOARD_ID_S2_L5", PlayGamesPlatform.Instance.leaderboardShown);
        Host.Reset();
        Stage("stage6_11");
        board = Obj("boards").AddComponent<leaderboardCall>();
        board.callLeaderboard();
        Assert.Null(PlayGamesPlatform.Instance.leaderboardShown);
        Host.Reset();
        Stage("stage6_10");
        Obj("boards").AddComponent<leaderboardCall>().callLeaderboard();
        Assert.Equal("LEADERBOARD_ID_S6_L10", PlayGamesPlatform.Instance.leaderboardShown);
        // After Activate, callAchievements is expected to open the achievements view exactly once.
        PlayGamesPlatform.Activate();
        GameObject.Find("boards").GetComponent<leaderboardCall>().callAchievements();
        Assert.Equal(1, PlayGamesPlatform.Instance.achievementsShown);
    }
}
