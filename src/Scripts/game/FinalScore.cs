/*
 * Builds the end-of-run screen and settles its results. It shows the score and adds the run's
 * diamonds to the saved total. It raises the overall and per-character best scores. It records the
 * trophy tier and unlocks achievements through GPSManager. It posts the score to the overall board
 * and the current character's board, bumps the incremental achievements, and then saves to the
 * cloud. Everything runs once, in Start.
 */
using UnityEngine;

public class FinalScore : MonoBehaviour {
	public GameObject uiNewMark;
	public GameObject uiTrophy01;
	public GameObject uiTrophy02;
	public GameObject uiTrophy03;
	public GameObject uiTrophy04;
	public UILabel uiEpilogue;
	private string epilogue;
	private UILabel uiLabel;

	private void Start(){
		uiLabel = GetComponent<UILabel>();
		uiLabel.text = "" + GameControl.score;
		// The total is updated before the 50000 check below, so this run's diamonds count toward
		// that check.
		PlayerPrefs.SetInt("CurrentDiamond", PlayerPrefs.GetInt("CurrentDiamond") + GameControl.getDiamond);
		
		// The comparison is strict, so tying the best score shows no new mark. A missing key reads
		// as 0, so any positive score sets it.
		if(GameControl.score > PlayerPrefs.GetInt("HighestScore")){
			uiNewMark.SetActive(true);
			PlayerPrefs.SetInt("HighestScore", GameControl.score);
		}
		// The per-character key is built from CurrentPlayer, for example "Score_3" for character
		// 3.
		if(GameControl.score > PlayerPrefs.GetInt("Score_" + PlayerPrefs.GetInt("CurrentPlayer"))){
			PlayerPrefs.SetInt("Score_" + PlayerPrefs.GetInt("CurrentPlayer"), GameControl.score);
		}	
		
		if (GameControl.getTrophy == 1) {
			uiTrophy01.SetActive(true);
			// The saved trophy only ever goes up; a lower tier this run leaves a higher saved one
			// in place.
			if (PlayerPrefs.GetInt ("PlayerTrophy_" + PlayerPrefs.GetInt ("CurrentPlayer")) < 1 ) {
				PlayerPrefs.SetInt ("PlayerTrophy_" + PlayerPrefs.GetInt ("CurrentPlayer"), 1);
			}
			GPSManager.Instance.UnlockAchievement("CgkIrMeNtP0EEAIQHA");
		} else if (GameControl.getTrophy == 2) {
			uiTrophy02.SetActive(true);
			if (PlayerPrefs.GetInt ("PlayerTrophy_" + PlayerPrefs.GetInt ("CurrentPlayer")) < 2 ) {
				PlayerPrefs.SetInt ("PlayerTrophy_" + PlayerPrefs.GetInt ("CurrentPlayer"), 2);
			}
			GPSManager.Instance.UnlockAchievement("CgkIrMeNtP0EEAIQHQ");
		} else if (GameControl.getTrophy == 3) {
			uiTrophy03.SetActive(true);
			if (PlayerPrefs.GetInt ("PlayerTrophy_" + PlayerPrefs.GetInt ("CurrentPlayer")) < 3 ) {
				PlayerPrefs.SetInt ("PlayerTrophy_" + PlayerPrefs.GetInt ("CurrentPlayer"), 3);
			}
			GPSManager.Instance.UnlockAchievement("CgkIrMeNtP0EEAIQHg");
		} else if (GameControl.getTrophy == 4) {
			uiTrophy04.SetActive(true);
			if (PlayerPrefs.GetInt ("PlayerTrophy_" + PlayerPrefs.GetInt ("CurrentPlayer")) < 4 ) {
				PlayerPrefs.SetInt ("PlayerTrophy_" + PlayerPrefs.GetInt ("CurrentPlayer"), 4);
			}
			GPSManager.Instance.UnlockAchievement("CgkIrMeNtP0EEAIQNA");
			// Character 1 earning tier 4 unlocks one extra achievement.
			if (PlayerPrefs.GetInt ("CurrentPlayer") == 1 ) {
				GPSManager.Instance.UnlockAchievement("CgkIrMeNtP0EEAIQNQ");
			}
		}
		// The key uses getTrophy even outside 1 to 4. A 0, for example, asks for
		// "GameOver_Review_0".
		uiEpilogue.text = LocalizationInit.TextData("GameOver_Review_" + GameControl.getTrophy);
		GPSManager.Instance.PostToLeaderboard("CgkIrMeNtP0EEAIQAg", GameControl.score);
		
		
		if (PlayerPrefs.GetInt ("CurrentPlayer") == 1 ) {
			GPSManager.Instance.PostToLeaderboard("CgkIrMeNtP0EEAIQFg", GameControl.score);
		} else if (PlayerPrefs.GetInt ("CurrentPlayer") == 2 ) {
			GPSManager.Instance.PostToLeaderboard("CgkIrMeNtP0EEAIQFw", GameControl.score);
		} else if (PlayerPrefs.GetInt ("CurrentPlayer") == 3 ) {
			GPSManager.Instance.PostToLeaderboard("CgkIrMeNtP0EEAIQGA", GameControl.score);
		} else if (PlayerPrefs.GetInt ("CurrentPlayer") == 4 ) {
			GPSManager.Instance.PostToLeaderboard("CgkIrMeNtP0EEAIQGQ", GameControl.score);
		} else if (PlayerPrefs.GetInt ("CurrentPlayer") == 5 ) {
			GPSManager.Instance.PostToLeaderboard("CgkIrMeNtP0EEAIQGg", GameControl.score);
		} else if (PlayerPrefs.GetInt ("CurrentPlayer") == 6 ) {
			GPSManager.Instance.PostToLeaderboard("CgkIrMeNtP0EEAIQGw", GameControl.score);
		} else if (PlayerPrefs.GetInt ("CurrentPlayer") == 7 ) {
			GPSManager.Instance.PostToLeaderboard("CgkIrMeNtP0EEAIQOg", GameControl.score);
		} else if (PlayerPrefs.GetInt ("CurrentPlayer") == 8 ) {
			GPSManager.Instance.PostToLeaderboard("CgkIrMeNtP0EEAIQOw", GameControl.score);
		} else if (PlayerPrefs.GetInt ("CurrentPlayer") == 9 ) {
			GPSManager.Instance.PostToLeaderboard("CgkIrMeNtP0EEAIQPg", GameControl.score);
		} else if (PlayerPrefs.GetInt ("CurrentPlayer") == 10 ) {
			GPSManager.Instance.PostToLeaderboard("CgkIrMeNtP0EEAIQPw", GameControl.score);
		} else if (PlayerPrefs.GetInt ("CurrentPlayer") == 11 ) {
			GPSManager.Instance.PostToLeaderboard("CgkIrMeNtP0EEAIQQA", GameControl.score);
		} else if (PlayerPrefs.GetInt ("CurrentPlayer") == 12 ) {
			GPSManager.Instance.PostToLeaderboard("CgkIrMeNtP0EEAIQRQ", GameControl.score);
		}
		
		// These four rise by one each run. The next three rise by the run's tap count.
		GPSManager.Instance.UnlockIncrementAchievement("CgkIrMeNtP0EEAIQDQ", 1);
		GPSManager.Instance.UnlockIncrementAchievement("CgkIrMeNtP0EEAIQDg", 1);
		GPSManager.Instance.UnlockIncrementAchievement("CgkIrMeNtP0EEAIQDw", 1);
		GPSManager.Instance.UnlockIncrementAchievement("CgkIrMeNtP0EEAIQEA", 1);
		GPSManager.Instance.UnlockIncrementAchievement("CgkIrMeNtP0EEAIQEQ", GameControl.tapCount);
		GPSManager.Instance.UnlockIncrementAchievement("CgkIrMeNtP0EEAIQEg", GameControl.tapCount);
		GPSManager.Instance.UnlockIncrementAchievement("CgkIrMeNtP0EEAIQEw", GameControl.tapCount);
		if (PlayerPrefs.GetInt("CurrentDiamond") >= 50000) {
			GPSManager.Instance.UnlockAchievement("CgkIrMeNtP0EEAIQJg");
		}
		// Finishing with exactly zero points unlocks its own achievement.
		if (GameControl.score == 0) {
			GPSManager.Instance.UnlockAchievement("CgkIrMeNtP0EEAIQCQ");
		}
		// Saved last, after every change above.
		GPSManager.Instance.SaveToCloud();
	}
}
