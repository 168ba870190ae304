/*
 * Runs a dropped diamond pickup through timed phases. Start's coroutine picks a scatter point near
 * the spawn spot, and FixedUpdate eases the diamond toward it. After setStartAttractTime seconds
 * the trigger collider is enabled and attraction begins; setDestroyTime seconds after that, the
 * coroutine removes the diamond if it was not collected. While attracting, FixedUpdate pulls the
 * diamond onto the player, and OnTriggerEnter2D credits GameControl.getDiamond, feeds quest
 * progress and plays feedback. Whenever GameControl.enemyTimer is not positive, the diamond is
 * destroyed.
 */
using UnityEngine;
using System.Collections;

public class Diamond : MonoBehaviour
{
    /// <summary>
    /// Value credited on pickup; in Start only 1 and 3 select a pickup label prefab.
    /// </summary>
    public int diamond = 1;
    public float setStartAttractTime = 1.0f;
    public float setDistance = 0.8f;
    public float setIncrementRateOneSecTime = 1.0f;
    /// <summary>
    /// Seconds the diamond lingers after attraction starts, so with the defaults it lives 1 + 4 = 5
    /// seconds unless collected.
    /// </summary>
    public float setDestroyTime = 4;
    bool startAttract;
    /// <summary>
    /// Latches on the first step inside magnet range, so homing continues even if the player then
    /// moves out of range.
    /// </summary>
    bool attracting;
    /// <summary>
    /// Lerp factor for the pull toward the player, grown every physics step while attracting.
    /// </summary>
    float attractTime;
    Transform player;
    float dis;
    Vector2 scatterPosition;
    float motionTime;
    float randomX;
    float randomY;
    BoxCollider2D boxCollider2D;
    GameObject getDiamond;
    GameObject getParticle;

    IEnumerator Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        boxCollider2D = GetComponent<BoxCollider2D>();

        if(diamond == 1)
        {
            getDiamond = Resources.Load<GameObject>("Others/UI GetDiamond 1");
        }
        else if(diamond == 3)
        {
            getDiamond = Resources.Load<GameObject>("Others/UI GetDiamond 2");
        }

        getParticle = Resources.Load<GameObject>("Particle/GetDiamond");

        this.transform.rotation = Quaternion.Euler(0, 0, 45);

        if(PlayerPrefs.GetInt("RuneA") == 1)
        {
            // The magnet rune widens the pickup radius by 0.16 per level; at level 2 the radius is
            // 0.8 + 0.32 = 1.12.
            setDistance += PlayerPrefs.GetInt("RuneMagnet") * 0.16f;
        }
        
        // The scatter target lies up to one unit from the spawn point on each axis, clamped to x
        // in [-2.65, 2.65] and y in [-3.9, 4.85].
        randomX = Random.Range(this.transform.position.x - 1, this.transform.position.x + 1);

        if(randomX > 2.65f)
        {
            randomX = 2.65f;
        }
        else if(randomX < -2.65f)
        {
            randomX = -2.65f;
        }

        randomY = Random.Range(this.transform.position.y - 1, this.transform.position.y + 1);

        if(randomY > 4.85f)
        {
            randomY = 4.85f;
        }
        else if(randomY < -3.9f)
        {
            randomY = -3.9f;
        }
        
        scatterPosition = new Vector2(randomX, randomY);

        yield return new WaitForSeconds(setStartAttractTime);

        // Pickup becomes possible only from this point, when the trigger is enabled together with
        // attraction.
        boxCollider2D.enabled = true;
        startAttract = true;

        yield return new WaitForSeconds(setDestroyTime);

        Destroy(this.gameObject);
    }

    void FixedUpdate()
    {
        // Any non-positive enemyTimer (0 before a run starts, -999 after game over or during a
        // transition) destroys the diamond.
        if(GameControl.enemyTimer > 0)
        {
            if(startAttract)
            {
                // Squared distances avoid a square root; once attracting is true, the range check
                // is skipped.
                if((player.transform.position - transform.position).sqrMagnitude <= setDistance * setDistance || attracting)
                {
                    attracting = true;
                    // The 0.02 factor matches the default fixed timestep, so at rate 1 attractTime
                    // reaches 1 after 50 steps (about one second), and Lerp then lands exactly on
                    // the player.
                    attractTime += setIncrementRateOneSecTime * 0.02f;

                    // Lerping from the current position with a growing t makes the pull speed up
                    // as it closes in.
                    transform.position = new Vector2(Mathf.Lerp(transform.position.x, player.transform.position.x, attractTime),
                                                     Mathf.Lerp(transform.position.y, player.transform.position.y, attractTime));
                }
            }	
            else if(motionTime <= 1)
            {
                // Inside FixedUpdate, Time.deltaTime is the fixed step, so motionTime passes 1
                // after about 2 seconds; with the default 1 second start delay, attraction takes
                // over first.
                motionTime += Time.deltaTime * 0.5f;
                
                transform.position = new Vector2(Mathf.Lerp(transform.position.x, scatterPosition.x, motionTime),
                                                 Mathf.Lerp(transform.position.y, scatterPosition.y, motionTime));
            }
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D obj)
    {
        if(obj.gameObject.tag == "Player")
        {
            // The purchase flag doubles the value before it is added and before quest progress
            // uses it, so 3 becomes 6.
            if(PlayerPrefs.GetInt("IAPItem_3") == 1)
            {
                diamond *= 2;
            }

            GameControl.getDiamond += diamond;

            QuestCheck_9();

            Instantiate(getDiamond, this.transform.position, Quaternion.identity);
            Instantiate(getParticle, obj.transform.position, Quaternion.identity);
            // Requests a sound effect through MusicControl's shared field.
            MusicControl.seCall = 5;
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Adds the collected amount to each of the two quest slots whose type is 9. Each slot shows
    /// its hint once, the first time progress reaches its target quantity; its Hint flag stops
    /// repeats.
    /// </summary>
    void QuestCheck_9()
    {
        if(PlayerPrefs.GetInt("Quest_1") == 9)
        {
            PlayerPrefs.SetInt("Quest_1_Progress", PlayerPrefs.GetInt("Quest_1_Progress") + diamond);

            if (PlayerPrefs.GetInt("Quest_1_Hint") == 0 && PlayerPrefs.GetInt("Quest_1_Progress") >= PlayerPrefs.GetInt("Quest_1_Quantity"))
            {
                PlayerPrefs.SetInt("Quest_1_Hint", 1);
                MusicControl.seCall = 17;
                Instantiate(Resources.Load<GameObject>("Particle/Hint/QuestHint02"), this.transform.position, Quaternion.identity);
            }
        }

        if (PlayerPrefs.GetInt("Quest_2") == 9)
        {
            PlayerPrefs.SetInt("Quest_2_Progress", PlayerPrefs.GetInt("Quest_2_Progress") + diamond);

            if (PlayerPrefs.GetInt("Quest_2_Hint") == 0 && PlayerPrefs.GetInt("Quest_2_Progress") >= PlayerPrefs.GetInt("Quest_2_Quantity"))
            {
                PlayerPrefs.SetInt("Quest_2_Hint", 1);
                MusicControl.seCall = 17;
                Instantiate(Resources.Load<GameObject>("Particle/Hint/QuestHint03"), this.transform.position, Quaternion.identity);
            }
        }
    }
}
