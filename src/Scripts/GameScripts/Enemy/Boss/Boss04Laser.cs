/*
 * A freezing laser hit: touching the Player sets its freezingTime to 2 seconds, zeroes the shared
 * combo, shakes the camera and spawns a giddy particle at the player. With isBoss set, it also
 * raises BossAI04.hit and plays its charge sound after 1.2 seconds instead of at once.
 */
using UnityEngine;
using System.Collections;

public class Boss04Laser : MonoBehaviour {
	private PlayerControl player;

	// Easy, Frezing, BossLaser
	public bool isBoss = true;
	private BossAI04 boss04;
	private GameObject freezingParticle;

	private float setFreezingTime = 2f;
	public string freezingPath = "Particle/Enemy/Boss04/Boss04Giddy";

	IEnumerator Start () {
		if (isBoss) {
			boss04 = GameObject.Find ("Boss04(Clone)").GetComponent<BossAI04>();
		}
		player = GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerControl> ();
		freezingParticle = Resources.Load<GameObject> (freezingPath);

		// m: easy freezing charge
		if (isBoss == false) {
			MusicControl.seCall = 11;
		} 

		yield return new WaitForSeconds (1.2f);

		// m: Boss freezing charge
		if (isBoss == true) {
			MusicControl.seCall = 11;
		}
	}

	void OnTriggerEnter2D (Collider2D obj) {
		if (obj.tag == "Player") {
			if (isBoss) {
				boss04.hit = true;
			}
			player.freezingTime = setFreezingTime;
			// Zeroing the combo drops PlayerControl to combo level 0 on its next Update.
			PlayerCombo.combo = 0;

			FeedbackControl.shakeCamera = 3;

			Instantiate (freezingParticle, obj.transform.position, Quaternion.identity);
			MusicControl.seCall = 2;
		}
	} 
}
