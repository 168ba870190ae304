/*
 * On click, opens the leaderboard list, the achievements screen or both through
 * GPSManager.Instance, according to the two inspector flags.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CallGPSUI : MonoBehaviour {

	public bool isLeaderboardMenuUI;
	public bool isAchievementsUI;






	void OnClick()
	{
		if(isLeaderboardMenuUI){GPSManager.Instance.ShowAllLeaderboardUI();}
		if(isAchievementsUI){GPSManager.Instance.ShowAchievementsUI();}

		
		
	}






}
