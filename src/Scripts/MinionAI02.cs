using UnityEngine;

public class MinionAI02 : MinionBase {
	
	void Start () {
		Initialize ();
	}
	
	void Update () {
		LifeChecker ();
	}

	/// <summary>
	/// Runs on every physics step of overlap, so a shot minion touching the player spawns a
	/// freezing particle each step.
	/// </summary>
	void OnTriggerStay2D (Collider2D obj) {
		// If the minion is the shot minion, it will shot the bullet and create the freezing particle when it hits the player.
		if (shotMode == true) { 
			if (obj.gameObject.tag == "Player") {
				Instantiate(particleFreezing, obj.transform.position, Quaternion.identity); // Create freezing particle.
				hitPlayer ();
			}
		}else if (obj.gameObject.tag == "Player") {
			PlayerDamage ();
		}

		if (obj.gameObject.tag == "Crystal") {
			hitCrystal ();
		}

		if (obj.gameObject.tag == "SkillDamage") {
			SkillDamage ();
		}
		if (obj.gameObject.tag == "SkillHugeDamage") {
			SkillHugeDamage ();
		}
		if (obj.gameObject.tag == "SkillSlow") {
			StatusSlow ();
		}

		// Walls are handled by this minion type only.
		if (obj.gameObject.tag == "Wall") {
			hitWall ();
		}


	}
}
