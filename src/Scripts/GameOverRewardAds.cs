/*
 * Plays a rewarded video from the gift panel and grants the multiplied reward only when the video
 * finishes.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GameOverRewardAds : MonoBehaviour {

	void OnClick() {
		var options = new ShowOptions {resultCallback = HandleShowResult};
		Advertisement.Show("rewardedVideo_2", options);
	}
	
	private void HandleShowResult (ShowResult result) {
		switch (result)
		{
			case ShowResult.Finished:
				Debug.Log ("Video completed.");
				// For example, a base of 20 with a multiplier of 3 adds 60 diamonds. A skipped or
				// failed video leaves the panel open so the plain reward can still be taken.
				PlayerPrefs.SetInt("CurrentDiamond", PlayerPrefs.GetInt("CurrentDiamond") + GameControl.randomGameOverReward * GameControl.randomGameOverReward_x);
				MusicControl.seCall = 5;
				Destroy(GameObject.Find("/UI Root/UI Select Gift(Clone)"));
				break;
			case ShowResult.Skipped:
				Debug.LogWarning ("Video was skipped.");
				break;
			case ShowResult.Failed:
				Debug.LogError ("Video failed to show.");
				break;
		}
	}
}
