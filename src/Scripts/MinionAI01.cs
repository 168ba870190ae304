using UnityEngine;

public class MinionAI01 : MinionBase {
	
	void Start () {
		Initialize ();
	}

	void Update () {
		LifeChecker ();

		// If it is the boss, stay at the middle of the level.
		if (isBoss == true) {
			// Reassigned every frame, so any movement applied elsewhere to a boss is overridden.
			transform.position = new Vector2 (0, 3.5f);
		}
	}

	/// <summary>
	/// Runs on every physics step while overlapping, so each matching tag reapplies its effect for
	/// as long as contact lasts.
	/// </summary>
	void OnTriggerStay2D (Collider2D obj) {
		if (obj.gameObject.tag == "Player") {
			PlayerDamage ();
			if (obj.name == "Player7(Clone)") { // Against this player character, the minion is also slowed in close combat.
				StatusSlow ();
			}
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

	}

}
