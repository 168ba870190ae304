/*
 * Wraps the Play Games service for the game. Awake publishes the component as the static Instance.
 * Start signs in, and when a cloud save exists and the DontLoadCloud preference is not 1, it keeps
 * the bytes in cloudData, stops time and opens the load-cloud prompt. SaveToCloud calls the
 * inherited SaveDataToString before writing cloudData.
 */
using UnityEngine;
using GooglePlayGames;

// Google Play Games: achievements, leaderboards and the cloud save
public class GPSManager : CloudLoadVersion {
	public static GPSManager Instance;

	void Awake () {
		Instance = this;
	}

	void Start () {
		PlayGamesService.SignIn ();
		byte[] data = PlayGamesService.ReadSavedGame ();
		// A cloud save exists: ask whether to load it
		if (data != null && PlayerPrefs.GetInt ("DontLoadCloud") != 1) {
			cloudData = data;
			Time.timeScale = 0;
			Instantiate (Resources.Load<GameObject> ("Others/UI Load Cloud"));
		}
	}

	public void UnlockAchievement (string id) {
		PlayGamesService.UnlockAchievement (id);
	}

	public void UnlockIncrementAchievement (string id, int steps) {
		PlayGamesService.IncrementAchievement (id, steps);
	}

	public void PostToLeaderboard (string id, int score) {
		PlayGamesService.ReportScore (id, score);
	}

	public void ShowAchievementsUI () {
		PlayGamesService.ShowAchievementsUI ();
	}

	public void ShowAllLeaderboardUI () {
		PlayGamesService.ShowLeaderboardUI ();
	}

	public void SaveToCloud () {
		SaveDataToString ();
		PlayGamesService.WriteSavedGame (cloudData);
	}
}
