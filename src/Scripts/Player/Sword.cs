/*
 * Each frame, turns toward the player's rushDirection angle plus 90 degrees.
 */
using UnityEngine;

public class Sword : MonoBehaviour {
	private PlayerControl player;
	public float turnSpeed = 5f;
	
	private void Start(){
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
	}
	
	private void Update(){
		// The fraction moved each frame is turnSpeed × deltaTime. With 5 at 60 fps that is about
		// 0.08 of the remaining angle, and Slerp clamps the fraction at 1.
		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler(0, 0, 90 + Mathf.Atan2(player.rushDirection.y, player.rushDirection.x) * Mathf.Rad2Deg) , turnSpeed * Time.deltaTime);
	}
}
