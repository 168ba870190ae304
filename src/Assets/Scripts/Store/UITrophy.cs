/*
 * Shows the selected guardian's stored score and activates as many trophy objects as its
 * PlayerTrophy_N count, from 1 to 4. The guardian number comes from UIGuardian.select in the store
 * panel.
 */
using UnityEngine;

public class UITrophy : MonoBehaviour {

    private UIGuardian uiGuardian;
    public UILabel labelScore;
    public GameObject trophy_1;
    public GameObject trophy_2;
    public GameObject trophy_3;
    public GameObject trophy_4;

	void Start () {
        uiGuardian = GameObject.Find("/UI Root/UI Store(Clone)/UI Guardian(Clone)").GetComponent<UIGuardian>();
		labelScore.text = string.Empty + PlayerPrefs.GetInt ("Score_" + uiGuardian.select);
		// A count of 0, or any value outside 1 to 4, leaves all four trophies as they are.
		if(PlayerPrefs.GetInt("PlayerTrophy_"+uiGuardian.select) == 1){
			trophy_1.SetActive(true);
		}else if(PlayerPrefs.GetInt("PlayerTrophy_"+uiGuardian.select) == 2){
			trophy_1.SetActive(true);
			trophy_2.SetActive(true);
		}else if(PlayerPrefs.GetInt("PlayerTrophy_"+uiGuardian.select) == 3){
			trophy_1.SetActive(true);
			trophy_2.SetActive(true);
			trophy_3.SetActive(true);
		}else if(PlayerPrefs.GetInt("PlayerTrophy_"+uiGuardian.select) == 4){
			trophy_1.SetActive(true);
			trophy_2.SetActive(true);
			trophy_3.SetActive(true);
			trophy_4.SetActive(true);
		}
	}
}
