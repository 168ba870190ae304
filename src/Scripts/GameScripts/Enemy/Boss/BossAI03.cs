/*
 * Boss behaviour built on MinionBase, looping through three states. ClearArea enables the
 * protected area, wall and fire particle for one frame. Attack keeps one fire and one ice attack
 * instance alive for setAttackTime seconds. Idle drops the wall and shows the rest particle for
 * setIdleTime seconds. One timer, reset at each switch, measures both timed phases, and once hp
 * reaches 0 destroyObj is destroyed.
 */
using UnityEngine;

public class BossAI03 : MinionBase {
	private enum StateType {
		Idle,
		ClearArea,
		Attack
	}

	private StateType State;
	private float timer;

	// m: Area
	public GameObject protectedArea;
	public GameObject protectedWall;

	private GameObject attack01;
	private GameObject attack02;

	public float setAttackTime = 7f;
	public float setIdleTime = 7.5f;

	private GameObject attack01Temp;
	private GameObject attack02Temp;

	public ParticleSystem protectedFireParticle;
	public ParticleSystem restParticle;

	public GameObject destroyObj;


	void Start () {
		Initialize ();

		attack01 = Resources.Load<GameObject> ("Particle/Enemy/Boss03/Boss03AttackFire");
		attack02 = Resources.Load<GameObject> ("Particle/Enemy/Boss03/Boss03AttackIce");

		State = StateType.ClearArea;
	}

	void Update () {
		switch (State) {
		case StateType.ClearArea:
			ClearArea ();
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

		LifeChecker ();

		// m: Bosss is Death!! Gameover!!
		if (hp <= 0f) {
			Destroy (destroyObj);
		}
	}

	void ClearArea () {
		protectedArea.SetActive (true);
		protectedWall.SetActive (true);
		protectedFireParticle.enableEmission = true;
		restParticle.enableEmission = false;
	}

	void Attack () {
		timer += Time.deltaTime;

		// A destroyed Unity object compares equal to null, so each attack is respawned as soon as
		// its previous instance is gone.
		if (attack01Temp == null) {
			attack01Temp = Instantiate (attack01, transform.position, Quaternion.identity);
		}

		if (attack02Temp == null) {
			attack02Temp = Instantiate (attack02, transform.position, Quaternion.identity);
		}
	}

	void Shake () {
		FeedbackControl.shakeCamera = 1;
	}

	void Idle () {
		timer += Time.deltaTime;
		protectedWall.SetActive (false);
		protectedFireParticle.enableEmission = false;
		restParticle.enableEmission = true;
	}

	/// <summary>
	/// Runs every physics step while overlapping, routing Player and skill-tagged colliders to
	/// MinionBase's damage methods.
	/// </summary>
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
