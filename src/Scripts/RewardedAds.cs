/*
 * Drives a rewarded-video button. Every 0.5 s, Check enables the button only while the reward is
 * unlocked and an ad is ready. A click stops that polling and shows the ad. HandleShowResult
 * grants diamonds when the video finishes and restarts polling whatever the result.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class RewardedAds : MonoBehaviour {

	public ChangePanel changePanel;
	public GameObject ready;
	public GameObject loading;
	public string path;
	private GameObject show;
	/// <summary>
	/// Diamonds added for each finished video.
	/// </summary>
	public int setGift = 60;
	
	private UISprite uiSprite;
	private BoxCollider2D buttonTrigger;
		
	void Start () {		
		uiSprite = GetComponent<UISprite>();
		buttonTrigger = GetComponent<BoxCollider2D>();
		show = (GameObject)Resources.Load(path);
		
		InvokeRepeating("Check", 0.0f, 0.5f);
	}
	
	void Check () {		
		if(GameControl.rewardedAdsUnlock && Advertisement.IsReady()) {
			loading.SetActive(false);
			ready.SetActive(true);
			uiSprite.color = new Color(0.570791f, 0.3235294f, 1, 1);
			buttonTrigger.enabled = true;
		}else {
			loading.SetActive(true);
			ready.SetActive(false);
			uiSprite.color = new Color(0.2988679f, 0.1618188f, 0.5367647f, 1);
			buttonTrigger.enabled = false;
		}
	}
	
	void OnClick() {
		CancelInvoke();
		
		var options = new ShowOptions {resultCallback = HandleShowResult};
		Advertisement.Show("rewardedVideo", options);
	}
	
	private void HandleShowResult (ShowResult result) {
		switch (result)
		{
			case ShowResult.Finished:
				Debug.Log ("Video completed.");
				StartCoroutine(GetDiamonds());
				GameControl.rewardedAdsUnlock = false;
				// Random.Range with int arguments excludes the upper bound, so this stores a value
				// from 10 to 19.
				PlayerPrefs.SetInt("AdsMinNeed", UnityEngine.Random.Range(10, 20));
				GameControl.TimerSave();
				Instantiate(show, transform.position, Quaternion.identity);
				MusicControl.seCall = 5;
				break;
			case ShowResult.Skipped:
				Debug.LogWarning ("Video was skipped.");
				break;
			case ShowResult.Failed:
				Debug.LogError ("Video failed to show.");
				break;
		}
		// Polling must restart here because OnClick cancelled it.
		InvokeRepeating("Check", 0.0f, 0.5f);
    }
	
	private IEnumerator GetDiamonds() {
		// Diamonds arrive 1.4 s after the video ends, and the 50000 check sees the balance after
		// the addition.
		yield return new WaitForSeconds(1.4f);
		PlayerPrefs.SetInt("CurrentDiamond", PlayerPrefs.GetInt("CurrentDiamond") + setGift);
		
		if(PlayerPrefs.GetInt("CurrentDiamond") >= 50000) {
			GPSManager.Instance.UnlockAchievement("ACHIEVEMENT_ID_DIAMONDS");
		}
	}
}
