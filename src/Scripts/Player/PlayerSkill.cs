/*
 * Drives one skill button. Start loads up to two prefabs from Resources and works out a cooldown
 * in seconds from the saved skill level. A repeating one-second Cooldown tick fills the sprite,
 * then marks the button ready by turning it yellow, starting its scale tween and enabling its
 * collider. OnClick spawns the prefabs, either at the button or at the player, and resets the
 * cycle. It also starts a brief slow-motion.
 */
using UnityEngine;
using System.Collections;

public class PlayerSkill : MonoBehaviour {
	public int setPlayerNumber;
	public string path = "Player/Skill/";
	public string path2 = string.Empty;
	public bool toSelf;
	private GameObject player;
	private GameObject creatSomething;
	private GameObject creatSomething2;
	/// <summary>
	/// Cooldown length in one-second ticks. It stays 142 when the saved level is 0, missing or
	/// negative.
	/// </summary>
	private float setLv1Cooldown = 142;
	private int timer;
	private bool isReady;
	
	private UISprite uiSprite;
	private BoxCollider2D boxCollider2D;
	private TweenScale tween;
	
	private void Start(){
		if (path != string.Empty) {
			creatSomething = Resources.Load<GameObject>(path);
		}
		if (path2 != string.Empty) {
			creatSomething2 = Resources.Load<GameObject>(path2);
		}
		uiSprite = GetComponent<UISprite>();
		boxCollider2D = GetComponent<BoxCollider2D>();
		tween = GetComponent<TweenScale>();

		// Each level takes 8 off, from 134 at level 1 down to 70 at level 9 and above. For
		// example, level 3 gives 118.
		if (PlayerPrefs.GetInt ("Skill_" + setPlayerNumber) == 1) {
			setLv1Cooldown = 134;
		} else if (PlayerPrefs.GetInt ("Skill_" + setPlayerNumber) == 2) {
			setLv1Cooldown = 126;
		} else if (PlayerPrefs.GetInt ("Skill_" + setPlayerNumber) == 3) {
			setLv1Cooldown = 118;
		} else if (PlayerPrefs.GetInt ("Skill_" + setPlayerNumber) == 4) {
			setLv1Cooldown = 110;
		} else if (PlayerPrefs.GetInt ("Skill_" + setPlayerNumber) == 5) {
			setLv1Cooldown = 102;
		} else if (PlayerPrefs.GetInt ("Skill_" + setPlayerNumber) == 6) {
			setLv1Cooldown = 94;
		} else if (PlayerPrefs.GetInt ("Skill_" + setPlayerNumber) == 7) {
			setLv1Cooldown = 86;
		} else if (PlayerPrefs.GetInt ("Skill_" + setPlayerNumber) == 8) {
			setLv1Cooldown = 78;
		} else if (PlayerPrefs.GetInt ("Skill_" + setPlayerNumber) >= 9) {
			setLv1Cooldown = 70;
		}
		
		// Players 2, 4 and 6 get a further 20 off, so player 4 at level 3 ends at 98.
		if(setPlayerNumber == 2){
			setLv1Cooldown -= 20;
		} else if(setPlayerNumber  == 4){
			setLv1Cooldown -= 20;
		} else if(setPlayerNumber  == 6){
			setLv1Cooldown -= 20;
		}
		
		InvokeRepeating("Cooldown", 0 , 1);
		
		// This flag replaces the level-based value, so the button becomes ready after one tick.
		if(GameControl.setSkillON_){
			setLv1Cooldown = 1;
		}
	}
		
	/// <summary>
	/// Called once per second by InvokeRepeating and once directly from OnClick.
	/// </summary>
	private void Cooldown(){
		if(isReady == false){
			timer ++;
			// On the tick that completes the cooldown, timer is reset first. The bar therefore
			// shows 0 on that tick, and the next tick takes the ready branch.
			if(timer >= setLv1Cooldown){
				timer = 0;
				isReady = true;
			}
			// timer is an int but setLv1Cooldown is a float, so this divides as floats. For
			// example, 67/134 fills half the sprite.
			uiSprite.fillAmount = timer/(setLv1Cooldown);
			uiSprite.color = new Color(1, 1, 1, 1);
			// The collider is enabled only in the ready branch, and that is what lets this button
			// receive OnClick.
			boxCollider2D.enabled = false;
		} else {
			tween.enabled = true;
			uiSprite.fillAmount = 1;
			uiSprite.color = new Color(1, 1, 0, 1);
			boxCollider2D.enabled = true;
		}
	}
	
	private void OnClick(){
		if(toSelf == false){
			if(creatSomething != null){
				Instantiate(creatSomething, transform.position, Quaternion.identity);
			}
			if(creatSomething2 != null){
				Instantiate(creatSomething2, transform.position, Quaternion.identity);
			}
		}else{
			// player is assigned only in this branch. ActivateSkill12 is started only here too, so
			// it always has a player.
			player = GameObject.FindGameObjectWithTag("Player");
			
			if(creatSomething != null){
				Instantiate(creatSomething, player.transform.position, Quaternion.identity);
			}
			if(creatSomething2 != null){
				Instantiate(creatSomething2, player.transform.position, Quaternion.identity);
			}
			if(setPlayerNumber == 12){
				StartCoroutine(ActivateSkill12());
			}
		}
		isReady = false;
		tween.enabled = false;
		// Resets any scale the ready tween left behind.
		transform.localScale = new Vector2(1, 1);
		// Calling Cooldown at once disables the button without waiting for the next tick. It also
		// advances timer to 1.
		Cooldown();
		StartCoroutine(SlowMotion());
	}
	
	/// <summary>
	/// Both waits use scaled time. The second wait runs at 0.2 speed, so it lasts about 0.5 real
	/// seconds before normal speed returns.
	/// </summary>
	private IEnumerator SlowMotion(){
		yield return new WaitForSeconds(0.1f);
		Time.timeScale = 0.2f;
		yield return new WaitForSeconds(0.1f);
		Time.timeScale = 1;
	}
	
	private IEnumerator ActivateSkill12(){
		player.GetComponent<PlayerControl>().skill12Active = true;
		// The flag stays set for 12 seconds of scaled time.
		yield return new WaitForSeconds(12);
		player.GetComponent<PlayerControl>().skill12Active = false;
	}
}
