/*
 * Builds the quest board by spawning one prefab per quest slot at this position, choosing an
 * active, unlock or waiting variant from saved state and GameControl flags.
 */
using UnityEngine;

public class GuardianGuild : MonoBehaviour
{
	void Start ()
	{
		// A MainQuest value of 0, or a missing key, gives the unlock prefab.
		if (PlayerPrefs.GetInt("MainQuest") > 0)
		{
			Instantiate(Resources.Load<GameObject>("Others/Quests/MainQuest"), transform.position, Quaternion.identity);
		}
		else
		{
			Instantiate(Resources.Load<GameObject>("Others/Quests/MainQuestUnlock"), transform.position, Quaternion.identity);
		}
		// Quest 1 has three states: an active quest kind above 0, a timed-up slot that can be
		// unlocked, or a slot still waiting.
		if (PlayerPrefs.GetInt("Quest_1") > 0)
		{
			Instantiate(Resources.Load<GameObject>("Others/Quests/Quest1"), transform.position, Quaternion.identity);
		}
		else if (GameControl.quest_1_timeup)
		{
			Instantiate(Resources.Load<GameObject>("Others/Quests/Quest1Unlock"), transform.position, Quaternion.identity);
		}
		else
		{
			Instantiate(Resources.Load<GameObject>("Others/Quests/Quest1Wait"), transform.position, Quaternion.identity);
		}
		// Quest 2 has no waiting state here, so it shows either the active prefab or the unlock
		// prefab.
		if (PlayerPrefs.GetInt("Quest_2") > 0)
		{
			Instantiate(Resources.Load<GameObject>("Others/Quests/Quest2"), transform.position, Quaternion.identity);
		}
		else
		{
			Instantiate(Resources.Load<GameObject>("Others/Quests/Quest2Unlock"), transform.position, Quaternion.identity);
		}
	}
}
