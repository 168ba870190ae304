/*
 * Equip toggle for one rune in slot A or slot B. Every 0.1 s it colors the button blue if this
 * rune is equipped in its slot and red if owned but not equipped. While the rune's level is 0, it
 * turns dark red and disables clicks.
 */
using UnityEngine;

public class RuneSelect : MonoBehaviour {

	public UIRune uiRune;
	public bool isRuneA;
	private UISprite uiSprite;
	private BoxCollider2D buttonTri;
	
	void Start () {
		uiSprite = GetComponent<UISprite>();
		buttonTri = GetComponent<BoxCollider2D>();
		InvokeRepeating("Button", 0.0f, 0.1f);
	}
	
	void Button () {
		if(PlayerPrefs.GetInt(uiRune.runeName) >= 1) {
			if(isRuneA) {
				if(PlayerPrefs.GetInt("RuneA") == uiRune.runeNum) {
					uiSprite.color = new Color(0.2f, 0.6f, 1, 1);
				}else {
					uiSprite.color = new Color(1, 0.36f, 0.45f, 1);
				}
			}else {
				if(PlayerPrefs.GetInt("RuneB") == uiRune.runeNum) {
					uiSprite.color = new Color(0.2f, 0.6f, 1, 1);
				}else {
					uiSprite.color = new Color(1, 0.36f, 0.45f, 1);
				}
			}
			buttonTri.enabled = true;
		}else {
			uiSprite.color = new Color(0.47f, 0.15f, 0.15f, 1);
			buttonTri.enabled = false;
		}
	}
	
	void OnClick () {
		// Clicking an equipped rune clears the slot to 0, and clicking a different rune replaces
		// it, so each slot holds at most one rune.
		if(isRuneA) {
			if(PlayerPrefs.GetInt("RuneA") != uiRune.runeNum) {
				PlayerPrefs.SetInt("RuneA", uiRune.runeNum);
			}else {
				PlayerPrefs.SetInt("RuneA", 0);
			}
		}else {
			if(PlayerPrefs.GetInt("RuneB") != uiRune.runeNum) {
				PlayerPrefs.SetInt("RuneB", uiRune.runeNum);
			}else {
				PlayerPrefs.SetInt("RuneB", 0);
			}
		}
	}
}
