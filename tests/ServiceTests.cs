/*
 * Tests the game's service scripts inside the EngineHost simulation, building each scene from bare
 * GameObjects with the GameTest helpers. Each test creates the objects a script reads and advances
 * frames with Step or seconds with Run. It then checks PlayerPrefs, static fields on GameControl,
 * MusicControl and PlayGamesService, and widget state. Time away from the game is faked by writing
 * a past "LastTime" pref before a start or resume reads it, and seeded UnityEngine.Random makes ad
 * and reward draws repeatable. Console output is captured where the host reports platform calls as
 * text.
 */
using System;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using static GameScene;
using Object = UnityEngine.Object;

/// <summary>Gift and timers, ads, sound and language, Play Games, pause, share, camera feedback, UI helpers.</summary>
public class ServiceTests : GameTest
{
    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a key that was never set, so an unset pref reads as 0 in
    /// the assertions.
    /// </summary>
    static int Pref(string key) => PlayerPrefs.GetInt(key);
    /// <summary>
    /// Advances one frame of the simulated engine; it is used after making objects so their start
    /// code has run before anything is asserted.
    /// </summary>
    static void Step() => EngineHost.Step();
    /// <summary>
    /// Runs frames for the given seconds, so script timers advance by that much, scaled by
    /// Time.timeScale as the slow-motion test relies on.
    /// </summary>
    static void Run(float seconds) => EngineHost.Run(seconds);
    /// <summary>
    /// Writes "LastTime" as now minus the given minutes in DateTime's default string form, so a
    /// later start or resume that reads it sees the player away that long; Away(10) makes the gift
    /// counter gain 10 minutes.
    /// </summary>
    static void Away(int minutes) => PlayerPrefs.SetString("LastTime", (DateTime.Now - TimeSpan.FromMinutes(minutes)).ToString());

    // The Main Camera with GameControl, started.
    static GameControl Game()
    {
        var game = Make<GameControl>("Main Camera");
        // Tagged so it is found as the main camera, the tag Unity's Camera.main lookup uses.
        game.gameObject.tag = "MainCamera";
        // One frame lets GameControl's start, which reads LastTime and the timer prefs, run before
        // the caller checks anything.
        Step();
        return game;
    }

