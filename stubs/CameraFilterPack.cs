// Stand-in for Camera Filter Pack: the two camera filters the project switches on and off (no image effect).
using UnityEngine;

public class CameraFilterPack_TV_Old_Movie : MonoBehaviour { }
public class CameraFilterPack_Distortion_Dream : MonoBehaviour { }
