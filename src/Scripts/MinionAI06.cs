/*
 * Enemy that explodes after a delay when it touches the player or any skill-damage object. Start
 * caches the rigidbody, TweenColor and box collider that the Explosion coroutine needs, so those
 * components must be on the object. The coroutine freezes the minion, waits, spawns the explosion
 * prefab and then calls SkillHugeDamage.
 */
using UnityEngine;
using System.Collections;

public class MinionAI06 : MinionBase {

	Rigidbody2D minionRigidbody2D;
	TweenColor tweenColor;
	BoxCollider2D boxCollider2D;
	GameObject diamond;
	GameObject explosionParticle;

	public float setExplosionReady = 2;
	public string explosionPath = "Particle/Enemy/Minion07Explosion";

	void Start () {
		Initialize ();
		explosionParticle = Resources.Load<GameObject> (explosionPath); // Load the explosion particle prefab.

		// Get components.
		minionRigidbody2D = GetComponent<Rigidbody2D> (); 
		tweenColor = GetComponent<TweenColor> ();
		boxCollider2D = GetComponent<BoxCollider2D> ();
	}

	void Update () {
		LifeChecker ();
	}

	void OnTriggerEnter2D (Collider2D obj) {

		if (obj.gameObject.tag == "Player") {
			PlayerDamage ();
			StartCoroutine(Explosion());
		}

		if (obj.gameObject.tag == "Crystal") {
			hitCrystal ();
		}

		if (obj.gameObject.tag == "SkillDamage" || obj.gameObject.tag == "SkillHugeDamage") {
			StartCoroutine(Explosion());
		}

		if (obj.gameObject.tag == "SkillSlow") {
			StatusSlow ();
		}
	}

	IEnumerator Explosion () {
		minionRigidbody2D.velocity = Vector2.zero;
		tweenColor.enabled = true;
		// Turning off the collider stops new trigger entries, so this collider cannot restart the
		// coroutine during the wait.
		boxCollider2D.enabled = false;

		// With the default of 2, the explosion comes two seconds after contact.
		yield return new WaitForSeconds (setExplosionReady); // Wait for the explosion delay.

		Instantiate (explosionParticle, transform.position, Quaternion.identity); // Create the explosion animation.
		SkillHugeDamage ();
	}


}
