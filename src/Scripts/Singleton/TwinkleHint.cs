/*
 * At start, flashes the attached TweenColor when any quest is ready to claim, and shows the
 * newQuest marker when quest 1 has timed up or the main quest has not begun.
 */
using UnityEngine;

public class TwinkleHint : MonoBehaviour
{
	[SerializeField]
	private GameObject newQuest;

	void Start ()
	{
		// The non-zero progress checks stop an empty side quest, with 0 against 0, from counting
		// as ready here.
		if (PlayerPrefs.GetInt("MainQuest_Progress") >= 1 || 
			((PlayerPrefs.GetInt("Quest_1_Progress") != 0 && PlayerPrefs.GetInt("Quest_1_Progress") >= PlayerPrefs.GetInt("Quest_1_Quantity"))) ||
			((PlayerPrefs.GetInt("Quest_2_Progress") != 0 && PlayerPrefs.GetInt("Quest_2_Progress") >= PlayerPrefs.GetInt("Quest_2_Quantity"))))
		{
			GetComponent<TweenColor>().enabled = true;
		}
		// Quest 1 counts as new only after it times up and its minute counter is exactly 0.
		if ((GameControl.quest_1_timeup && GameControl.quest_1_TimeMin_doing == 0) || PlayerPrefs.GetInt("MainQuest") == 0)
		{
			newQuest.SetActive(true);
		}
	}
}
