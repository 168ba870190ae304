/*
 * On click, passes this game object's name to LocalizationInit.ChangeLanguage as the language to
 * use.
 */
using UnityEngine;

public class SetCurrentLanguage : MonoBehaviour
{
	void OnClick ()
	{
		LocalizationInit.ChangeLanguage(name);
	}
}
