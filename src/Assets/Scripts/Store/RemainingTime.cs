/*
 * Each second, shows the stored GiftMinNeed minus GameControl.giftTimeMin as minutes on this
 * object's label.
 */
using UnityEngine;

public class RemainingTime : MonoBehaviour {

    private UILabel uiLabel;

	void Start () {
        uiLabel = GetComponent<UILabel>();
        InvokeRepeating("Display", 0, 1);
	}

    private void Display () {
        uiLabel.text = PlayerPrefs.GetInt("GiftMinNeed") - GameControl.giftTimeMin + " min";
    }
}
