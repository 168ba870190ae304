/*
 * Arms a trigger after 0.5 s; a Player entering it then spawns the prefab loaded from path, sets
 * the shared FeedbackControl and MusicControl values and destroys this object, which otherwise
 * destroys itself 5 s after arming.
 */
using UnityEngine;
using System.Collections;

public class Tech : MonoBehaviour 
{
	bool startAttract;
	BoxCollider2D boxCollider2D;
	float setStartAttractTime = 0.5f;
	float setDestroyTime = 5.0f;
	GameObject something;
	public bool atHere;
	public string path = "Particle/";

	// Use this for initialization
	
	IEnumerator Start()
	{
		boxCollider2D = GetComponent<BoxCollider2D>();
		something = Resources.Load<GameObject>(path);

		yield return new WaitForSeconds(setStartAttractTime);
		boxCollider2D.enabled = true;
		startAttract = true;

		yield return new WaitForSeconds(setDestroyTime);
		ClearDestroy();
	}

	void OnTriggerEnter2D(Collider2D obj)
	{
		if (obj.gameObject.tag == "Player" && startAttract == true)
	  	{
	  		// Spawn at this object's position, otherwise at the world origin.
	  		if(atHere)
			{Instantiate(something, transform.position, Quaternion.identity);}
			else
			{Instantiate(something, new Vector2(0,0), Quaternion.identity);}

			FeedbackControl.shakeCamera = 2;
			MusicControl.seCall = 8;

			ClearDestroy();
		}
	}

	void ClearDestroy()
	{
		something = null;
		Destroy(gameObject);
	}
}
