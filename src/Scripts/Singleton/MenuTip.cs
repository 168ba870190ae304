/*
 * Polls GameControl.youHaveGift every second, running the colour tween while it is true and
 * stopping it while it is false.
 */
using UnityEngine;

public class MenuTip : MonoBehaviour
{
	private TweenColor tween;
	private UISprite sprite;

	void Start ()
	{
		tween = GetComponent<TweenColor>();
		sprite = GetComponent<UISprite>();
		InvokeRepeating("Check", 0f, 1f);
	}

	void Check ()
	{
		if (GameControl.youHaveGift)
		{
			tween.enabled = true;
		}
		else
		{
			// Resets the colour to white, because disabling the tween leaves the sprite at its
			// last tweened colour.
			sprite.color = new Color(1f, 1f, 1f, 1f);
			tween.enabled = false;
		}
	}
}
