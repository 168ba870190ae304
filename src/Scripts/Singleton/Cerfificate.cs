/*
 * A UI element whose behaviour is chosen by displayMode: mode 0 reacts to clicks, and modes 1 to 5
 * each write one label text or sprite colour once in Start from saved PlayerPrefs values. Nothing
 * refreshes after Start, so the shown value is whatever was saved when the object was created.
 */
using UnityEngine;

public class Cerfificate : MonoBehaviour
{
	/// <summary>
	/// Set in the inspector; the block comment below lists each mode and what it shows.
	/// </summary>
	public int displayMode; 
	/*
	 * 0. Click
	 * 1. Level
	 * 2. Level Color
	 * 3. Quest MainQuest - 1
	 * 4. Quest_1_Total
	 * 5. Quest_2_Total
	 */
    private UILabel uiLabel;
    private UISprite uiSprite;

    void OnClick ()
	{
		// Clicks do nothing in any mode other than 0.
		if (displayMode == 0)
		{
			// A missing key reads as 0, so MainQuest values 0 and 1 both spawn the uncertificated
			// prefab.
			if (PlayerPrefs.GetInt("MainQuest") > 1)
			{
                Instantiate(Resources.Load<GameObject>("Others/UI Certificate"), transform.position, Quaternion.identity);
			}
			else
			{
				Instantiate(Resources.Load<GameObject>("Others/UI Uncertificated"), transform.position, Quaternion.identity);
			}
		}
    }

	void Start ()
	{
		if (displayMode == 1)
		{
			uiLabel = GetComponent<UILabel>();
			// MainQuest values 2 to 6 map to D through S; any other value leaves the label's text
			// unchanged.
			if (PlayerPrefs.GetInt("MainQuest") == 2)
			{
				uiLabel.text = "D-Level";
			}
			else if (PlayerPrefs.GetInt("MainQuest") == 3)
			{
				uiLabel.text = "C-Level";
			}
			else if (PlayerPrefs.GetInt("MainQuest") == 4)
			{
				uiLabel.text = "B-Level";
			}
			else if (PlayerPrefs.GetInt("MainQuest") == 5)
			{
				uiLabel.text = "A-Level";
			}
			else if (PlayerPrefs.GetInt("MainQuest") == 6)
			{
				uiLabel.text = "S-Level";
			}
		}
		else if (displayMode == 2)
		{
			uiSprite = GetComponent<UISprite>();
			// Uses the same 2 to 6 mapping as mode 1; other values keep the sprite's existing
			// colour.
			if (PlayerPrefs.GetInt("MainQuest") == 2)
			{
				uiSprite.color = new Color(0.917f, 0.486f, 0.431f, 1f); // D-Level: Red_Brick
			}
			else if (PlayerPrefs.GetInt("MainQuest") == 3)
			{
				uiSprite.color = new Color(0.8f, 0.8f, 0.8f, 1f); // C-Level: Silver
			}
			else if (PlayerPrefs.GetInt("MainQuest") == 4)
			{
				uiSprite.color = new Color(1f, 1f, 0.2f, 1f); // B-Level: Gold
			}
			else if (PlayerPrefs.GetInt("MainQuest") == 5)
			{
				uiSprite.color = new Color(0f, 1f, 1f, 1f); // A-Level: Cyan
			}
			else if (PlayerPrefs.GetInt("MainQuest") == 6)
			{
				uiSprite.color = new Color(0f, 0f, 0f, 1f); // S-Level
			}
		}
		else if (displayMode == 3)
		{
			uiLabel = GetComponent<UILabel>();
			// Shows the tier minus one, e.g. a stored 4 shows "3" and a missing key shows "-1".
			uiLabel.text = (PlayerPrefs.GetInt("MainQuest") - 1).ToString();
		}
		else if (displayMode == 4)
		{
			uiLabel = GetComponent<UILabel>();
			uiLabel.text = PlayerPrefs.GetInt("Quest_1_Total").ToString();
		}
		else if (displayMode == 5)
		{
			uiLabel = GetComponent<UILabel>();
			uiLabel.text = PlayerPrefs.GetInt("Quest_2_Total").ToString();
		}
    }
}
