/*
 * Tests the in-menu store inside the EngineHost simulation: tab switching and the back key,
 * guardian, skill and rune purchases, diamond purchases through UnityPurchasing, and quests. Store
 * builds the camera's managers and a ChangePanel set to a tab, and each shop builder registers
 * prefabs by resource path so the panel and its buttons can load them. Fill gives a script's
 * reference fields named children to point at. Tests tap objects by name, run time so loads and
 * closes happen, and check PlayerPrefs, label texts and which dialogs exist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using static UnityEngine.EngineHost;
using static UnityEngine.GameObject;
using Object = UnityEngine.Object;

/// <summary>Store panels and back button, guardian, rune and diamond shops, quests.</summary>
public class StoreTests : GameTest
{
    /// <summary>
    /// Quest prefabs attach here through InstantiateNguiSet, and destroying this object makes the
    /// store rebuild the board.
    /// </summary>
    const string Quests = "/UI Root/UI Store(Clone)/UI Quests(Clone)";

    // The menu's store on a tab, with the shop's prefabs (`build`) and the camera's managers; started.
    static ChangePanel Store(int tab, Action build)
    {
        // The camera carries the managers the shops call for Play Games, in-app purchases and
        // localization.
        var cam = new GameObject("Main Camera") { tag = "MainCamera" };
        cam.AddComponent<GPSManager>();
        cam.AddComponent<UnityIAP>();
        cam.AddComponent<LocalizationInit>();
        ChangePanel store = Add<ChangePanel>(new GameObject("UI Root"), "UI Store(Clone)");
        // buttonDown selects the tab: 0 shows "UI Kingdom(Clone)", and the tests use 1 for
        // guardians, 2 for quests, 3 for diamonds and 4 for runes.
        store.buttonDown = tab;
        // Prefabs are registered before time runs, so they exist when ChangePanel loads its panel.
        build();
        Run(0.04f);
        return store;
    }

    // A prefab loaded by path; a dialog joins `parent` through InstantiateNguiSet as NGUI prefabs do.
    static GameObject Prefab(string path, string parent = "/UI Root")
    {
        // The prefab takes the last path segment as its name, so copies of "Others/UI Check/UI
        // Check Rune" appear as "UI Check Rune(Clone)".
        GameObject go = EngineHost.Prefab(path.Substring(path.LastIndexOf('/') + 1));
        // Shop panels pass null and get no InstantiateNguiSet.
        if (parent != null) go.AddComponent<InstantiateNguiSet>().setParent = parent;
        Register(path, go);
        return go;
    }

    static T Add<T>(GameObject parent, string name) where T : Component => GameScene.Child(parent, name).AddComponent<T>();

    // Each empty serialized object or widget field gets a child of its name; objects start hidden.
    static T Fill<T>(T script) where T : Component
    {
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            Type t = f.FieldType;
            // Skips a field that is already set, one neither public nor marked [SerializeField],
            // and one whose type is neither GameObject nor a Component subtype.
            if (f.GetValue(script) != null || !(f.IsPublic || f.IsDefined(typeof(SerializeField))) || !(t == typeof(GameObject) || t.IsSubclassOf(typeof(Component)))) continue;
            // The child takes the field's name, so a test can find it by that name, such as
            // "uiButtonTri" on a rune or "uiSkillLevel" on the guardian shop.
            GameObject child = GameScene.Child(script.gameObject, f.Name);
            if (t == typeof(GameObject)) child.SetActive(false);
            // A component field gets a new component of the field's own type on that child.
            f.SetValue(script, t == typeof(GameObject) ? child : child.AddComponent(t));
        }
        return script;
    }

    static void Prefs(params (string key, int value)[] prefs) { foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value); }
    static int Pref(string key) => PlayerPrefs.GetInt(key);
    /// <summary>
    /// Find takes a name or a '/'-path, and OnClick is sent at once, with no frame in between.
    /// </summary>
    static void Tap(string name) => Find(name).SendMessage("OnClick");
    static string Text(string path) => Find(path).GetComponent<UILabel>().text;
    /// <summary>
    /// A button counts as on when its BoxCollider2D trigger is enabled.
    /// </summary>
    static bool On(string name) => Find(name).GetComponent<BoxCollider2D>().enabled;
    /// <summary>
    /// Makes a copy of a registered prefab, as a button that opens a dialog would.
    /// </summary>
    static GameObject Open(string path) => Object.Instantiate(Resources.Load<GameObject>(path));
    /// <summary>
    /// The key press is handled in the following frame, so one Step comes after it.
    /// </summary>
    static void Escape() { PressKey(KeyCode.Escape); Step(); }

    /// <summary>
    /// The back key works in this order: it closes an open dialog, then returns the store to its
    /// first tab, then closes the store. With nothing left it opens the quit dialog, whose Quit
    /// calls Application.Quit and which the next press closes.
    /// </summary>
    [Fact]
    public void ATabShowsItsPanelAndEscapeClosesTheDialogTheStoreThenAsksToQuit()
    {
        ChangePanel store = Store(0, () =>
        {
            Add<AndroidQuitGame>(Prefab("Others/UI Quit"), "Quit");
            Make<AndroidBackButton>();
            Make<ToggleStore>("Guardian Tab").num = 1;
        });
        // modeIn 1 on the store and 5 on the dialog decide how each reacts to the back key.
        store.gameObject.AddComponent<AndroidBackButtonControl>().modeIn = 1;
        Tap("Guardian Tab");
        // 0.2 s lets ChangePanel swap the Kingdom panel for the guardians.
        Run(0.2f);
        Assert.NotNull(Find("UI Guardian(Clone)"));
        Assert.Null(Find("UI Kingdom(Clone)"));

        GameObject dialog = GameScene.Child(Find("UI Root"), "UI Check Player(Clone)");
        dialog.AddComponent<AndroidBackButtonControl>().modeIn = 5;
        Step();
        Escape();
        Assert.True(dialog == null);
        Escape(); // back to the store's first tab
        Run(0.2f);
        Assert.NotNull(Find("UI Kingdom(Clone)"));
        Escape();
        Assert.True(store == null);
        Escape();
        // The quit call is reported on the console, so output is captured around the tap.
        TextWriter console = Console.Out, log = new StringWriter();
        Console.SetOut(log);
        Tap("/UI Root/UI Quit(Clone)/Quit");
        Console.SetOut(console);
        Assert.Contains("Application.Quit", log.ToString());
        Escape();
        Assert.Null(Find("UI Quit(Clone)"));
    }

    static void GuardianButton(GameObject parent, string type, int player)
    {
        // Each button is named by its type and guardian number, such as "store_button3", and its
        // private fields are set by reflection; the second UISprite is the one used for selection.
        UIGuardianButton b = Add<UIGuardianButton>(parent, type + player);
        b.gameObject.AddComponent<UISprite>();
        foreach (var (f, v) in new (string, object)[] { ("buttonType", type), ("playerNumber", player), ("uiSprite_select", b.gameObject.AddComponent<UISprite>()) })
            typeof(UIGuardianButton).GetField(f, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(b, v);
    }

    static void GuardianShop()
    {
        // The guardian panel has no parent because ChangePanel loads it, while the two check
        // dialogs attach under UI Root.
        GameObject shop = Prefab("Others/UI Guardian", null), check = Prefab("Others/UI Check/UI Check Player"), skill = Prefab("Others/UI Check/UI Check Player Skill");
        Fill(shop.AddComponent<UIGuardian>());
        // Store buttons cover guardians 1, 3 and 5, and the check dialog has a buy button for
        // guardian 3.
        GuardianButton(shop, "store_button", 1);
        GuardianButton(shop, "store_button", 3);
        GuardianButton(shop, "store_button", 5);
        Add<CallSkillPanel>(shop, "Skill Level Up");
        Add<UILabel>(GameScene.Child(check, "panel"), "Label");
        GuardianButton(check, "checkpanel_buy", 3);
        Add<UILabel>(GameScene.Child(skill, "panel"), "Label");
        Add<SkillLevelUpButton>(skill, "Yes");
        Fill(Prefab("Others/UI Trophy").AddComponent<UITrophy>());
    }

    /// <summary>
    /// 2400 diamonds buy guardian 3 for 2000, which also makes it current and leaves 400, so
    /// guardian 5 cannot be afforded. A skill level of the current guardian costs 350 and leaves
    /// 50. The trophy panel shows guardian 3's score and the first two of four trophies for
    /// PlayerTrophy_3 at 2.
    /// </summary>
    [Fact]
    public void AGuardianCosts2000AndBecomesCurrentASkillLevelCosts350AndTrophiesShow()
    {
        Prefs(("CurrentDiamond", 2400), ("CurrentPlayer", 1), ("GetPlayer_1", 1), ("Score_3", 1234), ("PlayerTrophy_3", 2));
        Store(1, GuardianShop);
        Tap("store_button3");
        Step();
        Assert.Equal("Unlock this guardian for 2000 diamonds?", Text("/UI Root/UI Check Player(Clone)/panel/Label"));
        Tap("checkpanel_buy3");
        Run(0.2f); // the dialog closes and ChangePanel shows the guardians again
        Assert.Equal(new[] { 400, 1, 3 }, new[] { Pref("CurrentDiamond"), Pref("GetPlayer_3"), Pref("CurrentPlayer") });
        Tap("store_button5"); // too few diamonds: its script has removed itself
        Assert.Null(Find("UI Check Player(Clone)"));

        // "Skill Level Up" acts on the current guardian, which is now 3.
        Tap("Skill Level Up");
        Run(0.04f);
        Assert.Equal("Spend 350 diamonds? The skill triggers sooner.", Text("/UI Root/UI Check Player Skill(Clone)/panel/Label"));
        Tap("Yes");
        Run(0.2f);
        Assert.Equal(50, Pref("CurrentDiamond"));
        Assert.Equal("Lv. 2", Text("uiSkillLevel"));

        // Opened after the purchase, so it reads guardian 3's prefs.
        UITrophy trophy = Open("Others/UI Trophy").GetComponent<UITrophy>();
        Step();
        Assert.Equal("1234", trophy.labelScore.text);
        Assert.Equal(new[] { true, true, false, false }, new[] { trophy.trophy_1, trophy.trophy_2, trophy.trophy_3, trophy.trophy_4 }.Select(t => t.activeSelf));
        Tap("store_button1"); // an owned guardian
        // An owned guardian is selected at once, with no dialog.
        Assert.Equal(1, Pref("CurrentPlayer"));
    }

    static void Rune(GameObject parent, string page, string name, int label, bool passive)
    {
        // Nests the rune under Alpha/<page>/UIWrap Content/Page_1. Its runeName, "Rune" + name, is
        // the pref key of its level, such as "RuneMagnet".
        foreach (string n in ("Alpha/" + page + "/UIWrap Content/Page_1").Split('/')) parent = GameScene.Child(parent, n);
        UIRune rune = Fill(Add<UIRune>(parent, name));
        rune.runeName = "Rune" + name;
        rune.runeNum = 1;
        rune.labelNum = label;
        UIRuneDes title = Add<UIRuneDes>(rune.gameObject, "Title " + name);
        title.gameObject.AddComponent<UISprite>();
        title.uiRune = rune;
        title.isTitle = true;
        RuneSelect select = Add<RuneSelect>(rune.gameObject, "Select " + name);
        select.gameObject.AddComponent<UISprite>();
        select.gameObject.AddComponent<BoxCollider2D>();
        select.uiRune = rune;
        // isRuneA marks the rune that fills page A, here Magnet; Laser goes to page B.
        select.isRuneA = passive;
    }

    static void RuneShop()
    {
        // Builds Magnet on page 1 and Laser on page 2, the slot pages A and B, and the check
        // dialog whose Yes levels the rune and owns its label.
        GameObject shop = Prefab("Others/UI Rune", null), panel = GameScene.Child(shop, "panel"), check = Prefab("Others/UI Check/UI Check Rune");
        shop.AddComponent<UIRuneDesControl>();
        Add<UILabel>(panel, "Detail").gameObject.AddComponent<RuneDetail>();
        Add<UISprite>(GameScene.Child(shop, "PanelMark"), "Mark");
        Rune(panel, "Page_1", "Magnet", 1, true);
        Rune(panel, "Page_2", "Laser", 2, false);
        // Fill supplies RunePage's sprite, whose spriteName Page reads.
        Fill(Add<RunePage>(shop, "Page A")).page = 1;
        Fill(Add<RunePage>(shop, "Page B")).page = 2;
        RuneLevelUp yes = Add<RuneLevelUp>(check, "Yes");
        yes.uiCheckPanel = check;
        yes.label = Add<UILabel>(GameScene.Child(check, "panel"), "Label");
    }

    static string Page(string name) => Find(name).GetComponent<RunePage>().uiSprite.spriteName;

    /// <summary>
    /// Starting with 700 diamonds, a locked Magnet shows a locked description and cannot be
    /// selected. Unlocking costs 350, and level 1's text replaces the locked one. Selecting puts a
    /// rune's sprite on its slot page, and a second select clears it.
    /// </summary>
    [Fact]
    public void ARuneLevelCosts350ItsDetailShowsTheLevelAndItIsSelectedAsPassiveOrTrigger()
    {
        Prefs(("CurrentDiamond", 700));
        Store(4, RuneShop);
        Assert.Equal("Choose a rune to see what it does.", Text("Detail"));
        Assert.False(On("Select Magnet")); // locked
        Tap("Title Magnet");
        Step();
        Assert.Equal("[CF9E9E]- Locked -[-]\nMagnet: pulls diamonds from farther away. +30% range per level.", Text("Detail"));

        Open("Others/UI Check/UI Check Rune"); // as the rune's level button does
        Run(0.3f);
        Assert.Equal("Unlock this rune for 350 diamonds?", Text("/UI Root/UI Check Rune(Clone)/panel/Label"));
        Tap("Yes");
        Step();
        // 700 - 350 leaves 350 diamonds, with Magnet at level 1.
        Assert.Equal(new[] { 350, 1 }, new[] { Pref("CurrentDiamond"), Pref("RuneMagnet") });
        Assert.Equal("[FFE100]- Lv.1 -[-]\nPull range +30%", Text("Detail"));

        Assert.Equal("passive", Page("Page A"));
        Tap("Select Magnet");
        Run(0.1f);
        Assert.Equal("magnet", Page("Page A"));
        // Laser is unlocked through its pref rather than bought, so it can be selected.
        Prefs(("RuneLaser", 1));
        Tap("Select Laser");
        Tap("Select Magnet"); // a second click clears the slot
        Run(0.1f);
        // RuneA 0 is the cleared Magnet slot, and RuneB 1 holds Laser.
        Assert.Equal(new[] { 0, 1 }, new[] { Pref("RuneA"), Pref("RuneB") });
        Assert.Equal(new[] { "passive", "laser" }, new[] { Page("Page A"), Page("Page B") });
    }

    /// <summary>
    /// Each row gives a key, the diamonds, the start level, then the expected diamonds and level
    /// after Yes. A skill stops at 9 and a rune at 10, and nothing is charged at the max or below
    /// 350 diamonds.
    /// </summary>
    [Theory]
    [InlineData("Skill_3", 350, 8, 0, 9)]
    [InlineData("Skill_3", 5000, 9, 5000, 9)]        // the max is refused
    [InlineData("Skill_3", 349, 0, 349, 0)]          // too few: the dialog closes at once
    [InlineData("RuneMagnet", 350, 9, 0, 10)]
    [InlineData("RuneMagnet", 1000, 10, 1000, 10)]
    [InlineData("RuneMagnet", 349, 3, 349, 3)]
    public void ASkillLevelCosts350UpTo9AndARuneLevel350UpTo10(string key, int diamonds, int level, int diamondsAfter, int levelAfter)
    {
        bool skill = key == "Skill_3";
        Prefs(("CurrentDiamond", diamonds), ("CurrentPlayer", 3), ("GetPlayer_3", 1), (key, level));
        Store(skill ? 1 : 4, skill ? GuardianShop : RuneShop);
        // The level trigger is on only with at least 350 diamonds and a level below the max; it is
        // off for Skill_3 at 9 even with 5000.
        Assert.Equal(diamonds >= 350 && level < (skill ? 9 : 10), On(skill ? "uiSkillLevelButtonTrigger" : "uiButtonTri"));
        if (skill) Tap("Skill Level Up");
        else
        {
            Tap("Title Magnet");
            Open("Others/UI Check/UI Check Rune");
        }
        Run(0.3f);
        // Uses the null-conditional call because, in rows where the dialog closed at once, there
        // is no Yes to tap.
        Find("Yes")?.SendMessage("OnClick");
        Step();
        // The dialog is gone whether the level was bought or refused.
        Assert.Null(Find(skill ? "UI Check Player Skill(Clone)" : "UI Check Rune(Clone)"));
        Assert.Equal(new[] { diamondsAfter, levelAfter }, new[] { Pref("CurrentDiamond"), Pref(key) });
    }

    static void DiamondShop()
    {
        // Builds six items, each with a Title button that shows the description and a Buy button
        // holding the item number, a price child and a hidden "Owned" child.
        GameObject shop = Prefab("Others/UI Diamond", null);
        UIDiamond ui = shop.AddComponent<UIDiamond>();
        ui.label = Add<UILabel>(shop, "Description");
        Add<RestoreIAP>(shop, "Restore");
        for (int n = 1; n <= 6; n++)
        {
            GameObject item = Add<UISprite>(shop, "Item " + n).gameObject;
            UIDiamondButton title = Add<UIDiamondButton>(item, "Title " + n), buy = Add<UIDiamondButton>(item, "Buy " + n);
            // Only the title is linked to UIDiamond, which writes the description.
            title.uiDiamond = ui;
            title.num = buy.num = n;
            buy.isBuyButton = true;
            buy.gameObject.AddComponent<BoxCollider2D>();
            buy.buyButton = GameScene.Child(buy.gameObject, "Price " + n);
            buy.selectButton = GameScene.Child(buy.gameObject, "Owned " + n);
            buy.selectButton.SetActive(false);
        }
    }

    /// <summary>
    /// A purchase the store has not approved shows "Unsuccessful" and leaves diamonds at 100. Once
    /// approved, item 4 adds 5000, and item 2 is recorded and shown as owned. Restore first asks
    /// through a native Yes dialog, then keeps a loading indicator up for about five seconds.
    /// </summary>
    [Fact]
    public void APurchaseIsUnsuccessfulUnlessTheStoreApprovesItThenGrantsItsItemAndRestoreAsksFirst()
    {
        Prefs(("CurrentDiamond", 100));
        Store(3, DiamondShop);
        Tap("Title 4");
        Step();
        Assert.Equal("A small pack of diamonds.", Text("Description"));
        GameObject shop = Find("UI Diamond(Clone)");
        Tap("Buy 4");
        Step(); // the store answers in the next frame
        Assert.Equal("Unsuccessful", MobileNative.alertTitle);
        Assert.Equal(100, Pref("CurrentDiamond"));
        // The diamond panel closes after each purchase answer and is back within 0.2 s.
        Assert.True(shop == null);

        Run(0.2f);
        // Approval is set again before each buy that should succeed.
        UnityPurchasing.approveNextPurchase = true;
        Tap("Buy 4");
        Step();
        Assert.Equal("Successful", MobileNative.alertTitle);
        // 100 + 5000 = 5100 diamonds.
        Assert.Equal(5100, Pref("CurrentDiamond"));
        Run(0.2f);
        UnityPurchasing.approveNextPurchase = true;
        Tap("Buy 2");
        Step();
        Assert.Equal(1, Pref("IAPItem_2"));
        Run(0.2f);
        Assert.NotNull(Find("Owned 2")); // not sold again
        Assert.False(On("Buy 2"));

        shop = Find("UI Diamond(Clone)");
        Tap("Restore");
        // Restore's confirmation is answered with Yes on the native dialog.
        Assert.True(MobileNative.Press("Yes"));
        Run(4.9f);
        // At 4.9 s the loading indicator is still up; by 5.1 s it is hidden.
        Assert.Equal("ShowLoading", MobileNative.last);
        Run(0.2f);
        Assert.Equal("HideLoading", MobileNative.last);
        Assert.True(shop == null);
    }

    static void QuestBoard()
    {
        // Registers the quest board, the main and side-quest unlock buttons, three quest cards of
        // types 0 to 2, the waiting label and the certificate. All but the board and the
        // certificate attach under the Quests path.
        Prefab("Others/UI Quests", null).AddComponent<GuardianGuild>();
        Prefab("Others/Quests/MainQuestUnlock", Quests).AddComponent<UnlockChange>().questType = 0;
        Prefab("Others/Quests/Quest1Unlock", Quests).AddComponent<UnlockChange>().questType = 1;
        for (int n = 0; n <= 2; n++)
        {
            GameObject quest = Prefab("Others/Quests/" + (n == 0 ? "MainQuest" : "Quest" + n), Quests);
            quest.AddComponent<UISprite>();
            quest.AddComponent<BoxCollider2D>();
            // Fill gives each card the label children the tests read, such as labelContent and
            // labelTime.
            Fill(quest.AddComponent<GameQuests>()).questType = n;
        }
        Prefab("Others/Quests/Quest1Wait", Quests).AddComponent<UILabel>().gameObject.AddComponent<DisplayTime>();
        Prefab("Others/UI Certificate").AddComponent<UILabel>().gameObject.AddComponent<Cerfificate>().displayMode = 1;
    }

    /// <summary>
    /// Joins a card's content, amount and reward, such as "Defeat Boss 1|0 / 1|500".
    /// </summary>
    static string Quest(string quest) => string.Join("|", new[] { "labelContent", "labelAmount", "labelReward" }.Select(l => Text(quest + "(Clone)/" + l)));

    /// <summary>
    /// Unlocking shows the main quest and starts side quest 1, with a 30-minute wait and its card
    /// disabled. With progress stored as complete, the rebuilt board lights the tab hint, marks
    /// both side quests Completed and pays each one on tap: 60 + 120 + 500 = 680 from zero
    /// diamonds.
    /// </summary>
    [Fact]
    public void QuestsUnlockShowProgressPayTheirRewardWhenDoneAndTheCertificateShowsTheLevel()
    {
        GameControl.quest_1_timeup = true; // as GameControl's first run sets it
        Store(2, QuestBoard);
        Tap("MainQuestUnlock(Clone)");
        // The seed fixes which side quest the unlock draws.
        UnityEngine.Random.InitState(3);
        Tap("Quest1Unlock(Clone)");
        Step();
        Assert.Equal("Defeat Boss 1|0 / 1|500", Quest("MainQuest"));
        Assert.Equal("30 m", Text("Quest1(Clone)/labelTime"));
        Assert.False(On("Quest1(Clone)"));

        Prefs(("MainQuest_Progress", 1), ("Quest_1", 2), ("Quest_1_Quantity", 4), ("Quest_1_Progress", 4), ("Quest_2", 9), ("Quest_2_Quantity", 30), ("Quest_2_Progress", 30));
        GameControl.quest_2_TimeMin_doing = 20;
        // Destroying the board makes ChangePanel rebuild it from the new prefs.
        Object.Destroy(Find(Quests));
        TweenColor twinkle = Make<TweenColor>("Quests Tab");
        twinkle.enabled = false;
        Fill(twinkle.gameObject.AddComponent<TwinkleHint>());
        Run(0.2f); // ChangePanel shows the board again
        Assert.True(twinkle.enabled);
        Assert.Equal("Defeat Minion 2|Completed|60", Quest("Quest1"));
        Assert.Equal("Collect diamonds|Completed|120", Quest("Quest2")); // quest 2 pays double
        Tap("Quest1(Clone)");
        Tap("Quest2(Clone)");
        Tap("MainQuest(Clone)");
        Run(0.04f);
        Assert.Equal(680, Pref("CurrentDiamond"));
        // Both side quests reset to 0 and add one to their totals, and the main quest moves to 2.
        Assert.Equal(new[] { 0, 1, 0, 1, 2 }, new[] { Pref("Quest_1"), Pref("Quest_1_Total"), Pref("Quest_2"), Pref("Quest_2_Total"), Pref("MainQuest") });
        Assert.Equal("A new quest is on its way...", Text("Quest1Wait(Clone)"));
        Assert.Equal("D-Level", Text("UI Certificate(Clone)"));
    }

    /// <summary>
    /// The main quest level limits which side-quest types an unlock can draw. Level 1 allows 1, 2,
    /// 3, 9 and 10, and each level up to 5 adds more, until all ten are allowed at 5.
    /// </summary>
    [Theory]
    [InlineData(1, "1 2 3 9 10")]
    [InlineData(2, "1 2 3 4 9 10")]
    [InlineData(3, "1 2 3 4 5 6 9 10")]
    [InlineData(4, "1 2 3 4 5 6 7 9 10")]
    [InlineData(5, "1 2 3 4 5 6 7 8 9 10")]
    public void ANewSideQuestsTypeFollowsTheMainQuestLevel(int mainQuest, string types)
    {
        Prefs(("MainQuest", mainQuest));
        UnlockChange unlock = Make<UnlockChange>();
        unlock.questType = 1;
        UnityEngine.Random.InitState(mainQuest);
        var seen = new SortedSet<int>();
        // Makes 300 seeded draws per row; the loop's step records Quest_1 after each click, so
        // every drawn type is collected.
        for (int i = 0; i < 300; i++, seen.Add(Pref("Quest_1"))) Click(unlock);
        Assert.Equal(types, string.Join(" ", seen));
    }

    /// <summary>
    /// A side quest whose countdown has run out is dropped at the next minute: Quest_1 returns to
    /// 0, quest_1_timeup is set and the board offers the unlock again.
    /// </summary>
    [Fact]
    public void ASideQuestExpiresOnItsTimer()
    {
        Prefs(("MainQuest", 1), ("Quest_1", 3), ("Quest_1_Quantity", 5));
        GameControl.quest_1_TimeMin_doing = 1;
        Store(2, QuestBoard);
        // One minute left shows as "1 m".
        Assert.Equal("1 m", Text("Quest1(Clone)/labelTime"));
        GameControl.quest_1_TimeMin_doing = 0; // GameControl's timer counts it down each minute
        // Just over a minute passes, so the per-minute check runs once.
        Run(60.3f);
        Assert.Equal(0, Pref("Quest_1"));
        Assert.True(GameControl.quest_1_timeup);
        Assert.NotNull(Find("Quest1Unlock(Clone)")); // the board shows a quest to take
    }
}
