/*
 * Plays the game's audio from requests other scripts leave in the public static fields. Each
 * Update plays at most one queued effect clip, keeps the music source on the clip chosen by
 * bgmCall, fades its volume through LerpVolume, and restarts or pauses it on request. volumeTime
 * starts again from zero whenever audioLerpOFF changes.
 */
using UnityEngine;

public class MusicControl : MonoBehaviour {

	/// <summary>
	/// Static switches read every frame: bgmOFF clears the music clip, seOFF holds effects back,
	/// and audioLerpOFF selects fade-out instead of fade-in.
	/// </summary>
	public static bool bgmOFF;
	public static bool seOFF;
	public static bool audioLerpOFF;
	public static bool audioPause;
	public static bool audioReplay;
	/// <summary>
	/// seCall holds one effect request from 1 to 19, with 0 meaning none, and bgmCall selects the
	/// music clip from 0 to 2.
	/// </summary>
	public static int seCall;
	public static int bgmCall;
	private float volumeTime;
	/// <summary>
	/// Last seen audioLerpOFF, so LerpVolume can detect a change of fade direction.
	/// </summary>
	private bool lerpOFFTemp;

	public AudioSource bgmAudioSource;
	public AudioSource seAudioSource;
	public AudioClip mainBGM;
	public AudioClip gameBGM;
	public AudioClip gameOverBGM;
	
	private AudioClip clickSE;
	private AudioClip hitSE;
	private AudioClip boomSE;
	private AudioClip rushSE;
	private AudioClip diamondSE;
	private AudioClip iceSE;
	private AudioClip skillSE;
	private AudioClip skill03SE;
	private AudioClip getplayerSE;
	private AudioClip startgameSE;
	private AudioClip laserSE;
	private AudioClip comboBuffSE;
	private AudioClip crystalCrushSE;
	private AudioClip killBossBuffSE;
	private AudioClip gotquestSE;
	private AudioClip dingSE;
	private AudioClip questDoneSE;
	private AudioClip cancelSE;
	private AudioClip bossSE;

	void Start () 
	{
		clickSE = Resources.Load<AudioClip>("SE/click");
		hitSE = Resources.Load<AudioClip>("SE/hit");
		boomSE = Resources.Load<AudioClip>("SE/boom");
		rushSE = Resources.Load<AudioClip>("SE/rush");
		diamondSE = Resources.Load<AudioClip>("SE/diamond");
		iceSE = Resources.Load<AudioClip>("SE/ice");
		skillSE = Resources.Load<AudioClip>("SE/skill");
		skill03SE = Resources.Load<AudioClip>("SE/skill03");
		getplayerSE = Resources.Load<AudioClip>("SE/getplayer");
		startgameSE = Resources.Load<AudioClip>("SE/startgame");
		laserSE = Resources.Load<AudioClip>("SE/laser");
		comboBuffSE = Resources.Load<AudioClip>("SE/combo_buff");
		crystalCrushSE = Resources.Load<AudioClip>("SE/crystal_crush");
		killBossBuffSE = Resources.Load<AudioClip>("SE/kill_boss");
		gotquestSE = Resources.Load<AudioClip>("SE/gotquest");
		dingSE = Resources.Load<AudioClip>("SE/ding");
		questDoneSE = Resources.Load<AudioClip>("SE/quest_done");
		cancelSE = Resources.Load<AudioClip>("SE/cancel");
		bossSE = Resources.Load<AudioClip>("SE/boss");
	}

