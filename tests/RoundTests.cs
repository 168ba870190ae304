/*
 * Plays whole rounds on the Game scene. A DoStartGame button is clicked to begin, and EnemyLair,
 * left in place here, spawns waves and bosses as GameControl.enemyTimer climbs. Boss jumps the
 * timer to the second before a boss is due and steps until one exists, so boss tests skip the
 * earlier waves. Round endings, saved scores, trophies and Play Games reports are read back from
 * PlayerPrefs and the in-memory PlayGamesService, and the timer reads -999 once a round has ended.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>A round from the start button through waves and bosses to the broken crystal.</summary>
public class RoundTests : GameTest
{
    /// <summary>
    /// Set by Build; StartRound builds only when a test has not already done so.
    /// </summary>
    GameObject cam;

    void Build()
    {
        cam = GameScene.Build();
        // One step lets the scene's scripts start, which brings up UI Main.
        EngineHost.Step();
    }

    // A start button (as the main or game-over UI holds), clicked.
    static void ClickStart()
    {
        var start = new GameObject("Start");
        start.AddComponent<BoxCollider2D>();
        start.AddComponent<DoStartGame>();
        // One step lets the button initialise before the OnClick message is sent.
        EngineHost.Step();
        Click(start.GetComponent<DoStartGame>());
    }

    // Clicks start and plays until the round's guardian is there.
    GameObject StartRound()
    {
        if (cam == null) Build();
        ClickStart();
        // Guardian 1 is the default, so its clone's name shows that the round is running; null
        // comes back if it never appears within 200 frames.
        for (int i = 0; i < 200 && GameObject.Find("Player1(Clone)") == null; i++) EngineHost.Step();
        return GameObject.Find("Player1(Clone)");
    }

    // Lets EnemyLair reach the boss's second (60, 120, 180, 240).
    static MinionBase Boss(int n)
    {
        // For example, n 2 sets the timer to 119; the lair reaches 120 and spawns the boss, and
        // the loop stops once any boss exists, within at most 60 frames.
        GameControl.enemyTimer = 60 * n - 1;
        for (int i = 0; i < 60 && !Object.FindObjectsOfType<MinionBase>().Any(m => m.isBoss); i++) EngineHost.Step();
        // Single throws if there is no boss or more than one.
        return Object.FindObjectsOfType<MinionBase>().Single(m => m.isBoss);
    }

    /// <summary>
    /// Reads a public field by name through reflection, for fields such as protectedArea.
    /// </summary>
    static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name).GetValue(o); }

    [Fact]
    public void StartClearsTheLastRoundBuildsTheGameUiAndGuardianAndBackShowsTheMenu()
    {
        Build();
        Assert.NotNull(GameObject.Find("UI Main(Clone)"));
        // These totals from a previous round must be zeroed by the start.
        GameControl.score = 42; GameControl.getDiamond = 5; GameControl.getTrophy = 3; GameControl.tapCount = 9;
        GameObject player = StartRound();
        Assert.NotNull(player);
        Assert.InRange(GameControl.enemyTimer, 0, 1);
        Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { GameControl.score, GameControl.getDiamond, GameControl.getTrophy, GameControl.tapCount });
        Assert.NotNull(GameObject.Find("/UI Root/UI Game(Clone)/Score"));
        Assert.Null(GameObject.Find("UI Main(Clone)"));
        // cityWall is shown during the round and hidden again after returning to the menu.
        Assert.True(cam.GetComponent<GameControl>().cityWall.activeSelf);

        var back = new GameObject("Back").AddComponent<DoBackToMain>();
        EngineHost.Step();
        Click(back);
        // Back ends the round at once, with the timer at -999; within 1.1 s the game UI and
        // guardian are removed and the menu returns.
        EngineHost.Step();
        Assert.Equal(-999, GameControl.enemyTimer);
        EngineHost.Run(1.1f);
        Assert.Null(GameObject.Find("UI Game(Clone)"));
        Assert.Null(GameObject.Find("Player1(Clone)"));
        Assert.NotNull(GameObject.Find("UI Main(Clone)"));
        Assert.False(cam.GetComponent<GameControl>().cityWall.activeSelf);
    }

    [Theory]
    [InlineData(3, 4, 3f)] // Life rune: 1 + 0.5 a level
    [InlineData(3, 0, 1f)]
    [InlineData(5, 4, 1f)] // another passive rune
    public void Transition_TheLifeRuneRaisesTheCrystalHp(int runeA, int runeLife, float hp)
    {
        PlayerPrefs.SetInt("RuneA", runeA);
        PlayerPrefs.SetInt("RuneLife", runeLife);
        // crystalHP starts low so the check shows that the start resets it, e.g. Life chosen
        // (RuneA 3) at level 4 gives 1 + 2 = 3.
        GameControl.crystalHP = 0.3f;
        StartRound();
        Assert.Equal(hp, GameControl.crystalHP);
    }

    [Fact]
    public void WavesComeOnlyInARoundThenTheFirstBossAndStopWhenTheCrystalBreaks()
    {
        Build();
        // Three seconds before any start show that the lair spawns nothing outside a round.
        EngineHost.Run(3);
        Assert.Empty(Object.FindObjectsOfType<MinionBase>());
        StartRound();
        // Five seconds into the round the timer reads about 5, and at least one regular minion has
        // come.
        EngineHost.Run(5);
        Assert.InRange(GameControl.enemyTimer, 4, 6);
        Assert.Contains(Object.FindObjectsOfType<MinionBase>(), m => m.name.StartsWith("Minion0"));

        MinionBase boss = Boss(1);
        Assert.Equal("Boss01(Clone)", boss.name);
        // noDiamond is set while the first boss is alive, and the next test expects it cleared by
        // the boss's death.
        Assert.True(GameControl.noDiamond);

        // Setting crystalHP to 0 breaks the crystal; within 3 s the round has ended and the lair
        // has removed the boss.
        GameControl.crystalHP = 0;
        EngineHost.Run(3);
        Assert.Equal(-999, GameControl.enemyTimer);
        Assert.True(boss == null); // the lair clears a boss left after the round
    }

    [Fact]
    public void EnemyLair_ALiveBossHoldsTheTimerAndItsDeathKillsTheLeftoversWithoutReward()
    {
        StartRound();
        MinionBase boss = Boss(1);
        // A minion spawned beside the boss remains as a leftover for when the boss dies.
        var leftover = Object.Instantiate(Resources.Load<GameObject>("Enemy/Minion01"), new Vector3(0, 4, 0), Quaternion.identity);
        // While the boss lives, the timer stays at 60 even after 2.5 s.
        EngineHost.Run(2.5f);
        Assert.Equal(60, GameControl.enemyTimer);

        int score = GameControl.score;
        boss.hp = 0;
        // With hp at 0 the boss dies; up to 300 frames are allowed for the leftover to be cleared.
        for (int i = 0; i < 300 && leftover != null; i++) EngineHost.Step();
        Assert.True(leftover == null);
        Assert.Equal(score + 20, GameControl.score); // the boss's score, none for the leftover
        Assert.False(GameControl.noDiamond);
        // After the death the timer moves past 60 again, and allMinionIsDead has been reset.
        EngineHost.Run(2.5f);
        Assert.True(GameControl.enemyTimer > 60);
        Assert.False(GameControl.allMinionIsDead);
    }

    [Theory]
    [InlineData(1, "Boss01Attack(Clone)", 2.1f, 10)] // the attack shows at 1 s to 2 s; attack 3 s + idle 7 s
    [InlineData(3, "Boss03AttackFire(Clone)", 0.1f, 14.5f)] // 7 s + 7.5 s
    [InlineData(4, "Boss04Gun(Clone)", 1.1f, 16.5f)] // wakes after 1 s; 8 s + 7.5 s
    public void EachBossOpensItsAreaAttacksRestsAndItsDeathGivesTrophyAchievementAndMainQuest(int n, string attack, float attackAt, float cycle)
    {
        GameObject player = StartRound();
        PlayerPrefs.SetInt("MainQuest", n);
        // MainQuest is set to this boss's number so the kill counts for the main quest, and
        // Boss(n) jumps straight to that boss.
        MinionBase boss = Boss(n);
        var area = Field<GameObject>(boss, "protectedArea");
        // attackAt is a moment when the attack object and the protected area are both up.
        EngineHost.Run(attackAt);
        Assert.True(area.activeSelf);
        Assert.NotNull(GameObject.Find(attack));

        // the area throws the guardian back, frozen, and closes until the next cycle
        area.SendMessage("OnTriggerStay2D", player.GetComponent<Collider2D>());
        Assert.Equal(new Vector3(0, -3, 0), player.transform.position);
        Assert.Equal(3f, player.GetComponent<PlayerControl>().freezingTime);
        Assert.False(area.activeSelf);
        // The test waits until 0.5 s before the cycle ends, e.g. 10 − 2.1 − 0.5 = 7.4 s for
        // Boss01. At that point the area is still closed and the rest particles are emitting; one
        // second later the next cycle has reopened it.
        EngineHost.Run(cycle - attackAt - 0.5f);
        Assert.False(area.activeSelf);
        Assert.True(Field<ParticleSystem>(boss, "restParticle").enableEmission); // idle
        EngineHost.Run(1);
        Assert.True(area.activeSelf);

        // With hp at 0 the boss dies on the next step; getTrophy must then equal n, boss_n is
        // unlocked and main quest progress reads 1.
        boss.hp = 0;
        EngineHost.Step();
        Assert.Equal(n, GameControl.getTrophy);
        Assert.Contains("boss_" + n, PlayGamesService.Unlocked);
        Assert.Equal(1, PlayerPrefs.GetInt("MainQuest_Progress"));
        Assert.Null(GameObject.Find("Boss0" + n + "(Clone)")); // Boss03 takes its root along
        EngineHost.Run(4.5f); // slow motion, then the lair's next two ticks
        Assert.True(GameControl.enemyTimer > 60 * n); // the waves go on
    }

    [Fact]
    public void Boss03Attack_ShowsItsFiveBlastsInTurnThenGoes()
    {
        GameObject prefab = EngineHost.Prefab("Boss03AttackFire");
        Boss03Attack a = prefab.AddComponent<Boss03Attack>();
        GameObject[] blasts = Enumerable.Range(1, 5).Select(i => GameScene.Child(prefab, "Blast" + i)).ToArray();
        foreach (GameObject b in blasts) b.SetActive(false);
        (a.obj01, a.obj02, a.obj03, a.obj04, a.obj05) = (blasts[0], blasts[1], blasts[2], blasts[3], blasts[4]);
        (a.setStandby, a.setInterval, a.setEndTime) = (1, 0.5f, 0.5f);
        // The prefab is built here with five inactive blasts, a 1 s standby, 0.5 s between blasts
        // and a 0.5 s end time; the tests watch the copy.
        GameObject copy = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
        Boss03Attack c = copy.GetComponent<Boss03Attack>();
        bool[] Shown() => new[] { c.obj01, c.obj02, c.obj03, c.obj04, c.obj05 }.Select(b => b.activeSelf).ToArray();

        // At 1.1 s the first blast shows and the copy sits at y 2.75. Each 0.5 s reveals the next
        // blast, so all five show by 3.1 s and the copy is gone by 7.1 s.
        EngineHost.Run(1.1f);
        Assert.Equal(new[] { true, false, false, false, false }, Shown());
        Assert.Equal(new Vector3(0, 2.75f, 0), copy.transform.position);
        EngineHost.Run(0.5f);
        Assert.Equal(new[] { true, true, false, false, false }, Shown());
        EngineHost.Run(1.5f);
        Assert.All(Shown(), Assert.True);
        EngineHost.Run(4);
        Assert.True(copy == null);
    }

    [Fact]
    public void Boss04Laser_FreezesTheGuardianBreaksTheComboAndTheBossFiresBack()
    {
        GameObject player = StartRound();
        var boss = (BossAI04)Boss(4);
        // The laser prefab is built by hand and spawned at the origin after Boss04 wakes, and
        // combo 7 is set after its first step so the break can be seen.
        EngineHost.Run(1.2f); // the boss wakes and attacks
        GameObject prefab = EngineHost.Prefab("Boss04Left");
        prefab.AddComponent<BoxCollider2D>();
        prefab.AddComponent<Boss04Laser>();
        GameObject laser = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
        EngineHost.Step();
        PlayerCombo.combo = 7;

        // A hit freezes the guardian for 2 s, clears the combo and raises boss.hit. The flag lasts
        // one frame, during which the boss fires Boss04Fire.
        laser.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        Assert.Equal(2f, player.GetComponent<PlayerControl>().freezingTime);
        Assert.Equal(0, PlayerCombo.combo);
        Assert.True(boss.hit);
        EngineHost.Step();
        Assert.False(boss.hit);
        Assert.NotNull(GameObject.Find("Boss04Fire(Clone)"));
    }

    [Fact]
    public void AMinionBreakingTheCrystalEndsTheRoundAndFinalScoreSavesIt()
    {
        Build();
        GameObject over = Resources.Load<GameObject>("Others/UI Game Over");
        GameScene.Child(over, "Best").AddComponent<UILabel>().gameObject.AddComponent<HighestScore>();
        // The Game Over prefab gets Best and Diamonds labels so that HighestScore and DiamondTotal
        // show the saved values.
        GameScene.Child(over, "Diamonds").AddComponent<UILabel>().gameObject.AddComponent<DiamondTotal>();
        // With 100 diamonds owned before the round, the 7 gained bring the total to 107.
        PlayerPrefs.SetInt("CurrentDiamond", 100);
        StartRound();
        (GameControl.score, GameControl.getDiamond, GameControl.getTrophy, GameControl.tapCount) = (150, 7, 2, 12);
        // The crystal is at 0.2 and Minion01 does 0.2, so touching it breaks the crystal;
        // crystalHP then reads 999 and time slows to 0.2.
        GameControl.crystalHP = 0.2f;
        Object.Instantiate(Resources.Load<GameObject>("Enemy/Minion01"), new Vector3(0, -3.6f, 0), Quaternion.identity);
        EngineHost.Step();
        GameScene.Touches();
        EngineHost.Step();
        Assert.Equal(999, GameControl.crystalHP);
        Assert.Equal(0.2f, Time.timeScale);

        // After 2 s time runs normally, the round has ended and the Game Over UI is up.
        EngineHost.Run(2);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(-999, GameControl.enemyTimer);
        Assert.True(cam.GetComponent<GameControl>().crystalBroken.activeSelf);
        GameObject ui = GameObject.Find("/UI Root/UI Game Over(Clone)");
        FinalScore final = ui.GetComponent<FinalScore>();
        Assert.Equal("150", ui.GetComponent<UILabel>().text);
        Assert.EndsWith(" (+7)", GameObject.Find("UI Game Over(Clone)/Diamonds").GetComponent<UILabel>().text);
        Assert.Equal(107, PlayerPrefs.GetInt("CurrentDiamond"));
        Assert.Equal(150, PlayerPrefs.GetInt("HighestScore"));
        // Score 150 over no saved best sets the new mark, and 2 trophies show the second trophy
        // mark; 12 taps are reported as one increment.
        Assert.True(final.uiNewMark.activeSelf);
        Assert.True(final.uiTrophy02.activeSelf);
        Assert.Equal(150, PlayGamesService.Scores["CgkIrMeNtP0EEAIQAg"]);
        Assert.Equal(150, PlayGamesService.Scores["CgkIrMeNtP0EEAIQFg"]); // guardian 1's board
        Assert.Contains("CgkIrMeNtP0EEAIQHQ", PlayGamesService.Unlocked); // silver trophy
        Assert.Equal(12, PlayGamesService.Increments["CgkIrMeNtP0EEAIQEQ"]);
        Assert.NotNull(PlayGamesService.ReadSavedGame());
        Assert.Equal("150", GameObject.Find("UI Game Over(Clone)/Best").GetComponent<UILabel>().text);

        ClickStart(); // a new round clears the last one
        EngineHost.Run(1.1f);
        // Within 1.1 s the Game Over UI and the broken crystal are gone.
        Assert.Null(GameObject.Find("UI Game Over(Clone)"));
        Assert.False(cam.GetComponent<GameControl>().crystalBroken.activeSelf);
        Assert.Equal(0, GameControl.score);
    }

    [Theory]
    [InlineData(150, 2, 200, 3, 150, 200, 3, true)] // a new best, the guardian's own stay higher
    [InlineData(50, 4, 20, 1, 100, 50, 4, false)] // below the best, above the guardian's own
    public void FinalScore_KeepsOnlyHigherScoresAndTrophies(int score, int trophy, int guardianBest, int guardianTrophy,
        int highest, int guardianScore, int keptTrophy, bool newMark)
    {
        Build();
        PlayerPrefs.SetInt("CurrentPlayer", 2);
        PlayerPrefs.SetInt("HighestScore", 100);
        PlayerPrefs.SetInt("Score_2", guardianBest);
        PlayerPrefs.SetInt("PlayerTrophy_2", guardianTrophy);
        (GameControl.score, GameControl.getTrophy) = (score, trophy);
        GameObject ui = Object.Instantiate(Resources.Load<GameObject>("Others/UI Game Over"), Vector3.zero, Quaternion.identity);
        EngineHost.Step();
        // Each saved value keeps the larger one. For example, score 50 against a highest of 100
        // leaves 100 but beats guardian 2's 20, and trophy 4 against 1 is kept.
        Assert.Equal(highest, PlayerPrefs.GetInt("HighestScore"));
        Assert.Equal(guardianScore, PlayerPrefs.GetInt("Score_2"));
        Assert.Equal(keptTrophy, PlayerPrefs.GetInt("PlayerTrophy_2"));
        Assert.Equal(newMark, ui.GetComponent<FinalScore>().uiNewMark.activeSelf);
        // The posted score is the round's own, whether or not it is a best.
        Assert.Equal(score, PlayGamesService.Scores["CgkIrMeNtP0EEAIQFw"]); // guardian 2's board
    }

    [Fact]
    public void ClaimingTheMainQuestResetsItsHintAndTheNextBossKillShowsItAgain()
    {
        Build();
        // Clicking the completed main quest 1 is expected to add 500 diamonds to none owned, move
        // to quest 2 and clear its progress and hint.
        foreach (string key in new[] { "MainQuest", "MainQuest_Progress", "MainQuest_Hint" }) PlayerPrefs.SetInt(key, 1);
        GameObject button = new GameObject("Main Quest");
        button.AddComponent<BoxCollider2D>();
        button.AddComponent<UISprite>();
        GameQuests quest = button.AddComponent<GameQuests>();
        (quest.labelContent, quest.labelTime, quest.labelAmount, quest.labelReward) =
            (Make<UILabel>(), Make<UILabel>(), Make<UILabel>(), Make<UILabel>());
        EngineHost.Step();
        Click(quest);
        Assert.Equal(2, PlayerPrefs.GetInt("MainQuest"));
        Assert.Equal(0, PlayerPrefs.GetInt("MainQuest_Progress"));
        Assert.Equal(0, PlayerPrefs.GetInt("MainQuest_Hint"));
        Assert.Equal(500, PlayerPrefs.GetInt("CurrentDiamond"));

        StartRound();
        // Killing Boss02 brings progress and hint back to 1 and spawns the hint object.
        Boss(2).hp = 0;
        EngineHost.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("MainQuest_Progress"));
        Assert.Equal(1, PlayerPrefs.GetInt("MainQuest_Hint"));
        Assert.NotNull(GameObject.Find("QuestHint01(Clone)"));
    }

    [Fact]
    public void GameTimer_ShowsMinutesAndSecondsWithLeadingZeros()
    {
        GameTimer timer = Make<GameTimer>();
        timer.uiLabel = Make<UILabel>();
        // GameTimer shows elapsed time: 9.1 s gives 00:09, 70.1 s gives 01:10 and 605.1 s gives
        // 10:05.
        EngineHost.Run(9.1f);
        Assert.Equal("00:09", timer.uiLabel.text);
        EngineHost.Run(61);
        Assert.Equal("01:10", timer.uiLabel.text);
        EngineHost.Run(535);
        Assert.Equal("10:05", timer.uiLabel.text);
    }
}
