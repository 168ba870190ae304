/*
 * Tells the store's ChangePanel which button was pressed by writing num into its buttonDown,
 * looking the panel up by path on every click.
 */
using UnityEngine;

public class ToggleStore : MonoBehaviour {

	public int num;
	
	void OnClick() {
		GameObject.Find("/UI Root/UI Store(Clone)").GetComponent<ChangePanel>().buttonDown = num;
	}
}
