/*
 * Counts elapsed seconds with a one-second repeating invoke, which follows scaled time and stops
 * while time is frozen. Each frame it writes the minutes and seconds as mm:ss.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour {
	public UILabel uiLabel;
	private int sec;
	private int min;

	private void Start(){
		InvokeRepeating("Timer" ,1 , 1);
	}
	
	private void Timer(){
		sec ++;
		if(sec == 60){
			min ++;
			sec = 0;
		}
	}
	
	private void Update(){
		// Each part is zero-padded to two digits: 3 min 7 s shows "03:07" and 12 min 5 s shows
		// "12:05". Past 99 minutes the minutes take three digits.
		if(min <= 9 && sec <= 9){
			uiLabel.text = "0" + min + ":0" + sec;
		}
		if(min <= 9 && sec > 9){
			uiLabel.text = "0" + min + ":" + sec;
		}
		if(min > 9 && sec <= 9){
			uiLabel.text = "" + min + ":0" + sec;
		}
		if(min > 9 && sec > 9){
			uiLabel.text = "" + min + ":" + sec;
		}
	}
}
