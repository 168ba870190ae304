/*
 * Runs the player's entry: it waits for the entry tween to nearly finish, then enables the
 * collider, shows the particle, and removes the tween and itself.
 */
using UnityEngine;
using System.Collections;

public class PlayerDebut : MonoBehaviour {
	private CircleCollider2D circleCollider2D;
	private TweenPosition debutTween;
	public GameObject debutParticle;
	
	private IEnumerator Start(){
		circleCollider2D = GetComponent<CircleCollider2D>();
		debutTween = GetComponent<TweenPosition>();
		// The wait ends 0.05 s before the tween would finish; for example, duration 1 and delay
		// 0.5 gives 1.45 s.
		yield return new WaitForSeconds(debutTween.duration + debutTween.delay - 0.05f);
		circleCollider2D.enabled = true;
		debutParticle.SetActive(true);
		FeedbackControl.shakeCamera = 3;
		MusicControl.seCall = 2;
		// Removing both components makes this a one-time entry; nothing else in this script runs
		// afterwards.
		Destroy(GetComponent("TweenPosition"));
		Destroy(GetComponent("PlayerDebut"));
	}

}
