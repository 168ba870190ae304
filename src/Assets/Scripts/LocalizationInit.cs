/*
 * Chooses and applies the app's display language when the component starts, and saves the chosen
 * code under the "CurrentLanguage" player preference so later runs reuse it. The static TextData
 * and ChangeLanguage wrappers use the manager cached by Start, so they depend on Start having run
 * first.
 */
using UnityEngine;
using SmartLocalization;

public class LocalizationInit : MonoBehaviour {
	#region private member data
	private static LanguageManager languageManager;
		
	#endregion

	// Use this for initialization
	void Start () {
		// can retrieve LanguageManager here for the first time
		languageManager = LanguageManager.Instance;
		// A missing preference reads back as empty, so this branch runs on first launch.
		if (PlayerPrefs.GetString ("CurrentLanguage") == string.Empty) {
			if(Application.systemLanguage == SystemLanguage.ChineseTraditional){
				PlayerPrefs.SetString ("CurrentLanguage", "zh-CHT");
				languageManager.ChangeLanguage ("zh-CHT");
			}
			else if(Application.systemLanguage == SystemLanguage.ChineseSimplified){
				PlayerPrefs.SetString ("CurrentLanguage", "zh-CHS");
				languageManager.ChangeLanguage ("zh-CHS");
			}
			else{				
				// Cultures the manager does not support come back null.
				SmartCultureInfo systemLanguage = languageManager.GetDeviceCultureIfSupported();
				if(systemLanguage !=null) {
					PlayerPrefs.SetString ("CurrentLanguage", systemLanguage.languageCode);
					languageManager.ChangeLanguage(systemLanguage);
				}
				else {
					// Nothing is saved here, so this check repeats on every start.
					Debug.Log("The device language is not available in the current application. Loading default.");
				}
			}
		}
		else {
			//handle outdated code
			if(PlayerPrefs.GetString ("CurrentLanguage")=="en_US"){
				// Older saved codes are rewritten before being applied, e.g. "zh_TW" becomes
				// "zh-CHT".
				PlayerPrefs.SetString ("CurrentLanguage", "en");
			} else if(PlayerPrefs.GetString ("CurrentLanguage")=="zh_TW"){
				PlayerPrefs.SetString ("CurrentLanguage", "zh-CHT");
			} else if(PlayerPrefs.GetString ("CurrentLanguage")=="zh_CN"){
				PlayerPrefs.SetString ("CurrentLanguage", "zh-CHS");
			}
			languageManager.ChangeLanguage (PlayerPrefs.GetString ("CurrentLanguage"));
		}
	}

	public static string TextData(string key){
		return languageManager.GetTextValue(key);
	}

	public static void ChangeLanguage(string languageCode){
		// Saving first keeps the choice across restarts.
		PlayerPrefs.SetString ("CurrentLanguage", languageCode);
		languageManager.ChangeLanguage (languageCode);
	}
}
