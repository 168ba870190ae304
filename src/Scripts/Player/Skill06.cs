/*
 * Turns on the damage circle after 0.25 s and sets its radius to damageRadius.
 */
using UnityEngine;
using System.Collections;

public class Skill06 : MonoBehaviour {
	public float damageRadius;
	private CircleCollider2D collider;
	
	private IEnumerator Start(){
		collider = GetComponent<CircleCollider2D>();
		yield return new WaitForSeconds(0.25f);
		collider.enabled = true;
		collider.radius = damageRadius;
	}
}
