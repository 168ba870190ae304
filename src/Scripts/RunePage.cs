/*
 * Shows the rune equipped in slot A (page 1) or slot B (page 2), and switches between rune pages.
 * In the store (isGame false) it repaints every 0.1 s and acts as a page tab. In game it positions
 * the icon once, either beside the other slot's icon or centered if that slot is empty, then draws
 * it once.
 */
using UnityEngine;

public class RunePage : MonoBehaviour {

	public UISprite uiButtonLeft;
	public UISprite uiButtonRight;
	public UISprite uiSprite;
	public int page;
	public bool isGame;
	public GameObject page01;
	public GameObject page02;
	
	void Start () {
		if(!isGame) {
			// Repeated polling picks up slot changes made by RuneSelect while the store is open.
			InvokeRepeating("Display", 0.0f, 0.1f);
			uiButtonLeft.color = new Color(0.2f, 0.6f, 1, 1);
			uiButtonRight.color = new Color(1, 0.36f, 0.45f, 1);
		}else {
			if(page == 1) {
				// Slot A moves left to 275 when slot B is also shown, and otherwise sits centered
				// at 340. Slot B moves right to 390 when slot A is shown.
				if(PlayerPrefs.GetInt("RuneB") != 0) {
					transform.localPosition = new Vector2(275, -675);
				}else {
					transform.localPosition = new Vector2(340, -675);
				}
			}else {
				if(PlayerPrefs.GetInt("RuneA") != 0) {
					transform.localPosition = new Vector2(390, -675);
				}else {
					transform.localPosition = new Vector2(340, -675);
				}
			}
			
			Display();
		}
	}
	
	void Display () {
		if(page == 1) {
			if(!isGame) {
				// An empty slot shows a placeholder sprite in the store but removes the icon in
				// game.
				if(PlayerPrefs.GetInt("RuneA") == 0) {
					uiSprite.spriteName = "passive";
				}
			}else {
				if(PlayerPrefs.GetInt("RuneA") == 0) {
					Destroy(gameObject);
				}else {
					uiSprite.enabled = true;
				}
			}
			
			// Slot A values 1 to 6 name its sprites. Any other value leaves the sprite unchanged.
			if(PlayerPrefs.GetInt("RuneA") == 1) {
				uiSprite.spriteName = "magnet";				
			}else if(PlayerPrefs.GetInt("RuneA") == 2) {
				uiSprite.spriteName = "zen";	
			}else if(PlayerPrefs.GetInt("RuneA") == 3) {
				uiSprite.spriteName = "life";	
			}else if(PlayerPrefs.GetInt("RuneA") == 4) {
				uiSprite.spriteName = "power";	
			}else if(PlayerPrefs.GetInt("RuneA") == 5) {
				uiSprite.spriteName = "speed";
			}else if(PlayerPrefs.GetInt("RuneA") == 6) {
				uiSprite.spriteName = "luck";
			}
		}else {
			if(!isGame) {
				if(PlayerPrefs.GetInt("RuneB") == 0) {
					uiSprite.spriteName = "trigger";
				}
			}else {
				if(PlayerPrefs.GetInt("RuneB") == 0) {
					Destroy(gameObject);
				}else {
					uiSprite.enabled = true;
				}
			}
			
			// Slot B uses values 1 to 5 in the same way.
			if(PlayerPrefs.GetInt("RuneB") == 1) {
				uiSprite.spriteName = "laser";				
			}else if(PlayerPrefs.GetInt("RuneB") == 2) {
				uiSprite.spriteName = "electric";	
			}else if(PlayerPrefs.GetInt("RuneB") == 3) {
				uiSprite.spriteName = "sword";
			}else if(PlayerPrefs.GetInt("RuneB") == 4) {
				uiSprite.spriteName = "shield";
			}else if(PlayerPrefs.GetInt("RuneB") == 5) {
				uiSprite.spriteName = "shockwave";
			}
		}
	}
	
	void OnClick() {
		// Blue marks the open page's tab and red the other tab.
		if(page == 1) {
			page01.SetActive(true);
			page02.SetActive(false);
			uiButtonLeft.color = new Color(0.2f, 0.6f, 1, 1);
			uiButtonRight.color = new Color(1, 0.36f, 0.45f, 1);
		}else if(page == 2) {
			page01.SetActive(false);
			page02.SetActive(true);
			uiButtonRight.color = new Color(0.2f, 0.6f, 1, 1);
			uiButtonLeft.color = new Color(1, 0.36f, 0.45f, 1);
		}
	}
}
