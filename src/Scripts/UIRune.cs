/*
 * Holds one rune's data (PlayerPrefs key, slot number, description number) and keeps its upgrade
 * button in step every 0.1 s.
 */
using UnityEngine;

public class UIRune : MonoBehaviour {

	public string runeName;
	public int runeNum;
	public int labelNum;
	public UISprite uiButton;
	public BoxCollider2D uiButtonTri;
	
	void Start () {
		InvokeRepeating("Rune", 0.0f, 0.1f);
	}
	
	void Rune () {
		// This is the same rule as RuneLevelUp.OnClick: fewer than 10 levels and at least 350
		// diamonds. Stored levels above 10 are clamped back to 10.
		if(PlayerPrefs.GetInt(runeName) < 10 && PlayerPrefs.GetInt("CurrentDiamond") >= 350) {
			uiButtonTri.enabled = true;
			uiButton.color = new Color(1, 0.51f, 0, 1);
		}else {
			uiButtonTri.enabled = false;
			uiButton.color = new Color(0.55f, 0.27f, 0, 1);
			
			if(PlayerPrefs.GetInt(runeName) > 10) {
				PlayerPrefs.SetInt(runeName, 10);
			}
		}
	}
}
