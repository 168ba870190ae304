// Stand-in for NGUI (UI widgets, tweens, UI camera, real time): the members the project calls, no drawing.
using UnityEngine;

public class UIWidget : MonoBehaviour { public Color color = Color.white; }
public class UILabel : UIWidget { public string text = ""; }
public class UISprite : UIWidget { public string spriteName = ""; public float fillAmount = 1f; }

// Tweens are plain Behaviours: callers read duration/delay and switch them on or off.
public class UITweener : MonoBehaviour
{
	public float duration = 1f, delay;
	public void ResetToBeginning() { }
	public void PlayForward() { enabled = true; }
}
public class TweenAlpha : UITweener { }
public class TweenColor : UITweener { }
public class TweenScale : UITweener { }
public class TweenPosition : UITweener { }

public class UIPlayTween : MonoBehaviour { public void Play(bool forward) { } }

public class UICamera : MonoBehaviour { public static Camera currentCamera { get { return Camera.main; } } }

public static class RealTime { public static float deltaTime { get { return Time.unscaledDeltaTime; } } }
