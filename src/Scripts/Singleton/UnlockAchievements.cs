/*
 * Unlocks the inspector-set achievement id through GPSManager each time this object starts.
 */
using UnityEngine;

public class UnlockAchievements : MonoBehaviour
{
	public string id;

	void Start()
	{
		GPSManager.Instance.UnlockAchievement(id);
	}
}
