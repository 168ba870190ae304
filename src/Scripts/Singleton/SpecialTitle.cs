/*
 * At start, spawns the "Others/Title Random" prefab at this object's position.
 */
using UnityEngine;

public class SpecialTitle : MonoBehaviour
{
	void Start ()
	{
		Instantiate(Resources.Load<GameObject>("Others/Title Random"), transform.position, Quaternion.identity);
	}
}
