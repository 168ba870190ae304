/*
 * Every 60 s, sets the label to localized loading text and closes the quests window once the
 * required minutes are used up.
 */
using UnityEngine;

public class DisplayTime : MonoBehaviour
{
	private UILabel label;
	private int surplus;

	void Start ()
	{
		label = GetComponent<UILabel>();
		InvokeRepeating("Display", 0f, 60f);
	}

	void Display ()
	{
		label.text = LocalizationInit.TextData("Quest_Loading");
		// For example, a need of 20 with 20 minutes counted gives 0, which closes the window.
		surplus = PlayerPrefs.GetInt("Quest_1_MinNeed") - GameControl.quest_1_TimeMin;
		if (surplus <= 0)
		{
			Destroy(GameObject.Find("/UI Root/UI Store(Clone)/UI Quests(Clone)"));
		}
	}
}
