/*
 * Base behaviour for enemies. Derived classes call Initialize, which finds the crystal and the
 * player, sets the drop luck and starts a 0.4-second invulnerable window. It then pushes the body
 * toward its target at once, or after a readiness delay. PlayerDamage, SkillDamage and
 * SkillHugeDamage all lower hp through Injure, but death is only resolved when LifeChecker is
 * called: it awards score, spawns diamonds, runes and effects, updates quest progress in
 * PlayerPrefs and destroys the object. hitCrystal, hitPlayer and hitWall remove the enemy without
 * scoring. Most feedback goes out by writing static fields such as FeedbackControl.shakeCamera and
 * MusicControl.seCall.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;

public class MinionBase : MonoBehaviour
{
    [Header("是否為魔王")] public bool isBoss;
    protected Crystal crystal;
    protected PlayerControl player;
    [Header("是否靜止不動")] public bool dontMove;
    [Header("是否攻擊玩家")] public bool attackPlayer;
    [Header("生命值")] public float hp;
    [Header("攻擊力")] public float damage;
    [Header("行進速度")] public float moveSpeed; // 小怪行進速度
    [Header("行動前停留, 0表示不停留")] public float timeReady;
    [Header("若被擊中的凍結時間")] public float timeFreezing;
    /// <summary>
    /// Inclusive bounds: LifeChecker rolls Random.Range(diamond_Min, diamond_Max + 1), so 3 and 7
    /// give 3 to 7 diamonds, and a roll of 0 or less drops none.
    /// </summary>
    [Header("鑽石掉落數值(最小~最大), 3,7 表示掉落3~7")] public int diamond_Min;
    public int diamond_Max;
    [Header("致死特效路徑")] public string particlePathDead;
    [Header("凍結特效路徑")] public string particlePathFreezing;
    [Header("行動前特效")] public GameObject particleRunReady;
    [Header("Boss專用數值")]
    public int getTrophy;
    public string achievementID;
    /* Codeing:Private */
    private int score;
    private int diamondRandom;
    /// <summary>
    /// Compared against Random.Range(0f, 10f), so the chance of a Diamond_2 per dropped diamond is
    /// diamondLuck / 10, and the base 0.25 gives 2.5%.
    /// </summary>
    private float diamondLuck;
    private Vector3 dir;
    /// <summary>
    /// Last push vector from moveToCrystal or moveToPlayer; StatusSlow reuses it at a quarter of
    /// its strength.
    /// </summary>
    private Vector3 move;
    /// <summary>
    /// Assigned only in the move methods, so it stays null until the enemy first moves, which is
    /// why StatusSlow checks it.
    /// </summary>
    private Rigidbody2D minionRigidbody2D;
    private GameObject objDiamond_1, objDiamond_2;
    private GameObject particleHit, particleDead;
    private ParticleSystem.EmissionModule particleSlow_EM;
    /// <summary>
    /// shotMode turns on when the readiness delay ends unless the enemy was slowed first;
    /// StatusSlow clears it and sets statusSlow.
    /// </summary>
    protected bool shotMode, statusSlow;
    protected GameObject particleFreezing;
    /// <summary>
    /// True during the windows started by Invincible; while it is set, Injure and SkillHugeDamage
    /// change nothing.
    /// </summary>
    private bool modeInvincible;
    private EnemyLair enemyLair;
    private GameObject bossBrokenEffect;
    /// <summary>
    /// Scale captured in Initialize so Invincible can restore it after the shake tweens.
    /// </summary>
    private Vector3 localScaleTemp;

    protected void Initialize()
    {
        localScaleTemp = transform.localScale;
        crystal = GameObject.FindGameObjectWithTag("Crystal").GetComponent<Crystal>();
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
        if (isBoss)
        {
            enemyLair = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<EnemyLair>();
            // Boss arrival asks for camera shake 3 and sound request 8.
            FeedbackControl.shakeCamera = 3;
            MusicControl.seCall = 8;
        }
        score = (int)hp;
        // Luck rises only when the RuneA preference is 6: each RuneLuck level adds 0.125, so level
        // 2 gives 0.5, a 5% chance per diamond.
        if (PlayerPrefs.GetInt("RuneA") == 6) { diamondLuck = 0.25f + PlayerPrefs.GetInt("RuneLuck") * 0.125f; } else { diamondLuck = 0.25f; }
        transform.DOShakeScale(0.3f, 1, 10, 90, true);
        // With a readiness delay the enemy jitters in place and Shot moves it later; with no delay
        // it gets its single push right away, unless dontMove is set.
        if (timeReady > 0)
        {
            // Boss01Attack(Clone) skips the jitter during the delay.
            if (name != "Boss01Attack(Clone)") { transform.DOShakePosition(timeReady, 0.5f, 50, 90, false, true); }
            StartCoroutine(Shot());
        }
        else if (!dontMove)
        {
            if (!attackPlayer) { moveToCrystal(moveSpeed); } else { moveToPlayer(moveSpeed); }
        }
        if (PlayerPrefs.GetInt("CurrentPlayer") == 3)
        {
            // Halves the player freeze that hitPlayer applies when the selected player is 3, so 2
            // s becomes 1 s.
            timeFreezing *= 0.5f;
        }
        particleHit = Resources.Load<GameObject>("Particle/Hit");
        // Effects are loaded only when a path is given.
        if (particlePathDead != string.Empty) { particleDead = Resources.Load<GameObject>(particlePathDead); }
        if (particlePathFreezing != string.Empty) { particleFreezing = Resources.Load<GameObject>(particlePathFreezing); }
        
        // Spawn protection: Injure ignores hits during the first 0.4 s.
        StartCoroutine(Invincible(0.4f));
    }

    /// <summary>
    /// Runs only when timeReady &gt; 0. It waits, enables shotMode unless StatusSlow ran during the
    /// wait, removes the readiness effect and gives the push toward the target.
    /// </summary>
    IEnumerator Shot() // 等待一段時間才開始攻擊玩家
    {
        yield return new WaitForSeconds(timeReady);
        if (!statusSlow) { shotMode = true; }
        if (particleRunReady != null) { Destroy(particleRunReady); }
        if (!attackPlayer) { moveToCrystal(moveSpeed); } else { moveToPlayer(moveSpeed); }
    }

    /// <summary>
    /// Pushes once with ForceMode2D.Force along the unit vector to the crystal, so moveSpeed sets
    /// the push size whatever the distance; nothing here repeats the force, so the body keeps
    /// moving on the velocity it gained.
    /// </summary>
    protected void moveToCrystal(float moveSpeed) // 向水晶方向移動
    {
        minionRigidbody2D = GetComponent<Rigidbody2D>();
        dir = crystal.transform.position - transform.position;
        dir.Normalize();
        move = dir * moveSpeed;
        minionRigidbody2D.AddForce(move, ForceMode2D.Force);
    }

    /// <summary>
    /// Same as moveToCrystal, but aimed at the player's position at call time; the player is not
    /// tracked afterwards.
    /// </summary>
    protected void moveToPlayer(float moveSpeed) // 向玩家方向移動
    {
        minionRigidbody2D = GetComponent<Rigidbody2D>();
        dir = player.transform.position - transform.position;
        dir.Normalize();
        move = dir * moveSpeed;
        minionRigidbody2D.AddForce(move, ForceMode2D.Force);
    }

    /// <summary>
    /// Call after damage. While GameControl.allMinionIsDead is false it does nothing until hp is 0
    /// or below, then scores and drops loot. When it is true, the enemy is removed at once with no
    /// score, drops or quest progress, whatever its hp.
    /// </summary>
    protected void LifeChecker() // 死亡判定
    {
        if (GameControl.allMinionIsDead == false)
        {
            if (hp <= 0)
            {
                GameControl.score += score;
                FeedbackControl.scoreFeedback = true;
                if (isBoss == true)
                {
                    // 掉落大量鑽石
                    diamondRandom = Random.Range(diamond_Min, diamond_Max + 1);
                    if (diamondRandom > 0)
                    {
                        objDiamond_1 = Resources.Load<GameObject>("Item/Diamond_1");
                        objDiamond_2 = Resources.Load<GameObject>("Item/Diamond_2");
                        // Each diamond is rolled on its own: with luck 0.25 and 5 diamonds, each
                        // one has a 2.5% chance of being Diamond_2.
                        while (diamondRandom > 0)
                        {
                            if (Random.Range(0f, 10f) < diamondLuck) { Instantiate(objDiamond_2, transform.position, Quaternion.identity); }
                            else { Instantiate(objDiamond_1, transform.position, Quaternion.identity); }
                            diamondRandom--;
                        }
                    }
                    // 魔王死亡
                    enemyLair.bossDead = true;
                    // Slow motion: FeedbackControl resets timeScale to 1 after 0.3 s of scaled
                    // time, which is about 1.5 real seconds at 0.2.
                    Time.timeScale = 0.2f;
                    Instantiate(Resources.Load<GameObject>("Others/Boss Broken Effect"), transform.position, Quaternion.identity);
                    Instantiate(Resources.Load<GameObject>("Particle/Enemy/BossDead"), transform.position, Quaternion.identity);
                    FeedbackControl.shakeCamera = 3;
                    MusicControl.seCall = 8;
                    GameControl.getTrophy = getTrophy;
                    GPSManager.Instance.UnlockAchievement(achievementID);
                }
                else
                {
                    // 機率掉落小量鑽石
                    if (GameControl.noDiamond == false)
                    {
                        // Boss drops ignore GameControl.noDiamond; for regular enemies the flag
                        // also stops the rune roll.
                        diamondRandom = Random.Range(diamond_Min, diamond_Max + 1);
                        if (diamondRandom > 0)
                        {
                            objDiamond_1 = Resources.Load<GameObject>("Item/Diamond_1");
                            objDiamond_2 = Resources.Load<GameObject>("Item/Diamond_2");
                            while (diamondRandom > 0)
                            {
                                if (Random.Range(0f,10f) < diamondLuck) { Instantiate(objDiamond_2, transform.position, Quaternion.identity); }
                                else { Instantiate(objDiamond_1, transform.position, Quaternion.identity); }
                                diamondRandom--;
                            }
                        }
                        // 機率掉落符石
                        GameControl.CallRune(transform.position);
                    }
                    MusicControl.seCall = 3;
                    FeedbackControl.shakeCamera = 4;
                }
                // Quest progress and the death effect use this object's name and position, so they
                // come before Destroy.
                QuestsCheck();
                Instantiate(particleDead, transform.position, Quaternion.identity);
                Destroy(gameObject);
            }
        }
        else
        {
            Instantiate(particleDead, transform.position, Quaternion.identity);
            MusicControl.seCall = 3;
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Damage is only subtracted while the crystal still has HP. With HP 5 and damage 8 the crystal
    /// drops to -3, and that hit gets shake 3 and sound 13 instead of sound 16.
    /// </summary>
    protected void hitCrystal() // 攻擊水晶
    {
        Instantiate(particleDead, transform.position, Quaternion.identity);
        if (GameControl.crystalHP > 0)
        {
            GameControl.crystalHP -= damage;
            if (GameControl.crystalHP > 0) { MusicControl.seCall = 16; }
            else { FeedbackControl.shakeCamera = 3; MusicControl.seCall = 13;  }
        }
        Destroy(gameObject);
    }

    /// <summary>
    /// Contact with the player freezes them for timeFreezing and sets the combo-break flag, with no
    /// score.
    /// </summary>
    protected void hitPlayer() // 攻擊玩家
    {
        // 凍結玩家
        player.freezingTime = timeFreezing;
        // 連擊中斷
        PlayerCombo.comboBreak = true;
        FeedbackControl.shakeCamera = 2;
        Instantiate(particleDead, transform.position, Quaternion.identity);
        MusicControl.seCall = 3;
        Destroy(gameObject);
    }
    /// <summary>
    /// Removal on a wall gives only the effect and sound, with no score or loot.
    /// </summary>
    protected void hitWall()
    {
        Instantiate(particleDead, transform.position, Quaternion.identity);
        MusicControl.seCall = 3;
        Destroy(gameObject);
    }
    
    protected void PlayerDamage() // 受到玩家攻擊
    {
        // Counts only while player.shield is true, and then costs player.setDamage instead of the
        // 1 hp that skill hits cost.
        if (player.shield) { Injure(false);}
    }

    protected void SkillDamage()
    {
        Injure(true);
    }

    protected void SkillHugeDamage()
    {
        // Takes 9 here plus 1 from Injure, 10 in all. Injure only runs on positive hp, so hp 12
        // ends at 2 with hit effects, but hp 5 ends at -4 with no combo, effect or new
        // invulnerability.
        if (!modeInvincible) { hp -= 9; Injure(true); }
    }

    private void Injure(bool original)
    {
        // Each accepted hit starts 0.25 s of invulnerability, so several hits inside that window
        // count once.
        if (!modeInvincible && hp > 0)
        {
            StartCoroutine(Invincible(0.25f));
            if (original) { hp--; } else { hp -= player.setDamage; }
            PlayerCombo.combo++;
            transform.DOShakeScale(0.3f, 1, 10, 90, true);
            Instantiate(particleHit, transform.position, Quaternion.identity);
            // The hit sound and small shake play only for hits that don't kill; kill feedback
            // comes from LifeChecker.
            if (hp > 0)
            {
                MusicControl.seCall = 2;
                FeedbackControl.shakeCamera = 1;
            }
            if (player.name == "Player3(Clone)") { player.skillCollection = true; }
        }
    }

    IEnumerator Invincible(float time)
    {
        modeInvincible = true;
        yield return new WaitForSeconds(time);
        modeInvincible = false;
        // Restoring the saved scale ends any distortion left by the shake-scale tweens.
        transform.localScale = localScaleTemp;
    }

    /// <summary>
    /// Stops the body and pushes it again at a quarter of the last push vector; if the enemy never
    /// moved, only the flags change. Non-boss enemies also turn on the emission of a ParticleSystem
    /// on this object, so they must carry one.
    /// </summary>
    protected void StatusSlow() // 怪物狀態 - 緩速 、 正常
    {
        if (minionRigidbody2D != null) // 緩速
        {
            minionRigidbody2D.velocity = Vector2.zero;
            minionRigidbody2D.AddForce(move * 0.25f, ForceMode2D.Force);
        }
        statusSlow = true;
        shotMode = false;
        if (isBoss != true)
        {
            particleSlow_EM = GetComponent<ParticleSystem>().emission;
            particleSlow_EM.enabled = true;
        }
    }

    // 測試版相關 - 執行任務公告
    private void QuestsCheck()
    {
        // Each quest slot holds a target enemy type number. Killing the matching object, compared
        // by its exact instance name, adds 1 to that slot's progress, so one kill can advance both
        // slots.
        if (isBoss == false)
        {
            // 判定怪物類型 1號任務
            if (name == "Minion01(Clone)") { if (PlayerPrefs.GetInt("Quest_1") == 1) { PlayerPrefs.SetInt("Quest_1_Progress", PlayerPrefs.GetInt("Quest_1_Progress") + 1); } if (PlayerPrefs.GetInt("Quest_2") == 1) { PlayerPrefs.SetInt("Quest_2_Progress", PlayerPrefs.GetInt("Quest_2_Progress") + 1); } }
            else if (name == "Minion02(Clone)") { if (PlayerPrefs.GetInt("Quest_1") == 2) { PlayerPrefs.SetInt("Quest_1_Progress", PlayerPrefs.GetInt("Quest_1_Progress") + 1); } if (PlayerPrefs.GetInt("Quest_2") == 2) { PlayerPrefs.SetInt("Quest_2_Progress", PlayerPrefs.GetInt("Quest_2_Progress") + 1); } }
            else if (name == "Minion03(Clone)") { if (PlayerPrefs.GetInt("Quest_1") == 3) { PlayerPrefs.SetInt("Quest_1_Progress", PlayerPrefs.GetInt("Quest_1_Progress") + 1); } if (PlayerPrefs.GetInt("Quest_2") == 3) { PlayerPrefs.SetInt("Quest_2_Progress", PlayerPrefs.GetInt("Quest_2_Progress") + 1); } }
            else if (name == "Minion04(Small)(Clone)") { if (PlayerPrefs.GetInt("Quest_1") == 4) { PlayerPrefs.SetInt("Quest_1_Progress", PlayerPrefs.GetInt("Quest_1_Progress") + 1); } if (PlayerPrefs.GetInt("Quest_2") == 4) { PlayerPrefs.SetInt("Quest_2_Progress", PlayerPrefs.GetInt("Quest_2_Progress") + 1); } }
            else if (name == "Minion03Lv2(Clone)") { if (PlayerPrefs.GetInt("Quest_1") == 5) { PlayerPrefs.SetInt("Quest_1_Progress", PlayerPrefs.GetInt("Quest_1_Progress") + 1); } if (PlayerPrefs.GetInt("Quest_2") == 5) { PlayerPrefs.SetInt("Quest_2_Progress", PlayerPrefs.GetInt("Quest_2_Progress") + 1); } }
            else if (name == "Minion06(Clone)") { if (PlayerPrefs.GetInt("Quest_1") == 6) { PlayerPrefs.SetInt("Quest_1_Progress", PlayerPrefs.GetInt("Quest_1_Progress") + 1); } if (PlayerPrefs.GetInt("Quest_2") == 6) { PlayerPrefs.SetInt("Quest_2_Progress", PlayerPrefs.GetInt("Quest_2_Progress") + 1); } }
            else if (name == "Minion07(Clone)") { if (PlayerPrefs.GetInt("Quest_1") == 7) { PlayerPrefs.SetInt("Quest_1_Progress", PlayerPrefs.GetInt("Quest_1_Progress") + 1); } if (PlayerPrefs.GetInt("Quest_2") == 7) { PlayerPrefs.SetInt("Quest_2_Progress", PlayerPrefs.GetInt("Quest_2_Progress") + 1); } }
            else if (name == "Minion08(Clone)") { if (PlayerPrefs.GetInt("Quest_1") == 8) { PlayerPrefs.SetInt("Quest_1_Progress", PlayerPrefs.GetInt("Quest_1_Progress") + 1); } if (PlayerPrefs.GetInt("Quest_2") == 8) { PlayerPrefs.SetInt("Quest_2_Progress", PlayerPrefs.GetInt("Quest_2_Progress") + 1); } }
            // 秀出提示圖標
            if (PlayerPrefs.GetInt("Quest_1_Hint") == 0 && PlayerPrefs.GetInt("Quest_1") > 0 && PlayerPrefs.GetInt("Quest_1_Progress") >= PlayerPrefs.GetInt("Quest_1_Quantity"))
            {
                // The hint flag makes the notice show only once per quest, on the first kill that
                // reaches Quest_1_Quantity.
                PlayerPrefs.SetInt("Quest_1_Hint", 1);
                MusicControl.seCall = 17;
                Instantiate(Resources.Load<GameObject>("Particle/Hint/QuestHint02"), transform.position, Quaternion.identity);
            }
            if (PlayerPrefs.GetInt("Quest_2_Hint") == 0 && PlayerPrefs.GetInt("Quest_2") > 0 && PlayerPrefs.GetInt("Quest_2_Progress") >= PlayerPrefs.GetInt("Quest_2_Quantity"))
            {
                PlayerPrefs.SetInt("Quest_2_Hint", 1);
                MusicControl.seCall = 17;
                Instantiate(Resources.Load<GameObject>("Particle/Hint/QuestHint03"), transform.position, Quaternion.identity);
            }
        }
        else
        {
            // 判定Boss類型 1號任務
            if (name == "Boss01(Clone)") { if (PlayerPrefs.GetInt("MainQuest") == 1) { PlayerPrefs.SetInt("MainQuest_Progress", 1); } }
            else if (name == "Boss02(Clone)") { if (PlayerPrefs.GetInt("MainQuest") == 2) { PlayerPrefs.SetInt("MainQuest_Progress", 1); } }
            else if (name == "Boss03") { if (PlayerPrefs.GetInt("MainQuest") == 3) { PlayerPrefs.SetInt("MainQuest_Progress", 1); } }
            else if (name == "Boss04(Clone)") { if (PlayerPrefs.GetInt("MainQuest") == 4) { PlayerPrefs.SetInt("MainQuest_Progress", 1); } }
            // 秀出提示圖標
            if (PlayerPrefs.GetInt("MainQuest_Hint") == 0 && PlayerPrefs.GetInt("MainQuest_Progress") == 1)
            {
                // A boss marks the main quest as done only when its name matches the current
                // MainQuest number, and this notice also shows once.
                PlayerPrefs.SetInt("MainQuest_Hint", 1);
                MusicControl.seCall = 17;
                Instantiate(Resources.Load<GameObject>("Particle/Hint/QuestHint01"), transform.position, Quaternion.identity);
            }
        }
    }
}
