/*
 * Each instance plays one of two roles. As an item tab, it highlights yellow when it matches
 * UIDiamond.select and sends its num when clicked. As a buy button, it maps num 1 to 6 to a
 * product id passed to UnityIAP.
 */
using UnityEngine;

public class UIDiamondButton : MonoBehaviour {

	private UnityIAP unityIAP;
	public UIDiamond uiDiamond;
	public int num;
	public bool isBuyButton;
	private BoxCollider2D buttonTri;
	private UISprite uiSprite;
	public GameObject buyButton;
	public GameObject selectButton;

	void Start () {
		if(unityIAP == null) {
			unityIAP = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<UnityIAP>();
		}
		
		if(!isBuyButton) {
			uiSprite = GetComponentInParent<UISprite>();
			InvokeRepeating("Display", 0.0f, 0.1f);
		}
		
		if(isBuyButton) {
			uiSprite = GetComponentInParent<UISprite>();
			buttonTri = GetComponent<BoxCollider2D>();
			
			// Items 1 to 3 are one-time purchases. Once owned, the buy button is swapped for the
			// select button, its collider is disabled, and this component removes itself so clicks
			// stop. Items 4 to 6 always stay buyable.
			if(num <= 3 && PlayerPrefs.GetInt("IAPItem_" + num) == 1) {
				buyButton.SetActive(false);
				selectButton.SetActive(true);
				uiSprite.color = new Color(0.2f, 0.6f, 1, 1);
				buttonTri.enabled = false;
				Destroy(GetComponent("UIDiamondButton"));
			}
		}
	}

	void OnClick() {
		if(isBuyButton) {
			if(num == 1) {
				unityIAP.BuyProduct("no_ads");
			}else if(num == 2) {
				unityIAP.BuyProduct("souls_pack");
			}else if(num == 3) {
				unityIAP.BuyProduct("double_diamond");
			}else if(num == 4) {
				unityIAP.BuyProduct("diamond_pack_1");
			}else if(num == 5) {
				unityIAP.BuyProduct("diamond_pack_2");
			}else if(num == 6) {
				unityIAP.BuyProduct("diamond_pack_3");
			}
		}else {
			uiDiamond.labelChange = num;
		}
	}
	
	void Display () {
		if(num == uiDiamond.select) {
			uiSprite.color = new Color(1, 1, 0.44f, 1);
		}else {
			uiSprite.color = new Color(1, 1, 1, 1);
		}
	}
}
