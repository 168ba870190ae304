/*
 * Each frame, turns the two camera filter components on while skillON is true and off otherwise,
 * so whatever sets the flag controls both effects together.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class ChronosSkill : MonoBehaviour {
	[FormerlySerializedAs("oMove")] public CameraFilterPack_TV_Old_Movie oldMovie;
	[FormerlySerializedAs("dDream")] public CameraFilterPack_Distortion_Dream distortionDream;
	public bool skillON;

	// Update is called once per frame
	void Update () {
		if (skillON)
		{
			oldMovie.enabled = true;
			distortionDream.enabled = true;
			
		}
		else 
		{
			oldMovie.enabled = false;
			distortionDream.enabled = false;
		}
	}
}
