// The host's part of the game: what Unity's scenes and prefabs would hold (engine assets are not
// written), built as plain objects, and the collider contacts that the physics would find.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The builders share no state; Touches keeps one set of contact pairs, which it rewrites on each
/// call and which the host's reset clears.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Parents through the transform, so a child's name becomes one segment of its path, as in the
    /// "/UI Root/UI Game(Clone)/Score" path Program searches.
    /// </summary>
    public static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    // Splash and Story hold an object with Loading (Splash also the initial settings).
    public static void BuildLoading()
    {
        // Only the Splash scene gets the InitialSet component; Story gets just Loading.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Splash")
        {
            new GameObject("Initial Set").AddComponent<InitialSet>();
        }
        new GameObject("Loading").AddComponent<Loading>();
    }

    // The Game scene: the Main Camera with the game's managers, the UI Root and the crystal.
    public static GameObject Build()
    {
        // The prefabs are registered before any game component is added below.
        RegisterPrefabs();
        // The MainCamera tag is what Camera.main looks for, and z -10 puts the camera in front of
        // objects at z 0.
        var cam = new GameObject("Main Camera") { tag = "MainCamera" };
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
        var uiRoot = new GameObject("UI Root");
        // The Crystal tag is how Touches finds this object.
        var crystal = new GameObject("Crystal") { tag = "Crystal" };
        crystal.transform.position = new Vector3(0, -3.6f, 0);
        crystal.AddComponent<CircleCollider2D>();
        crystal.AddComponent<Crystal>();

        GameControl game = cam.AddComponent<GameControl>();
        game.opening01 = Child(uiRoot, "Opening 1").AddComponent<TweenAlpha>();
        game.opening02 = Child(uiRoot, "Opening 2").AddComponent<TweenAlpha>();
        // The tween the controller plays sits on the crystal object itself, next to its collider
        // and Crystal script.
        game.crystal = crystal.AddComponent<UIPlayTween>();
        game.cityWall = new GameObject("City Wall");
        game.crystalBroken = new GameObject("Crystal Broken");
        // The wall and the broken crystal start hidden.
        game.cityWall.SetActive(false);
        game.crystalBroken.SetActive(false);

        cam.AddComponent<EnemyLair>();
        cam.AddComponent<FeedbackControl>();
        MusicControl music = cam.AddComponent<MusicControl>();
        // Each AddComponent call makes a new AudioSource, so music and sound effects get separate
        // sources on the same camera.
        music.bgmAudioSource = cam.AddComponent<AudioSource>();
        music.seAudioSource = cam.AddComponent<AudioSource>();
        music.mainBGM = new AudioClip { name = "Main BGM" };
        music.gameBGM = new AudioClip { name = "Game BGM" };
        music.gameOverBGM = new AudioClip { name = "Game Over BGM" };
        cam.AddComponent<UnityIAP>();
        cam.AddComponent<UnityAdsInit>();
        cam.AddComponent<GPSManager>();
        cam.AddComponent<LocalizationInit>();
        return cam;
    }

    // The prefabs a round needs, with the fields their prefabs would set.
    public static void RegisterPrefabs()
    {
        // The child names Score, Diamond/Label and Attack are the ones Program finds under the
        // instantiated copy.
        GameObject ui = Ui("UI Game");
        Child(ui, "Score").AddComponent<UILabel>();
        Child(Child(ui, "Diamond"), "Label").AddComponent<UILabel>();
        GameObject attack = Child(ui, "Attack");
        attack.AddComponent<BoxCollider2D>();
        attack.AddComponent<ButtonAttack>();
        EngineHost.Register("Others/UI Game", ui);

        GameObject over = Ui("UI Game Over");
        over.AddComponent<UILabel>();
        FinalScore final = over.AddComponent<FinalScore>();
        final.uiNewMark = Child(over, "New");
        final.uiTrophy01 = Child(over, "Trophy 1");
        final.uiTrophy02 = Child(over, "Trophy 2");
        final.uiTrophy03 = Child(over, "Trophy 3");
        final.uiTrophy04 = Child(over, "Trophy 4");
        final.uiEpilogue = Child(over, "Epilogue").AddComponent<UILabel>();
        // The new-record mark and all four trophies start hidden.
        foreach (GameObject mark in new[] { final.uiNewMark, final.uiTrophy01, final.uiTrophy02, final.uiTrophy03, final.uiTrophy04 })
        {
            mark.SetActive(false);
        }
        EngineHost.Register("Others/UI Game Over", over);

        GameObject player = EngineHost.Prefab("Player1");
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<CircleCollider2D>().radius = 0.7f;
        player.AddComponent<PlayerControl>();
        player.AddComponent<RestartCleaner>(); // the guardian goes when the round ends
        EngineHost.Register("Player/Player1", player);

        // Makes Diamond_1 worth 1 and Diamond_2 worth 3, each registered under Item/ with its box
        // collider switched off.
        for (int i = 1; i <= 2; i++)
        {
            GameObject diamond = EngineHost.Prefab("Diamond_" + i);
            diamond.AddComponent<BoxCollider2D>().enabled = false;
            diamond.AddComponent<Diamond>().diamond = i == 1 ? 1 : 3;
            EngineHost.Register("Item/Diamond_" + i, diamond);
        }

        // The arguments are hp, damage and move speed. For example, Minion03Lv2 gets 3 hp, 0.3
        // damage and speed 100, against Minion03's 2, 0.2 and 100.
        Enemy<MinionAI01>("Minion01", 1, 0.2f, 120);
        Shooter(Enemy<MinionAI02>("Minion02", 1, 0.2f, 100));
        Enemy<MinionAI01>("Minion03", 2, 0.2f, 100);
        Enemy<MinionAI01>("Minion03Lv2", 3, 0.3f, 100);
        Enemy<MinionAI04>("Minion04", 2, 0.2f, 90);
        Enemy<MinionAI01>("Minion04(Small)", 1, 0.1f, 150);
        Shooter(Enemy<MinionAI05>("Minion05", 2, 0.3f, 90));
        // Enemy returns the AI component, so .gameObject reaches the prefab to add the tint tween
        // and a second collider.
        GameObject minion06 = Enemy<MinionAI06>("Minion06", 2, 0.3f, 90).gameObject;
        minion06.AddComponent<TweenColor>().enabled = false;
        minion06.AddComponent<BoxCollider2D>();
        Enemy<MinionAI01>("Minion07", 4, 0.3f, 80);
        Enemy<MinionAI01>("Minion08", 5, 0.4f, 80);
        Boss<BossAI01>("Boss01", 1);
        Boss<BossAI01>("Boss02", 2);
        Boss<BossAI04>("Boss04", 4);
        // Boss03 is a child named Boss03 (MinionBase's quest check), destroying its root when it dies.
        GameObject root = EngineHost.Prefab("Boss03");
        // The AI and its components go on the child, while the prefab registered under
        // Enemy/Boss03 is the root.
        BossAI03 boss03 = Boss<BossAI03>(Child(root, "Boss03"), 3);
        boss03.destroyObj = root;
        boss03.protectedWall = Child(root, "Protected Wall");
        EngineHost.Register("Enemy/Boss03", root);
    }

    // A shooter waits, then rushes and freezes the guardian it hits.
    static void Shooter(MinionBase minion)
    {
        minion.timeReady = 1;
        minion.timeFreezing = 2;
    }

    static GameObject Ui(string name)
    {
        // Each UI prefab gets InstantiateNguiSet on its root.
        GameObject ui = EngineHost.Prefab(name);
        ui.AddComponent<InstantiateNguiSet>();
        return ui;
    }

    /// <summary>
    /// Ordinary enemies drop between 0 and 2 diamonds and are registered under Enemy/ plus their
    /// name.
    /// </summary>
    static T Enemy<T>(string name, float hp, float damage, float moveSpeed) where T : MinionBase
    {
        GameObject go = EngineHost.Prefab(name);
        T minion = Setup<T>(go, hp, damage, moveSpeed);
        minion.diamond_Min = 0;
        minion.diamond_Max = 2;
        EngineHost.Register("Enemy/" + name, go);
        return minion;
    }

    static void Boss<T>(string name, int trophy) where T : MinionBase
    {
        GameObject go = EngineHost.Prefab(name);
        Boss<T>(go, trophy);
        EngineHost.Register("Enemy/" + name, go);
    }

    /// <summary>
    /// Boss hp is 20 per trophy: Boss01 has 20, Boss02 40, Boss03 60 and Boss04 80. Damage is fixed
    /// at 0.5 and speed at 0, with dontMove set.
    /// </summary>
    static T Boss<T>(GameObject go, int trophy) where T : MinionBase
    {
        T boss = Setup<T>(go, 20 * trophy, 0.5f, 0);
        boss.isBoss = true;
        boss.dontMove = true;
        boss.getTrophy = trophy;
        boss.achievementID = "boss_" + trophy;
        boss.diamond_Min = 10;
        boss.diamond_Max = 20;
        // The protected area starts inactive under the boss.
        GameObject area = Child(go, "Protected Area");
        area.AddComponent<ProtectedArea>();
        area.SetActive(false);
        // These fields are set by name through reflection, so every boss class T must declare
        // public instance fields protectedArea, protectedFireParticle and restParticle. If one is
        // missing, GetField gives null and SetValue throws.
        typeof(T).GetField("protectedArea").SetValue(boss, area);
        typeof(T).GetField("protectedFireParticle").SetValue(boss, Child(go, "Fire").AddComponent<ParticleSystem>());
        typeof(T).GetField("restParticle").SetValue(boss, Child(go, "Rest").AddComponent<ParticleSystem>());
        return boss;
    }

    /// <summary>
    /// Shared by enemies and bosses: the Enemy tag, a body, a circle collider, a particle system,
    /// the RestartCleaner and the AI T, whose stats and particle paths are then set.
    /// </summary>
    static T Setup<T>(GameObject go, float hp, float damage, float moveSpeed) where T : MinionBase
    {
        go.tag = "Enemy";
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<CircleCollider2D>();
        go.AddComponent<ParticleSystem>();
        go.AddComponent<RestartCleaner>();
        T minion = go.AddComponent<T>();
        minion.hp = hp;
        minion.damage = damage;
        minion.moveSpeed = moveSpeed;
        minion.particlePathDead = "Particle/Enemy/Dead";
        minion.particlePathFreezing = "Particle/Enemy/Freezing";
        return minion;
    }

    /// <summary>
    /// Pairs (self, other) found touching on the previous call of Touches, emptied when the host
    /// resets.
    /// </summary>
    static HashSet<(Object, Object)> touching = new HashSet<(Object, Object)>();
    static GameScene() { EngineHost.resetting += () => touching.Clear(); }

    // What the physics would report: enemies touching the guardian or the crystal, diamonds reaching the guardian.
    public static void Touches()
    {
        // Contacts are judged by the distance between positions, not by collider shapes. An enemy
        // touches the guardian within its collider radius plus 0.5 and touches the crystal within
        // 1; a diamond touches the guardian within 0.5.
        var now = new HashSet<(Object, Object)>();
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        GameObject crystal = GameObject.FindGameObjectWithTag("Crystal");
        foreach (MinionBase enemy in Object.FindObjectsOfType<MinionBase>())
        {
            // With Player1's radius of 0.7 the reach is 0.7 + 0.5 = 1.2, so an enemy 1.1 away
            // touches and one 1.3 away does not.
            if (player != null && Vector3.Distance(enemy.transform.position, player.transform.position) < player.GetComponent<CircleCollider2D>().radius + 0.5f)
            {
                Touch(now, enemy.gameObject, player);
            }
            // An enemy near the crystal messages both objects, so the crystal and the enemy each
            // get their own Enter and Stay.
            if (crystal != null && Vector3.Distance(enemy.transform.position, crystal.transform.position) < 1)
            {
                Touch(now, crystal, enemy.gameObject);
                Touch(now, enemy.gameObject, crystal);
            }
        }
        foreach (Diamond diamond in Object.FindObjectsOfType<Diamond>())
        {
            if (player != null && Vector3.Distance(diamond.transform.position, player.transform.position) < 0.5f)
            {
                Touch(now, diamond.gameObject, player);
            }
        }
        // Replacing the set drops every pair not seen on this call, so a pair that parts and meets
        // again gets a fresh Enter.
        touching = now;
    }

    // OnTriggerEnter2D when two colliders first meet, OnTriggerStay2D while they touch.
    static void Touch(HashSet<(Object, Object)> now, GameObject self, GameObject other)
    {
        // Enter goes only to a pair absent from the previous call, then Stay follows, so the first
        // contact frame gets both messages.
        now.Add((self, other));
        if (!touching.Contains((self, other)))
        {
            self.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
        }
        // Stay is skipped when self compares equal to null, as a destroyed Unity object does.
        if (self != null)
        {
            self.SendMessage("OnTriggerStay2D", other.GetComponent<Collider2D>());
        }
    }
}
