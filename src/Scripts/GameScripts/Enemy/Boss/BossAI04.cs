/*
 * Boss behaviour built on MinionBase. After a one-second delay it loops ClearArea, Attack for
 * setAttackTime seconds and Idle for setIdleTime seconds, using one timer reset at each switch.
 * Each Attack phase launches a single BossAttack coroutine, whose waves of directional attacks
 * grow denser as hp falls past 60 and then 30. The public hit flag, raised by Boss04Laser, makes
 * the Attack phase spawn a fire object. LifeChecker runs every frame, even during the delay.
 */
using UnityEngine;
using System.Collections;

public class BossAI04 : MinionBase {
	private enum StateType {
		Idle,
		ClearArea,
		Attack
	}

	private StateType State;
	private bool start;
	private float timer;

	// m: Area
	public GameObject protectedArea;
	/// <summary>
	/// Consumed only in Attack, so a hit during Idle stays pending until the next Attack phase.
	/// </summary>
	public bool hit;
	/// <summary>
	/// True from the start of BossAttack until the next ClearArea, which limits each Attack phase
	/// to one sequence.
	/// </summary>
	private bool doing;

	public float setAttackTime = 8f;
	public float setIdleTime = 7.5f;

	private GameObject fire;
	private GameObject gun;
	private GameObject attackL;
	private GameObject attackR;

	private GameObject attackLU;
	private GameObject attackLD;
	private GameObject attackRU;
	private GameObject attackRD;

	public ParticleSystem protectedFireParticle;
	public ParticleSystem restParticle;

	IEnumerator Start () {
		Initialize ();
		fire = Resources.Load<GameObject> ("Particle/Enemy/Boss04/Boss04Fire");
		gun = Resources.Load<GameObject> ("Particle/Enemy/Boss04/Boss04Gun");
		attackL = Resources.Load<GameObject> ("Particle/Enemy/Boss04/Boss04Left");
		attackR = Resources.Load<GameObject> ("Particle/Enemy/Boss04/Boss04Right");

		attackLU = Resources.Load<GameObject> ("Particle/Enemy/Boss04/Boss04LeftUp");
		attackLD = Resources.Load<GameObject> ("Particle/Enemy/Boss04/Boss04LeftDown");
		attackRU = Resources.Load<GameObject> ("Particle/Enemy/Boss04/Boss04RightUp");
		attackRD = Resources.Load<GameObject> ("Particle/Enemy/Boss04/Boss04RightDown");

		yield return new WaitForSeconds (1f);
		start = true;
		State = StateType.ClearArea;
	}

	void Update () {
		if (start) {
			switch (State) {
			case StateType.ClearArea:
				ClearArea ();

				// m: For one Bomb
				doing = false;
				State = StateType.Attack;
				break;

			case StateType.Attack:
				if (timer >= setAttackTime) {
					timer = 0f;
					State = StateType.Idle;
				} else {
					Attack ();
				}
				break;

			case StateType.Idle:
				if (timer >= setIdleTime) {
					timer = 0f;
					State = StateType.ClearArea;
				} else {
					Idle ();
				}
				break;
			}
		}

		LifeChecker ();

		// m: for UI, MenuCanvas
		transform.position = new Vector2 (0f, 4f);
	}

	void ClearArea () {
		protectedArea.SetActive (true);
		protectedFireParticle.enableEmission = true;
		restParticle.enableEmission = false;
	}

