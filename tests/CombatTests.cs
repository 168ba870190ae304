/*
 * Tests combat in a single round on the Game scene that GameScene builds. Guardian, skill, rune
 * and UI prefabs are registered as Resources paths before the scripts load them. Round starts a
 * round through GameControl, removes EnemyLair so no waves spawn, pins enemyTimer and stands the
 * guardian at the origin. The tests then drive input by sending messages such as OnPress, OnClick
 * and OnTriggerStay2D directly. Rune, skill and quest levels are put in PlayerPrefs before the
 * round begins, and Random is seeded wherever an outcome depends on chance.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rush, the combo, minion fights, diamonds, runes and skills in a round.
public class CombatTests : GameTest
{
    /// <summary>
    /// Null until Scene runs; Round builds the scene only when a test has not already done so,
    /// which is why tests that register prefabs call Scene first.
    /// </summary>
    GameObject cam;
    /// <summary>
    /// Loads the UI Game prefab on each use. Children that GameScene.Child adds to it appear under
    /// every copy the round instantiates, so they must be added before Round.
    /// </summary>
    static GameObject UiGame { get { return Resources.Load<GameObject>("Others/UI Game"); } }

    // The Game scene; the round's UI also holds the combo counter, as the game's prefab does.
    void Scene()
    {
        cam = GameScene.Build();
        GameObject combo = GameScene.Child(UiGame, "Combo");
        // PlayerCombo is wired by hand: its label, tween and the three level marks are children of
        // the Combo object, and the tests read them back through the found UI copy.
        PlayerCombo c = combo.AddComponent<PlayerCombo>();
        c.uiCombo = GameScene.Child(combo, "Label").AddComponent<UILabel>();
        c.digitalTween = combo.AddComponent<UIPlayTween>();
        (c.lv1, c.lv2, c.lv3) = (GameScene.Child(combo, "Lv1"), GameScene.Child(combo, "Lv2"), GameScene.Child(combo, "Lv3"));
    }

    /// <summary>
    /// Adds each listed component type in order and returns the same object, so callers can chain
    /// GetComponent on the result.
    /// </summary>
    static GameObject With(GameObject go, params System.Type[] parts)
    {
        foreach (System.Type t in parts) go.AddComponent(t);
        return go;
    }

    // A prefab that the scripts load from Resources.
    static GameObject Asset(string path, params System.Type[] parts)
    {
        // The prefab is named after the last path segment, e.g. "Player/Skill/Skill12" gives
        // "Skill12". Register then makes Resources.Load of the full path return this object.
        GameObject go = With(EngineHost.Prefab(path.Substring(path.LastIndexOf('/') + 1)), parts);
        EngineHost.Register(path, go);
        return go;
    }

    static void Guardian(int n)
    {
        // Guardian prefabs need a body, a collider and PlayerControl; the Player tag is what Round
        // polls for to know the guardian has spawned.
        Asset("Player/Player" + n, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(PlayerControl)).tag = "Player";
    }

    // Starts a round with guardian n, holds it at second `timer` with no waves and stands the guardian at (0,0).
    PlayerControl Round(int n = 1, int timer = 30)
    {
        if (cam == null) Scene();
        PlayerPrefs.SetInt("CurrentPlayer", n);
        EngineHost.Step();
        cam.GetComponent<GameControl>().doStartGame = true;
        // Waits up to 200 frames after doStartGame; the loop stops at the first Player-tagged
        // object.
        for (int i = 0; i < 200 && GameObject.FindGameObjectWithTag("Player") == null; i++) EngineHost.Step();
        // Removing EnemyLair means only the minions a test spawns are present. enemyTimer is then
        // pinned, e.g. timer 1 for a test about the round's first seconds.
        Object.Destroy(cam.GetComponent<EnemyLair>());
        GameControl.enemyTimer = timer;
        EngineHost.Step();
        PlayerControl p = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
        // The guardian is moved to the origin so that a target such as (0,3) gives a straight
        // upward rush.
        p.transform.position = Vector3.zero;
        return p;
    }

    // Holds the attack button for a frame with the finger at a world point, as NGUI does.
    static void Rush(Vector3 at)
    {
        // The finger position is set in screen coordinates, converted from the world point through
        // Camera.main.
        EngineHost.SetMouse(Camera.main.WorldToScreenPoint(at));
        GameObject attack = GameObject.Find("/UI Root/UI Game(Clone)/Attack");
        // Press and release are one frame apart. From the origin toward (0,3), the rush gives an
        // upward velocity of 20 units a second.
        attack.SendMessage("OnPress", true);
        EngineHost.Step();
        attack.SendMessage("OnPress", false);
        EngineHost.Step();
    }

    static MinionBase Spawn(string name, float y = 2)
    {
        // Minions spawn at x 0 and y 2 by default, straight above a guardian at the origin; tests
        // pass y -3.6 to put one at the crystal.
        return Object.Instantiate(Resources.Load<GameObject>("Enemy/" + name), new Vector3(0, y, 0), Quaternion.identity).GetComponent<MinionBase>();
    }

    /// <summary>
    /// The guardian's collider is what minion, rune and laser triggers receive as the other party.
    /// </summary>
    static Collider2D Body(PlayerControl p) { return p.GetComponent<Collider2D>(); }

    static GameObject SkillButton(GameObject go, int n)
    {
        // A skill button needs a sprite for its fill, a collider that is enabled when ready and a
        // scale tween. path names the skill prefab, e.g. n 2 gives Player/Skill/Skill02.
        PlayerSkill s = With(go, typeof(UISprite), typeof(BoxCollider2D), typeof(TweenScale), typeof(PlayerSkill)).GetComponent<PlayerSkill>();
        (s.setPlayerNumber, s.path) = (n, "Player/Skill/Skill0" + n);
        return go;
    }

    [Fact]
    public void AttackRushesShieldedAtTheTapAndCountsIt()
    {
        Scene();
        Guardian(12);
        // Guardian 12's skill prefab is registered so the shielded rush can spawn it; the later
        // check expects it turned 90° about z.
        Asset("Player/Skill/Skill12", typeof(Skill12));
        PlayerControl p = Round(12);
        Sword sword = Make<Sword>();
        // Sword and FollowPlayer are free-standing objects; they are expected to track the
        // guardian, FollowPlayer at positionY above it and the sword turned by the rush.
        FollowPlayer follow = Make<FollowPlayer>();
        follow.positionY = 0.5f;
        Rush(new Vector3(0, 3, 0));
        Assert.Equal(20, p.GetComponent<Rigidbody2D>().velocity.y, 2); // 1000 × 0.02
        Assert.True(p.shield);
        Assert.Equal(1, GameControl.tapCount);
        Assert.Equal(Quaternion.Euler(0, 0, 90).z, Object.FindObjectsOfType<Skill12>().Single().transform.rotation.z, 2);
        // The shield is gone within 0.3 s of the rush starting.
        EngineHost.Run(0.3f);
        Assert.False(p.shield);
        Assert.InRange(p.transform.position.y, 4.5f, 5.5f); // 0.25 s at 20 a second
        // After one more second, follow must sit exactly 0.5 above the guardian.
        EngineHost.Run(1);
        Assert.Equal(p.transform.position + new Vector3(0, 0.5f, 0), follow.transform.position);
        Assert.Equal(1, System.Math.Abs(sword.transform.rotation.z), 2); // turned to 180°
    }

    [Theory]
    [InlineData(0, 1f, 0)]
    [InlineData(4, 1.15f, 0)] // Power Lv3: +0.05 damage a level
    [InlineData(5, 1f, 60)] // Speed Lv3: +2% strength a level, which the combo does not raise
    public void PlayerControl_RunesAndComboLevelsSetDamageAndRushStrength(int runeA, float damage, float speed)
    {
        PlayerPrefs.SetInt("RuneA", runeA);
        PlayerPrefs.SetInt("RunePower", 3);
        // Power and Speed are both at level 3, but only the rune chosen in RuneA applies: 0
        // selects neither, 4 selects Power and 5 selects Speed.
        PlayerPrefs.SetInt("RuneSpeed", 3);
        PlayerControl p = Round();
        Assert.Equal(damage, p.setDamage, 4);
        var seen = new List<float>();
        foreach (int combo in new[] { 0, 15, 50, 100 })
        {
            // Each combo value is held for one frame so PlayerControl recomputes setRushStrength.
            // With Speed Lv3 the expected list is 1060, 1160, 1260 and 1360.
            PlayerCombo.combo = combo;
            EngineHost.Step();
            seen.Add((float)System.Math.Round(p.setRushStrength));
        }
        Assert.Equal(new[] { 1000, 1100, 1200, 1300 }.Select(s => s + speed), seen); // combo 0, 15, 50, 100
    }

    [Fact]
    public void PlayerControl_Guardian10KeepsThePowerRuneAndItsSpecialDoublesItForOneRush()
    {
        PlayerPrefs.SetInt("RuneA", 4);
        PlayerPrefs.SetInt("RunePower", 4);
        // Power Lv4 gives guardian 10 a damage of 1.2 (1 + 4 × 0.05), and the special doubles it
        // to 2.4 for that rush.
        PlayerPrefs.SetInt("Skill_10", 9); // a special on 30% of the rushes
        // Seeding Random makes the twelve rushes repeatable, so both the plain and the doubled
        // values occur.
        Random.InitState(1);
        Scene();
        Guardian(10);
        PlayerControl p = Round(10);
        var seen = new List<float>();
        for (int i = 0; i < 12; i++)
        {
            Rush(new Vector3(0, 3, 0));
            seen.Add((float)System.Math.Round(p.setDamage, 2));
            EngineHost.Run(0.5f);
            // The guardian returns to the origin before each rush, so every rush aims at the same
            // spot.
            p.transform.position = Vector3.zero;
        }
        // Exactly 1.2 and 2.4 must occur; a special that stacked would add a third value.
        Assert.Equal(new[] { 1.2f, 2.4f }, seen.Distinct().OrderBy(d => d)); // plain rushes and specials
    }

    [Fact]
    public void HitsRaiseTheComboAndItsLevelAndItDecaysAfter3s()
    {
        PlayerPrefs.SetInt("Quest_1", 10);
        PlayerControl p = Round();
        PlayerCombo ui = GameObject.Find("/UI Root/UI Game(Clone)/Combo").GetComponent<PlayerCombo>();
        MinionBase m = Spawn("Minion07"); // hp 4
        // Starting from combo 13, two hits on the hp 4 minion reach 15. That turns on the Lv1
        // mark, which raises rush strength from 1000 to 1100, and progress on Quest_1 is expected
        // to reach 15.
        PlayerCombo.combo = 13;
        EngineHost.Run(0.5f);
        for (int i = 0; i < 2; i++)
        {
            Rush(m.transform.position);
            // The trigger is sent by hand right after the rush, while the guardian is still
            // rushing.
            m.SendMessage("OnTriggerStay2D", Body(p));
            EngineHost.Run(0.3f);
        }
        Assert.Equal("15", ui.uiCombo.text);
        Assert.True(ui.lv1.activeSelf);
        Assert.Equal(1100, p.setRushStrength, 1);
        Assert.Equal(15, PlayerPrefs.GetInt("Quest_1_Progress"));
        // After the last hit, 0.3 s plus 2.3 s makes 2.6 s and the combo holds. Another 0.5 s
        // brings it to 3.1 s, past the 3 s decay, which clears the combo, its label and the Lv1
        // mark.
        EngineHost.Run(2.3f);
        Assert.Equal(15, PlayerCombo.combo);
        EngineHost.Run(0.5f);
        Assert.Equal(0, PlayerCombo.combo);
        Assert.False(ui.uiCombo.gameObject.activeSelf || ui.lv1.activeSelf);
        Assert.Equal(1000, p.setRushStrength, 1);
    }

    [Theory]
    [InlineData(2, 10, 5f, 55, 85)] // Zen Lv10: +2 s, kept 70% of the time
    [InlineData(2, 0, 3f, 0, 0)]
    [InlineData(1, 10, 5f, 0, 0)] // Zen levelled but Magnet chosen: a break is never kept
    public void PlayerCombo_ZenLengthensTheComboAndMayKeepItThroughABreak(int runeA, int zen, float seconds, int minKept, int maxKept)
    {
        PlayerPrefs.SetInt("RuneA", runeA);
        // The combo lasts 3 s plainly and 5 s with Zen Lv10 chosen in RuneA. The first half checks
        // that it survives to just under that length and clears just after.
        PlayerPrefs.SetInt("RuneZen", zen);
        Round();
        PlayerCombo.combo = 5;
        EngineHost.Run(seconds - 0.1f);
        Assert.Equal(5, PlayerCombo.combo);
        EngineHost.Run(0.2f);
        Assert.Equal(0, PlayerCombo.combo);

        // Next come 100 breaks with a fixed seed: comboBreak is set and one frame runs, and a kept
        // combo is still 5. At 70% odds the count should land between 55 and 85.
        Random.InitState(3);
        int kept = 0;
        for (int i = 0; i < 100; i++)
        {
            PlayerCombo.combo = 5;
            PlayerCombo.comboBreak = true;
            EngineHost.Step();
            if (PlayerCombo.combo == 5) kept++;
        }
        Assert.InRange(kept, minKept, maxKept);
    }

    [Fact]
    public void OnlyTheRushHurtsAMinionWhichDiesForScoreDiamondsAndQuest()
    {
        PlayerPrefs.SetInt("Quest_2", 3);
        Scene();
        MinionBase prefab = Resources.Load<GameObject>("Enemy/Minion03").GetComponent<MinionBase>();
        // The prefab's diamond range is pinned to 2, so the kill drops exactly two Diamond
        // objects.
        prefab.diamond_Min = prefab.diamond_Max = 2;
        PlayerControl p = Round(timer: 1); // the round's first seconds
        MinionBase m = Spawn("Minion03"); // hp 2
        EngineHost.Run(0.5f);
        m.SendMessage("OnTriggerStay2D", Body(p)); // not rushing
        Assert.Equal(2f, m.hp);
        Rush(m.transform.position);
        m.SendMessage("OnTriggerStay2D", Body(p));
        m.SendMessage("OnTriggerStay2D", Body(p)); // invincible for 0.25 s
        Assert.Equal(1f, m.hp);
        // Waiting 0.3 s outlasts the invincibility, so the second rush lands and takes hp from 1
        // to 0.
        EngineHost.Run(0.3f);
        Rush(m.transform.position);
        m.SendMessage("OnTriggerStay2D", Body(p));
        // A tenth of a second lets the death run; afterwards score must read 2.
        EngineHost.Run(0.1f);
        Assert.True(m == null);
        Assert.Equal(2, GameControl.score);
        Assert.Equal(2, Object.FindObjectsOfType<Diamond>().Length);
        Assert.Equal(1, PlayerPrefs.GetInt("Quest_2_Progress"));
    }

    [Theory]
    [InlineData("Minion01", 0.2f)]
    [InlineData("Minion04", 0.2f)]
    [InlineData("Minion05", 0.3f)]
    public void Minions_ReachingTheCrystalLowerItsHpByTheirDamage(string name, float damage)
    {
        Round();
        // The minion is placed at y -3.6, where the crystal is, and GameScene.Touches delivers the
        // contact. crystalHP falls from 1 by the minion's damage, e.g. to 0.8 for Minion01, and
        // the minion is gone one frame later.
        MinionBase m = Spawn(name, -3.6f);
        EngineHost.Step();
        GameScene.Touches();
        Assert.Equal(1 - damage, GameControl.crystalHP, 4);
        EngineHost.Step();
        Assert.True(m == null);
    }

    [Theory]
    [InlineData(1, 2f)]
    [InlineData(3, 1f)] // guardian 3 is frozen half as long
    public void Minion02_AShotFreezesTheGuardianAndBreaksTheCombo(int guardian, float freeze)
    {
        Scene();
        Guardian(3);
        // Guardian 3's prefab is registered for the second case, and the shot's freezing time is
        // pinned to 2 s.
        Resources.Load<GameObject>("Enemy/Minion02").GetComponent<MinionBase>().timeFreezing = 2;
        PlayerControl p = Round(guardian);
        MinionBase m = Spawn("Minion02");
        PlayerCombo.combo = 8;
        EngineHost.Run(1.1f); // it readies for 1 s, then shoots
        // The shot is delivered as a trigger on the guardian's body; a frame later the minion is
        // gone and the combo of 8 is broken.
        m.SendMessage("OnTriggerStay2D", Body(p));
        Assert.Equal(freeze, p.freezingTime);
        EngineHost.Step();
        Assert.True(m == null);
        Assert.Equal(0, PlayerCombo.combo);
        // A rush while frozen is ignored, so tapCount stays 0.
        Rush(new Vector3(0, 3, 0));
        Assert.Equal(0, GameControl.tapCount);
    }

    [Theory]
    [InlineData(1, 0, 0, 0)] // not drawn from 1.4 away
    [InlineData(1, 0, 5, 1)] // Magnet Lv5 draws it from 0.8 + 5 × 0.16
    [InlineData(2, 1, 5, 6)] // the big diamond, doubled by the purchase
    public void ADiamondScattersIsDrawnInAndCounts(int kind, int doubled, int magnet, int worth)
    {
        PlayerPrefs.SetInt("IAPItem_3", doubled);
        PlayerPrefs.SetInt("RuneA", 1);
        // IAPItem_3 doubles worth. With Magnet chosen, its reach is 0.8 plus 0.16 a level: 0.8 at
        // level 0 and 1.6 at level 5, against a guardian 1.4 away.
        PlayerPrefs.SetInt("RuneMagnet", magnet);
        PlayerPrefs.SetInt("Quest_2", 9);
        Scene();
        // The pickup label's diamond value is kind × 2 − 1: 1 for the small diamond and 3 for the
        // big one, which the purchase doubles to 6.
        Asset("Others/UI GetDiamond " + kind, typeof(UILabel), typeof(DiamondLabel)).GetComponent<DiamondLabel>().diamond = kind * 2 - 1;
        PlayerControl p = Round();
        // Seeded so the scatter repeats; the diamond must come to rest 0.1 to 1.5 from where it
        // appeared.
        Random.InitState(5);
        GameObject d = Object.Instantiate(Resources.Load<GameObject>("Item/Diamond_" + kind), new Vector3(0, 2, 0), Quaternion.identity);
        // The guardian is moved far below while the diamond scatters, so it is not drawn in early.
        p.transform.position = new Vector3(0, -3, 0);
        EngineHost.Run(1.1f);
        Assert.InRange(Vector3.Distance(d.transform.position, new Vector3(0, 2, 0)), 0.1f, 1.5f);
        p.transform.position = d.transform.position + new Vector3(1.4f, 0, 0);
        // Fifty frames of touch checks give the pull time to close the gap and the pickup time to
        // register.
        for (int i = 0; i < 50; i++)
        {
            EngineHost.Step();
            GameScene.Touches();
        }
        Assert.Equal(worth, GameControl.getDiamond);
        Assert.Equal(worth, PlayerPrefs.GetInt("Quest_2_Progress"));
        // The label reads "+ worth" only when a diamond was taken; with none taken no label copy
        // exists, and ?. gives null.
        Assert.Equal(worth > 0 ? "+ " + worth : null, GameObject.Find("UI GetDiamond " + kind + "(Clone)")?.GetComponent<UILabel>().text);
    }

    [Fact]
    public void TheTriggerRuneDropsByItsCooldownAndCallsItsItem()
    {
        PlayerPrefs.SetInt("RuneB", 5);
        PlayerPrefs.SetInt("RuneShockwave", 2); // 80 - 5 × 2 = 70 s
        PlayerPrefs.SetInt("RuneA", 3);
        PlayerPrefs.SetInt("RuneLife", 4); // crystal HP 1 + 2, shown full
        Scene();
        // The Life sprite starts disabled, so finding it enabled and full once the round starts
        // shows that RuneLife ran.
        With(GameScene.Child(UiGame, "Life"), typeof(UISprite), typeof(RuneLife)).GetComponent<UISprite>().enabled = false;
        Asset("Item/Shockwave", typeof(BoxCollider2D), typeof(Tech)).GetComponent<Tech>().path = "Particle/ShockwaveCall";
        Asset("Particle/ShockwaveCall", typeof(Shockwave)).GetComponent<Shockwave>().isCall = true;
        // The rune item, its call effect and the waves are registered: picking up the Shockwave
        // item spawns ShockwaveCall, which leaves six Shockwave objects.
        Asset("Particle/Shockwave", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(Shockwave));
        PlayerControl p = Round();
        UISprite life = GameObject.Find("/UI Root/UI Game(Clone)/Life").GetComponent<UISprite>();
        Assert.True(life.enabled && life.fillAmount == 1);
        Random.InitState(2);
        // Drops calls CallRune 100 times and counts the runes present. 1 means a drop happened; 0
        // means the cooldown is still running.
        int Drops() { for (int i = 0; i < 100; i++) GameControl.CallRune(Vector2.zero); return Object.FindObjectsOfType<Tech>().Length; }
        Assert.Equal(1, Drops());
        Tech rune = Object.FindObjectsOfType<Tech>()[0];
        EngineHost.Run(0.6f);
        rune.SendMessage("OnTriggerEnter2D", Body(p));
        EngineHost.Run(2);
        Assert.True(rune == null);
        Assert.Equal(6, Object.FindObjectsOfType<Shockwave>().Length); // the call leaves six waves
        // The drop was 0.6 + 2 + 65 = 67.6 s ago, under the 70 s cooldown, so nothing falls; 3 s
        // more passes the cooldown.
        EngineHost.Run(65);
        Assert.Equal(0, Drops());
        EngineHost.Run(3);
        Assert.Equal(1, Drops());
    }

    [Fact]
    public void TheSkillButtonFillsAndAClickCastsInSlowMotion()
    {
        PlayerPrefs.SetInt("Skill_2", 3); // 118 s, 20 s less for guardian 2
        Scene();
        Guardian(2);
        UISkillEnable enable = GameScene.Child(UiGame, "Skills").AddComponent<UISkillEnable>();
        enable.skill02 = SkillButton(GameScene.Child(enable.gameObject, "Skill 2"), 2);
        // The Skill 2 button sits under Skills in the game UI and starts inactive. It is found
        // once guardian 2 plays, so UISkillEnable turned it on.
        enable.skill02.SetActive(false);
        Round(2);
        GameObject button = GameObject.Find("/UI Root/UI Game(Clone)/Skills/Skill 2");
        // At 94 s of a 98 s cooldown (118 − 20) the fill is about 0.96 and the collider is still
        // off; at 100 s the button is ready.
        EngineHost.Run(94);
        Assert.InRange(button.GetComponent<UISprite>().fillAmount, 0.9f, 0.99f);
        Assert.False(button.GetComponent<BoxCollider2D>().enabled);
        EngineHost.Run(6);
        Assert.True(button.GetComponent<BoxCollider2D>().enabled);

        // The click places Skill02 at the button, and shortly afterwards time slows to 0.2 before
        // returning to 1.
        Click(button.GetComponent<PlayerSkill>());
        Assert.Equal(button.transform.position, GameObject.Find("Skill02(Clone)").transform.position);
        EngineHost.Run(0.12f);
        Assert.Equal(0.2f, Time.timeScale);
        EngineHost.Run(0.6f);
        Assert.Equal(1f, Time.timeScale);
    }

    [Theory]
    [InlineData(1, 0, 142)]
    [InlineData(5, 8, 78)]
    [InlineData(3, 12, 70)]
    [InlineData(6, 9, 50)] // guardians 2, 4 and 6 wait 20 s less
    public void PlayerSkill_CooldownByLevelAndGuardian(int guardian, int level, int seconds)
    {
        PlayerPrefs.SetInt("Skill_" + guardian, level);
        GameObject button = SkillButton(new GameObject("Skill"), guardian);
        EngineHost.Step();
        // The cooldown is 142 s less 8 s a level, with a floor of 70 s, less 20 s for guardians 2,
        // 4 and 6. Level 12 therefore still gives 70, and guardian 6 at level 9 gives 142 − 72 −
        // 20 = 50. One step in, the fill is expected to equal 1/seconds.
        Assert.Equal(1f / seconds, button.GetComponent<UISprite>().fillAmount, 5);
    }
}
