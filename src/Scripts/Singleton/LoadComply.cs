/*
 * Click handler that restores normal time, then either records that cloud loading was declined or
 * asks GPSManager to select a version.
 */
using UnityEngine;

public class LoadComply : MonoBehaviour
{
	public bool isCancel;

	void OnClick()
	{
		Time.timeScale = 1;
		if (isCancel)
			PlayerPrefs.SetInt("DontLoadCloud", 1);
		else
			GPSManager.Instance.SelectVersion();
	}
}
