// The start: plays the host's part on the engine stand-in. It loads Splash, Story and Game as
// Unity would, then plays one round (start, rush at the enemies, let the crystal fall) and prints
// what the game's own scripts show.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Seconds of unscaled time after the round starts during which the guardian keeps tapping
    /// enemies; after that the enemies are left to reach the crystal.
    /// </summary>
    const float defendSeconds = 45;

    public static void Main()
    {
        // A fixed seed makes Unity's random draws repeat from run to run.
        UnityEngine.Random.InitState(7);
        System.Globalization.CultureInfo.CurrentUICulture = new System.Globalization.CultureInfo("en-US"); // the device's language
        SceneManager.LoadSceneAsync("Splash");
        string scene = "";
        // Steps frames until the active scene is Game; each time a scene other than Game becomes
        // active, its Loading object is built.
        while (scene != "Game")
        {
            EngineHost.Step();
            if (SceneManager.GetActiveScene().name != scene)
            {
                scene = SceneManager.GetActiveScene().name;
                Console.WriteLine($"[{Time.time,6:F1}s] scene loaded: {scene}");
                if (scene != "Game") GameScene.BuildLoading();
            }
        }

        GameObject cam = GameScene.Build();
        GameControl game = cam.GetComponent<GameControl>();
        game.setTestTimer = 55; // the scene's test setting: skip ahead to the first boss
        EngineHost.Run(3);
        Console.WriteLine($"guardian {PlayerPrefs.GetInt("CurrentPlayer")}, language {PlayerPrefs.GetString("CurrentLanguage")}");

        var start = new GameObject("Start");
        start.AddComponent<BoxCollider2D>();
        start.AddComponent<DoStartGame>();
        EngineHost.Step();
        start.SendMessage("OnClick");
        while (GameObject.Find("/UI Root/UI Game(Clone)/Score") == null) EngineHost.Step();
        // The loop above waited for the round's UI copy, whose name carries the "(Clone)" suffix
        // that Instantiate gives.
        float roundStart = Time.unscaledTime;
        Console.WriteLine($"[{Time.time,6:F1}s] round started, crystal HP {GameControl.crystalHP}");

        UILabel score = GameObject.Find("/UI Root/UI Game(Clone)/Score").GetComponent<UILabel>();
        UILabel diamonds = GameObject.Find("/UI Root/UI Game(Clone)/Diamond/Label").GetComponent<UILabel>();
        GameObject attack = GameObject.Find("/UI Root/UI Game(Clone)/Attack");
        Camera camera = Camera.main;
        var seen = new HashSet<MinionBase>();
        string shown = "";
        float hp = GameControl.crystalHP, nextTap = 0;
        // The round ends when the game-over UI appears, or after at most 300 s of unscaled time.
        while (GameObject.Find("UI Game Over(Clone)") == null && Time.unscaledTime - roundStart < 300)
        {
            EngineHost.Step();
            GameScene.Touches();
            // Releasing the attack button every frame and pressing it only on a tap turns each
            // press into a single tap.
            attack.SendMessage("OnPress", false);
            MinionBase target = null;
            foreach (MinionBase enemy in UnityEngine.Object.FindObjectsOfType<MinionBase>())
            {
                if (seen.Add(enemy)) Console.WriteLine($"[{Time.time,6:F1}s] {enemy.name} spawned at {(Vector2)enemy.transform.position}, timer {GameControl.enemyTimer}");
                // The target is the enemy with the lowest y, which is the nearest to the crystal
                // at y -3.6 when enemies come from above.
                if (target == null || enemy.transform.position.y < target.transform.position.y) target = enemy;
            }
            bool defending = Time.unscaledTime - roundStart < defendSeconds;
            if (defending && target != null && Time.unscaledTime >= nextTap)
            {
                EngineHost.SetMouse(camera.WorldToScreenPoint(target.transform.position));
                attack.SendMessage("OnPress", true);
                // This allows at most one tap every 0.3 s.
                nextTap = Time.unscaledTime + 0.3f;
            }
            // Prints only when the shown texts change, and not before the score label has text.
            if (score.text + diamonds.text != shown && score.text != "")
            {
                shown = score.text + diamonds.text;
                Console.WriteLine($"[{Time.time,6:F1}s] score {score.text}, diamonds {diamonds.text}");
            }
            if (GameControl.crystalHP != hp && GameControl.crystalHP < 999)
            {
                hp = GameControl.crystalHP;
                Console.WriteLine($"[{Time.time,6:F1}s] crystal HP {Math.Max(hp, 0):F1}");
            }
            if (!defending && nextTap >= 0)
            {
                // Setting nextTap to -1 marks the message as printed, so it appears once.
                nextTap = -1;
                Console.WriteLine($"[{Time.time,6:F1}s] the guardian stops defending");
            }
        }
        EngineHost.Step();
        GameObject over = GameObject.Find("UI Game Over(Clone)");
        Console.WriteLine($"[{Time.time,6:F1}s] game over: final score {over.GetComponent<UILabel>().text}, trophy {GameControl.getTrophy}, \"{over.GetComponent<FinalScore>().uiEpilogue.text}\"");
        Console.WriteLine($"HighestScore {PlayerPrefs.GetInt("HighestScore")}, CurrentDiamond {PlayerPrefs.GetInt("CurrentDiamond")}");
    }
}
