/*
 * Either shows the game-over reward on a label (isLabel 1 shows the base amount, 2 shows base
 * times multiplier) or, on click, adds the base amount to saved diamonds and closes the gift
 * panel.
 */
using UnityEngine;

public class GameOverReward : MonoBehaviour {

	public int isLabel;
	
	void Start () {
		if(isLabel == 1){
			GetComponent<UILabel>().text = "" + GameControl.randomGameOverReward;
		}else if(isLabel == 2){
			GetComponent<UILabel>().text = "" + GameControl.randomGameOverReward * GameControl.randomGameOverReward_x;
		}
	}
	
	void OnClick() {
		PlayerPrefs.SetInt("CurrentDiamond", PlayerPrefs.GetInt("CurrentDiamond") + GameControl.randomGameOverReward);
		Destroy(GameObject.Find("/UI Root/UI Select Gift(Clone)"));
	}
}
