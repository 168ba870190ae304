/*
 * Shows a fill bar for crystal HP while slot A holds rune 3, and removes itself otherwise.
 */
using UnityEngine;

public class RuneLife : MonoBehaviour {

	private UISprite uiSprite;
	private float maxHP;
	private Object particleTemp;
	
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("RuneA") == 3) {
			uiSprite = GetComponent<UISprite>();
			uiSprite.enabled = true;
			
			// Each RuneLife level adds half a point, so level 4 gives 2. The fill is (crystalHP −
			// 1) / maxHP, so an HP of 2 shows half full.
			maxHP = PlayerPrefs.GetInt("RuneLife") * 0.5f;
			particleTemp = Instantiate(Resources.Load("Particle/RuneLife"), Vector2.zero, Quaternion.identity);
		}else {
			Destroy(gameObject);
		}
	}
	
	void Update () {
		uiSprite.fillAmount = (GameControl.crystalHP - 1) / maxHP;
		
		// The particle goes away once no HP above 1 remains, while the bar object stays until HP
		// reaches 999.
		if((GameControl.crystalHP - 1) <= 0) {
			Destroy(particleTemp);
		}
		if(GameControl.crystalHP >= 999) {
			Destroy(gameObject);
		}
	}
}
