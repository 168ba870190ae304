/*
 * Relays rune selections. A nonzero labelChange is drawn by RuneDetail and kept in labelNumTemp
 * for RuneLevelUp and UIRuneDes, then reset to 0 so it runs once.
 */
using UnityEngine;

public class UIRuneDesControl : MonoBehaviour {
	public int labelChange;
	public int labelNumTemp;
	private RuneDetail runeDetail;

	void Start () {
		runeDetail = GameObject.Find("/UI Root/UI Store(Clone)/UI Rune(Clone)/panel/Detail").GetComponent<RuneDetail>();
	}
	
	void Update () {
		if(labelChange != 0) {
			runeDetail.Display(labelChange);
			labelNumTemp = labelChange;
			labelChange = 0;
		}
	}
}
