/*
 * Timed hazard that freezes the player on contact and breaks their combo. It removes itself after
 * setDestroyTime seconds, or sooner once GameControl.enemyTimer drops below zero.
 */
using UnityEngine;
using System.Collections;

public class MinionAI06Explosion : MonoBehaviour {

	PlayerControl player;
	public float setDestroyTime;
	public float setFreezingTime = 1.5f;
	GameObject freezingParticle;
	
	IEnumerator Start () {
		player = GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerControl>();
		if (PlayerPrefs.GetInt ("CurrentPlayer") == 3) {
			// For player 3 the default 1.5-second freeze becomes 0.75 seconds.
			setFreezingTime = setFreezingTime * 0.5f;
		}
		freezingParticle = Resources.Load<GameObject> ("Particle/Enemy/Minion07Freezing"); // Load the freezing particle prefab.
		yield return new WaitForSeconds (setDestroyTime);
		Destroy (gameObject);
	}
	
	void Update () {
		if (GameControl.enemyTimer < 0) {
			Destroy (gameObject);
		}
	}
	
	void OnTriggerEnter2D (Collider2D obj) {
		if (obj.gameObject.tag == "Player") {
			player.freezingTime = setFreezingTime;
			// PlayerCombo reads and clears this static flag in its next Update.
			PlayerCombo.comboBreak = true;
			Instantiate(freezingParticle, obj.transform.position, Quaternion.identity);
		}
	}
}
