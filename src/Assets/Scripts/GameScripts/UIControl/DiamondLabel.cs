/*
 * Shows the diamond reward as "+ N", doubled when the stored IAPItem_3 value is 1, at the player's
 * position on screen.
 */
using UnityEngine;

public class DiamondLabel : MonoBehaviour {

	private UILabel uiLabel;
	public int diamond = 1;
	private Transform target;

	void Start () 
	{
		uiLabel = GetComponent<UILabel>();

		if(PlayerPrefs.GetInt("IAPItem_3") == 1)
		{
			uiLabel.text = "+ " + diamond*2;
		}
		else
		{
			uiLabel.text = "+ " + diamond;
		}

		target = GameObject.FindGameObjectWithTag ("Player").GetComponent<Transform>();

		// The player's main-camera screen point is mapped into UI-camera space, and z is then set
		// to zero.
		transform.position = UICamera.currentCamera.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(target.position));
		transform.position = new Vector3(transform.position.x, transform.position.y, 0);
	}
}
