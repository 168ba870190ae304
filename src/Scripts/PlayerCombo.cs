/*
 * Tracks the player's combo count, which other scripts change through the static combo and
 * comboBreak fields. Each frame it times how long the combo has gone unchanged, drops it after a
 * timeout or a break, and updates the label and level effects. It also updates combo quest
 * progress whenever the count changes.
 */
using UnityEngine;

public class PlayerCombo : MonoBehaviour {
	public static int combo = 0;
	private int comboHighest;
	public static bool comboBreak;
	int comboTemp;
	/// <summary>
	/// Seconds since the combo last changed, kept at zero while there is no combo.
	/// </summary>
	float t;

	public UILabel uiCombo;
	public UIPlayTween digitalTween;

	public GameObject lv1, lv2, lv3;

	void Start () {
		combo = 0;
		comboBreak = false;
		comboHighest = 0;
	}
	
	void Update () {
		if (combo > 0)
			t += Time.deltaTime;
		else
			t = 0;

		// The combo is copied only just after the timer resets, so the timeout check can tell
		// whether it grew since then.
		if (t < 0.1f)
			comboTemp = combo;

		// With RuneZen 5, the combo ends after 4 seconds without a change.
		if (t >= 3 + PlayerPrefs.GetInt("RuneZen") * 0.2f) {
			if (combo == comboTemp)
				combo = 0;
			t = 0;
		}

		if (comboBreak) {
			comboBreak = false;
			if (PlayerPrefs.GetInt("RuneA") != 2) {
				combo = 0;
			} else {
				// With RuneA 2 and RuneZen 5, a break resets the combo only when the roll is 3.5
				// or more, so the combo survives about 35% of breaks.
				if (Random.Range(0f, 10f) >= PlayerPrefs.GetInt("RuneZen") * 0.7f) {
					combo = 0;
				}
			}
		}

		if (combo != comboTemp) {
			digitalTween.Play(true);
			t = 0;

			QuestCheck_10 ();

		}

		if (combo == 0) {
			uiCombo.gameObject.SetActive(false);
		} else {
			uiCombo.gameObject.SetActive(true);
			uiCombo.text = "" + combo;
		}

		// 15 to 49 shows lv1, 50 to 99 shows lv2, and 100 or more shows lv3.
		if (combo > 14 && combo <= 49) {
			lv1.SetActive(true);
			lv2.SetActive(false);
			lv3.SetActive(false);
		} else if (combo > 49 && combo <= 99) {
			lv1.SetActive(false);
			lv2.SetActive(true);
			lv3.SetActive(false);
		} else if (combo > 99) {
			lv1.SetActive(false);
			lv2.SetActive(false);
			lv3.SetActive(true);
		} else {
			uiCombo.color = Color.white;
			lv1.SetActive(false);
			lv2.SetActive(false);
			lv3.SetActive(false);
		}
		lv1.layer = 0;
		lv2.layer = 0;
		lv3.layer = 0;
	}

	void QuestCheck_10 () {
		// Only a new best for this session can raise quest progress.
		if (combo > comboHighest) {
			comboHighest = combo;

			// A quest slot whose id is 10 uses the best combo as its progress. The hint triggers
			// only once, when its flag is still 0.
			if (PlayerPrefs.GetInt("Quest_1") == 10 && comboHighest > PlayerPrefs.GetInt("Quest_1_Progress")) { 
				PlayerPrefs.SetInt ("Quest_1_Progress", comboHighest);
				if (PlayerPrefs.GetInt ("Quest_1_Hint") == 0 && PlayerPrefs.GetInt ("Quest_1_Progress") >= PlayerPrefs.GetInt ("Quest_1_Quantity")) {
					PlayerPrefs.SetInt ("Quest_1_Hint", 1);
					MusicControl.seCall = 17;
					Instantiate(Resources.Load<GameObject>("Particle/Hint/QuestHint02"), transform.position, Quaternion.identity);
				}
			}

			if (PlayerPrefs.GetInt("Quest_2") == 10 && comboHighest > PlayerPrefs.GetInt("Quest_2_Progress")) { 
				PlayerPrefs.SetInt ("Quest_2_Progress", comboHighest);
				if (PlayerPrefs.GetInt ("Quest_2_Hint") == 0 && PlayerPrefs.GetInt ("Quest_2_Progress") >= PlayerPrefs.GetInt ("Quest_2_Quantity")) {
					PlayerPrefs.SetInt ("Quest_2_Hint", 1);
					MusicControl.seCall = 17;
					Instantiate(Resources.Load<GameObject>("Particle/Hint/QuestHint03"), transform.position, Quaternion.identity);
				}
			}
		}
	}
}
