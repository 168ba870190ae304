/*
 * Enemy that splits into three smaller copies when it touches the player or a SkillDamage object,
 * but not on SkillHugeDamage. Contact handling runs on trigger entry, not every frame, and the
 * small prefab loaded in Start is what Split clones.
 */
using UnityEngine;

public class MinionAI04 : MinionBase {

	GameObject minion04Small;
	/// <summary>
	/// Half-width of the horizontal spawn spread and top of the vertical spread for the split
	/// copies.
	/// </summary>
	float setSplitRange = 1.2f;

	void Start () {
		Initialize ();
		minion04Small = Resources.Load<GameObject> ("Enemy/Minion04(Small)"); // Load the small minion prefab.
	}

	void Update () {
		LifeChecker ();
	}

	void OnTriggerEnter2D (Collider2D obj) {
		if (obj.gameObject.tag == "Player") {
			PlayerDamage ();
			Split ();
		}

		if (obj.gameObject.tag == "Crystal") {
			hitCrystal ();
		}

		if (obj.gameObject.tag == "SkillDamage") {
			SkillDamage ();
			Split ();
		}
		if (obj.gameObject.tag == "SkillHugeDamage") {
			SkillHugeDamage ();
		}
		if (obj.gameObject.tag == "SkillSlow") {
			StatusSlow ();
		}
	}

	// Create small minions.
	void Split () {
		for (int a = 0; a < 3; a++) {
			// From (2, 0), each copy lands with x between 0.8 and 3.2 and y between 0.3 and 1.2,
			// so copies always appear above the parent.
			Instantiate (minion04Small,
			             new Vector2(Random.Range(transform.position.x - setSplitRange, transform.position.x + setSplitRange), 
						            Random.Range(transform.position.y + 0.3f, transform.position.y + setSplitRange)), 
			             Quaternion.identity);
		}
	}

}
