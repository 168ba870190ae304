using UnityEngine;

public class Skill12 : MonoBehaviour {
	private Vector2 v2;
	
	private void Start(){
		v2 = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>().rushDirection;
		transform.rotation = Quaternion.Euler(0, 0, Mathf.Atan2(v2.y, v2.x) * Mathf.Rad2Deg);
	}
}
