/*
 * Activates the snow object in January and December by the device's local clock, and the crystal
 * object in every other month.
 */
using UnityEngine;

public class Weather : MonoBehaviour
{
	public GameObject crystal;
	public GameObject snow;

	void Start ()
	{
		if (System.DateTime.Now.Month == 1 || System.DateTime.Now.Month == 12)
		{
			snow.SetActive(true);
		}
		else
		{
			crystal.SetActive(true);
		}
	}
}
