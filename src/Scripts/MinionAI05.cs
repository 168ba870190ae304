using UnityEngine;

public class MinionAI05 : MinionBase {

	GameObject explosionParticle;
	public string explosionParticlePath = "Particle/Enemy/Minion05Explosion";

	void Start () {

		Initialize ();
		explosionParticle = Resources.Load<GameObject> (explosionParticlePath); // Load the explosion particle prefab.
	}
	
	void Update () {
		LifeChecker ();
	}

	void OnTriggerStay2D (Collider2D obj) {
		// If the minion is the shot minion, it will shot the bullet and explosion when it hits the player.
		if (shotMode == true) {
			// Crystal and skill tags are still checked below for shot minions, since those are
			// separate ifs.
			if (obj.gameObject.tag == "Player") {
				Explosion ();
				hitPlayer ();
			}
		}else if (obj.gameObject.tag == "Player") {
			PlayerDamage ();
		}

		// With Stay, every physics step of overlap repeats the shake, particle and sound.
		if (obj.gameObject.tag == "Crystal") {
			Explosion ();
			hitCrystal ();
		}

		if (obj.gameObject.tag == "SkillDamage") {
			Explosion ();
			SkillDamage ();
		}

		if (obj.gameObject.tag == "SkillHugeDamage") {
			Explosion ();
			SkillHugeDamage ();
		}

		// Slow is the only listed hit that does not explode.
		if (obj.gameObject.tag == "SkillSlow") {
			StatusSlow ();
		}

	}

	/// <summary>
	/// Requests camera shake and a sound effect through static fields that FeedbackControl and
	/// MusicControl read, then spawns the particle here.
	/// </summary>
	void Explosion () {
		FeedbackControl.shakeCamera = 3;
		Instantiate (explosionParticle, transform.position, Quaternion.identity);
		MusicControl.seCall = 3;
	}
}
