/*
 * The label key depends on the multiplier, so a multiplier of 2 reads GameOverReward_Label_x2.
 */
using UnityEngine;

public class GameOverRewardLabel : MonoBehaviour {

	void Start () {
		GetComponent<UILabel>().text = LocalizationInit.TextData("GameOverReward_Label_x" + GameControl.randomGameOverReward_x);
	}
}
