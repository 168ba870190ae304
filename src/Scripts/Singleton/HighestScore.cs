/*
 * Shows the saved HighestScore at once and again after 3.5 s, picking up any score saved in the
 * meantime.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HighestScore : MonoBehaviour
{
	private UILabel uiLabel;

	IEnumerator Start ()
	{
		uiLabel = GetComponent<UILabel>();
		uiLabel.text = string.Empty + PlayerPrefs.GetInt("HighestScore");
		yield return new WaitForSeconds(3.5f);
		uiLabel.text = string.Empty + PlayerPrefs.GetInt("HighestScore");
	}
}
