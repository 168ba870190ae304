/*
 * Starts a quest chosen by questType: type 0 sets MainQuest to 1 and opens its screen, type 1
 * rolls a quest and opens its screen, type 2 plays a rewarded ad and rolls only when it finishes.
 * QuestCreat clears the saved slot, draws a quest id and quantity from ranges that widen with the
 * saved MainQuest stage, then saves them and the slot's GameControl timer. Type 2 polls every half
 * second to enable the button only when its timer is up and an ad is ready.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class UnlockChange : MonoBehaviour
{
    public int questType;

    private UISprite uiSprite;
    private BoxCollider2D buttonTrigger;
    public GameObject ready;
    public GameObject loading;

    /// <summary>
    /// questLevel starts at 1 and only QuestCreat raises it; the MainQuest 1-or-below branch leaves
    /// it unchanged, so it keeps any earlier value on this instance.
    /// </summary>
    private int randomQuest;
    private float quantity;
    private float questLevel = 1;

    private void Start()
    {
        if (questType == 2)
        {
            uiSprite = GetComponent<UISprite>();
            buttonTrigger = GetComponent<BoxCollider2D>();
            InvokeRepeating("Check", 0f,0.5f);
        }
    }

    private void Check()
    {
        if (GameControl.quest_2_timeup == true && Advertisement.IsReady() == true)
        {
            loading.SetActive(false);
            ready.SetActive(true);
            uiSprite.color = new Color(0.570791f, 0.3235294f, 1f, 1f);
            buttonTrigger.enabled = true;
        }
        else
        {
            loading.SetActive(true);
            ready.SetActive(false);
            uiSprite.color = new Color(0.2988679f, 0.1618188f, 0.5367647f, 1f);
            buttonTrigger.enabled = false;
        }
    }

    private void OnClick()
    {
        if (questType == 0)
        {
            PlayerPrefs.SetInt("MainQuest", 1);
            GameControl.TimerSave();
            Instantiate(Resources.Load<GameObject>("Others/Quests/MainQuest"), transform.position, Quaternion.identity);
        }
        else if (questType == 1)
        {
            QuestCreat();
            Instantiate(Resources.Load<GameObject>("Others/Quests/Quest1"), transform.position, Quaternion.identity);
        }
        else if (questType == 2)
        {
            // Stops the Check polling before the ad plays, so the button state isn't changed while
            // it runs.
            CancelInvoke();
            ShowOptions option = new ShowOptions();
            option.resultCallback = HandleShowResult;
            Advertisement.Show("rewardedVideo_3", option);
        }
    }

    /// <summary>
    /// Called by Unity Ads with the outcome; only Finished grants the quest, but every outcome
    /// schedules Refresh.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Video completed.");
                QuestCreat();
                MusicControl.seCall = 15;
                break;
            case ShowResult.Skipped:
                Debug.LogWarning("Video was skipped.");
                break;
            case ShowResult.Failed:
                Debug.LogError("Video failed to show.");
                break;
        }

        StartCoroutine(Refresh());
    }

    private IEnumerator Refresh()
    {
        // If ChangePanel still has buttonDown 2, its next poll sees the destroyed quests panel as
        // null and builds a fresh one.
        yield return new WaitForSeconds(0.25f);
        Destroy(GameObject.Find("/UI Root/UI Store(Clone)/UI Quests(Clone)"));
    }

    private void QuestCreat()
    {
        // Zeroes all four keys for this slot before rolling, so quantity, progress and hint values
        // from the last quest don't carry over.
        PlayerPrefs.SetInt("Quest_" + questType, 0);
        PlayerPrefs.SetInt("Quest_" + questType + "_Quantity", 0);
        PlayerPrefs.SetInt("Quest_" + questType + "_Progress", 0);
        PlayerPrefs.SetInt("Quest_" + questType + "_Hint", 0);

        if(PlayerPrefs.GetInt("MainQuest") <= 1)
        {
            // Random.Range with ints excludes the maximum: here 0 to 3 gives a 3 in 4 chance of
            // quest 1, 2 or 3, otherwise 9 or 10.
            if (Random.Range(0, 4) <= 2)                       
                randomQuest = Random.Range(1, 4);
            else                                                
                randomQuest = Random.Range(9, 11);
        }
        else if (PlayerPrefs.GetInt("MainQuest") == 2)
        {
            if (Random.Range(0, 4) <= 2)                       
                randomQuest = Random.Range(1, 5);
            else                                                
                randomQuest = Random.Range(9, 11);

            questLevel = 1.5f;
        }
        else if (PlayerPrefs.GetInt("MainQuest") == 3)
        {
            if (Random.Range(0, 5) <= 3)                       
                randomQuest = Random.Range(1, 7);
            else                                               
                randomQuest = Random.Range(9, 11);

            questLevel = 2;
        }
        else if (PlayerPrefs.GetInt("MainQuest") == 4)
        {
            if (Random.Range(0, 5) <= 3)                        
                randomQuest = Random.Range(1, 8);
            else                                               
                randomQuest = Random.Range(9, 11);

            questLevel = 3;
        }
        else if (PlayerPrefs.GetInt("MainQuest") == 5)
        {
            // From stage 5 on, all ids 1 to 10 are equally likely.
            randomQuest = Random.Range(1, 11);
            questLevel = 4;
        }
        else if (PlayerPrefs.GetInt("MainQuest") > 5)
        {
            randomQuest = Random.Range(1, 11);
            questLevel = 5;
        }

        // Float ranges include both ends and scale with questLevel, e.g. quest 1 at level 2 draws
        // from 10 to 40 and a roll of 27.8 saves as 27; ids 6 to 8 use fixed integer ranges with
        // the upper value excluded.
        if (randomQuest == 1)
            quantity = Random.Range(10f, 20f * questLevel);
        else if (randomQuest == 2)
            quantity = Random.Range(3f, 5f * questLevel);
        else if (randomQuest == 3)
            quantity = Random.Range(4f, 7f * questLevel);
        else if (randomQuest == 4)
            quantity = Random.Range(10f, 25f * questLevel);
        else if (randomQuest == 5)
            quantity = Random.Range(4f, 10f * questLevel * 0.5f);
        else if (randomQuest == 6)
            quantity = Random.Range(4, 15);
        else if (randomQuest == 7)
            quantity = Random.Range(4, 12);
        else if (randomQuest == 8)
            quantity = Random.Range(4, 10);
        else if (randomQuest == 9)
            quantity = Random.Range(20f, 40f * questLevel);
        else if (randomQuest == 10)
            quantity = Random.Range(50f, 80f * questLevel);

        PlayerPrefs.SetInt("Quest_" + questType, randomQuest);
        PlayerPrefs.SetInt("Quest_" + questType + "_Quantity", (int)quantity);

        // Only types 1 and 2 reach here, so any type other than 1 writes the second quest's timer;
        // both paths then save timers through GameControl.
        if (questType == 1)
            GameControl.quest_1_TimeMin_doing = 30;
        else
            GameControl.quest_2_TimeMin_doing = 45;

        GameControl.TimerSave();
    }
}
