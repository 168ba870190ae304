/*
 * Recolours the attached UISprite and/or SpriteRenderer with one of thirteen inspector colours
 * chosen by the static GameControl.colorStyle. The colour is checked again every quarter second.
 * While GameControl.enemyTimer is negative, style_1 is used no matter what colorStyle holds.
 * Either target may be switched on by its flag, and a target that is not fetched stays null and is
 * skipped.
 */
using UnityEngine;

public class ChangeStyle : MonoBehaviour
{
	/// <summary>
	/// Both flags may be true, in which case both components are recoloured with the same colour.
	/// </summary>
	public bool isUISprite;
	public bool isSpriteRenderer;

	private UISprite uiSprite;
	private SpriteRenderer sprite;

	/// <summary>
	/// style_1 also serves as the fallback colour whenever GameControl.enemyTimer is negative.
	/// </summary>
	public Color style_1;
	public Color style_2;
	public Color style_3;
	public Color style_4;
	public Color style_5;
	public Color style_6;
	public Color style_7;
	public Color style_8;
	public Color style_9;
	public Color style_10;
	public Color style_11;
	public Color style_12;
	public Color style_13;

	void Start ()
	{
		if (isUISprite)
		{
			uiSprite = GetComponent<UISprite>();
		}
		if (isSpriteRenderer)
		{
			sprite = GetComponent<SpriteRenderer>();
		}
		// Calls ChangeColor by string name, right away and then every 0.25 s, so a change to
		// colorStyle shows within a quarter second. Renaming ChangeColor stops these calls without
		// any compile error.
		InvokeRepeating("ChangeColor", 0f, 0.25f);
	}

	void ChangeColor()
	{
		// A negative timer skips the style lookup and falls to the style_1 branch at the end.
		if (GameControl.enemyTimer >= 0)
		{
			// colorStyle values outside 1 to 13 match no branch, so the current colours stay as
			// they are.
			if (GameControl.colorStyle == 1)
			{
				// The null checks allow a flag to be off, or its component to be absent, without
				// errors.
				if (uiSprite != null)
				{
					uiSprite.color = style_1;
				}
				if (sprite != null)
				{
					sprite.color = style_1;
				}
			}
			else if (GameControl.colorStyle == 2)
			{
				if (uiSprite != null)
				{
					uiSprite.color = style_2;
				}
				if (sprite != null)
				{
					sprite.color = style_2;
				}
			}
			else if (GameControl.colorStyle == 3)
			{
				if (uiSprite != null)
				{
					uiSprite.color = style_3;
				}
				if (sprite != null)
				{
					sprite.color = style_3;
				}
			}
			else if (GameControl.colorStyle == 4)
			{
				if (uiSprite != null)
				{
					uiSprite.color = style_4;
				}
				if (sprite != null)
				{
					sprite.color = style_4;
				}
			}
			else if (GameControl.colorStyle == 5)
			{
				if (uiSprite != null)
				{
					uiSprite.color = style_5;
				}
				if (sprite != null)
				{
					sprite.color = style_5;
				}
			}
			else if (GameControl.colorStyle == 6)
			{
				if (uiSprite != null)
				{
					uiSprite.color = style_6;
				}
				if (sprite != null)
				{
					sprite.color = style_6;
				}
			}
			else if (GameControl.colorStyle == 7)
			{
				if (uiSprite != null)
				{
					uiSprite.color = style_7;
				}
				if (sprite != null)
				{
					sprite.color = style_7;
				}
			}
			else if (GameControl.colorStyle == 8)
			{
				if (uiSprite != null)
				{
					uiSprite.color = style_8;
				}
				if (sprite != null)
				{
					sprite.color = style_8;
				}
			}
			else if (GameControl.colorStyle == 9)
			{
				if (uiSprite != null)
				{
					uiSprite.color = style_9;
				}
				if (sprite != null)
				{
					sprite.color = style_9;
				}
			}
			else if (GameControl.colorStyle == 10)
			{
				if (uiSprite != null)
				{
					uiSprite.color = style_10;
				}
				if (sprite != null)
				{
					sprite.color = style_10;
				}
			}
			else if (GameControl.colorStyle == 11)
			{
				if (uiSprite != null)
				{
					uiSprite.color = style_11;
				}
				if (sprite != null)
				{
					sprite.color = style_11;
				}
			}
			else if (GameControl.colorStyle == 12)
			{
				if (uiSprite != null)
				{
					uiSprite.color = style_12;
				}
				if (sprite != null)
				{
					sprite.color = style_12;
				}
			}
			else if (GameControl.colorStyle == 13)
			{
				if (uiSprite != null)
				{
					uiSprite.color = style_13;
				}
				if (sprite != null)
				{
					sprite.color = style_13;
				}
			}
		}
		else
		{
			// The fallback applies style_1 to whichever targets were fetched.
			if (uiSprite != null)
			{
				uiSprite.color = style_1;
			}
			if (sprite != null)
			{
				sprite.color = style_1;
			}
		}
	}
}
