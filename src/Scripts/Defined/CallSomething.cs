/*
 * Loads the prefab at path when it starts, then creates a copy at the world origin either at once
 * or on each click, depending on notNeedClick.
 */
using UnityEngine;

public class CallSomething : MonoBehaviour
{
    private GameObject something;
    public string path;

    public bool notNeedClick;

	private void Start ()
    {
        something = Resources.Load<GameObject>(path);

        if(notNeedClick == true)
        {
            Instantiate(something, new Vector2(0, 0), Quaternion.identity);
        }
	}
	
    private void OnClick()
    {
        if (notNeedClick == false)
        {
            Instantiate(something, new Vector2(0, 0), Quaternion.identity);
        }
    }
}
