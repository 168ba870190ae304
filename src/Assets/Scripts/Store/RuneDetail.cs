/*
 * Fills this object's label with the description of one rune and sets the rune panel's shared mark
 * sprite to that rune's icon. Display takes a rune index: 0 shows the main description, and each
 * index from 1 to 11 reads that rune's level from PlayerPrefs, where a level of 0 means locked. A
 * locked rune gets a reddish color-tagged header with the localized Lock word; an unlocked one
 * gets a yellow "Lv.N" header. The localized text follows the header, and for some runes it ends
 * with a value scaled from the level. Any other index leaves the label and mark unchanged.
 */
using UnityEngine;

public class RuneDetail : MonoBehaviour {

	private UILabel label;
	private UISprite mark;

	/// <summary>
	/// Fields are filled only if still unset. The mark is found by its full scene path, so the
	/// store's rune panel must already exist when this starts.
	/// </summary>
	void Start () {
		if(label == null){
			label = GetComponent<UILabel>();}
		if(mark == null){
			mark = GameObject.Find("/UI Root/UI Store(Clone)/UI Rune(Clone)/PanelMark/Mark").GetComponent<UISprite>();}
		// Starting on index 0 makes the label open on the main description before any rune is
		// picked.
		Display (0);
	}

	/// <summary>
	/// Each branch picks the icon, then builds a two-line text: a header from the rune's stored
	/// level, then a localized description key built from the index.
	/// </summary>
	public void Display (int runeLabelNum){
		if(runeLabelNum == 0)
			{label.text = LocalizationInit.TextData("Rune_Description_Main");}

		else if(runeLabelNum == 1)
		{
			// Magnet, index 1: when unlocked, the text ends with level times 30 as a percent, so
			// level 2 shows 60%.
			mark.spriteName = "magnet";
			if(PlayerPrefs.GetInt("RuneMagnet") == 0)
				{label.text = "[CF9E9E]- " + LocalizationInit.TextData("Lock") + " -[-]\n" + LocalizationInit.TextData("Rune_Description_lock_" + runeLabelNum);}
			else
				{label.text = "[FFE100]- Lv." + PlayerPrefs.GetInt("RuneMagnet") + " -[-]\n" + LocalizationInit.TextData("Rune_Description_unlock_" + runeLabelNum) + PlayerPrefs.GetInt("RuneMagnet")*30 + "%";}
		}

		else if(runeLabelNum == 2)
		{
			// Laser, index 2, like indexes 3, 4, 5 and 11, adds no level-scaled value after the
			// description.
			mark.spriteName = "laser";
			if(PlayerPrefs.GetInt("RuneLaser") == 0)
				{label.text = "[CF9E9E]- " +  LocalizationInit.TextData("Lock") +" -[-]\n" + LocalizationInit.TextData("Rune_Description_unlock_" + runeLabelNum);}
			else
				{label.text = "[FFE100]- Lv." + PlayerPrefs.GetInt("RuneLaser") + " -[-]\n" + LocalizationInit.TextData("Rune_Description_unlock_" + runeLabelNum);}
		}

		else if(runeLabelNum == 3)
		{
			mark.spriteName = "electric";
			if(PlayerPrefs.GetInt("RuneElectric") == 0)
				{label.text = "[CF9E9E]- " + LocalizationInit.TextData("Lock") + " -[-]\n" + LocalizationInit.TextData("Rune_Description_unlock_" + runeLabelNum);}
			else
				{label.text = "[FFE100]- Lv." + PlayerPrefs.GetInt("RuneElectric") + " -[-]\n" + LocalizationInit.TextData("Rune_Description_unlock_" + runeLabelNum);}
		}

		else if(runeLabelNum == 4)
		{
			mark.spriteName = "sword";
			if(PlayerPrefs.GetInt("RuneSword") == 0)
				{label.text = "[CF9E9E]- " + LocalizationInit.TextData("Lock") + " -[-]\n" + LocalizationInit.TextData("Rune_Description_unlock_" + runeLabelNum);}
			else
				{label.text = "[FFE100]- Lv." + PlayerPrefs.GetInt("RuneSword") + " -[-]\n" + LocalizationInit.TextData("Rune_Description_unlock_" + runeLabelNum);}
		}
		
		else if(runeLabelNum == 5)
		{
			mark.spriteName = "shield";
			if(PlayerPrefs.GetInt("RuneShield") == 0)
				{label.text = "[CF9E9E]- " + LocalizationInit.TextData("Lock") +" -[-]\n" + LocalizationInit.TextData("Rune_Description_unlock_" + runeLabelNum);}
			else
				{label.text = "[FFE100]- Lv." + PlayerPrefs.GetInt("RuneShield") + " -[-]\n" + LocalizationInit.TextData("Rune_Description_unlock_" + runeLabelNum);}
		}
		
		else if(runeLabelNum == 6)
		{
			// Zen, index 6, appends two values: level times 7 as a percent, then a second
			// localized line with level times 0.2 seconds. Level 1 shows 7% and 0.2s.
			mark.spriteName = "zen";
			if(PlayerPrefs.GetInt("RuneZen") == 0)
				{label.text = "[CF9E9E]- " + LocalizationInit.TextData("Lock") + " -[-]\n" + LocalizationInit.TextData("Rune_Description_lock_" + runeLabelNum);}
			else
				{label.text = "[FFE100]- Lv." + PlayerPrefs.GetInt("RuneZen") + " -[-]\n" 
						+ LocalizationInit.TextData("Rune_Description_unlock_" + runeLabelNum) 
						+ PlayerPrefs.GetInt("RuneZen")*7 + "%\n" 
						+ LocalizationInit.TextData("Rune_Description_unlock_" + runeLabelNum + "_1") 
						+ PlayerPrefs.GetInt("RuneZen")*0.2f + "s";}
		}

		else if(runeLabelNum == 7)
		{
			// Life, index 7, appends level times 0.5 with no unit, so level 3 shows 1.5.
			mark.spriteName = "life";
			if(PlayerPrefs.GetInt("RuneLife") == 0)
				{label.text = "[CF9E9E]- " + LocalizationInit.TextData("Lock") + " -[-]\n" + LocalizationInit.TextData("Rune_Description_lock_" + runeLabelNum);}
			else
				{label.text = "[FFE100]- Lv." + PlayerPrefs.GetInt("RuneLife") + " -[-]\n" + LocalizationInit.TextData("Rune_Description_unlock_" + runeLabelNum) + PlayerPrefs.GetInt("RuneLife")*0.5f;}
		}
		
		else if(runeLabelNum == 8)
		{
			// Power, index 8, appends level times 5 as a percent, so level 4 shows 20%.
			mark.spriteName = "power";
			if(PlayerPrefs.GetInt("RunePower") == 0)
				{label.text = "[CF9E9E]- " + LocalizationInit.TextData("Lock") + " -[-]\n" + LocalizationInit.TextData("Rune_Description_lock_" + runeLabelNum);}
			else
				{label.text = "[FFE100]- Lv." + PlayerPrefs.GetInt("RunePower") + " -[-]\n" + LocalizationInit.TextData("Rune_Description_unlock_" + runeLabelNum) + PlayerPrefs.GetInt("RunePower")*5 + "%";}
		}

		else if(runeLabelNum == 9)
		{
			// Speed, index 9, appends level times 2 as a percent, so level 10 shows 20%.
			mark.spriteName = "speed";
			if(PlayerPrefs.GetInt("RuneSpeed") == 0)
				{label.text = "[CF9E9E]- " + LocalizationInit.TextData("Lock") + " -[-]\n" + LocalizationInit.TextData("Rune_Description_lock_" + runeLabelNum);}
			else
				{label.text = "[FFE100]- Lv." + PlayerPrefs.GetInt("RuneSpeed") + " -[-]\n" + LocalizationInit.TextData("Rune_Description_unlock_" + runeLabelNum) + PlayerPrefs.GetInt("RuneSpeed")*2 + "%";}
		}

		else if(runeLabelNum == 10)
		{
			// Luck, index 10, appends level times 50 as a percent, so level 2 shows 100%.
			mark.spriteName = "luck";
			if(PlayerPrefs.GetInt("RuneLuck") == 0)
				{label.text = "[CF9E9E]- " + LocalizationInit.TextData("Lock") + " -[-]\n" + LocalizationInit.TextData("Rune_Description_lock_" + runeLabelNum);}
			else
				{label.text = "[FFE100]- Lv." + PlayerPrefs.GetInt("RuneLuck") + " -[-]\n" + LocalizationInit.TextData("Rune_Description_unlock_" + runeLabelNum) + PlayerPrefs.GetInt("RuneLuck")*50 + "%";}
		}

		else if(runeLabelNum == 11)
		{
			mark.spriteName = "shockwave";
			if(PlayerPrefs.GetInt("RuneShockwave") == 0)
				{label.text = "[CF9E9E]- " + LocalizationInit.TextData("Lock") + " -[-]\n" + LocalizationInit.TextData("Rune_Description_unlock_" + runeLabelNum);}
			else
				{label.text = "[FFE100]- Lv." + PlayerPrefs.GetInt("RuneShockwave") + " -[-]\n" + LocalizationInit.TextData("Rune_Description_unlock_" + runeLabelNum);}
		}
	}
}
