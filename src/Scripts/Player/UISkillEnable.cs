/*
 * Activates the one skill UI object that matches the saved CurrentPlayer from 1 to 12. Player 1
 * gets noSkill, and any other value activates nothing.
 */
using UnityEngine;

public class UISkillEnable : MonoBehaviour {
	public GameObject noSkill;
	public GameObject skill02;
	public GameObject skill03;
	public GameObject skill04;
	public GameObject skill05;
	public GameObject skill06;
	public GameObject skill07;
	public GameObject skill08;
	public GameObject skill09;
	public GameObject skill10;
	public GameObject skill11;
	public GameObject skill12;
	
	private void Start(){
		if(PlayerPrefs.GetInt("CurrentPlayer") == 1){
			noSkill.SetActive(true);
		}else if(PlayerPrefs.GetInt("CurrentPlayer") == 2){
			skill02.SetActive(true);
		}else if(PlayerPrefs.GetInt("CurrentPlayer") == 3){
			skill03.SetActive(true);
		}else if(PlayerPrefs.GetInt("CurrentPlayer") == 4){
			skill04.SetActive(true);
		}else if(PlayerPrefs.GetInt("CurrentPlayer") == 5){
			skill05.SetActive(true);
		}else if(PlayerPrefs.GetInt("CurrentPlayer") == 6){
			skill06.SetActive(true);
		}else if(PlayerPrefs.GetInt("CurrentPlayer") == 7){
			skill07.SetActive(true);
		}else if(PlayerPrefs.GetInt("CurrentPlayer") == 8){
			skill08.SetActive(true);
		}else if(PlayerPrefs.GetInt("CurrentPlayer") == 9){
			skill09.SetActive(true);
		}else if(PlayerPrefs.GetInt("CurrentPlayer") == 10){
			skill10.SetActive(true);
		}else if(PlayerPrefs.GetInt("CurrentPlayer") == 11){
			skill11.SetActive(true);
		}else if(PlayerPrefs.GetInt("CurrentPlayer") == 12){
			skill12.SetActive(true);
		}
	}
}
