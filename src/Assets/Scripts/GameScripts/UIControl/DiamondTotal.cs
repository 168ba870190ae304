/*
 * Shows the saved diamond count, followed by GameControl.getDiamond in parentheses.
 */
using UnityEngine;

public class DiamondTotal : MonoBehaviour {

	private UILabel uiLabel;

	void Start () 
	{
		uiLabel = GetComponent<UILabel>();
		uiLabel.text = PlayerPrefs.GetInt("CurrentDiamond") + " (+" + GameControl.getDiamond + ")";
	}
}
