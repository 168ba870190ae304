/*
 * A CloudLoadVersion subclass that destroys itself in Awake; Destroy(this) removes only this
 * component, not its game object.
 */
using UnityEngine;

public class iService : CloudLoadVersion
{
	void Awake ()
	{
		Destroy(this);
	}
}