	void Update () 
	{
		// Only one request fits per frame, so if two scripts set seCall first, only the last value
		// plays. While seOFF is true, the request is neither played nor cleared, so it plays once
		// effects are turned back on.
		if(seCall != 0 && seOFF == false)
		{
			if(seCall == 1)
			{
				seAudioSource.PlayOneShot(clickSE);
			}
			else if(seCall == 2)
			{
				seAudioSource.PlayOneShot(hitSE);
			}
			else if(seCall == 3)
			{
				seAudioSource.PlayOneShot(boomSE);
			}
			else if(seCall == 4)
			{
				seAudioSource.PlayOneShot(rushSE);
			}
			else if(seCall == 5)
			{
				seAudioSource.PlayOneShot(diamondSE);
			}
			else if(seCall == 6)
			{
				seAudioSource.PlayOneShot(iceSE);
			}
			else if(seCall == 7)
			{
				seAudioSource.PlayOneShot(skillSE);
			}
			else if(seCall == 8)
			{
				seAudioSource.PlayOneShot(skill03SE);
			}
			else if(seCall == 9)
			{
				seAudioSource.PlayOneShot(getplayerSE);
			}
			else if(seCall == 10)
			{
				seAudioSource.PlayOneShot(startgameSE);
			}
			else if(seCall == 11)
			{
				seAudioSource.PlayOneShot(laserSE);
			}
			else if(seCall == 12)
			{
				seAudioSource.PlayOneShot(comboBuffSE);
			}
			else if(seCall == 13)
			{
				seAudioSource.PlayOneShot(crystalCrushSE);
			}
			else if(seCall == 14)
			{
				seAudioSource.PlayOneShot(killBossBuffSE);
			}
			else if(seCall == 15)
			{
				seAudioSource.PlayOneShot(gotquestSE);
			}
			else if(seCall == 16)
			{
				seAudioSource.PlayOneShot(dingSE);
			}
			else if(seCall == 17)
			{
				seAudioSource.PlayOneShot(questDoneSE);
			}
			else if(seCall == 18)
			{
				seAudioSource.PlayOneShot(cancelSE);
			}
			else if(seCall == 19)
			{
				seAudioSource.PlayOneShot(bossSE);
			}

			// Clearing makes each request play once, and a nonzero value outside 1 to 19 is
			// dropped without any sound.
			seCall = 0;
		}
		
		if(bgmOFF == false)
		{
			// The clip is reassigned every frame, and a bgmCall outside 0 to 2 keeps whatever clip
			// is already set.
			if(bgmCall == 0)
			{
				bgmAudioSource.clip = mainBGM;
			}
			else if(bgmCall == 1)
			{
				bgmAudioSource.clip = gameBGM;
			}
			else if(bgmCall == 2)
			{
				bgmAudioSource.clip = gameOverBGM;
			}

			// Both branches share one timer. For example, when volumeTime reaches 0.5 after
			// audioLerpOFF turns true, volume is Lerp(1, 0, 0.5) = 0.5.
			if(audioLerpOFF == false)
			{
				LerpVolume();
				bgmAudioSource.volume = Mathf.Lerp(0, 1, volumeTime);
			}
			else
			{
				LerpVolume();
				bgmAudioSource.volume = Mathf.Lerp(1, 0, volumeTime);
			}

			if(bgmAudioSource.isPlaying == false)
			{
				bgmAudioSource.Play();
			}
			// Stop makes isPlaying false, so the check above calls Play on the next frame and the
			// clip starts over.
			if(audioReplay == true)
			{
				audioReplay = false;
				bgmAudioSource.Stop();
			}
		}
		else
		{
			bgmAudioSource.clip = null;
		}
		
		if(audioPause == true)
		{
			bgmAudioSource.Pause();
		}
		else
		{
			bgmAudioSource.UnPause();
		}
	}

	/// <summary>
	/// Zeroes volumeTime when the direction has flipped, then adds RealTime.deltaTime, capping at
	/// 1. Both flags start false, so music fades in from silence.
	/// </summary>
	void LerpVolume()
	{
		if(lerpOFFTemp != audioLerpOFF)
		{
			volumeTime = 0;
		}

		lerpOFFTemp = audioLerpOFF;
		volumeTime += RealTime.deltaTime;

		if(volumeTime >= 1)
		{
			volumeTime = 1;
		}	
	}
}
