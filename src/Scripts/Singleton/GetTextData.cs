/*
 * Fills the UILabel with the localized text for textKey at start, and again every frame when
 * needUpdate is set.
 */
using UnityEngine;

public class GetTextData : MonoBehaviour
{
	[SerializeField]
	private bool needUpdate;
	[SerializeField]
	private string textKey = string.Empty;

	void Start ()
	{
		GetComponent<UILabel>().text = LocalizationInit.TextData(textKey);
	}

	void Update ()
	{
		if (needUpdate)
		{
			GetComponent<UILabel>().text = LocalizationInit.TextData(textKey);
		}
	}
}
