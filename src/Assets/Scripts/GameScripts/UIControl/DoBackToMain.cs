/*
 * Clicking sets doBackToMain on the GameControl found on the "Main Camera" object.
 */
using UnityEngine;

public class DoBackToMain : MonoBehaviour {

	private GameControl gameControl;

	void Start () 
	{
		gameControl = GameObject.Find("Main Camera").GetComponent<GameControl>();
	}

	void OnClick()
	{
		gameControl.doBackToMain = true;
	}
}
