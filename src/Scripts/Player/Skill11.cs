/*
 * A projectile pushed in one of four random directions with a random sideways part. Its collider
 * is enabled after 0.2 s. It bursts on walls and crystals, and its durability comes from the saved
 * skill level.
 */
using UnityEngine;
using System.Collections;

public class Skill11 : MonoBehaviour {
	private float hp;
	private BoxCollider2D boxCollider;
	private int direction;
	private IEnumerator Start(){
		boxCollider = GetComponent<BoxCollider2D>();
		if(PlayerPrefs.GetInt("Skill_11") > 9){
			PlayerPrefs.SetInt("Skill_11", 9);
		}
		// Level capped at 9 gives hp up to 1.8. Level 9 survives one enemy hit (0.8 left) and is
		// destroyed by the second (-0.2). Level 5 or below has hp of 1.0 or less, so the first hit
		// destroys it.
		hp = PlayerPrefs.GetInt("Skill_11") * 0.2f;
		// The integer Range excludes 4, so one of the four branches is always taken: right, left,
		// up or down.
		direction = Random.Range(0, 4);
		if(direction == 0){
			this.GetComponent<Rigidbody2D>().AddForce(new Vector2(1, Random.Range(-1f, 1f)) * 200);
		}else if(direction == 1){
			this.GetComponent<Rigidbody2D>().AddForce(new Vector2(-1, Random.Range(-1f, 1f)) * 200);
		}else if(direction == 2){
			this.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-1f, 1f), 1) * 200);
		}else if(direction == 3){
			this.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-1f, 1f), -1) * 200);
		}

		yield return new WaitForSeconds(0.2f);
		boxCollider.enabled = true;
	}

	private void OnTriggerStay2D(Collider2D obj){
		if(obj.tag == "Enemy"){
			// Disabling the collider for 0.2 s allows at most one hit per 0.2 s from an enemy that
			// stays overlapped.
			StartCoroutine(WaitForRestoreTrigger());
			Instantiate(Resources.Load<GameObject>("Player/Skill/Skill11Boon"), transform.position, Quaternion.identity);
			FeedbackControl.shakeCamera = 4;
			MusicControl.seCall = 2;
			hp--;
			if(hp <= 0){
				Destroy(gameObject);
			}
		}else if(obj.tag == "Wall" || obj.tag == "Crystal"){
			Instantiate(Resources.Load<GameObject>("Player/Skill/Skill11Boon"), transform.position, Quaternion.identity);
			FeedbackControl.shakeCamera = 4;
			MusicControl.seCall = 2;
			Destroy(gameObject);
		}
	}
	
	private IEnumerator WaitForRestoreTrigger(){
		boxCollider.enabled = false;
		yield return new WaitForSeconds(0.2f);
		boxCollider.enabled = true;
	}
}
