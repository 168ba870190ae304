/*
 * Plays one of two roles, chosen by isCall. As a caller, it spawns six shockwave and effect pairs
 * at (0, -4.5), 0.3 s apart, then destroys itself. Otherwise it is a projectile. It is pushed
 * upward with a random sideways part, and its collider is enabled after 0.2 s. It explodes on
 * walls and crystals, and it survives up to three enemy hits.
 */
using UnityEngine;
using System.Collections;

public class Shockwave : MonoBehaviour {
	public bool isCall;
	private GameObject shockwave;
	private GameObject shockwaveEffect;
	private BoxCollider2D boxCollider;
	/// <summary>
	/// Enemy hits remaining. Three hits destroy the projectile.
	/// </summary>
	private float hp = 3;
	
	IEnumerator Start(){
		if(isCall){
			shockwave = Resources.Load<GameObject>("Particle/Shockwave");
			shockwaveEffect = Resources.Load<GameObject>("Particle/ShockwaveEffect");
			// Six spawns at 0.3 s intervals take about 1.8 s before the caller is removed.
			for(int i = 0; i < 6; i++){
				Instantiate(shockwave, new Vector2(0, -4.5f), Quaternion.identity);
				Instantiate(shockwaveEffect, new Vector2(0, -4.5f), Quaternion.identity);
				FeedbackControl.shakeCamera = 2;
				MusicControl.seCall = 8;
				yield return new WaitForSeconds(0.3f);
			}
			Destroy(gameObject);
		}else{
			boxCollider = GetComponent<BoxCollider2D>();
			// The x part ranges over -0.5 to 0.5 and y is 1, so the push is mostly upward, scaled
			// by 200.
			this.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-0.5f, 0.5f), 1) * 200);
			yield return new WaitForSeconds(0.2f);
			boxCollider.enabled = true;
		}
	}

	private void OnTriggerStay2D(Collider2D obj){
		// boxCollider is set only in projectile mode, and this guard keeps a caller from reaching
		// it.
		if(!isCall){
			if(obj.tag == "Enemy"){
				// Disabling the collider for 0.2 s limits an enemy that stays overlapped to one
				// hit per 0.2 s.
				StartCoroutine(WaitForRestoreTrigger());
				Instantiate(Resources.Load<GameObject>("Particle/ShockwaveBoom"), transform.position, Quaternion.identity);
				FeedbackControl.shakeCamera = 4;
				MusicControl.seCall = 2;
				hp--;
				if(hp <= 0){
					Destroy(gameObject);
				}
			}else if(obj.tag == "Wall" || obj.tag == "Crystal"){
				Instantiate(Resources.Load<GameObject>("Particle/ShockwaveBoom"), transform.position, Quaternion.identity);
				FeedbackControl.shakeCamera = 4;
				MusicControl.seCall = 2;
				Destroy(gameObject);
			}
		}
	}
	
	private IEnumerator WaitForRestoreTrigger(){
		boxCollider.enabled = false;
		yield return new WaitForSeconds(0.2f);
		boxCollider.enabled = true;
	}
}
