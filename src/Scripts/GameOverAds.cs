/*
 * Runs each time the game-over screen loads, using a saved counter to choose between a rating
 * prompt and an interstitial video. The counter climbs 1, 2, 3 and so on. At 2 the rating prompt
 * may appear. From 3 on, each load may show a video, until one finishes or is skipped and
 * HandleShowResult resets the counter to 1.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class GameOverAds : MonoBehaviour {

	void Awake () {
		PlayerPrefs.SetInt("AdsCount", PlayerPrefs.GetInt("AdsCount") + 1);
		if(PlayerPrefs.GetInt("AdsCount") == 2) {
			if(PlayerPrefs.GetInt("RateRemindOFF") == 0) {
				ShowRateApp();
			}
		}else if(PlayerPrefs.GetInt("AdsCount") > 2) {
			// Owning either of these purchases resets the counter instead, so no video shows and
			// the cycle restarts at 1.
			if(PlayerPrefs.GetInt("IAPItem_1") == 1 || PlayerPrefs.GetInt("IAPItem_2") == 1) {
				PlayerPrefs.SetInt("AdsCount", 1);
			}else {
				// This gives roughly a 75% chance. If no video shows, the counter keeps rising and
				// the next game over tries again.
				if(UnityEngine.Random.Range(0f, 100f) <= 75f && Advertisement.IsReady()) {
					var options = new ShowOptions {resultCallback = HandleShowResult};
					Advertisement.Show("video", options);
				}
			}
		}
	}
	
	private void HandleShowResult (ShowResult result) {
		switch (result)
		{
			case ShowResult.Finished:
				Debug.Log ("Video completed.");
				PlayerPrefs.SetInt("AdsCount", 1);
				break;
			case ShowResult.Skipped:
				Debug.LogWarning ("Video was skipped.");
				PlayerPrefs.SetInt("AdsCount", 1);
				break;
			// A failed show keeps the counter as it is, so the next game over tries again.
			case ShowResult.Failed:
				Debug.LogError ("Video failed to show.");
				break;
		}
	}
	
	void ShowRateApp() {
		// Choosing "wait" leaves RateRemindOFF at 0, so the prompt returns the next time the
		// counter passes 2 after a reset.
		MobileNative.Alert(LocalizationInit.TextData("RateApp_Title"), LocalizationInit.TextData("RateApp_Message"), LocalizationInit.TextData("RateApp_OK"), delegate() {
			PlayerPrefs.SetInt("RateRemindOFF", 1);
			MobileNative.ShowApp(appUrl);
		}, LocalizationInit.TextData("RateApp_Wait"), delegate() {
    			Debug.Log("Later");
		}, LocalizationInit.TextData("RateApp_No"), delegate() {
			PlayerPrefs.SetInt("RateRemindOFF", 1);
    			Debug.Log("No, thanks");
		});
	}
	
	const string appUrl = "market://details?id=com.GaldaLio.Guardian.Sugar";
}
