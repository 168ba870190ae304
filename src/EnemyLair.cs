using UnityEngine;

// 敵人巢穴 (Main Camera): advances GameControl.enemyTimer, calls minions and bosses
public class EnemyLair : MonoBehaviour
{
    public bool bossDead;

    GameObject boss;

    //小怪, unlocked in quest order at their second of the round
    string[] minionNames = { "Minion01", "Minion02", "Minion03", "Minion04", "Minion03Lv2", "Minion05", "Minion06", "Minion07", "Minion08" };
    /// <summary>
    /// Must stay ascending and as long as minionNames, because the unlock count below stops at the
    /// first second not yet reached.
    /// </summary>
    int[] minionUnlockSec = { 0, 0, 0, 30, 70, 70, 70, 130, 190 };

    //魔王 Boss01..Boss04
    int[] bossSec = { 60, 120, 180, 240 };

    void Start()
    {
        InvokeRepeating("LairTimer", 1, 1);
    }

    void LairTimer()
    {
        GameControl.allMinionIsDead = false;

        if (bossDead) //魔王死亡: what it left dies without reward
        {
            bossDead = false;
            boss = null;
            GameControl.noDiamond = false;
            GameControl.allMinionIsDead = true;
            MusicControl.seCall = 14;
            return;
        }

        if (GameControl.enemyTimer < 0) //not in a round
        {
            if (boss != null)
            {
                Destroy(boss);
            }
            return;
        }

        if (boss != null) //the timer waits for the boss
        {
            return;
        }

        GameControl.enemyTimer++;

        for (int i = 0; i < bossSec.Length; i++)
        {
            if (GameControl.enemyTimer == bossSec[i])
            {
                boss = Instantiate(Resources.Load<GameObject>("Enemy/Boss0" + (i + 1)), new Vector2(0, 4), Quaternion.identity);
                GameControl.noDiamond = true;
                MusicControl.seCall = 19;
                return;
            }
        }

        //every 4 s, then 3, 2 and 1 s as the round goes on
        if (GameControl.enemyTimer >= 180 || GameControl.enemyTimer % (4 - GameControl.enemyTimer / 60) == 0)
        {
            // The >= 180 test runs first, so 4 - enemyTimer / 60 never reaches 0 at 240 s. At 130
            // s the divisor is 2, so a minion comes every 2 s.
            int unlocked = 0;
            while (unlocked < minionNames.Length && minionUnlockSec[unlocked] <= GameControl.enemyTimer)
            {
                unlocked++;
            }

            // Index 0 unlocks at 0 s, so unlocked is at least 1 and Random.Range never gets an
            // empty span.
            Instantiate(Resources.Load<GameObject>("Enemy/" + minionNames[Random.Range(0, unlocked)]), new Vector2(Random.Range(-2.4f, 2.4f), 5), Quaternion.identity);
        }
    }
}
