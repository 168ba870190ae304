/*
 * Clicking sets doStartGame on the Main Camera's GameControl, then destroys this object's collider
 * so later clicks cannot fire it again.
 */
using UnityEngine;

public class DoStartGame : MonoBehaviour {

	private GameControl gameControl;
	private BoxCollider2D trigger;

	void Start () 
	{
		gameControl = GameObject.Find("Main Camera").GetComponent<GameControl>();
		trigger = GetComponent<BoxCollider2D>();
	}

	void OnClick()
	{
		gameControl.doStartGame = true;
		Destroy(trigger);
	}
}
