/*
 * Timed scene router. Splash waits 5 s, then loads Story on first launch or Game otherwise. Story
 * waits 15 s, marks the story as viewed, then loads Game.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
	IEnumerator Start ()
	{
		if (SceneManager.GetActiveScene().name == "Splash")
		{
			yield return new WaitForSeconds(5f);
			if (PlayerPrefs.GetInt("StoryViewed") == 0)
			{
				SceneManager.LoadSceneAsync("Story");
			}
			else
			{
				SceneManager.LoadSceneAsync("Game");
			}
		}
		else if (SceneManager.GetActiveScene().name == "Story")
		{
			yield return new WaitForSeconds(15f);
			// Set before loading, so later launches go from Splash straight to Game.
			PlayerPrefs.SetInt("StoryViewed", 1);
			SceneManager.LoadSceneAsync("Game");
		}
	}
}
