/*
 * Freezes the game when this object starts: it stops time, pauses audio, and saves the timer. A
 * click restores time and audio and resumes the timer through the GameControl on the main camera.
 */
using UnityEngine;

public class GamePauseContinue : MonoBehaviour {
	
	private void Start(){
		Time.timeScale = 0;
		GameControl.pauseGift = true;
		MusicControl.audioPause = true;
		GameControl.TimerSave();
	}
	
	/// <summary>
	/// pauseGift is set in Start but not cleared here.
	/// </summary>
	private void OnClick(){
		Time.timeScale = 1;
		MusicControl.audioPause = false;
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<GameControl>().TimerContinue(false);
	}
}
