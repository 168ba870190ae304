using UnityEngine;

public class ChronosSkill : MonoBehaviour {
	public CameraFilterPack_TV_Old_Movie oMove;
	public CameraFilterPack_Distortion_Dream dDream;
	public bool skillON;

	// Update is called once per frame
	void Update () {
		if (skillON)
		{
			oMove.enabled = true;
			dDream.enabled = true;
			
		}
		else 
		{
			oMove.enabled = false;
			dDream.enabled = false;
		}
	}
}
