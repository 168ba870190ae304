/*
 * Activates five child attack objects in turn after setStandby seconds, setInterval apart, each
 * with a camera shake, then destroys itself. Update pins it at (0, 2.75).
 */
using UnityEngine;
using System.Collections;

public class Boss03Attack : MonoBehaviour {
	public GameObject obj01;
	public GameObject obj02;
	public GameObject obj03;
	public GameObject obj04;
	public GameObject obj05;

	public float setStandby;
	public float setInterval;
	public float setEndTime;

	IEnumerator Start () {
		yield return new WaitForSeconds (setStandby);
		obj01.SetActive(true);
		FeedbackControl.shakeCamera = 1;

		yield return new WaitForSeconds (setInterval);
		obj02.SetActive(true);
		FeedbackControl.shakeCamera = 1;

		yield return new WaitForSeconds (setInterval);
		obj03.SetActive(true);
		FeedbackControl.shakeCamera = 1;

		yield return new WaitForSeconds (setInterval);
		obj04.SetActive(true);
		FeedbackControl.shakeCamera = 1;

		yield return new WaitForSeconds (setInterval);
		obj05.SetActive(true);
		FeedbackControl.shakeCamera = 1;

		// The wait counts from the fifth activation. With standby 1, interval 0.5 and end 2, the
		// object lives 3 + 1 + 2.5 + 2 = 8.5 seconds.
		yield return new WaitForSeconds (setStandby + (setInterval * 5) + setEndTime);
		Destroy (gameObject);
	}

	void Update () {
		transform.position = new Vector2 (0f, 2.75f);
	}
}
