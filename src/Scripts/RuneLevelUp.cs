/*
 * Confirmation panel for buying one rune level. Start waits 0.2 s, then reads the selected rune
 * number from UIRuneDesControl.labelNumTemp, finds that rune's UIRune by a fixed hierarchy path,
 * and sets the panel text. OnClick spends 350 diamonds for one level, up to 10, saves, and sets
 * labelChange so the detail view redraws. The panel destroys itself whether or not the purchase
 * happened.
 */
using UnityEngine;
using System.Collections;

public class RuneLevelUp : MonoBehaviour {

	private UIRune uiRune;
	private UIRuneDesControl uiRuneDesControl;
	public GameObject uiCheckPanel;
	public UILabel label;
	private string achievementID;
	
	// Use this for initialization
	IEnumerator Start () {
		// The control is found by absolute path, so this panel works only while the store's rune
		// screen exists.
		uiRuneDesControl = GameObject.Find("/UI Root/UI Store(Clone)/UI Rune(Clone)").GetComponent<UIRuneDesControl>();
		
		yield return new WaitForSeconds(0.2f);
		// Numbers 1 to 11 each map to one rune object. Only 1 to 5 also set an achievement id.
		if(uiRuneDesControl.labelNumTemp == 1) {
			uiRune = GameObject.Find("/UI Root/UI Store(Clone)/UI Rune(Clone)/panel/Alpha/Page_1/UIWrap Content/Page_1/Magnet").GetComponent<UIRune>();
			achievementID = "ACHIEVEMENT_ID_MAGNET";
		}
		if(uiRuneDesControl.labelNumTemp == 2) {
			uiRune = GameObject.Find("/UI Root/UI Store(Clone)/UI Rune(Clone)/panel/Alpha/Page_2/UIWrap Content/Page_1/Laser").GetComponent<UIRune>();
			achievementID = "ACHIEVEMENT_ID_LASER";
		}
		if(uiRuneDesControl.labelNumTemp == 3) {
			uiRune = GameObject.Find("/UI Root/UI Store(Clone)/UI Rune(Clone)/panel/Alpha/Page_2/UIWrap Content/Page_1/Electric").GetComponent<UIRune>();
			achievementID = "ACHIEVEMENT_ID_ELECTRIC";
		}
		if(uiRuneDesControl.labelNumTemp == 4) {
			uiRune = GameObject.Find("/UI Root/UI Store(Clone)/UI Rune(Clone)/panel/Alpha/Page_2/UIWrap Content/Page_1/Sword").GetComponent<UIRune>();
			achievementID = "ACHIEVEMENT_ID_SWORD";
		}
		if(uiRuneDesControl.labelNumTemp == 5) {
			uiRune = GameObject.Find("/UI Root/UI Store(Clone)/UI Rune(Clone)/panel/Alpha/Page_2/UIWrap Content/Page_1/Shield").GetComponent<UIRune>();
			achievementID = "ACHIEVEMENT_ID_SHIELD";
		}
		if(uiRuneDesControl.labelNumTemp == 6) {
			uiRune = GameObject.Find("/UI Root/UI Store(Clone)/UI Rune(Clone)/panel/Alpha/Page_1/UIWrap Content/Page_1/Zen").GetComponent<UIRune>();
		}
		if(uiRuneDesControl.labelNumTemp == 7) {
			uiRune = GameObject.Find("/UI Root/UI Store(Clone)/UI Rune(Clone)/panel/Alpha/Page_1/UIWrap Content/Page_1/Life").GetComponent<UIRune>();
		}
		if(uiRuneDesControl.labelNumTemp == 8) {
			uiRune = GameObject.Find("/UI Root/UI Store(Clone)/UI Rune(Clone)/panel/Alpha/Page_1/UIWrap Content/Page_1/Power").GetComponent<UIRune>();
		}
		if(uiRuneDesControl.labelNumTemp == 9) {
			uiRune = GameObject.Find("/UI Root/UI Store(Clone)/UI Rune(Clone)/panel/Alpha/Page_1/UIWrap Content/Page_1/Speed").GetComponent<UIRune>();
		}
		if(uiRuneDesControl.labelNumTemp == 10) {
			uiRune = GameObject.Find("/UI Root/UI Store(Clone)/UI Rune(Clone)/panel/Alpha/Page_1/UIWrap Content/Page_1/Luck").GetComponent<UIRune>();
		}
		if(uiRuneDesControl.labelNumTemp == 11) {
			uiRune = GameObject.Find("/UI Root/UI Store(Clone)/UI Rune(Clone)/panel/Alpha/Page_2/UIWrap Content/Page_1/Shockwave").GetComponent<UIRune>();
		}
		
		// A level of 0 means the rune is not owned yet.
		if(PlayerPrefs.GetInt(uiRune.runeName) == 0) {
			label.text = LocalizationInit.TextData("Rune_Unlock_Lv0");
		}else {
			// && binds before ||, so 2 to 5 and 11 get the common text. 1 and 6 to 10 get their
			// own description; for example, 7 reads Rune_Description_lock_7.
			if(uiRuneDesControl.labelNumTemp > 1 && uiRuneDesControl.labelNumTemp < 6 || uiRuneDesControl.labelNumTemp == 11) {
				label.text = LocalizationInit.TextData("Rune_Unlock_Common");
			}else {
				label.text = LocalizationInit.TextData("Rune_Description_lock_" + uiRuneDesControl.labelNumTemp);
			}
		}
	}
	
	void OnClick() {
		// These limits match UIRune.Rune, which disables the button outside them. For example,
		// level 9 with 400 diamonds buys level 10 and leaves 50.
		if(PlayerPrefs.GetInt("CurrentDiamond") >= 350 && PlayerPrefs.GetInt(uiRune.runeName) < 10) {
			PlayerPrefs.SetInt("CurrentDiamond", PlayerPrefs.GetInt("CurrentDiamond") - 350);
			PlayerPrefs.SetInt(uiRune.runeName, PlayerPrefs.GetInt(uiRune.runeName) + 1);
			
			Debug.Log(uiRune.runeName + " 紀錄為 " + PlayerPrefs.GetInt(uiRune.runeName));
			PlayerPrefs.Save();
			GameControl.TimerSave();
			GPSManager.Instance.SaveToCloud();
			// Reaching level 10 unlocks this rune's achievement.
			if(PlayerPrefs.GetInt(uiRune.runeName) > 9){
				GPSManager.Instance.UnlockAchievement(achievementID);
			}
			// Setting labelChange makes UIRuneDesControl.Update redraw the detail for the same
			// rune.
			uiRuneDesControl.labelChange = uiRuneDesControl.labelNumTemp;
			Destroy(uiCheckPanel);
		}else {
			Destroy(uiCheckPanel);
		}
	}
}
