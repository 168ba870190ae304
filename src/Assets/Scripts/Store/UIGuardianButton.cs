/*
 * Drives three guardian-store button kinds, chosen by the serialized buttonType. A title button
 * sets which guardian's introduction UIGuardian shows. A guardian button switches to an owned
 * guardian, or opens the purchase check panel for an unowned one. The check panel's buy button
 * spends 2000 diamonds to unlock UIGuardian.select. A guardian counts as owned when its
 * GetPlayer_N flag is 1 or IAPItem_2 is 1.
 */
using UnityEngine;

public class UIGuardianButton : MonoBehaviour {
	
	[SerializeField] private string buttonType;
	[SerializeField] private int playerNumber;
	[SerializeField] private UISprite uiSprite_select;
	
	private UIGuardian uiGuardian;
	private UISprite uiSprite;

	void Start () {
		uiGuardian = GameObject.Find("/UI Root/UI Store(Clone)/UI Guardian(Clone)").GetComponent<UIGuardian>();
		if(buttonType == "store_title"){
			uiSprite = GetComponent<UISprite>();
			InvokeRepeating("HighlightCheck",0,0.1f);
		}else if(buttonType == "store_button"){
			uiSprite = GetComponent<UISprite>();
			// Blue marks the current guardian and red marks other owned ones. Unowned guardians
			// show "add", in orange when 2000 diamonds are affordable and in brown otherwise.
			if(PlayerPrefs.GetInt("GetPlayer_"+ playerNumber.ToString()) == 1 || PlayerPrefs.GetInt("IAPItem_2") == 1){
				uiSprite_select.spriteName = "select";
				if(PlayerPrefs.GetInt("CurrentPlayer") == playerNumber){
					uiSprite.color = new Color(0.2f,0.6f,1,1);
				}else{
					uiSprite.color = new Color(1,0.36f,0.45f,1);
				}
			}else{
				uiSprite_select.spriteName = "add";
				if(PlayerPrefs.GetInt("CurrentDiamond") < 2000){
					uiSprite.color = new Color(0.55f,0.27f,0,1);
					// Removing this component leaves the brown button with no click handler.
					Destroy(GetComponent<UIGuardianButton>());
				}else{
					uiSprite.color = new Color(1,0.51f,0,1);
				}
			}
		}else if(buttonType == "checkpanel_buy"){
			// Without 2000 diamonds, both the guardian panel and the check panel close at once.
			if(PlayerPrefs.GetInt("CurrentDiamond") < 2000){
				Destroy(uiGuardian.gameObject);
				Destroy(GameObject.Find("/UI Root/UI Check Player(Clone)"));
				return;
			}
			GameObject.Find("/UI Root/UI Check Player(Clone)/panel/Label").GetComponent<UILabel>().text = LocalizationInit.TextData("UnlockGuardian_Message");
		}
	}
	
	void OnClick () {
		if(buttonType == "store_title"){
			uiGuardian.introductionChange = playerNumber;
			uiSprite.color = new Color(1,1,0.44f,1);
		}else if(buttonType == "store_button"){
			if(PlayerPrefs.GetInt("GetPlayer_"+playerNumber.ToString()) == 1 || PlayerPrefs.GetInt("IAPItem_2") == 1){
				PlayerPrefs.SetInt("CurrentPlayer",playerNumber);
				Destroy(uiGuardian.gameObject);
			}else{
				uiGuardian.introductionChange = playerNumber;
				Instantiate(Resources.Load<GameObject>("Others/UI Check/UI Check Player"),transform.position,Quaternion.identity);
			}
		}else if(buttonType == "checkpanel_buy"){
			if(PlayerPrefs.GetInt("CurrentDiamond") >= 2000){
				PlayerPrefs.SetInt("CurrentDiamond",PlayerPrefs.GetInt("CurrentDiamond") - 2000);
				PlayerPrefs.SetInt("GetPlayer_" + uiGuardian.select, 1);
				PlayerPrefs.SetInt("CurrentPlayer", uiGuardian.select);
				// The new balance and ownership are saved locally, then to the cloud.
				GameControl.TimerSave();
				GPSManager.Instance.SaveToCloud();
			}
			
			Destroy (uiGuardian.gameObject);
			Destroy(GameObject.Find("/UI Root/UI Check Player(Clone)"));
		}
	}
		
	/// <summary>
	/// Runs every 0.1 seconds and turns a title white whenever its playerNumber differs from
	/// UIGuardian.select.
	/// </summary>
	void HighlightCheck () {
		if(playerNumber != uiGuardian.select){
			uiSprite.color = new Color(1,1,1,1);
		}
	}
}