    // An NGUI button: sprite, trigger and the script.
    static T Button<T>() where T : Component
    {
        var go = new GameObject("Button");
        // The sprite and collider exist before the script is added, and the tests read the
        // collider's enabled flag as whether the button can be pressed.
        go.AddComponent<UISprite>();
        go.AddComponent<BoxCollider2D>();
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Looks up by name or path and clicks objects the scripts create themselves, such as "UI
    /// Pause(Clone)".
    /// </summary>
    static void Press(string name) => Click(GameObject.Find(name).transform);

    static string Output(Action act)
    {
        var (writer, old) = (new System.IO.StringWriter(), Console.Out);
        Console.SetOut(writer);
        // finally restores Console.Out even if the action throws, so a failed assertion does not
        // leave later tests writing into this buffer.
        try { act(); } finally { Console.SetOut(old); }
        // Returns everything printed during the action, for example "Ad shown: video".
        return writer.ToString();
    }

    /// <summary>
    /// A first run starts with the gift ready. A click pays 120 diamonds, draws GiftMinNeed from 20
    /// to 29 minutes, and locks the button until that many minutes pass, while the label counts
    /// down in whole minutes.
    /// </summary>
    [Fact]
    public void GiftIsReadyAfterItsMinutesAndAClickPaysAndRestartsTheWait()
    {
        Game(); // first run: the gift is ready
        var gift = Button<ButtonGift>();
        var trigger = gift.GetComponent<BoxCollider2D>();
        (gift.icon, gift.remainingTime) = (Child(gift.gameObject, "Icon"), Child(gift.gameObject, "Remaining Time"));
        var left = gift.remainingTime.AddComponent<UILabel>();
        gift.remainingTime.AddComponent<RemainingTime>();
        // One frame lets ButtonGift and RemainingTime pick up the ready state.
        Step();
        Assert.True(trigger.enabled && gift.icon.activeSelf);

        Click(gift);
        // GiftMinNeed is drawn at the click, so the test reads it afterwards instead of setting
        // it.
        int need = Pref("GiftMinNeed");
        Assert.InRange(need, 20, 29);
        Run(1.5f);
        Assert.Equal((120, need + " min"), (Pref("CurrentDiamond"), left.text));
        Assert.False(trigger.enabled || gift.icon.activeSelf);
        // With need 25 this reaches 1.5 + 1498 = 1499.5 s after the click, half a second short of
        // 25 minutes, so the label still reads "1 min" and the trigger stays off.
        Run(60 * need - 2);
        Assert.Equal("1 min", left.text);
        Assert.False(trigger.enabled);
        // Two more seconds pass the full wait, at 1501.5 s, and the button unlocks.
        Run(2);
        Assert.True(trigger.enabled);
    }

    /// <summary>
    /// Each row stores timers as if left by the last run and fakes the minutes away. GameControl's
    /// start adds those minutes to every counter, and a counter that reaches its need sets its
    /// ready flag.
    /// </summary>
    [Theory]
    [InlineData(25, false)]
    [InlineData(37, true)] // 3 + 37 reaches GiftMinNeed 40 across the restart
    [InlineData(65, true)] // past an hour everything is ready
    public void TimerContinue_AtStartAddsTheMinutesAwayAndPastAnHourMakesAllReady(int away, bool gift)
    {
        // Gift is at 3 of 40 minutes, quest 1 at 5 of 60 with 30 minutes still to do, and the ads
        // counter has no stored minutes, so it starts from 0 against its need of 50.
        foreach (var (key, value) in new[] { ("GiftTimeMin", 3), ("GiftMinNeed", 40), ("AdsMinNeed", 50), ("Quest_1_TimeMin", 5), ("Quest_1_MinNeed", 60), ("Quest_1_TimeMin_doing", 30) })
            PlayerPrefs.SetInt(key, value);
        Away(away);
        Game();
        // An hour or more away makes the gift, the ads and quest 1 all ready at once.
        bool late = away >= 60;
        // The YouHaveGift pref mirrors the gift flag as 1 or 0.
        Assert.Equal((gift, late, late, gift ? 1 : 0), (GameControl.youHaveGift, GameControl.rewardedAdsUnlock, GameControl.quest_1_timeup, Pref("YouHaveGift")));
        // Below an hour the counters show the arithmetic. With 25 away the gift reads 3 + 25 = 28,
        // ads 25, quest 1 30, and its countdown 30 - 25 = 5. With 37 away the gift reaches 40 and
        // resets to 0, while the countdown stops at 0.
        if (!late)
            Assert.Equal((gift ? 0 : 3 + away, away, 5 + away, Math.Max(0, 30 - away)), (GameControl.giftTimeMin, GameControl.rewardedAdsTimeMin, GameControl.quest_1_TimeMin, GameControl.quest_1_TimeMin_doing));
    }

    /// <summary>
    /// A Compensation call button stays until a "Get" click pays. The payment destroys the call
    /// button, sets the diamonds, unlocks an achievement and records the version, so a later call
    /// button removes itself.
    /// </summary>
    [Fact]
    public void Compensation_PaysOncePerVersion()
    {
        Make<GPSManager>();
        var call = Child(Child(new GameObject("UI Root"), "UI Main(Clone)"), "Gift").AddComponent<Compensation>();
        call.isCallButton = true;
        Run(4);
        Assert.True(call != null); // not paid yet: the gift button stays
        Click(Make<Compensation>("Get"));
        Step();
        // Unity's overloaded == makes a destroyed object compare equal to null, which is how the
        // test sees the call button removed.
        Assert.True(call == null);
        Assert.Equal(25252525, Pref("CurrentDiamond"));
        Assert.Contains("YOUR_ACHIEVEMENT_ID_DIAMONDS", PlayGamesService.Unlocked);
        // A fresh call button stands for a later start; within the same four seconds it is
        // destroyed, because the paid version is stored.
        call = Make<Compensation>();
        call.isCallButton = true;
        Run(4);
        Assert.True(call == null); // this version was paid
    }

    /// <summary>
    /// The first run has the video unlocked. A click shows the "Others/Ads Show" prefab, pays 60
    /// diamonds and locks the button for AdsMinNeed minutes, drawn from 10 to 19.
    /// </summary>
    [Fact]
    public void RewardedVideoPaysAndLocksTheButtonForAdsMinNeedMinutes()
    {
        Game(); // first run: the video is unlocked
        Make<UnityAdsInit>();
        // The path is registered so the click can load the ad prefab, whose copy appears as "Ads
        // Show(Clone)".
        EngineHost.Register("Others/Ads Show", EngineHost.Prefab("Ads Show"));
        var ads = Button<RewardedAds>();
        var trigger = ads.GetComponent<BoxCollider2D>();
        (ads.path, ads.ready, ads.loading) = ("Others/Ads Show", Child(ads.gameObject, "Ready"), Child(ads.gameObject, "Loading"));
        Step();
        Assert.True(trigger.enabled && ads.ready.activeSelf && !ads.loading.activeSelf);

        Click(ads);
        int need = Pref("AdsMinNeed");
        Assert.InRange(need, 10, 19);
        Assert.NotNull(GameObject.Find("Ads Show(Clone)"));
        Run(1.5f);
        Assert.Equal(60, Pref("CurrentDiamond"));
        Assert.False(trigger.enabled || ads.ready.activeSelf);
        // With need 12 this reaches 1.5 + 718 = 719.5 s after the click, still short of 720, so
        // the trigger stays off until two more seconds pass.
        Run(60 * need - 2);
        Assert.False(trigger.enabled);
        Run(2);
        Assert.True(trigger.enabled);
    }

    /// <summary>
    /// With AdsCount at 2, creating the game-over ads object prints an interstitial unless the
    /// IAPItem_1 pref is 1. AdsCount ends at 1 in both rows.
    /// </summary>
    [Theory]
    [InlineData(0, true)]
    [InlineData(1, false)]
    public void GameOverAds_ShowsAnInterstitialFromTheThirdRoundUnlessAdsWereBought(int bought, bool shown)
    {
        Make<UnityAdsInit>();
        // One frame lets UnityAdsInit start before an ad is requested.
        Step();
        PlayerPrefs.SetInt("IAPItem_1", bought);
        PlayerPrefs.SetInt("AdsCount", 2);
        UnityEngine.Random.InitState(1); // a draw under 75
        // The ad line is printed while the object is being created, so the capture wraps only
        // Make.
        Assert.Equal(shown, Output(() => Make<GameOverAds>()).Contains("Ad shown: video"));
        Assert.Equal(1, Pref("AdsCount"));
    }

    /// <summary>
    /// Clicking the free-reward button draws a reward r from 33 to 70 and a multiplier x from 3 to
    /// 5. The select-gift dialog then pays r once, or r times x after the video, and is destroyed
    /// either way.
    /// </summary>
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void GameOverReward_PaysOnceOrAfterAVideoTimesItsMultiplier(bool video)
    {
        // LocalizationInit supplies the English label text checked below.
        Make<UnityAdsInit>().gameObject.AddComponent<LocalizationInit>();
        Step();
        GameControl.score = 40;
        PlayerPrefs.SetInt("AdsCount", 2);
        UnityEngine.Random.InitState(2); // a draw of 60 or more keeps the button
        var free = Make<GetFreeButton>();
        Step();
        // For example, r = 40 and x = 4 pay 40 through "Once" or 160 through "Watch".
        Click(free);
        int r = GameControl.randomGameOverReward, x = GameControl.randomGameOverReward_x;
        Assert.True(r >= 33 && r <= 70 && x >= 3 && x <= 5);

        // Built under UI Root with the name a loaded copy would have; the final null check shows a
        // reward click destroys this whole object.
        var select = Child(new GameObject("UI Root"), "UI Select Gift(Clone)");
        var label = Child(select, "Label").AddComponent<UILabel>();
        label.gameObject.AddComponent<GameOverRewardLabel>();
        var watch = Child(select, "Watch").AddComponent<BoxCollider2D>();
        watch.gameObject.AddComponent<GameOverRewardAds>();
        Step();
        Assert.Equal("Watch an ad for x" + x + " diamonds!", label.text);
        Click(video ? watch : Child(select, "Once").AddComponent<GameOverReward>());
        Step();
        Assert.Equal(video ? r * x : r, Pref("CurrentDiamond"));
        Assert.True(select == null);
    }

    /// <summary>
    /// Turning music off drops the background clip, and the next GameControl start restores that
    /// setting. A skill click plays effect number 3, choosing zh-CHT rewrites both text scripts,
    /// and the platform label picks its iOS text on an iPhone.
    /// </summary>
    [Fact]
    public void MutingSticksAcrossStartsEffectsPlayByNumberAndALanguageChangesTheTexts()
    {
        var music = Make<MusicControl>();
        music.gameObject.AddComponent<LocalizationInit>();
        (music.bgmAudioSource, music.seAudioSource) = (music.gameObject.AddComponent<AudioSource>(), music.gameObject.AddComponent<AudioSource>());
        music.mainBGM = new AudioClip { name = "Main BGM" };
        var bgm = Button<VolumeSwitch>();
        bgm.turnOFF = Child(bgm.gameObject, "Off");
        var sfx = Button<ClickSkillAudio>();
        sfx.soundEffectNumber = 3;
        var text = Make<UILabel>();
        var data = text.gameObject.AddComponent<GetTextData>();
        // GetTextData keeps its key and update flag private, so the test sets them through
        // reflection.
        var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
        typeof(GetTextData).GetField("textKey", flags).SetValue(data, "RateApp_Title");
        typeof(GetTextData).GetField("needUpdate", flags).SetValue(data, true);
        var auto = Make<UILabel>().gameObject.AddComponent<AutoLanguageLabel>();
        (auto.needUpdate, auto.en_US, auto.zh_TW) = (true, "Music", "音樂");
        // One second lets the music start and the labels fill in English.
        Run(1);
        Assert.Equal(("Main BGM", "Rate us", "Music"), (music.bgmAudioSource.clip.name, text.text, auto.GetComponent<UILabel>().text));

        Click(bgm);
        Click(sfx);
        Click(Make<SetCurrentLanguage>("zh-CHT"));
        Step();
        // With music off the background source is left with no clip.
        Assert.Null(music.bgmAudioSource.clip);
        // The effect is checked through the name of the last one-shot clip the host recorded on
        // the effect source.
        Assert.Equal(("boom", "為我們評分", "音樂"), (music.seAudioSource.lastOneShot.name, text.text, auto.GetComponent<UILabel>().text));
        var platform = Make<UILabel>().gameObject.AddComponent<NGUIPaltformLabel>();
        (platform.zh_TW_Android, platform.zh_TW_iOS, Application.platform) = ("安卓", "蘋果", RuntimePlatform.IPhonePlayer);
        Step();
        Assert.Equal("蘋果", platform.GetComponent<UILabel>().text);
        MusicControl.bgmOFF = false; // the next start reads it back
        // Because the static was set to false first, the true seen after this start must have been
        // read back by the start, not left over from the click.
        Game();
        Assert.True(MusicControl.bgmOFF);
    }

    /// <summary>
    /// Every listed key must resolve to non-empty text for each language code; the key is passed as
    /// the assertion message so a failure names it.
    /// </summary>
    [Theory]
    [InlineData("en")]
    [InlineData("zh-CHT")]
    [InlineData("zh-CHS")]
    public void LocalizationInit_AnswersTheKeysTheGameBuildsInEachLanguage(string code)
    {
        // LocalizationInit reads the language from this pref when it starts.
        PlayerPrefs.SetString("CurrentLanguage", code);
        Make<LocalizationInit>();
        Step();
        foreach (string key in new[] { "Store_Description_6", "Guardian_Description_12", "Rune_Description_lock_10", "Rune_Description_unlock_11",
            "Rune_Description_unlock_6_1", "Quest_Description_10", "Quest_Description_Main_6", "GameOver_Review_4", "GameOverReward_Label_x5", "RateApp_No" })
            Assert.False(string.IsNullOrEmpty(LocalizationInit.TextData(key)), key);
    }

    // A start of GPSManager that finds the cloud save asks with this dialog.
    static void StartWithLoadDialog()
    {
        var dialog = EngineHost.Prefab("UI Load Cloud");
        // Load and Cancel each get a LoadComply, Cancel flagged with isCancel, before the prefab
        // is registered at the path GPSManager loads it from.
        Child(dialog, "Load").AddComponent<LoadComply>();
        Child(dialog, "Cancel").AddComponent<LoadComply>().isCancel = true;
        EngineHost.Register("Others/UI Load Cloud", dialog);
        Make<GPSManager>();
        Step();
    }

    /// <summary>
    /// Starting GPSManager signs in, and UnlockAchievements reports its id; clicking CallGPSUI
    /// opens the achievements view. A save made on one device then loads on a start after all prefs
    /// are wiped, once the player presses Load.
    /// </summary>
    [Fact]
    public void AchievementsReachPlayGamesAndTheCloudSaveLoadsBackOnALaterStart()
    {
        var gps = Make<GPSManager>();
        Make<UnlockAchievements>().id = "guardian";
        var ui = Make<CallGPSUI>();
        ui.isAchievementsUI = true;
        Step();
        Assert.True(PlayGamesService.isSignedIn && PlayGamesService.Unlocked.Contains("guardian"));
        Assert.Contains("achievements UI shown", Output(() => Click(ui)));
        string[] keys = { "CurrentDiamond", "HighestScore", "RuneShockwave", "Skill_12" };
        // Each key stores its own length (14, 12, 13 and 8), so a mismatch shows which value came
        // back wrong.
        foreach (string key in keys) PlayerPrefs.SetInt(key, key.Length);
        gps.SaveToCloud();
        PlayerPrefs.DeleteAll(); // a new device
        StartWithLoadDialog();
        // The dialog holds the game at timeScale 0 while it waits for an answer.
        Assert.Equal(0, Time.timeScale);
        Press("Load");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(keys.Select(k => k.Length), keys.Select(Pref));
        // DontLoadCloud is set after a load, just as it is after a cancel in the next test.
        Assert.Equal(1, Pref("DontLoadCloud"));
    }

    /// <summary>
    /// Cancel resumes the game and keeps the local 9 diamonds instead of the saved value, and a
    /// later start does not ask again.
    /// </summary>
    [Fact]
    public void LoadCloud_CancelKeepsTheLocalProgressAndIsNotAskedAgain()
    {
        var gps = Make<GPSManager>();
        Step();
        gps.SaveToCloud();
        PlayerPrefs.SetInt("CurrentDiamond", 9);
        StartWithLoadDialog();
        Press("Cancel");
        Assert.Equal((1f, 1, 9), (Time.timeScale, Pref("DontLoadCloud"), Pref("CurrentDiamond")));
        Make<GPSManager>();
        Step();
        Assert.Equal(1, Time.timeScale);
        // Still two LoadComply objects remain, so the later start made no new dialog.
        Assert.Equal(2, Object.FindObjectsOfType<LoadComply>().Length);
    }

    /// <summary>
    /// Cloud saves are ';'-separated sections. A head longer than ten characters starts with a
    /// version number and is followed by runes, then guardians. A shorter head is the oldest
    /// layout: guardians, then runes, then a compensation version.
    /// </summary>
    [Theory]
    [InlineData("2017020101,500,900,4,3,2,1,1", 11, 12)]
    [InlineData("2016123101,500,900,4,3,2,1,1", 11, 11)]
    [InlineData("2015071601,500,900,4", 9, 9)]
    [InlineData("500,900", 9, 9)] // the oldest: guardians first, then runes and the compensation version
    public void CloudLoadVersion_ReadsEverySavedFormat(string head, int runes, int last)
    {
        // With runes at 11 this is eleven "2"s, so every rune level loads as 2, RuneSpeed among
        // them.
        string rune = string.Join(",", Enumerable.Repeat("2", runes));
        // Guardian 1 is "100,1", and guardian i from 2 to last is "1,i00,1,3". For last 12 the
        // final entry is "1,1200,1,3", read back as GetPlayer_12 1, Score_12 1200 and Skill_12 3.
        string guardians = "100,1;" + string.Join(";", Enumerable.Range(2, last - 1).Select(i => "1," + i + "00,1,3"));
        // "500,900" is 7 characters and takes the oldest layout ending in ";4".
        // "2015071601,500,900,4" is 20 characters and carries the 4 in its head.
        string save = head.Length > 10 ? head + ";" + rune + ";" + guardians + ";" : head + ";" + guardians + ";" + rune + ";4";
        PlayGamesService.WriteSavedGame(System.Text.Encoding.Default.GetBytes(save));
        StartWithLoadDialog();
        Press("Load");
        string[] keys = { "CurrentDiamond", "HighestScore", "CompensationVersion", "RuneSpeed", "Score_1", "GetPlayer_" + last, "Score_" + last, "Skill_" + last, "Score_" + (last + 1) };
        // Score_(last + 1) stays 0, so nothing is written past the saved guardian count.
        Assert.Equal(new[] { 500, 900, 4, 2, 100, 1, last * 100, 3, 0 }, keys.Select(Pref));
    }

    // The camera with GameControl and AutoPause, and the pause UI AutoPause loads.
    static GameControl Pausable()
    {
        // UI Pause is registered with GamePauseContinue, so pressing its copy resumes the game.
        var pause = EngineHost.Prefab("UI Pause");
        pause.AddComponent<GamePauseContinue>();
        EngineHost.Register("Others/UI Pause", pause);
        var game = Game();
        // AutoPause is added after GameControl's start, and one more frame starts it.
        game.gameObject.AddComponent<AutoPause>();
        Step();
        return game;
    }

    /// <summary>
    /// A pause message outside a round shows nothing. Inside one (enemyTimer 30) it stops time and
    /// audio, and continuing resumes and adds the minutes away to the timers. Regaining focus after
    /// more than an hour makes the gift ready.
    /// </summary>
    [Fact]
    public void LeavingARoundPausesItAndContinueResumesAndCatchesTheTimersUp()
    {
        var game = Pausable();
        game.SendMessage("OnApplicationPause", true);
        Step();
        Assert.Null(GameObject.Find("UI Pause(Clone)")); // not in a round
        (GameControl.enemyTimer, GameControl.youHaveGift) = (30, false);
        // With a need of 25, ten minutes away leave the gift not ready, so the counter's 10 can be
        // read.
        PlayerPrefs.SetInt("GiftMinNeed", 25);
        game.SendMessage("OnApplicationPause", true);
        Step();
        Assert.True(Time.timeScale == 0 && MusicControl.audioPause);
        // Set after pausing, so the resume measures ten minutes from this point.
        Away(10);
        Press("UI Pause(Clone)");
        Assert.True(Time.timeScale == 1 && !MusicControl.audioPause);
        Assert.Equal(10, GameControl.giftTimeMin);
        game.SendMessage("OnApplicationFocus", false);
        // 70 minutes passes the hour, so regaining focus makes the gift ready whatever its counter
        // holds.
        Away(70);
        game.SendMessage("OnApplicationFocus", true);
        Assert.True(GameControl.youHaveGift);
    }

    /// <summary>
    /// Share sends a screenshot to the native layer, or a square image when justSquare is set, and
    /// releases the previous capture each time. CallUrl opens its link, and VersionLabel shows the
    /// app version.
    /// </summary>
    [Fact]
    public void ShareSendsTheScreenshotALinkOpensAndTheLabelShowsTheVersion()
    {
        var share = Make<NativeShare>();
        var link = Make<CallUrl>();
        link.url = "https://example.com/game";
        var version = Make<UILabel>();
        version.gameObject.AddComponent<VersionLabel>();
        Step();
        Assert.Equal(MobileNative.appVersion, version.text);
        Click(share);
        Step();
        // The native report spans lines, so newlines become spaces before the pattern is matched.
        Assert.Matches("^ShareScreenshot: iOS:.*Android:", MobileNative.last.Replace("\n", " "));
        share.justSquare = true;
        Click(share);
        Step();
        Assert.StartsWith("ShareImage: iOS:", MobileNative.last);
        // The capture is private, so the test reads it by reflection.
        var field = typeof(NativeShare).GetField("texture", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        var first = (Texture2D)field.GetValue(share);
        Click(share);
        Run(0.1f);
        // The earlier texture compares equal to null once destroyed, while the field now holds the
        // new capture.
        Assert.True(first == null && (Texture2D)field.GetValue(share) != null); // the earlier screenshot is released
        Assert.Contains("Open URL: https://example.com/game", Output(() => Click(link)));
    }

    /// <summary>
    /// For each shake level, a shake and a score pop start on the next frame and are undone within
    /// 0.6 s. FeedbackControl also returns a timeScale of 0.2 to 1.
    /// </summary>
    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    public void ShakesMoveTheCameraBackTheScorePopsAndSlowMotionEnds(int level)
    {
        var home = new Vector3(0, 0, -10);
        var cam = Make<FeedbackControl>("Main Camera").transform;
        cam.position = home;
        var score = Child(Child(new GameObject("UI Root"), "UI Game(Clone)"), "Score").transform;
        GameControl.enemyTimer = 21;
        Step();
        (FeedbackControl.shakeCamera, FeedbackControl.scoreFeedback) = (level, true);
        Step();
        Assert.True(cam.position != home && score.localScale != Vector3.one);
        Run(0.6f);
        Assert.True(cam.position == home && score.localScale == Vector3.one);
        Time.timeScale = 0.2f;
        Run(1.4f); // 0.28 s of game time
        Assert.Equal(0.2f, Time.timeScale);
        // The next 0.2 s adds 0.04 s of game time, 0.32 s in all, by which point slow motion has
        // ended, so it lasts between 0.28 and 0.32 s of game time.
        Run(0.2f);
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// The clicked helpers act as follows: CallSomething loads the tip, which InstantiateNguiSet
    /// places under UI Root at y 3; ObjEnable hides Panel after 0.5 s; ClickDestroy removes the
    /// dialog after 1 s; PreventMultipleClick turns its trigger off briefly; GameCheat sets 1000
    /// diamonds. ChangeStyle and AutoRotationFixed act on their own once started.
    /// </summary>
    [Fact]
    public void UIHelpersShowHideDestroyLockAndPlaceAsTheirFieldsSay()
    {
        var root = new GameObject("UI Root");
        var tip = EngineHost.Prefab("Tip");
        var place = tip.AddComponent<InstantiateNguiSet>();
        (place.usePositionFixed, place.positionY) = (true, 3);
        EngineHost.Register("Others/Tip", tip);
        var call = Button<CallSomething>();
        call.path = "Others/Tip";
        var hide = Button<ObjEnable>();
        (hide.obj, hide.isDisable, hide.setTime) = (Child(root, "Panel"), true, 0.5f);
        var close = Button<ClickDestroy>();
        (close.destroyPath, close.setTime) = ("/UI Root/Dialog", 1);
        var dialog = Child(root, "Dialog");
        var once = Button<PreventMultipleClick>();
        var style = Make<UISprite>().gameObject.AddComponent<ChangeStyle>();
        (style.isUISprite, style.style_3) = (true, new Color(1, 0, 0, 1));
        (GameControl.enemyTimer, GameControl.colorStyle) = (0, 3);
        var upright = Make<AutoRotationFixed>();
        upright.fixedTarget = new GameObject("Turned").transform;
        upright.fixedTarget.rotation = Quaternion.Euler(0, 0, 30);
        Step();
        // A rotation times its inverse is the identity, with w of 1, so the helper holds the
        // reverse of the target's 30 degree turn.
        Assert.Equal(1, (upright.transform.rotation * upright.fixedTarget.rotation).w, 4);

        foreach (Component button in new Component[] { call, hide, close, once, Button<GameCheat>() }) Click(button);
        Assert.False(once.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(1000, Pref("CurrentDiamond"));
        // At 0.6 s the tip is placed, the panel hidden and the click guard released, but the 1 s
        // destroy has not run yet.
        Run(0.6f);
        var copy = GameObject.Find("Tip(Clone)").transform;
        Assert.True(copy.parent == root.transform && copy.localPosition == new Vector3(0, 3, 0));
        Assert.True(!hide.obj.activeSelf && once.GetComponent<BoxCollider2D>().enabled && dialog != null);
        // colorStyle 3 selects style_3 for the sprite.
        Assert.Equal(style.style_3, style.GetComponent<UISprite>().color);
        // By 1.1 s the dialog is gone.
        Run(0.5f);
        Assert.True(dialog == null);
    }
}
