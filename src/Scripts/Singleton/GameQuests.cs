/*
 * A clickable quest entry configured by questType: 0 is the main quest, and 1 and 2 are the timed
 * side quests. DisplayContent reads the quest state from PlayerPrefs, fills in the description,
 * progress and reward, and enables the BoxCollider2D only when the quest is complete. OnClick pays
 * the reward that DisplayContent last computed into CurrentDiamond, then resets a side quest or
 * advances the main quest. Side quests also poll GameControl's minute counters every 60 s, and
 * expire the quest once the counter is no longer positive.
 */
using UnityEngine;

public class GameQuests : MonoBehaviour
{
	public int questType;
    /*
     * 0. Main Quests
     * 1. Quest 1
     * 2. Quest 2
     */

    public UILabel labelContent;
	public UILabel labelTime;
	public UILabel labelAmount;
	public UILabel labelReward;
	/// <summary>
	/// reward is cached by DisplayContent and credited by OnClick, so DisplayContent must run
	/// before any click.
	/// </summary>
	private string stringQuest;
	private int reward;
	private int rewardMultiple;

	void Start ()
	{
		if (questType > 0)
		{
			// Only side quests have a countdown; the main quest is never timed.
			InvokeRepeating("DisplayTime", 0f, 60f);
		}
		DisplayContent();
	}

	void OnClick ()
	{
		// The reward is credited before any state is reset, using the amount from the last
		// DisplayContent call.
		PlayerPrefs.SetInt("CurrentDiamond", PlayerPrefs.GetInt("CurrentDiamond") + reward);
		if (questType > 0)
		{
			// Clearing the quest kind to 0 makes GuardianGuild spawn a non-active prefab for this
			// slot next time.
			PlayerPrefs.SetInt("Quest_" + questType, 0);
			PlayerPrefs.SetInt("Quest_" + questType + "_Quantity", 0);
			PlayerPrefs.SetInt("Quest_" + questType + "_Progress", 0);
			if (questType == 1)
			{
				PlayerPrefs.SetInt("Quest_1_Total", PlayerPrefs.GetInt("Quest_1_Total") + 1);
				PlayerPrefs.SetInt("Quest_1_Hint", 1);
				// The integer Random.Range gives a wait of 15 to 29 minutes.
				PlayerPrefs.SetInt("Quest_1_MinNeed", Random.Range(15, 30));
				GameControl.quest_1_timeup = false;
				GameControl.quest_1_TimeMin_doing = 0;
			}
			else
			{ 
				PlayerPrefs.SetInt("Quest_2_Total", PlayerPrefs.GetInt("Quest_2_Total") + 1);
				PlayerPrefs.SetInt("Quest_2_Hint", 1);
				// The integer Random.Range gives a wait of 15 to 19 minutes.
				PlayerPrefs.SetInt("Quest_2_MinNeed", Random.Range(15, 20));
				GameControl.quest_2_timeup = false;
				GameControl.quest_2_TimeMin_doing = 0;
			}
			GameControl.TimerSave();
			// Spawns the waiting placeholder for this slot at this entry's position.
			Instantiate(Resources.Load<GameObject>("Others/Quests/Quest" + questType + "Wait"), transform.position, Quaternion.identity);
		}
		else
		{
			PlayerPrefs.SetInt("MainQuest", PlayerPrefs.GetInt("MainQuest") + 1);
			PlayerPrefs.SetInt("MainQuest_Progress", 0);
			PlayerPrefs.SetInt("MainQuest_Hint", 0);
			GameControl.TimerSave();
			// Runs after the increment, so this entry now shows the next tier's description and
			// reward.
			DisplayContent();
			Instantiate(Resources.Load<GameObject>("Others/UI Certificate"), new Vector2(0f, 0f), Quaternion.identity);
			Instantiate(Resources.Load<GameObject>("Others/UI Get Certificate Particle"), new Vector2(0f, 0f), Quaternion.identity);
		}
	}

	void DisplayTime ()
	{
		if (questType == 1)
		{
			// The quest expires once the remaining-minutes counter reaches zero or below.
			if (GameControl.quest_1_TimeMin_doing > 0)
			{
				labelTime.text = GameControl.quest_1_TimeMin_doing + " m";
			}
			else
			{
				PlayerPrefs.SetInt("Quest_" + questType, 0);
				PlayerPrefs.SetInt("Quest_" + questType + "_Quantity", 0);
				PlayerPrefs.SetInt("Quest_" + questType + "_Progress", 0);
				PlayerPrefs.SetInt("Quest_1_Hint", 1);
				GameControl.quest_1_timeup = true;
				// Sets the next wait to 15 to 29 minutes and marks the slot as timed up.
				PlayerPrefs.SetInt("Quest_1_MinNeed", Random.Range(15, 30));
				GameControl.TimerSave();
				// Closes the whole quests window by its scene path instead of refreshing this
				// entry.
				Destroy(GameObject.Find("/UI Root/UI Store(Clone)/UI Quests(Clone)"));
			}
		}
		else
		{
			if (GameControl.quest_2_TimeMin_doing > 0)
			{
				labelTime.text = GameControl.quest_2_TimeMin_doing + " m";
			}
			else
			{
				PlayerPrefs.SetInt("Quest_" + questType, 0);
				PlayerPrefs.SetInt("Quest_" + questType + "_Quantity", 0);
				PlayerPrefs.SetInt("Quest_" + questType + "_Progress", 0);
				PlayerPrefs.SetInt("Quest_2_Hint", 1);
				GameControl.quest_2_timeup = true;
				// Here the new quest 2 wait is 10 to 19 minutes, while OnClick sets 15 to 19.
				PlayerPrefs.SetInt("Quest_2_MinNeed", Random.Range(10, 20));
				GameControl.TimerSave();
				Destroy(GameObject.Find("/UI Root/UI Store(Clone)/UI Quests(Clone)"));
			}
		}
	}

