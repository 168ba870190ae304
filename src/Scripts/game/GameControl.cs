/*
 * Drives the flow between the main menu, a run and game over, and holds static state that other
 * scripts read and write, such as score, diamonds, crystalHP, enemyTimer and playerAttack. Setting
 * doStartGame or doBackToMain makes Update start the matching coroutine. Each coroutine calls
 * Transition for the fade and reset, waits out the fade, then calls ClearData before building the
 * next screen. Update also starts GameOver once crystalHP drops to zero or below. Separately,
 * Timer ticks every minute to advance gift, rewarded-ad and quest cooldowns; TimerSave stores them
 * with a timestamp in PlayerPrefs, and TimerContinue credits the minutes spent away, both at
 * startup and when focus returns.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using SmartLocalization;

public class GameControl : MonoBehaviour
{
    public static bool playerAttack;

    public static int score;
	public static int getDiamond;
    public static bool noDiamond;
    public static bool allMinionIsDead;
    public static int getTrophy;

    /// <summary>
    /// Run state: -1 before the first run, 0 when a run starts, and -999 from Transition and
    /// GameOver; Diamond acts only while the value is positive.
    /// </summary>
    public static int enemyTimer = -1;
    public static int enemyTimerTemp;

    public static int colorStyle;

    /// <summary>
    /// Crystal health. Update starts GameOver at zero or below, and Transition resets it to 1, or
    /// more with the life rune.
    /// </summary>
    public static float crystalHP = 1;

    public static int tapCount = 0;

    bool scoreHint;

    //過場
    public TweenAlpha opening01;
    public TweenAlpha opening02;
    public UIPlayTween crystal;
    public GameObject cityWall;

    public GameObject crystalBroken;
    GameObject crystalBrokenEffect;

    GameObject player;
    GameObject playerTemp;
    int playerChangeTemp;

    public bool doBackToMain;

    GameObject mainUI;
    GameObject mainUITemp;

    public bool doStartGame;

    GameObject gameUI;
    GameObject gameUITemp;
    UILabel scoreLabel;
    UILabel diamondLabel;

    GameObject gameOver;
    GameObject gameOverTemp;

    public bool setSaveClear;

    public int setTestTimer;
    public bool setSkillON;
    public static bool setSkillON_;

    //道具
    static GameObject laser;
    static GameObject electric;
    static GameObject sword;
    static GameObject shield;
    static GameObject shockwave;

    /// <summary>
    /// runeTimerSec counts EventCheck ticks (five per second) while callRune is false, until it
    /// reaches callRuneNeedSec × 5.
    /// </summary>
    static int runeTimerSec;
    static int callRuneNeedSec;
    static bool callRune = true;

    public static bool nowIsFestival;

    public static bool youHaveGift;
    public static int randomGameOverReward_x = 3;
    public static int randomGameOverReward;

    public static int giftTimeMin;
    public static bool rewardedAdsUnlock;
    public static int rewardedAdsTimeMin;
    float setMainBgmDelayTime = 2.7f;
    /// <summary>
    /// Bounds of the festival window checked by FestivalCheck, as month and day pairs.
    /// </summary>
    int festivalMonth_1 = 1;
    int festivalDay_1 = 27;
    int festivalMonth_2 = 2;
    int festivalDay_2 = 11;
    /// <summary>
    /// When set, the next Transition clears it and calls TimerContinue(false) to credit elapsed
    /// minutes.
    /// </summary>
    public static bool pauseGift;

    //任務
    public static bool quest_1_timeup;
    public static int quest_1_TimeMin;
    /// <summary>
    /// The _doing counters count down by one each minute and are kept at zero or above by
    /// TimerContinue.
    /// </summary>
    public static int quest_1_TimeMin_doing;
    public static bool quest_2_timeup;
    public static int quest_2_TimeMin;
    public static int quest_2_TimeMin_doing;

    /// <summary>
    /// Set when the app loses focus, so that regaining focus credits the time away once.
    /// </summary>
    bool pauseUnfocused;

    IEnumerator Start()
    {
        // Inspector switch that wipes every saved preference before anything below reads them.
        if(setSaveClear)
        {
            PlayerPrefs.DeleteAll();
        }
        
        // Only a true value is copied, so this code never switches the static flag off.
        if(setSkillON)
        {
            setSkillON_ = setSkillON;
        }
        
        if(PlayerPrefs.GetInt("BgmMute") == 1)
        {
            MusicControl.bgmOFF = true;
        }
        
        if(PlayerPrefs.GetInt("SeMute") == 1)
        {
            MusicControl.seOFF = true;
        }

        // A CurrentPlayer of 0 means no character has been chosen yet, so the first one is granted
        // and selected; ChangePlayer then loads "Player/Player1".
        if(PlayerPrefs.GetInt("CurrentPlayer") == 0)
        {
            PlayerPrefs.SetInt("GetPlayer_1", 1);
            PlayerPrefs.SetInt("CurrentPlayer", 1);
        }

        // Timer runs every 60 seconds, so all its counters are in minutes.
        InvokeRepeating("Timer", 60, 60);

        // No saved timestamp means a first launch: every reward and quest timer starts ready, and
        // a timestamp is written at once.
        if (PlayerPrefs.GetString("LastTime") == string.Empty)
        {
            youHaveGift = true;
            rewardedAdsUnlock = true;
            quest_1_timeup = true;
            quest_2_timeup = true;
            TimerSave();
        }
        else
        {
            TimerContinue(true);
        }

        FestivalCheck();
        
        // Music is held at -1 until the delay at the end of Start, then set to 0.
        MusicControl.bgmCall = -1;

        mainUI = Resources.Load<GameObject>("Others/UI Main");
        gameUI = Resources.Load<GameObject>("Others/UI Game");
        gameOver = Resources.Load<GameObject>("Others/UI Game Over");
        crystalBrokenEffect = Resources.Load<GameObject>("Others/Crystal Broken Effect");
        
        laser = Resources.Load<GameObject>("Item/Laser");
        electric = Resources.Load<GameObject>("Item/Electric");
        sword = Resources.Load<GameObject>("Item/Sword");
        shield = Resources.Load<GameObject>("Item/Shield");
        shockwave = Resources.Load<GameObject>("Item/Shockwave");

        // Main menu shown at launch; ClearData destroys it when a run starts.
        mainUITemp = Instantiate(mainUI, this.transform.position, Quaternion.identity);

        yield return new WaitForSeconds(setMainBgmDelayTime);

        MusicControl.bgmCall = 0;
        MusicControl.audioLerpOFF = false;
    }

    void Update()
    {
        // Each coroutine clears its flag as its first step, and a coroutine runs synchronously up
        // to its first yield, so one set flag starts only one coroutine.
        if (doStartGame)
        {
            StartCoroutine(StartGame());
        }

        if (doBackToMain)
        {
            StartCoroutine(BackToMain());
        }
        
        if(crystalHP <= 0)
        {
            // GameOver sets crystalHP to 999 before its first yield, so this fires once per loss.
            StartCoroutine(GameOver());
        }

        if(diamondLabel != null)
        {
            diamondLabel.text = "" + getDiamond;
        }

        if (scoreLabel != null)
        {
            scoreLabel.text = "" + score;
        }
    }

    IEnumerator StartGame()
    {
        doStartGame = false;

        Transition();

        // Waiting for the fade lets the old UI be destroyed while the screen is covered.
        yield return new WaitForSeconds(opening01.duration);

        ClearData();

        enemyTimer = 0; //啟動遊戲

        cityWall.SetActive(true);

        // The int overload excludes the upper bound, so colorStyle is 1 to 13.
        colorStyle = Random.Range(1, 14);

        gameUITemp = Instantiate(gameUI, this.transform.position, Quaternion.identity);

        // Waiting a frame gives the new UI a frame before the player spawns and its labels are
        // looked up by path.
        yield return new WaitForEndOfFrame();

        ChangePlayer();

        MusicControl.audioReplay = true;

        MusicControl.bgmCall = 1;
        MusicControl.audioLerpOFF = false;
        // These paths must match the spawned UI hierarchy; if Find returns null, GetComponent
        // throws and the labels are never set.
        scoreLabel = GameObject.Find("/UI Root/UI Game(Clone)/Score").GetComponent<UILabel>();
        diamondLabel = GameObject.Find("/UI Root/UI Game(Clone)/Diamond/Label").GetComponent<UILabel>();

        // EventCheck runs five times a second; GameOver cancels both of these repeats.
        InvokeRepeating("EventCheck", 0, 0.2f);
        InvokeRepeating("UnloadUnusedAssets", 60, 60);

        // Test hook: a setTestTimer above 20 replaces enemyTimer after two seconds.
        if(setTestTimer > 20)
        {
            yield return new WaitForSeconds(2);

            enemyTimer = setTestTimer; //啟動遊戲
        }
    }

    IEnumerator BackToMain()
    {
        doBackToMain = false;

        Transition();

        yield return new WaitForSeconds(opening01.duration);

        ClearData();

        cityWall.SetActive(false);

        crystal.Play(true);

        mainUITemp = Instantiate(mainUI, this.transform.position, Quaternion.identity);

        yield return new WaitForSeconds(setMainBgmDelayTime);

        MusicControl.bgmCall = 0;
        MusicControl.audioLerpOFF = false;
    }

    IEnumerator GameOver()
    {
        // Setting 999 at once keeps Update from starting GameOver again on the following frames.
        crystalHP = 999;

        // WaitForSeconds follows scaled time, so 0.3 seconds at scale 0.2 lasts about 1.5 real
        // seconds of slow motion.
        Time.timeScale = 0.2f;

        Instantiate(crystalBrokenEffect, this.transform.position, Quaternion.identity);

        yield return new WaitForSeconds(0.3f);

        Time.timeScale = 1;

        // The last enemyTimer is kept in enemyTimerTemp before the -999 stop value replaces it.
        enemyTimerTemp = enemyTimer;
        enemyTimer = -999;

        crystal.gameObject.SetActive(false);

        crystalBroken.SetActive(true);

        gameOverTemp = Instantiate(gameOver, this.transform.position, Quaternion.identity);

        MusicControl.bgmCall = 2;

        CancelInvoke("EventCheck");
        CancelInvoke("UnloadUnusedAssets");
    }

    void Transition()
    {
        MusicControl.audioLerpOFF = true;

        // Both fades are rewound before playing, so a transition can run again after an earlier
        // one.
        opening01.ResetToBeginning();
        opening02.ResetToBeginning();

        opening01.PlayForward();
        opening02.PlayForward();

        crystalHP = 1;

        // Life rune: RuneA 3 adds half a point per RuneLife level, so level 2 gives 1 + 1.0 = 2.
        if(PlayerPrefs.GetInt("RuneA") == 3)
        {
            crystalHP = 1 + (PlayerPrefs.GetInt("RuneLife") * 0.5f);
        }

        Time.timeScale = 1;
        // -999 halts everything gated on enemyTimer, such as diamonds, during the fade.
        enemyTimer = -999;

        if(pauseGift)
        {
            pauseGift = false;
            TimerContinue(false);
        }
    }

    void ClearData()
    {
        score = 0;
        getDiamond = 0;
        noDiamond = false;
        allMinionIsDead = false;
        getTrophy = 0;
        enemyTimerTemp = 0;
        tapCount = 0;
        randomGameOverReward = 0;
        scoreHint = false;

        // Destroys whichever screens exist, so only the one built next remains.
        Destroy(mainUITemp);
        Destroy(gameUITemp);
        Destroy(gameOverTemp);

        crystal.gameObject.SetActive(true);

        crystalBroken.SetActive(false);

        MusicControl.audioPause = false;

        // Unloads assets that are no longer referenced and forces a garbage collection between
        // screens.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    void UnloadUnusedAssets()
    {
        // Invoked every 60 seconds during a run; unloads only while enemyTimer is positive.
        if (enemyTimer > 0)
        {
            Resources.UnloadUnusedAssets();
        }
    }

    void ChangePlayer()
    {
        player = Resources.Load<GameObject>("Player/Player" + PlayerPrefs.GetInt("CurrentPlayer"));

        playerTemp = Instantiate(player, this.transform.position, Quaternion.identity);

        // Places the character at (0, 6) no matter where this object is.
        playerTemp.transform.position = new Vector2(0, 6);
    }

    /// <summary>
    /// Static so other scripts can request a rune item at a point. When the cooldown is ready there
    /// is a 1 in 5 chance (Random.Range(0, 5) returns 0 to 4) of spawning the item picked by RuneB.
    /// Each item sets its cooldown in seconds, shortened by 5 per level; Laser at level 2 gives 80
    /// - 10 = 70 seconds.
    /// </summary>
    public static void CallRune(Vector2 position)
    {
        if(callRune && Random.Range(0, 5) == 0)
        {
            if(PlayerPrefs.GetInt("RuneB") == 1)
            {
                Instantiate(laser, position, Quaternion.identity); //激光
                callRuneNeedSec = 80 - 5 * PlayerPrefs.GetInt("RuneLaser");
            }
            else if(PlayerPrefs.GetInt("RuneB") == 2)
            {
                Instantiate(electric, position, Quaternion.identity); //電球
                callRuneNeedSec = 60 - 5 * PlayerPrefs.GetInt("RuneElectric");
            }
            else if (PlayerPrefs.GetInt("RuneB") == 3)
            {
                Instantiate(sword, position, Quaternion.identity); //光劍
                callRuneNeedSec = 95 - 5 * PlayerPrefs.GetInt("RuneSword");
            }
            else if (PlayerPrefs.GetInt("RuneB") == 4)
            {
                Instantiate(shield, position, Quaternion.identity); //盾牌
                callRuneNeedSec = 80 - 5 * PlayerPrefs.GetInt("RuneShield");
            }
            else if (PlayerPrefs.GetInt("RuneB") == 5)
            {
                Instantiate(shockwave, position, Quaternion.identity); //震波
                callRuneNeedSec = 80 - 5 * PlayerPrefs.GetInt("RuneShockwave");
            }
            
            // The cooldown starts even when RuneB matches none of 1 to 5; nothing spawns then, and
            // the previous callRuneNeedSec is reused.
            callRune = false;
        }
    }

    void EventCheck()
    {
        // Shows the new-record hint once per run, the first time score passes the saved
        // HighestScore.
        if(scoreHint == false)
        {
            if(score > PlayerPrefs.GetInt("HighestScore"))
            {
                scoreHint = true;
                MusicControl.seCall = 17;
                Instantiate(Resources.Load<GameObject>("Particle/Hint/ScoreHint"), this.transform.position, Quaternion.identity);
            }
        }
        
        if(callRune == false)
        {
            runeTimerSec++;

            // Ticks are 0.2 seconds apart, so a 70 second cooldown needs 350 ticks.
            if(runeTimerSec >= callRuneNeedSec * 5)
            {
                runeTimerSec = 0;
                callRune = true;
            }
        }
        
        // Main quest step 5 completes at a score of 2000; the Hint flag keeps its hint from
        // repeating.
        if(PlayerPrefs.GetInt("MainQuest") == 5 && score >= 2000)
        {
            PlayerPrefs.SetInt("MainQuest_Progress", 1);

            if(PlayerPrefs.GetInt("MainQuest_Hint") == 0 && PlayerPrefs.GetInt("MainQuest_Progress") == 1)
            {
                PlayerPrefs.SetInt("MainQuest_Hint", 1);
                MusicControl.seCall = 17;
                Instantiate(Resources.Load<GameObject>("Particle/Hint/QuestHint01"), this.transform.position, Quaternion.identity);
            }
        }
    }

    void FestivalCheck()
    {
        // Uses the local clock, and both end days are inclusive; it only ever sets the flag and
        // never clears it.
        if ((System.DateTime.Now.Month == festivalMonth_1 && System.DateTime.Now.Day >= festivalDay_1) || (System.DateTime.Now.Month == festivalMonth_2 && System.DateTime.Now.Day <= festivalDay_2))
        {
            nowIsFestival = true;
        }
    }

    /// <summary>
    /// Each minute, a counter advances only while its reward or quest is not yet ready, and the
    /// _doing counters count down toward zero. A counter that reaches its PlayerPrefs threshold
    /// marks the item ready and restarts at 0; an unset threshold reads as 0, which makes the item
    /// ready on the next tick. Everything is saved at the end.
    /// </summary>
    void Timer()
    {
        if(youHaveGift == false)
        {
            giftTimeMin++;
        }

        if(rewardedAdsUnlock == false)
        {
            rewardedAdsTimeMin++;
        }

        if (giftTimeMin >= PlayerPrefs.GetInt("GiftMinNeed"))
        {
            youHaveGift = true;
            giftTimeMin = 0;
        }

        if (rewardedAdsTimeMin >= PlayerPrefs.GetInt("AdsMinNeed"))
        {
            rewardedAdsUnlock = true;
            rewardedAdsTimeMin = 0;
        }

        if (quest_1_timeup == false)
        {
            quest_1_TimeMin++;
        }

        if (quest_2_timeup == false)
        {
            quest_2_TimeMin++;
        }

        if(quest_1_TimeMin_doing > 0)
        {
            quest_1_TimeMin_doing--;
        }

        if (quest_2_TimeMin_doing > 0)
        {
            quest_2_TimeMin_doing--;
        }

        if (quest_1_TimeMin >= PlayerPrefs.GetInt("Quest_1_MinNeed"))
        {
            quest_1_timeup = true;
            quest_1_TimeMin = 0;
        }

        if (quest_2_TimeMin >= PlayerPrefs.GetInt("Quest_2_MinNeed"))
        {
            quest_2_timeup = true;
            quest_2_TimeMin = 0;
        }

        TimerSave();
    }

    public static void TimerSave()
    {
        // The timestamp is written in the current culture's format, and TimerContinue parses it
        // back with Convert.ToDateTime, which throws if the text does not parse.
        PlayerPrefs.SetString("LastTime", System.DateTime.Now.ToString());

        PlayerPrefs.SetInt("GiftTimeMin", giftTimeMin);
        PlayerPrefs.SetInt("RewardedAdsTimeMin", rewardedAdsTimeMin);

        PlayerPrefs.SetInt("Quest_1_TimeMin", quest_1_TimeMin);
        PlayerPrefs.SetInt("Quest_2_TimeMin", quest_2_TimeMin);

        PlayerPrefs.SetInt("Quest_1_TimeMin_doing", quest_1_TimeMin_doing);
        PlayerPrefs.SetInt("Quest_2_TimeMin_doing", quest_2_TimeMin_doing);

        // Ready flags are stored as 1 or 0, and PlayerPrefs.Save at the end flushes everything.
        if (youHaveGift)
        {
            PlayerPrefs.SetInt("YouHaveGift", 1);
        }
        else
        {
            PlayerPrefs.SetInt("YouHaveGift", 0);
        }

        if (rewardedAdsUnlock)
        {
            PlayerPrefs.SetInt("RewardedAdsUnlock", 1);
        }
        else
        {
            PlayerPrefs.SetInt("RewardedAdsUnlock", 0);
        }

        if (quest_1_timeup)
        {
            PlayerPrefs.SetInt("Quest_1_TimeUp", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Quest_1_TimeUp", 0);
        }

        if (quest_2_timeup)
        {
            PlayerPrefs.SetInt("Quest_2_TimeUp", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Quest_2_TimeUp", 0);
        }

        PlayerPrefs.Save();
    }

    public void TimerContinue(bool isStartUp)
    {
        System.TimeSpan timeSpan = System.DateTime.Now - System.Convert.ToDateTime(PlayerPrefs.GetString("LastTime"));

        // On startup, the ready flags are restored from PlayerPrefs and counters are rebuilt from
        // their saved values; on resume, the in-memory counters are used instead.
        if (isStartUp)
        {
            if (PlayerPrefs.GetInt("YouHaveGift") == 1)
            {
                youHaveGift = true;
            }

            if (PlayerPrefs.GetInt("RewardedAdsUnlock") == 1)
            {
                rewardedAdsUnlock = true;
            }

            if (PlayerPrefs.GetInt("Quest_1_TimeUp") == 1)
            {
                quest_1_timeup = true;
            }

            if (PlayerPrefs.GetInt("Quest_2_TimeUp") == 1)
            {
                quest_2_timeup = true;
            }

            // Only the Days, Hours and Minutes parts are read. A gap of an hour or more makes
            // everything ready; otherwise the Minutes part is added, so 10 saved gift minutes plus
            // 25 minutes away gives 35.
            if (timeSpan.Days != 0 || timeSpan.Hours != 0)
            {
                youHaveGift = true;
                rewardedAdsUnlock = true;
                quest_1_timeup = true;
                quest_2_timeup = true;
            }
            else
            {
                if (youHaveGift == false)
                {
                    giftTimeMin = PlayerPrefs.GetInt("GiftTimeMin") + timeSpan.Minutes;
                }

                if (rewardedAdsUnlock == false)
                {
                    rewardedAdsTimeMin = PlayerPrefs.GetInt("RewardedAdsTimeMin") + timeSpan.Minutes;
                }

                if (quest_1_timeup == false)
                {
                    quest_1_TimeMin = PlayerPrefs.GetInt("Quest_1_TimeMin") + timeSpan.Minutes;
                }

                if (quest_2_timeup == false)
                {
                    quest_2_TimeMin = PlayerPrefs.GetInt("Quest_2_TimeMin") + timeSpan.Minutes;
                }

                // Countdowns drop by the minutes away and are clamped at zero further down.
                quest_1_TimeMin_doing = PlayerPrefs.GetInt("Quest_1_TimeMin_doing") - timeSpan.Minutes;
                quest_2_TimeMin_doing = PlayerPrefs.GetInt("Quest_2_TimeMin_doing") - timeSpan.Minutes;
            }
        }
        else
        {
            if (timeSpan.Days != 0 || timeSpan.Hours != 0)
            {
                youHaveGift = true;
                giftTimeMin = 0;
                rewardedAdsUnlock = true;
                rewardedAdsTimeMin = 0;
                quest_1_timeup = true;
                quest_1_TimeMin = 0;
                quest_2_timeup = true;
                quest_2_TimeMin = 0;

                quest_1_TimeMin_doing = 0;
                quest_2_TimeMin_doing = 0;
            }
            else
            {
                giftTimeMin += timeSpan.Minutes;
                rewardedAdsTimeMin += timeSpan.Minutes;
                quest_1_TimeMin += timeSpan.Minutes;
                quest_2_TimeMin += timeSpan.Minutes;

                quest_1_TimeMin_doing -= timeSpan.Minutes;
                quest_2_TimeMin_doing -= timeSpan.Minutes;
            }
        }
        
        // Thresholds are checked again so that time away can finish a cooldown, and the result is
        // saved.
        if (giftTimeMin >= PlayerPrefs.GetInt("GiftMinNeed"))
        {
            youHaveGift = true;
            giftTimeMin = 0;
        }

        if (rewardedAdsTimeMin >= PlayerPrefs.GetInt("AdsMinNeed"))
        {
            rewardedAdsUnlock = true;
            rewardedAdsTimeMin = 0;
        }

        if (quest_1_TimeMin >= PlayerPrefs.GetInt("Quest_1_MinNeed"))
        {
            quest_1_timeup = true;
            quest_1_TimeMin = 0;
        }

        if (quest_2_TimeMin >= PlayerPrefs.GetInt("Quest_2_MinNeed"))
        {
            quest_2_timeup = true;
            quest_2_TimeMin = 0;
        }

        if (quest_1_TimeMin_doing < 0)
        {
            quest_1_TimeMin_doing = 0;
        }

        if (quest_2_TimeMin_doing < 0)
        {
            quest_2_TimeMin_doing = 0;
        }

        TimerSave();
    }

    void OnApplicationQuit()
    {
        TimerSave();
    }

    void OnApplicationFocus(bool status)
    {
        if(status)
        {
            if (pauseUnfocused)
            {
                pauseUnfocused = false;
                // Credits the time spent unfocused, measured from the last save, which Timer
                // refreshes every minute.
                TimerContinue(false);
            }
        }
        else
        {
            pauseUnfocused = true;
        }
    }
}
