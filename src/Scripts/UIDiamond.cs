/*
 * Holds the diamond store's description text.
 */
using UnityEngine;

public class UIDiamond : MonoBehaviour {

	public int labelChange;
	public int select;
	public UILabel label;
	
	//Start在建立後觸發，且觸發之前會先觸發Awake
	void Start(){
		label.text = LocalizationInit.TextData("Store_Description_Main");
	}
	
	void Update () {
		// labelChange acts as a one-shot request: a nonzero value shows that item's text and
		// becomes select, then resets to 0.
		if(labelChange != 0) {
			label.text = LocalizationInit.TextData("Store_Description_" + labelChange);
			select = labelChange;
			labelChange = 0;
		}
	}
}