	void DisplayContent ()
	{
		if (questType > 0)
		{
			// Quest_N holds a quest kind from 1 to 10, which selects both the multiplier and the
			// description key. Any other value keeps the previous rewardMultiple, which starts at
			// 0.
			if (PlayerPrefs.GetInt("Quest_" + questType) == 1)
			{ 
				rewardMultiple = 3;
			}
			else if (PlayerPrefs.GetInt("Quest_" + questType) == 2)
			{
				rewardMultiple = 15;
			}
			else if (PlayerPrefs.GetInt("Quest_" + questType) == 3)
			{
				rewardMultiple = 10;
			}
			else if (PlayerPrefs.GetInt("Quest_" + questType) == 4)
			{
				rewardMultiple = 3;
			}
			else if (PlayerPrefs.GetInt("Quest_" + questType) == 5)
			{
				rewardMultiple = 15;
			}
			else if (PlayerPrefs.GetInt("Quest_" + questType) == 6)
			{
				rewardMultiple = 20;
			}
			else if (PlayerPrefs.GetInt("Quest_" + questType) == 7)
			{
				rewardMultiple = 30;
            }
			else if (PlayerPrefs.GetInt("Quest_" + questType) == 8)
			{
				rewardMultiple = 40;
            }
            else if (PlayerPrefs.GetInt("Quest_" + questType) == 9)
            {
                rewardMultiple = 2;
            }
            else if (PlayerPrefs.GetInt("Quest_" + questType) == 10)
			{
				rewardMultiple = 1;
			}
			stringQuest = LocalizationInit.TextData("Quest_Description_" + PlayerPrefs.GetInt("Quest_" + questType));
		}
		else
		{
			stringQuest = LocalizationInit.TextData("Quest_Description_Main_" + PlayerPrefs.GetInt("MainQuest"));
		}
		labelContent.text = stringQuest;
		if (questType > 0)
		{
			// For example, quantity 5, kind 2 (multiplier 15) and questType 2 give 5 × 15 × 2 =
			// 150.
			reward = PlayerPrefs.GetInt("Quest_" + questType + "_Quantity") * rewardMultiple * questType;
			labelReward.text = string.Empty + reward;
			// Progress 0 against quantity 0 also counts as completed.
			if (PlayerPrefs.GetInt("Quest_" + questType + "_Progress") >= PlayerPrefs.GetInt("Quest_" + questType + "_Quantity"))
			{
				labelAmount.text = "Completed";
				GetComponent<BoxCollider2D>().enabled = true;
				// The bright orange marks a claimable entry, and the dark brown in the other
				// branch marks an entry that is still locked.
				GetComponent<UISprite>().color = new Color(1f, 0.51f, 0f, 1f);
			}
			else
			{ 
				labelAmount.text = PlayerPrefs.GetInt("Quest_" + questType + "_Progress") + " / " + PlayerPrefs.GetInt("Quest_" + questType + "_Quantity");
				GetComponent<BoxCollider2D>().enabled = false;
				GetComponent<UISprite>().color = new Color(0.55f, 0.27f, 0f, 1f);
			}
		}
		else
		{
			// The main quest always needs exactly one step.
			labelAmount.text = PlayerPrefs.GetInt("MainQuest_Progress") + " / 1";
			// Tier 1 pays 500, tiers 2 to 4 pay 250 × tier (3 gives 750), and tier 5 pays 3000.
			// Tier 6 only changes the label.
			if (PlayerPrefs.GetInt("MainQuest") == 1)
			{
				reward = 500;
				labelReward.text = string.Empty + reward;
			}
			else if (PlayerPrefs.GetInt("MainQuest") > 1 && PlayerPrefs.GetInt("MainQuest") < 5)
			{
				reward = PlayerPrefs.GetInt("MainQuest") * 250;
				labelReward.text = string.Empty + reward;
			}
			else if (PlayerPrefs.GetInt("MainQuest") == 5)
			{
				reward = 3000;
				labelReward.text = string.Empty + reward;
			}
			else if (PlayerPrefs.GetInt("MainQuest") == 6)
			{
				labelReward.text = "????";
			}
			// Only a progress of exactly 1 makes the main quest claimable.
			if (PlayerPrefs.GetInt("MainQuest_Progress") == 1)
			{
				GetComponent<BoxCollider2D>().enabled = true;
				GetComponent<UISprite>().color = new Color(1f, 0.51f, 0f, 1f);
			}
			else
			{
				GetComponent<BoxCollider2D>().enabled = false;
				GetComponent<UISprite>().color = new Color(0.55f, 0.27f, 0f, 1f);
			}
		}
		
	}
}
