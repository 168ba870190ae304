/*
 * Cycles a fixed boss through three states: ClearArea for one frame, Attack until timer reaches
 * setAttackTime, then Idle until it reaches setIdleTime, and back again. ClearArea enables the
 * protected area and picks five targets. Attack launches projectiles at quarter-second steps, and
 * Idle swaps the fire particles for the rest particles. timer is reset at each switch.
 */
using UnityEngine;

public class BossAI01 : MinionBase {

	public GameObject protectedArea;
	public ParticleSystem protectedFireParticle;
	public ParticleSystem restParticle;

	/// <summary>
	/// In seconds, so the defaults give a cycle of about ten seconds plus the ClearArea frame.
	/// </summary>
	public float setAttackTime = 3.0f;
	public float setIdleTime = 7.0f;

	enum StateType
    {
        Idle, ClearArea, Attack
    };
    StateType State;

	float timer;

	GameObject attack;

	/// <summary>
	/// A projectile is spawned only while its slot is null or destroyed; otherwise the existing one
	/// is moved again.
	/// </summary>
	GameObject attackTemp01;
	GameObject attackTemp02;
	GameObject attackTemp03;
	GameObject attackTemp04;
	GameObject attackTemp05;

	/// <summary>
	/// Chosen once per cycle, with x in -2.4..2.4 and y in 0.5..3.0, always below the boss.
	/// </summary>
	Vector2[] attackTargets = new Vector2[5];

	void Start () 
	{
		Initialize();
		attack = Resources.Load<GameObject>("Particle/Enemy/Boss01/Boss01Attack");
		State = StateType.ClearArea;
	}
	
	void Update () 
	{
		switch(State)
		{
			case StateType.ClearArea:
				ClearArea();
				RandomTargets();
				State = StateType.Attack;
				break;

			case StateType.Attack:
				if(timer >= setAttackTime)
				{
					timer = 0;
					CancelInvoke("Shake");
					State = StateType.Idle;
				}
				else
				{
					Attack();
				}
				break;

			case StateType.Idle:
				if(timer >= setIdleTime)
				{
					timer = 0;
					State = StateType.ClearArea;
				}
				else
				{
					Idle();
				}
				break;
		}

		LifeChecker();
		// The boss is pinned at (0, 4), which is also where each projectile starts its path.
		transform.position = new Vector2(0, 4);
	}

	void ClearArea()
	{
		protectedArea.SetActive(true);
		protectedFireParticle.enableEmission = true;
		restParticle.enableEmission = false;
	}

	void RandomTargets()
	{
		for(int i = 0 ; i < 5 ; i++)
		{
			attackTargets[i] = new Vector2(Random.Range(-2.4f, 2.4f), Random.Range(0.5f, 3.0f));
		}
	}

	void Attack()
	{
		timer += Time.deltaTime;

		// Projectile k (k = 0..4) starts at 1.00 + 0.25k seconds and is skipped while
		// Time.timeScale is 0.
		if(timer >= 1.00f && Time.timeScale != 0)
		{
			if(attackTemp01 == null)
			{
				attackTemp01 = Instantiate(attack, transform.position, Quaternion.identity);
				Shake();
			}
			// The factor (timer - start) * 4 reaches 1 after 0.25 s, so at timer 1.10 this
			// projectile is 40% of the way to its target.
			attackTemp01.transform.position = new Vector2(Mathf.Lerp(transform.position.x, attackTargets[0].x, (timer - 1.00f)*4),
				Mathf.Lerp(transform.position.y, attackTargets[0].y, (timer - 1.00f)*4));
		}

		if(timer >= 1.25f && Time.timeScale != 0)
		{
			if(attackTemp02 == null)
			{
				attackTemp02 = Instantiate(attack, transform.position, Quaternion.identity);
				Shake();
			}
			attackTemp02.transform.position = new Vector2(Mathf.Lerp(transform.position.x, attackTargets[1].x, (timer - 1.25f)*4),
				Mathf.Lerp(transform.position.y, attackTargets[1].y, (timer - 1.25f)*4));
		}

		if(timer >= 1.50f && Time.timeScale != 0)
		{
			if(attackTemp03 == null)
			{
				attackTemp03 = Instantiate(attack, transform.position, Quaternion.identity);
				Shake();
			}
			attackTemp03.transform.position = new Vector2(Mathf.Lerp(transform.position.x, attackTargets[2].x, (timer - 1.50f)*4),
				Mathf.Lerp(transform.position.y, attackTargets[2].y, (timer - 1.50f)*4));
		}

		if(timer >= 1.75f && Time.timeScale != 0)
		{
			if(attackTemp04 == null)
			{
				attackTemp04 = Instantiate(attack, transform.position, Quaternion.identity);
				Shake();
			}
			attackTemp04.transform.position = new Vector2(Mathf.Lerp(transform.position.x, attackTargets[3].x, (timer - 1.75f)*4),
				Mathf.Lerp(transform.position.y, attackTargets[3].y, (timer - 1.75f)*4));
		}

		if(timer >= 2.00f && Time.timeScale != 0)
		{
			if(attackTemp05 == null)
			{
				attackTemp05 = Instantiate(attack, transform.position, Quaternion.identity);
				Shake();
			}
			attackTemp05.transform.position = new Vector2(Mathf.Lerp(transform.position.x, attackTargets[4].x, (timer - 2.00f)*4),
				Mathf.Lerp(transform.position.y, attackTargets[4].y, (timer - 2.00f)*4));
		}
	}

	void Shake()
	{
		FeedbackControl.shakeCamera = 1;
	}

	void Idle()
	{
		timer += Time.deltaTime;
		protectedFireParticle.enableEmission = false;
		restParticle.enableEmission = true;
	}

	/// <summary>
	/// Runs every physics step while contact lasts, so the matching MinionBase method is called
	/// again on each step.
	/// </summary>
	void OnTriggerStay2D(Collider2D obj)
	{
		if(obj.gameObject.tag == "Player")
		{
			PlayerDamage();
		}

		if(obj.gameObject.tag == "SkillDamage")
		{
			SkillDamage();
		}

		if(obj.gameObject.tag == "SkillHugeDamage")
		{
			SkillHugeDamage();
		}
	}
}