	/// <summary>
	/// Spawns the gun, then after 0.5 seconds fires three waves 2.5 seconds apart, about 5.5
	/// seconds in all. Nothing stops it on a phase change, so with setAttackTime under 5.5 the
	/// later waves land during Idle.
	/// </summary>
	IEnumerator BossAttack () {
		doing = true;
		Instantiate (gun, new Vector2 (0f, 0f), Quaternion.identity);
		yield return new WaitForSeconds (0.5f);

		// m: hp 100 ~ 60%
		if (hp > 60f) {
			// Random.Range on ints excludes the upper bound, so this is an even pick between 0 and
			// 1.
			if (Random.Range (0, 2) == 0) {
				Instantiate (attackL, new Vector2 (0f, 0f), Quaternion.identity);
			} else {
				Instantiate (attackR, new Vector2 (0f, 0f), Quaternion.identity);
			}
				
			yield return new WaitForSeconds (2.5f);

			if (Random.Range (0, 2) == 0) {
				Instantiate (attackL, new Vector2 (0f, 0f), Quaternion.identity);
			} else {
				Instantiate (attackR, new Vector2 (0f, 0f), Quaternion.identity);
			}
					
			yield return new WaitForSeconds (2.5f);

			if (Random.Range (0, 2) == 0) {
				Instantiate (attackL, new Vector2 (0f, 0f), Quaternion.identity);
			} else {
				Instantiate (attackR, new Vector2 (0f, 0f), Quaternion.identity);
			}
		}

		// m: hp 60 ~ 30%
		else if (hp > 30f && hp <= 60f) {
			if (Random.Range (0, 2) == 0) {
				Instantiate (attackL, new Vector2 (0f, 0f), Quaternion.identity);
			} else {
				Instantiate (attackR, new Vector2 (0f, 0f), Quaternion.identity);
			}

			if (Random.Range (0, 2) == 0) {
				Instantiate (attackLU, new Vector2 (0f, 0f), Quaternion.identity);
			} else {
				Instantiate (attackLD, new Vector2 (0f, 0f), Quaternion.identity);
			}

			yield return new WaitForSeconds (2.5f);

			if (Random.Range (0, 2) == 0) {
				Instantiate (attackL, new Vector2 (0f, 0f), Quaternion.identity);
			} else {
				Instantiate (attackR, new Vector2 (0f, 0f), Quaternion.identity);
			}

			if (Random.Range (0, 2) == 0) {
				Instantiate (attackLU, new Vector2 (0f, 0f), Quaternion.identity);
			} else {
				Instantiate (attackLD, new Vector2 (0f, 0f), Quaternion.identity);
			}

			yield return new WaitForSeconds (2.5f);

			if (Random.Range (0, 2) == 0) {
				Instantiate (attackL, new Vector2 (0f, 0f), Quaternion.identity);
			} else {
				Instantiate (attackR, new Vector2 (0f, 0f), Quaternion.identity);
			}

			if (Random.Range (0, 2) == 0) {
				Instantiate (attackLU, new Vector2 (0f, 0f), Quaternion.identity);
			} else {
				Instantiate (attackLD, new Vector2 (0f, 0f), Quaternion.identity);
			}
		}

		// m: hp 30 ~ 0%
		else if (hp <= 30f) {
			if (Random.Range (0, 2) == 0) {
				Instantiate (attackL, new Vector2 (0f, 0f), Quaternion.identity);
			} else {
				Instantiate (attackR, new Vector2 (0f, 0f), Quaternion.identity);
			}

			if (Random.Range (0, 2) == 0) {
				Instantiate (attackLU, new Vector2 (0f, 0f), Quaternion.identity);
			} else {
				Instantiate (attackLD, new Vector2 (0f, 0f), Quaternion.identity);
			}

			if (Random.Range (0, 2) == 0) {
				Instantiate (attackRU, new Vector2 (0f, 0f), Quaternion.identity);
			} else {
				Instantiate (attackRD, new Vector2 (0f, 0f), Quaternion.identity);
			}

			yield return new WaitForSeconds (2.5f);

			if (Random.Range (0, 2) == 0) {
				Instantiate (attackL, new Vector2 (0f, 0f), Quaternion.identity);
			} else {
				Instantiate (attackR, new Vector2 (0f, 0f), Quaternion.identity);
			}

			if (Random.Range (0, 2) == 0) {
				Instantiate (attackLU, new Vector2 (0f, 0f), Quaternion.identity);
			} else {
				Instantiate (attackLD, new Vector2 (0f, 0f), Quaternion.identity);
			}

			if (Random.Range (0, 2) == 0) {
				Instantiate (attackRU, new Vector2 (0f, 0f), Quaternion.identity);
			} else {
				Instantiate (attackRD, new Vector2 (0f, 0f), Quaternion.identity);
			}

			yield return new WaitForSeconds (2.5f);

			if (Random.Range (0, 2) == 0) {
				Instantiate (attackL, new Vector2 (0f, 0f), Quaternion.identity);
			} else {
				Instantiate (attackR, new Vector2 (0f, 0f), Quaternion.identity);
			}

			if (Random.Range (0, 2) == 0) {
				Instantiate (attackLU, new Vector2 (0f, 0f), Quaternion.identity);
			} else {
				Instantiate (attackLD, new Vector2 (0f, 0f), Quaternion.identity);
			}

			if (Random.Range (0, 2) == 0) {
				Instantiate (attackRU, new Vector2 (0f, 0f), Quaternion.identity);
			} else {
				Instantiate (attackRD, new Vector2 (0f, 0f), Quaternion.identity);
			}
		}
	}

	void Attack () {
		// The timer advances only here while in this phase, so attacking lasts about setAttackTime
		// seconds.
		timer += Time.deltaTime;

		// m: for One Attack
		if (!doing) {
			StartCoroutine (BossAttack ());
		}

		// Each laser hit yields one fire object at (-1.5, 3.5) or (1.5, 3.5), beside the boss
		// pinned at x = 0.
		if (hit) {
			hit = false;

			if (Random.Range (0, 2) == 0) {
				Instantiate (fire, new Vector2 (-1.5f, 3.5f), Quaternion.identity);
			} else {
				Instantiate (fire, new Vector2 (1.5f, 3.5f), Quaternion.identity);
			}
		}
	}

	/// <summary>
	/// Leaves protectedArea untouched and only swaps the fire particle for the rest particle.
	/// </summary>
	void Idle () {
		timer += Time.deltaTime;
		protectedFireParticle.enableEmission = false;
		restParticle.enableEmission = true;
	}

	void OnTriggerStay2D (Collider2D obj) {
		if (obj.gameObject.tag == "Player") {
			PlayerDamage ();
		}

		if (obj.gameObject.tag == "SkillDamage") {
			SkillDamage ();
		}

		if (obj.gameObject.tag == "SkillHugeDamage") {
			SkillHugeDamage ();
		}
	}
}
