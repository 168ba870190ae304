/*
 * Returns any time scale other than 1 to normal once 0.25 s of scaled time has passed.
 */
using UnityEngine;

public class MotionTimeControl : MonoBehaviour {
	private float t;
	
	private void Start(){
		Time.timeScale = 1;
	}
	
	private void Update(){
		if(Time.timeScale != 1){
			// deltaTime is scaled, so at 0.2 speed the reset takes 1.25 real seconds. At 0 speed t
			// never grows, so a pause is left alone.
			t += Time.deltaTime;
			if(t >= 0.25f){
				t = 0;
				Time.timeScale = 1;
			}
		}
	}
}
