/*
 * Faces the player's rushDirection once at spawn. For example, (0, 1) gives 90 degrees.
 */
using UnityEngine;

public class Skill12 : MonoBehaviour {
	private Vector2 direction;
	
	private void Start(){
		direction = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>().rushDirection;
		transform.rotation = Quaternion.Euler(0, 0, Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg);
	}
}
