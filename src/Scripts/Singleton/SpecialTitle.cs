using UnityEngine;

public class SpecialTitle : MonoBehaviour
{
	private GameObject specialTitle;

	void Start ()
	{
		specialTitle = Resources.Load<GameObject>("Others/Title Random");
		Instantiate(specialTitle, transform.position, Quaternion.identity);
	}
}
