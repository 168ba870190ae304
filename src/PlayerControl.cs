/*
 * Drives the player's tap-to-rush movement. Each attack flag raised in GameControl gives one
 * AddForce push toward the touched world point. A rush timer and a freeze timer gate the push, and
 * the RushTime coroutine ends the rush after setRushTime seconds. Branches keyed on the spawned
 * object's name add chance-based boosts or effects. Rune levels stored in PlayerPrefs scale damage
 * and strength once in Start. The shared PlayerCombo.combo count sets a combo level that raises
 * rush strength, and Boss04Laser writes freezingTime to pin the player in place.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Serialization;

public class PlayerControl : MonoBehaviour {
	
	private Camera gameCamera;
	private Vector3 tapPosition;
	public Vector3 rushDirection;
	private Vector3 rush;

	public float setDamage = 1f;
	public float setRushTime = 0.25f;
	public float setRushStrength = 1000f;
	/// <summary>
	/// Zero means ready to rush. A rush sets it to setRushTime, and RushTime() lowers it by 0.01 so
	/// Update starts that coroutine only once, then zeroes it when the rush ends.
	/// </summary>
	private float rushTime;
	public bool shield;

	// m: Frezoon Ball
	public float freezingTime;
	private float freezeTapInterval;

	private Rigidbody2D playerRigidbody2D;
	private CircleCollider2D body;
	public float setAura = 0.7f;
	public ParticleSystem rushParticle;
	private GameObject tapParticle;
	private GameObject rushgroundParticle;

	// m: Combo
	private float rushStrInitial;
	private int comboLevel;
	private GameObject comboReady;
	private GameObject comboLv1;
	private GameObject comboLv2;
	private GameObject comboLv3;
	private GameObject comboEffectTemp;

	// m: Rune, Speed
	private float runeSpeed;

	// m: Skill
	public bool skillCollection;

	private float damageTemp;
	private float rushTimeTemp;
	private GameObject skillParticle_1;
	[FormerlySerializedAs("c8763")] public bool skill12Active;
	private GameObject skillParticle_2;

	// Use this for initialization
	void Start () {
		gameCamera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera> ();
		playerRigidbody2D = GetComponent<Rigidbody2D> ();
		body = GetComponent<CircleCollider2D>();

		tapParticle = Resources.Load<GameObject> ("Particle/Tap");
		rushgroundParticle = Resources.Load<GameObject> ("Particle/RushGround");
		comboReady = Resources.Load<GameObject> ("Player/Skill/Combo_Ready");
		comboLv1 = Resources.Load<GameObject> ("Player/Skill/Combo_Lv1");
		comboLv2 = Resources.Load<GameObject> ("Player/Skill/Combo_Lv2");
		comboLv3 = Resources.Load<GameObject> ("Player/Skill/Combo_Lv3");

		// m: Skill Effect
		if (name == "Player11(Clone)") {
			skillParticle_1 = Resources.Load<GameObject> ("Player/Skill/Skill11");
			skillParticle_2 = Resources.Load<GameObject> ("Player/Skill/Skill11Effect");
		}

		if (name == "Player12(Clone)") {
			skillParticle_1 = Resources.Load<GameObject> ("Player/Skill/Skill12");
		}

		// m: Rune, Power!!
		if(PlayerPrefs.GetInt("RuneA") == 4) {
			// Each RunePower level adds 0.05 damage, so level 3 turns 1 into 1.15.
			setDamage = setDamage + (PlayerPrefs.GetInt("RunePower") * 0.05f);
		}

		// m: Rune, Speed!!
		if(PlayerPrefs.GetInt("RuneA") == 5) {
			// The flat rune bonus is kept apart so combo multipliers scale only the base. For
			// example, 1000 * 5 * 0.02 = 100 gives 1100.
			runeSpeed = setRushStrength * PlayerPrefs.GetInt("RuneSpeed") * 0.02f;
			setRushStrength = setRushStrength + runeSpeed;
		}

		if (name == "Player10(Clone)") {
			skillParticle_1 = Resources.Load<GameObject> ("Player/Skill/Skill10");
			// Captured after the rune bonus, so each rush can undo a previous skill boost without
			// losing the rune.
			damageTemp = setDamage;
			rushTimeTemp = setRushTime;
		}

		// Baseline strength with the rune bonus included. Combo scaling and the reset below combo
		// 15 both start from this value.
		rushStrInitial = setRushStrength;
	}
	
	// Update is called once per frame
	void Update () {
		// Move via Drag
		tapPosition = gameCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10f));

		// The flag is cleared only here, so a tap made while timeScale is not 1 stays pending and
		// fires once play returns to normal speed.
		if (GameControl.playerAttack == true && Time.timeScale == 1f) {
			GameControl.playerAttack = false;
				
			// Rushing
			if (rushTime == 0f && freezingTime == 0f) {
				Instantiate (tapParticle, tapPosition, Quaternion.identity);

				if (name == "Player10(Clone)") {
					setDamage = damageTemp;
					setRushTime = rushTimeTemp;

					if(comboLevel == 0) {
						setRushStrength = rushStrInitial;
					} else if(comboLevel == 1) {
						// Same formula as ComboLevel: with base 1000 and rune bonus 100, level 1
						// gives 1000 * 1.1 + 100 = 1200.
						setRushStrength = ((rushStrInitial - runeSpeed) * 1.1f) + runeSpeed;
					} else if(comboLevel == 2) {
						setRushStrength = ((rushStrInitial - runeSpeed) * 1.2f) + runeSpeed;
					} else if(comboLevel == 3) {
						setRushStrength = ((rushStrInitial - runeSpeed) * 1.3f) + runeSpeed;
					}
						
					// Three Times!! Max?
					if(PlayerPrefs.GetInt("Skill_10") > 9) {
						PlayerPrefs.SetInt("Skill_10", 9);
					}

					int skillNumber = Random.Range (0, 100);
					// The roll is 0 to 99, so the boost chance is 12 in 100 at level 0 and 30 in
					// 100 at the cap of 9. The boost lasts one rush because the next rush restores
					// the saved values first.
					if (skillNumber < (PlayerPrefs.GetInt("Skill_10") * 2) + 12) {
						setDamage = setDamage * 2;
						setRushTime = setRushTime * 0.7f;
						setRushStrength = setRushStrength * 1.7f;

						FeedbackControl.shakeCamera = 2;
						MusicControl.seCall = 8;
						Instantiate (skillParticle_1, transform.position, Quaternion.identity);
					} else {
						MusicControl.seCall = 4;
					}
				} else {
					MusicControl.seCall = 4;
				}

				playerRigidbody2D.velocity = Vector2.zero;
				// Later this frame Update sees rushTime equal to setRushTime and starts
				// RushTime().
				rushTime = setRushTime;
				shield = true;

				// Plus RushStrength
				rushDirection = tapPosition - transform.position;
				rushDirection.Normalize ();
				rush = rushDirection * setRushStrength;
				playerRigidbody2D.AddForce(rush, ForceMode2D.Force);

				Instantiate (rushgroundParticle, transform.position, Quaternion.identity);
				if (rushParticle != null) {
					rushParticle.enableEmission = true;
				}

				if (name == "Player12(Clone)" && skill12Active == false) {
					Instantiate (skillParticle_1, transform.position, Quaternion.identity);
				}						

				GameControl.tapCount++;
			}

			// m: FreezingTime!!
			if (freezingTime > 0f && freezeTapInterval <= 0f) {
				FeedbackControl.shakeCamera = 1;
				MusicControl.seCall = 6;
				freezeTapInterval = 0.2f;
			}
		}

		// m: Freezing Interval
		if(freezeTapInterval > 0f) {
			freezeTapInterval = freezeTapInterval - Time.deltaTime;
		}

		if (rushTime == setRushTime) {
			StartCoroutine (RushTime ());
		}

		// Freezing
		if (freezingTime > 0f) {
			freezingTime =  freezingTime - Time.deltaTime;
			// Calling RushStop every frame keeps velocity at zero for the whole freeze.
			RushStop ();
		} else {
			freezingTime = 0f;
		}

		// Combo!!
		if (PlayerCombo.combo < 15) {
			comboLevel = 0;
			setRushStrength = rushStrInitial;
			if (comboEffectTemp != null) {
				Destroy (comboEffectTemp);
			}
		} else if (PlayerCombo.combo >= 15 && PlayerCombo.combo < 50 && comboLevel == 0) {
			comboLevel = 1;
			ComboLevel (comboLevel);
		} else if (PlayerCombo.combo >= 50 && PlayerCombo.combo < 100 && comboLevel == 1) {
			comboLevel = 2;
			ComboLevel (comboLevel);
		} else if (PlayerCombo.combo >= 100 && comboLevel == 2) {
			comboLevel = 3;
			ComboLevel (comboLevel);
		}
	}

	IEnumerator RushTime () {
		// The collider widens to setAura for the rush, and RushStop sets it back to 0.7.
		body.radius = setAura;
		rushTime = rushTime - 0.01f;

		yield return new WaitForSeconds (setRushTime);
		rushTime = 0;
		RushStop ();

		if(name == "Player11(Clone)") {
			// Three Times!! Max?
			if(PlayerPrefs.GetInt("Skill_11") > 9) {
				PlayerPrefs.SetInt("Skill_11", 9);
			}

			int skillNumber = Random.Range (0, 100);
			// The chance is Skill_11 + 17 in 100, so 17 at level 0 and 26 at the cap of 9.
			if (skillNumber < (PlayerPrefs.GetInt("Skill_11") + 17)) {
				Instantiate (skillParticle_2, transform.position, Quaternion.identity);
				FeedbackControl.shakeCamera = 2;
				MusicControl.seCall = 8;

				// The burst count grows with level: level 0 gives a bound of 0.4 and one spawn,
				// and level 5 gives 2.4 and three spawns.
				for(int i = 0; i <= (PlayerPrefs.GetInt("Skill_11") * 0.4f) + 0.4f; i++) {
					Instantiate (skillParticle_1, transform.position, Quaternion.identity);
				}
			}
		}
	}

	void RushStop () {
		playerRigidbody2D.velocity = Vector2.zero;
		shield = false;
		body.radius = 0.7f;

		if (rushParticle != null) {
			rushParticle.enableEmission = false;
		}
	}

	/// <summary>
	/// Called once per level change. It spawns the ready effect, rescales strength, and swaps the
	/// lingering level effect so only one exists at a time.
	/// </summary>
	void ComboLevel (int lv) {
		Instantiate (comboReady, transform.position, Quaternion.identity);

		if (lv == 1) {
			setRushStrength = ((rushStrInitial - runeSpeed) * 1.1f) + runeSpeed;
			if (comboEffectTemp != null) {
				Destroy (comboEffectTemp);
			}
			comboEffectTemp = Instantiate (comboLv1, transform.position, Quaternion.identity);
		} else if (lv == 2) {
			setRushStrength = ((rushStrInitial - runeSpeed) * 1.2f) + runeSpeed;
			if (comboEffectTemp != null) {
				Destroy (comboEffectTemp);
			}
			comboEffectTemp = Instantiate (comboLv2, transform.position, Quaternion.identity);
		} else if (lv == 3) {
			setRushStrength = ((rushStrInitial - runeSpeed) * 1.3f) + runeSpeed;
			if (comboEffectTemp != null) {
				Destroy (comboEffectTemp);
			}
			comboEffectTemp = Instantiate (comboLv3, transform.position, Quaternion.identity);
		}
	}
}
