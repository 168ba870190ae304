/*
 * Keeps this object at the player's position, raised by positionY, while GameControl.enemyTimer is
 * zero or more; otherwise it stays where it last was.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour {
	public float positionY;
	private GameObject player;

	private void Start(){
		// The player is looked up once by tag, so a player created after this Start would not be
		// followed.
		player = GameObject.FindGameObjectWithTag("Player");
	}
	
	private void Update(){
		if(GameControl.enemyTimer >= 0){
		transform.position = new Vector3((player.transform.position.x), player.transform.position.y + positionY, player.transform.position.z);
		}
	}
}
