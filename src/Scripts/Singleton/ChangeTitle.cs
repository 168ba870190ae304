/*
 * At start, shows one of six title objects picked at random. The object then destroys itself as
 * soon as GameControl.enemyTimer is zero or more.
 */
using UnityEngine;

public class ChangeTitle : MonoBehaviour
{
	public GameObject title01;
	public GameObject title02;
	public GameObject title03;
	public GameObject title04;
	public GameObject title05;
	public GameObject title06;

	private int randomTemp;

	void Start ()
	{
		// The integer Random.Range excludes its upper bound, so this gives 0 to 5, one value per
		// title.
		randomTemp = Random.Range(0, 6);
		if (randomTemp == 0)
		{
			title01.SetActive(true);
		}
		else if (randomTemp == 1)
		{
			title02.SetActive(true);
		}
		else if (randomTemp == 2)
		{
			title03.SetActive(true);
		}
		else if (randomTemp == 3)
		{
			title04.SetActive(true);
		}
		else if (randomTemp == 4)
		{
			title05.SetActive(true);
		}
		else if (randomTemp == 5)
		{
		    title06.SetActive(true);
        }
    }

	void Update ()
	{
		// Checked every frame, so the removal happens on the first frame the timer is
		// non-negative.
		if (GameControl.enemyTimer >= 0)
		{
			Destroy(gameObject);
		}
	}
}
