/*
 * A rune list entry. Title instances highlight their parent sprite every 0.1 s while their rune is
 * the one shown in detail. Any instance, when clicked, asks UIRuneDesControl to show its rune's
 * labelNum.
 */
using UnityEngine;

public class UIRuneDes : MonoBehaviour {

	public UIRune uiRune;
	private UIRuneDesControl uiRuneDesControl;
	public bool isTitle;
	private UISprite uiSprite;
	
	// Use this for initialization
	void Start () {
		if(isTitle) {
			uiRuneDesControl = GameObject.Find("/UI Root/UI Store(Clone)/UI Rune(Clone)").GetComponent<UIRuneDesControl>();
			uiSprite = GetComponentInParent<UISprite>();
			InvokeRepeating("TitleHighlight", 0.1f, 0.1f);
		}
	}
	
	void TitleHighlight () {
		if(uiRune.labelNum == uiRuneDesControl.labelNumTemp) {
			uiSprite.color = new Color(1, 1, 0.44f, 1);
		}else {
			uiSprite.color = new Color(1, 1, 1, 1);
		}
	}
	
	void OnClick() {
		// Non-title instances skip the lookup in Start, so it happens on their first click.
		if(uiRuneDesControl == null) {
			uiRuneDesControl = GameObject.Find("/UI Root/UI Store(Clone)/UI Rune(Clone)/").GetComponent<UIRuneDesControl>();
		}
		uiRuneDesControl.labelChange = uiRune.labelNum;
	}
}
