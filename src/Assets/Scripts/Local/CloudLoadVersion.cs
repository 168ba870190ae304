/*
 * Moves saved progress between PlayerPrefs and a byte buffer held in a static field.
 * SaveDataToString reads a fixed set of PlayerPrefs keys, joins them into one text record and
 * encodes it into cloudData. SelectVersion decodes whatever bytes cloudData holds, splits the text
 * into ';' segments and ',' fields, and hands off to one of four parsers chosen by the first field
 * of the first segment. Each parser writes the fields it knows back into PlayerPrefs under the
 * same key names the saver reads, so a record made by SaveDataToString comes back through
 * Version_2017020101. All parse state sits in static fields, so every instance shares it and each
 * call to SelectVersion overwrites it.
 */
using UnityEngine;

/// <summary>
/// As a MonoBehaviour it must live on a GameObject; the protected static members let derived
/// classes fill cloudData before SelectVersion or read it after SaveDataToString.
/// </summary>
public class CloudLoadVersion : MonoBehaviour {
	/// <summary>
	/// Text form of the record: set by SaveDataToString before encoding and by SelectVersion after
	/// decoding, so it holds whichever of the two ran last.
	/// </summary>
	protected static string gameData;
	/// <summary>
	/// Encoded record bytes; must be non-null before SelectVersion, since Encoding.GetString throws
	/// ArgumentNullException on null, and SaveDataToString replaces it with a new array.
	/// </summary>
	protected static byte[] cloudData;

	/// <summary>
	/// The whole record split on ';'; segment 0 is always the global fields, while the meaning of
	/// later segments depends on the format the parser assumes.
	/// </summary>
	private static string[] gameData_Array;
	/// <summary>
	/// Segment 0 split on ','; index 0 is the format number in versioned records but the diamond
	/// count in records read by Version_old.
	/// </summary>
	private static string[] gameData_Global;
	/// <summary>
	/// Rune levels: segment 1 in every versioned record, segment 10 in records handled by
	/// Version_old.
	/// </summary>
	private static string[] gameData_Rune;
	/// <summary>
	/// Per-player field lists. Player 1 has two fields (score, trophy); players 2 to 12 have four,
	/// in the order GetPlayer, Score, PlayerTrophy, Skill.
	/// </summary>
	private static string[] gameData_Player_1;
	private static string[] gameData_Player_2;
	private static string[] gameData_Player_3;
	private static string[] gameData_Player_4;
	private static string[] gameData_Player_5;
	private static string[] gameData_Player_6;
	private static string[] gameData_Player_7;
	private static string[] gameData_Player_8;
	private static string[] gameData_Player_9;
	private static string[] gameData_Player_10;
	private static string[] gameData_Player_11;
	private static string[] gameData_Player_12;

	/// <summary>
	/// Applies a downloaded record to local progress; cloudData must hold the bytes first. A
	/// non-numeric field, or a record with fewer segments or fields than the chosen parser reads,
	/// throws, which leaves any PlayerPrefs writes already made in place and skips the
	/// DontLoadCloud write at the end.
	/// </summary>
	public void SelectVersion () {
		Debug.Log ("Decoding cloud data from bytes.");
		// Decodes with the same Encoding.Default that SaveDataToString encodes with, so bytes
		// produced there turn back into the same text on the same runtime.
		gameData = System.Text.Encoding.Default.GetString(cloudData);

		Debug.Log ("Merging with existing game progress.");
		// String.Split keeps empty entries, so the trailing ';' that SaveDataToString writes adds
		// an empty last segment that no parser reads.
		gameData_Array = gameData.Split(';');
		// The format number, when present, is this segment's first field; the remaining global
		// fields are read by the chosen parser, not here.
		gameData_Global = gameData_Array[0].Split(',');
		// Dispatch on the first global field. Example: a record starting "2016123101,50,..."
		// parses to 2016123101 and goes to Version_2016123101; one starting "50,900;..." matches
		// none and falls to Version_old, which takes 50 as the diamond count. The field is parsed
		// again for each test, so a non-numeric or empty first field throws FormatException here,
		// before any write.
		if (int.Parse(gameData_Global[0]) == 2017020101){
			Version_2017020101();
		}else if (int.Parse(gameData_Global[0]) == 2016123101){
			Version_2016123101();
		}else if (int.Parse(gameData_Global[0]) == 2015071601){
			Version_2015071601();
		}else{
			// Fallback for records with no format number in front; that layout orders its segments
			// differently, as Version_old shows.
			Version_old();
		}

		// Reached only when the chosen parser finished without throwing; this class writes the
		// flag as 1 and never reads it.
		PlayerPrefs.SetInt ("DontLoadCloud", 1);
	}

	/// <summary>
	/// Builds a record in the current format. PlayerPrefs.GetInt returns 0 for a missing key, so a
	/// fresh install yields "2017020101,0,0,0,0,0,0,0;" followed by eleven zero rune fields and
	/// zeroed player segments.
	/// </summary>
	protected void SaveDataToString(){
		// Layout: segment 0 is the literal format number plus seven globals (8 fields); segment 1
		// is eleven runes; segment 2 is player 1 score and trophy; segments 3 to 13 are players 2
		// to 12 with four fields each; a final ';' closes it. Field order here must match the
		// indexes in Version_2017020101, and the leading literal must equal the value
		// SelectVersion tests, or a saved record would be read with the wrong layout.
		gameData =
			"2017020101," +
			PlayerPrefs.GetInt ("CurrentDiamond") + "," +
			PlayerPrefs.GetInt ("HighestScore") + "," +
			PlayerPrefs.GetInt ("CompensationVersion") + "," +
			PlayerPrefs.GetInt ("MainQuest") + "," +
			PlayerPrefs.GetInt ("Quest_1_Total") + "," +
			PlayerPrefs.GetInt ("Quest_2_Total") + "," +
			PlayerPrefs.GetInt ("FestivalVersion") + ";" +
			PlayerPrefs.GetInt ("RuneMagnet") + "," +
			PlayerPrefs.GetInt ("RuneLaser") + "," +
			PlayerPrefs.GetInt ("RuneElectric") + "," +
			PlayerPrefs.GetInt ("RuneSword") + "," +
			PlayerPrefs.GetInt ("RuneShield") + "," +
			PlayerPrefs.GetInt ("RuneZen") + "," +
			PlayerPrefs.GetInt ("RuneLife") + "," +
			PlayerPrefs.GetInt ("RunePower") + "," +
			PlayerPrefs.GetInt ("RuneSpeed") + "," +
			PlayerPrefs.GetInt ("RuneLuck") + "," +
			PlayerPrefs.GetInt ("RuneShockwave") + ";" +
			PlayerPrefs.GetInt ("Score_1") + "," +
			PlayerPrefs.GetInt ("PlayerTrophy_1") +
			";" +
			PlayerPrefs.GetInt ("GetPlayer_2") + "," +
			PlayerPrefs.GetInt ("Score_2") + "," +
			PlayerPrefs.GetInt ("PlayerTrophy_2") + "," +
			PlayerPrefs.GetInt ("Skill_2") + ";" +
			PlayerPrefs.GetInt ("GetPlayer_3") + "," +
			PlayerPrefs.GetInt ("Score_3") + "," +
			PlayerPrefs.GetInt ("PlayerTrophy_3") + "," +
			PlayerPrefs.GetInt ("Skill_3") + ";" +
			PlayerPrefs.GetInt ("GetPlayer_4") + "," +
			PlayerPrefs.GetInt ("Score_4") + "," +
			PlayerPrefs.GetInt ("PlayerTrophy_4") + "," +
			PlayerPrefs.GetInt ("Skill_4") + ";" +
			PlayerPrefs.GetInt ("GetPlayer_5") + "," +
			PlayerPrefs.GetInt ("Score_5") + "," +
			PlayerPrefs.GetInt ("PlayerTrophy_5") + "," +
			PlayerPrefs.GetInt ("Skill_5") + ";" +
			PlayerPrefs.GetInt ("GetPlayer_6") + "," +
			PlayerPrefs.GetInt ("Score_6") + "," +
			PlayerPrefs.GetInt ("PlayerTrophy_6") + "," +
			PlayerPrefs.GetInt ("Skill_6") + ";" +
			PlayerPrefs.GetInt ("GetPlayer_7") + "," +
			PlayerPrefs.GetInt ("Score_7") + "," +
			PlayerPrefs.GetInt ("PlayerTrophy_7") + "," +
			PlayerPrefs.GetInt ("Skill_7") + ";" +
			PlayerPrefs.GetInt ("GetPlayer_8") + "," +
			PlayerPrefs.GetInt ("Score_8") + "," +
			PlayerPrefs.GetInt ("PlayerTrophy_8") + "," +
			PlayerPrefs.GetInt ("Skill_8") + ";" +
			PlayerPrefs.GetInt ("GetPlayer_9") + "," +
			PlayerPrefs.GetInt ("Score_9") + "," +
			PlayerPrefs.GetInt ("PlayerTrophy_9") + "," +
			PlayerPrefs.GetInt ("Skill_9") + ";" +
			PlayerPrefs.GetInt ("GetPlayer_10") + "," +
			PlayerPrefs.GetInt ("Score_10") + "," +
			PlayerPrefs.GetInt ("PlayerTrophy_10") + "," +
			PlayerPrefs.GetInt ("Skill_10") + ";" +
			PlayerPrefs.GetInt ("GetPlayer_11") + "," +
			PlayerPrefs.GetInt ("Score_11") + "," +
			PlayerPrefs.GetInt ("PlayerTrophy_11") + "," +
			PlayerPrefs.GetInt ("Skill_11") + ";" +
			PlayerPrefs.GetInt ("GetPlayer_12") + "," +
			PlayerPrefs.GetInt ("Score_12") + "," +
			PlayerPrefs.GetInt ("PlayerTrophy_12") + "," +
			PlayerPrefs.GetInt ("Skill_12") + ";";
		// Encodes with the encoding SelectVersion decodes with; nothing is returned, so callers
		// take the result from cloudData.
		cloudData = System.Text.Encoding.Default.GetBytes(gameData);
	}



	/// <summary>
	/// Parser for the format SaveDataToString writes: needs at least 14 segments, 8 global fields,
	/// 11 rune fields, 2 fields for player 1 and 4 for each of players 2 to 12.
	/// </summary>
	void Version_2017020101(){
		// Every segment is split before the first PlayerPrefs write, so a missing segment throws
		// IndexOutOfRangeException with nothing changed; a short field list or a bad number
		// further down still fails partway through the writes.
		gameData_Rune = gameData_Array[1].Split(',');
		gameData_Player_1 = gameData_Array[2].Split(',');
		gameData_Player_2 = gameData_Array[3].Split(',');
		gameData_Player_3 = gameData_Array[4].Split(',');
		gameData_Player_4 = gameData_Array[5].Split(',');
		gameData_Player_5 = gameData_Array[6].Split(',');
		gameData_Player_6 = gameData_Array[7].Split(',');
		gameData_Player_7 = gameData_Array[8].Split(',');
		gameData_Player_8 = gameData_Array[9].Split(',');
		gameData_Player_9 = gameData_Array[10].Split(',');
		gameData_Player_10 = gameData_Array[11].Split(',');
		gameData_Player_11 = gameData_Array[12].Split(',');
		gameData_Player_12 = gameData_Array[13].Split(',');

		// Global index 0 is the format number already checked by SelectVersion, so stored values
		// start at index 1.
		PlayerPrefs.SetInt("CurrentDiamond", int.Parse(gameData_Global[1]));
		PlayerPrefs.SetInt("HighestScore", int.Parse(gameData_Global[2]));
		PlayerPrefs.SetInt("CompensationVersion", int.Parse(gameData_Global[3]));
		PlayerPrefs.SetInt("MainQuest", int.Parse(gameData_Global[4]));
		PlayerPrefs.SetInt("Quest_1_Total", int.Parse(gameData_Global[5]));
		PlayerPrefs.SetInt("Quest_2_Total", int.Parse(gameData_Global[6]));
		PlayerPrefs.SetInt("FestivalVersion", int.Parse(gameData_Global[7]));

		PlayerPrefs.SetInt("RuneMagnet", int.Parse(gameData_Rune[0]));
		PlayerPrefs.SetInt("RuneLaser", int.Parse(gameData_Rune[1]));
		PlayerPrefs.SetInt("RuneElectric", int.Parse(gameData_Rune[2]));
		PlayerPrefs.SetInt("RuneSword", int.Parse(gameData_Rune[3]));
		PlayerPrefs.SetInt("RuneShield", int.Parse(gameData_Rune[4]));
		PlayerPrefs.SetInt("RuneZen", int.Parse(gameData_Rune[5]));
		PlayerPrefs.SetInt("RuneLife", int.Parse(gameData_Rune[6]));
		PlayerPrefs.SetInt("RunePower", int.Parse(gameData_Rune[7]));
		PlayerPrefs.SetInt("RuneSpeed", int.Parse(gameData_Rune[8]));
		PlayerPrefs.SetInt("RuneLuck", int.Parse(gameData_Rune[9]));
		PlayerPrefs.SetInt("RuneShockwave", int.Parse(gameData_Rune[10]));
		// Player 1 has no GetPlayer or Skill entry in any format; its segment holds score then
		// trophy.
		PlayerPrefs.SetInt("Score_1", int.Parse(gameData_Player_1[0]));
		PlayerPrefs.SetInt("PlayerTrophy_1", int.Parse(gameData_Player_1[1]));
		PlayerPrefs.SetInt("GetPlayer_2", int.Parse(gameData_Player_2[0]));
		PlayerPrefs.SetInt("Score_2", int.Parse(gameData_Player_2[1]));
		PlayerPrefs.SetInt("PlayerTrophy_2", int.Parse(gameData_Player_2[2]));
		PlayerPrefs.SetInt("Skill_2", int.Parse(gameData_Player_2[3]));
		PlayerPrefs.SetInt("GetPlayer_3", int.Parse(gameData_Player_3[0]));
		PlayerPrefs.SetInt("Score_3", int.Parse(gameData_Player_3[1]));
		PlayerPrefs.SetInt("PlayerTrophy_3", int.Parse(gameData_Player_3[2]));
		PlayerPrefs.SetInt("Skill_3", int.Parse(gameData_Player_3[3]));
		PlayerPrefs.SetInt("GetPlayer_4", int.Parse(gameData_Player_4[0]));
		PlayerPrefs.SetInt("Score_4", int.Parse(gameData_Player_4[1]));
		PlayerPrefs.SetInt("PlayerTrophy_4", int.Parse(gameData_Player_4[2]));
		PlayerPrefs.SetInt("Skill_4", int.Parse(gameData_Player_4[3]));
		PlayerPrefs.SetInt("GetPlayer_5", int.Parse(gameData_Player_5[0]));
		PlayerPrefs.SetInt("Score_5", int.Parse(gameData_Player_5[1]));
		PlayerPrefs.SetInt("PlayerTrophy_5", int.Parse(gameData_Player_5[2]));
		PlayerPrefs.SetInt("Skill_5", int.Parse(gameData_Player_5[3]));
		PlayerPrefs.SetInt("GetPlayer_6", int.Parse(gameData_Player_6[0]));
		PlayerPrefs.SetInt("Score_6", int.Parse(gameData_Player_6[1]));
		PlayerPrefs.SetInt("PlayerTrophy_6", int.Parse(gameData_Player_6[2]));
		PlayerPrefs.SetInt("Skill_6", int.Parse(gameData_Player_6[3]));
		PlayerPrefs.SetInt("GetPlayer_7", int.Parse(gameData_Player_7[0]));
		PlayerPrefs.SetInt("Score_7", int.Parse(gameData_Player_7[1]));
		PlayerPrefs.SetInt("PlayerTrophy_7", int.Parse(gameData_Player_7[2]));
		PlayerPrefs.SetInt("Skill_7", int.Parse(gameData_Player_7[3]));
		PlayerPrefs.SetInt("GetPlayer_8", int.Parse(gameData_Player_8[0]));
		PlayerPrefs.SetInt("Score_8", int.Parse(gameData_Player_8[1]));
		PlayerPrefs.SetInt("PlayerTrophy_8", int.Parse(gameData_Player_8[2]));
		PlayerPrefs.SetInt("Skill_8", int.Parse(gameData_Player_8[3]));
		PlayerPrefs.SetInt("GetPlayer_9", int.Parse(gameData_Player_9[0]));
		PlayerPrefs.SetInt("Score_9", int.Parse(gameData_Player_9[1]));
		PlayerPrefs.SetInt("PlayerTrophy_9", int.Parse(gameData_Player_9[2]));
		PlayerPrefs.SetInt("Skill_9", int.Parse(gameData_Player_9[3]));
		PlayerPrefs.SetInt("GetPlayer_10", int.Parse(gameData_Player_10[0]));
		PlayerPrefs.SetInt("Score_10", int.Parse(gameData_Player_10[1]));
		PlayerPrefs.SetInt("PlayerTrophy_10", int.Parse(gameData_Player_10[2]));
		PlayerPrefs.SetInt("Skill_10", int.Parse(gameData_Player_10[3]));
		PlayerPrefs.SetInt("GetPlayer_11", int.Parse(gameData_Player_11[0]));
		PlayerPrefs.SetInt("Score_11", int.Parse(gameData_Player_11[1]));
		PlayerPrefs.SetInt("PlayerTrophy_11", int.Parse(gameData_Player_11[2]));
		PlayerPrefs.SetInt("Skill_11", int.Parse(gameData_Player_11[3]));
		PlayerPrefs.SetInt("GetPlayer_12", int.Parse(gameData_Player_12[0]));
		PlayerPrefs.SetInt("Score_12", int.Parse(gameData_Player_12[1]));
		PlayerPrefs.SetInt("PlayerTrophy_12", int.Parse(gameData_Player_12[2]));
		PlayerPrefs.SetInt("Skill_12", int.Parse(gameData_Player_12[3]));
	}

	/// <summary>
	/// Same layout as the current format but with only players 1 to 11, so 13 segments are needed.
	/// Player 12 keys are never written here and keep their local values after a load.
	/// </summary>
	void Version_2016123101(){
		gameData_Rune = gameData_Array[1].Split(',');
		gameData_Player_1 = gameData_Array[2].Split(',');
		gameData_Player_2 = gameData_Array[3].Split(',');
		gameData_Player_3 = gameData_Array[4].Split(',');
		gameData_Player_4 = gameData_Array[5].Split(',');
		gameData_Player_5 = gameData_Array[6].Split(',');
		gameData_Player_6 = gameData_Array[7].Split(',');
		gameData_Player_7 = gameData_Array[8].Split(',');
		gameData_Player_8 = gameData_Array[9].Split(',');
		gameData_Player_9 = gameData_Array[10].Split(',');
		gameData_Player_10 = gameData_Array[11].Split(',');
		gameData_Player_11 = gameData_Array[12].Split(',');

		// Global fields sit at the same indexes 1 to 7 as in the current format, so the same
		// eight-field segment 0 is required.
		PlayerPrefs.SetInt("CurrentDiamond", int.Parse(gameData_Global[1]));
		PlayerPrefs.SetInt("HighestScore", int.Parse(gameData_Global[2]));
		PlayerPrefs.SetInt("CompensationVersion", int.Parse(gameData_Global[3]));
		PlayerPrefs.SetInt("MainQuest", int.Parse(gameData_Global[4]));
		PlayerPrefs.SetInt("Quest_1_Total", int.Parse(gameData_Global[5]));
		PlayerPrefs.SetInt("Quest_2_Total", int.Parse(gameData_Global[6]));
		PlayerPrefs.SetInt("FestivalVersion", int.Parse(gameData_Global[7]));

		PlayerPrefs.SetInt("RuneMagnet", int.Parse(gameData_Rune[0]));
		PlayerPrefs.SetInt("RuneLaser", int.Parse(gameData_Rune[1]));
		PlayerPrefs.SetInt("RuneElectric", int.Parse(gameData_Rune[2]));
		PlayerPrefs.SetInt("RuneSword", int.Parse(gameData_Rune[3]));
		PlayerPrefs.SetInt("RuneShield", int.Parse(gameData_Rune[4]));
		PlayerPrefs.SetInt("RuneZen", int.Parse(gameData_Rune[5]));
		PlayerPrefs.SetInt("RuneLife", int.Parse(gameData_Rune[6]));
		PlayerPrefs.SetInt("RunePower", int.Parse(gameData_Rune[7]));
		PlayerPrefs.SetInt("RuneSpeed", int.Parse(gameData_Rune[8]));
		PlayerPrefs.SetInt("RuneLuck", int.Parse(gameData_Rune[9]));
		PlayerPrefs.SetInt("RuneShockwave", int.Parse(gameData_Rune[10]));
		PlayerPrefs.SetInt("Score_1", int.Parse(gameData_Player_1[0]));
		PlayerPrefs.SetInt("PlayerTrophy_1", int.Parse(gameData_Player_1[1]));
		PlayerPrefs.SetInt("GetPlayer_2", int.Parse(gameData_Player_2[0]));
		PlayerPrefs.SetInt("Score_2", int.Parse(gameData_Player_2[1]));
		PlayerPrefs.SetInt("PlayerTrophy_2", int.Parse(gameData_Player_2[2]));
		PlayerPrefs.SetInt("Skill_2", int.Parse(gameData_Player_2[3]));
		PlayerPrefs.SetInt("GetPlayer_3", int.Parse(gameData_Player_3[0]));
		PlayerPrefs.SetInt("Score_3", int.Parse(gameData_Player_3[1]));
		PlayerPrefs.SetInt("PlayerTrophy_3", int.Parse(gameData_Player_3[2]));
		PlayerPrefs.SetInt("Skill_3", int.Parse(gameData_Player_3[3]));
		PlayerPrefs.SetInt("GetPlayer_4", int.Parse(gameData_Player_4[0]));
		PlayerPrefs.SetInt("Score_4", int.Parse(gameData_Player_4[1]));
		PlayerPrefs.SetInt("PlayerTrophy_4", int.Parse(gameData_Player_4[2]));
		PlayerPrefs.SetInt("Skill_4", int.Parse(gameData_Player_4[3]));
		PlayerPrefs.SetInt("GetPlayer_5", int.Parse(gameData_Player_5[0]));
		PlayerPrefs.SetInt("Score_5", int.Parse(gameData_Player_5[1]));
		PlayerPrefs.SetInt("PlayerTrophy_5", int.Parse(gameData_Player_5[2]));
		PlayerPrefs.SetInt("Skill_5", int.Parse(gameData_Player_5[3]));
		PlayerPrefs.SetInt("GetPlayer_6", int.Parse(gameData_Player_6[0]));
		PlayerPrefs.SetInt("Score_6", int.Parse(gameData_Player_6[1]));
		PlayerPrefs.SetInt("PlayerTrophy_6", int.Parse(gameData_Player_6[2]));
		PlayerPrefs.SetInt("Skill_6", int.Parse(gameData_Player_6[3]));
		PlayerPrefs.SetInt("GetPlayer_7", int.Parse(gameData_Player_7[0]));
		PlayerPrefs.SetInt("Score_7", int.Parse(gameData_Player_7[1]));
		PlayerPrefs.SetInt("PlayerTrophy_7", int.Parse(gameData_Player_7[2]));
		PlayerPrefs.SetInt("Skill_7", int.Parse(gameData_Player_7[3]));
		PlayerPrefs.SetInt("GetPlayer_8", int.Parse(gameData_Player_8[0]));
		PlayerPrefs.SetInt("Score_8", int.Parse(gameData_Player_8[1]));
		PlayerPrefs.SetInt("PlayerTrophy_8", int.Parse(gameData_Player_8[2]));
		PlayerPrefs.SetInt("Skill_8", int.Parse(gameData_Player_8[3]));
		PlayerPrefs.SetInt("GetPlayer_9", int.Parse(gameData_Player_9[0]));
		PlayerPrefs.SetInt("Score_9", int.Parse(gameData_Player_9[1]));
		PlayerPrefs.SetInt("PlayerTrophy_9", int.Parse(gameData_Player_9[2]));
		PlayerPrefs.SetInt("Skill_9", int.Parse(gameData_Player_9[3]));
		PlayerPrefs.SetInt("GetPlayer_10", int.Parse(gameData_Player_10[0]));
		PlayerPrefs.SetInt("Score_10", int.Parse(gameData_Player_10[1]));
		PlayerPrefs.SetInt("PlayerTrophy_10", int.Parse(gameData_Player_10[2]));
		PlayerPrefs.SetInt("Skill_10", int.Parse(gameData_Player_10[3]));
		PlayerPrefs.SetInt("GetPlayer_11", int.Parse(gameData_Player_11[0]));
		PlayerPrefs.SetInt("Score_11", int.Parse(gameData_Player_11[1]));
		PlayerPrefs.SetInt("PlayerTrophy_11", int.Parse(gameData_Player_11[2]));
		PlayerPrefs.SetInt("Skill_11", int.Parse(gameData_Player_11[3]));
	}

	/// <summary>
	/// Older layout of 11 segments with players 1 to 9; segment 0 supplies only diamonds, highest
	/// score and compensation version after the format number.
	/// </summary>
	void Version_2015071601(){
		gameData_Rune = gameData_Array[1].Split(',');
		gameData_Player_1 = gameData_Array[2].Split(',');
		gameData_Player_2 = gameData_Array[3].Split(',');
		gameData_Player_3 = gameData_Array[4].Split(',');
		gameData_Player_4 = gameData_Array[5].Split(',');
		gameData_Player_5 = gameData_Array[6].Split(',');
		gameData_Player_6 = gameData_Array[7].Split(',');
		gameData_Player_7 = gameData_Array[8].Split(',');
		gameData_Player_8 = gameData_Array[9].Split(',');
		gameData_Player_9 = gameData_Array[10].Split(',');

		// Only global indexes 1 to 3 are read; MainQuest, both quest totals and FestivalVersion
		// keep their local values, and any further fields in segment 0 are ignored.
		PlayerPrefs.SetInt("CurrentDiamond", int.Parse(gameData_Global[1]));
		PlayerPrefs.SetInt("HighestScore", int.Parse(gameData_Global[2]));
		PlayerPrefs.SetInt("CompensationVersion", int.Parse(gameData_Global[3]));
		// Nine rune fields here; RuneLuck and RuneShockwave are not part of this format and stay
		// as they were locally.
		PlayerPrefs.SetInt("RuneMagnet", int.Parse(gameData_Rune[0]));
		PlayerPrefs.SetInt("RuneLaser", int.Parse(gameData_Rune[1]));
		PlayerPrefs.SetInt("RuneElectric", int.Parse(gameData_Rune[2]));
		PlayerPrefs.SetInt("RuneSword", int.Parse(gameData_Rune[3]));
		PlayerPrefs.SetInt("RuneShield", int.Parse(gameData_Rune[4]));
		PlayerPrefs.SetInt("RuneZen", int.Parse(gameData_Rune[5]));
		PlayerPrefs.SetInt("RuneLife", int.Parse(gameData_Rune[6]));
		PlayerPrefs.SetInt("RunePower", int.Parse(gameData_Rune[7]));
		PlayerPrefs.SetInt("RuneSpeed", int.Parse(gameData_Rune[8]));
		// Players 10 to 12 do not exist in this format, so their keys are left untouched.
		PlayerPrefs.SetInt("Score_1", int.Parse(gameData_Player_1[0]));
		PlayerPrefs.SetInt("PlayerTrophy_1", int.Parse(gameData_Player_1[1]));
		PlayerPrefs.SetInt("GetPlayer_2", int.Parse(gameData_Player_2[0]));
		PlayerPrefs.SetInt("Score_2", int.Parse(gameData_Player_2[1]));
		PlayerPrefs.SetInt("PlayerTrophy_2", int.Parse(gameData_Player_2[2]));
		PlayerPrefs.SetInt("Skill_2", int.Parse(gameData_Player_2[3]));
		PlayerPrefs.SetInt("GetPlayer_3", int.Parse(gameData_Player_3[0]));
		PlayerPrefs.SetInt("Score_3", int.Parse(gameData_Player_3[1]));
		PlayerPrefs.SetInt("PlayerTrophy_3", int.Parse(gameData_Player_3[2]));
		PlayerPrefs.SetInt("Skill_3", int.Parse(gameData_Player_3[3]));
		PlayerPrefs.SetInt("GetPlayer_4", int.Parse(gameData_Player_4[0]));
		PlayerPrefs.SetInt("Score_4", int.Parse(gameData_Player_4[1]));
		PlayerPrefs.SetInt("PlayerTrophy_4", int.Parse(gameData_Player_4[2]));
		PlayerPrefs.SetInt("Skill_4", int.Parse(gameData_Player_4[3]));
		PlayerPrefs.SetInt("GetPlayer_5", int.Parse(gameData_Player_5[0]));
		PlayerPrefs.SetInt("Score_5", int.Parse(gameData_Player_5[1]));
		PlayerPrefs.SetInt("PlayerTrophy_5", int.Parse(gameData_Player_5[2]));
		PlayerPrefs.SetInt("Skill_5", int.Parse(gameData_Player_5[3]));
		PlayerPrefs.SetInt("GetPlayer_6", int.Parse(gameData_Player_6[0]));
		PlayerPrefs.SetInt("Score_6", int.Parse(gameData_Player_6[1]));
		PlayerPrefs.SetInt("PlayerTrophy_6", int.Parse(gameData_Player_6[2]));
		PlayerPrefs.SetInt("Skill_6", int.Parse(gameData_Player_6[3]));
		PlayerPrefs.SetInt("GetPlayer_7", int.Parse(gameData_Player_7[0]));
		PlayerPrefs.SetInt("Score_7", int.Parse(gameData_Player_7[1]));
		PlayerPrefs.SetInt("PlayerTrophy_7", int.Parse(gameData_Player_7[2]));
		PlayerPrefs.SetInt("Skill_7", int.Parse(gameData_Player_7[3]));
		PlayerPrefs.SetInt("GetPlayer_8", int.Parse(gameData_Player_8[0]));
		PlayerPrefs.SetInt("Score_8", int.Parse(gameData_Player_8[1]));
		PlayerPrefs.SetInt("PlayerTrophy_8", int.Parse(gameData_Player_8[2]));
		PlayerPrefs.SetInt("Skill_8", int.Parse(gameData_Player_8[3]));
		PlayerPrefs.SetInt("GetPlayer_9", int.Parse(gameData_Player_9[0]));
		PlayerPrefs.SetInt("Score_9", int.Parse(gameData_Player_9[1]));
		PlayerPrefs.SetInt("PlayerTrophy_9", int.Parse(gameData_Player_9[2]));
		PlayerPrefs.SetInt("Skill_9", int.Parse(gameData_Player_9[3]));
	}

	/// <summary>
	/// Parser for records without a format number. Players come first: segment 0 holds diamonds and
	/// highest score, segments 1 to 9 are players 1 to 9, segment 10 holds nine rune levels and
	/// segment 11 the compensation version, so at least 12 segments are needed.
	/// </summary>
	void Version_old(){
		// Player segments start at index 1 here, since segment 1 is player 1 rather than the runes
		// it is in the versioned formats.
		gameData_Player_1 = gameData_Array[1].Split(',');
		gameData_Player_2 = gameData_Array[2].Split(',');
		gameData_Player_3 = gameData_Array[3].Split(',');
		gameData_Player_4 = gameData_Array[4].Split(',');
		gameData_Player_5 = gameData_Array[5].Split(',');
		gameData_Player_6 = gameData_Array[6].Split(',');
		gameData_Player_7 = gameData_Array[7].Split(',');
		gameData_Player_8 = gameData_Array[8].Split(',');
		gameData_Player_9 = gameData_Array[9].Split(',');
		// Runes follow the players in this layout, unlike every versioned format, where they are
		// segment 1.
		gameData_Rune = gameData_Array[10].Split(',');
		// Kept local rather than in a field because only its first entry is used, at the end of
		// this method.
		string[] gameData_CompensationVersion = gameData_Array[11].Split(',');

		// With no format number, global index 0 is the diamond count itself. Example: a record
		// starting "120,4500;" stores CurrentDiamond 120 and HighestScore 4500.
		PlayerPrefs.SetInt("CurrentDiamond", int.Parse(gameData_Global[0]));
		PlayerPrefs.SetInt("HighestScore", int.Parse(gameData_Global[1]));
		PlayerPrefs.SetInt("Score_1", int.Parse(gameData_Player_1[0]));
		PlayerPrefs.SetInt("PlayerTrophy_1", int.Parse(gameData_Player_1[1]));
		PlayerPrefs.SetInt("GetPlayer_2", int.Parse(gameData_Player_2[0]));
		PlayerPrefs.SetInt("Score_2", int.Parse(gameData_Player_2[1]));
		PlayerPrefs.SetInt("PlayerTrophy_2", int.Parse(gameData_Player_2[2]));
		PlayerPrefs.SetInt("Skill_2", int.Parse(gameData_Player_2[3]));
		PlayerPrefs.SetInt("GetPlayer_3", int.Parse(gameData_Player_3[0]));
		PlayerPrefs.SetInt("Score_3", int.Parse(gameData_Player_3[1]));
		PlayerPrefs.SetInt("PlayerTrophy_3", int.Parse(gameData_Player_3[2]));
		PlayerPrefs.SetInt("Skill_3", int.Parse(gameData_Player_3[3]));
		PlayerPrefs.SetInt("GetPlayer_4", int.Parse(gameData_Player_4[0]));
		PlayerPrefs.SetInt("Score_4", int.Parse(gameData_Player_4[1]));
		PlayerPrefs.SetInt("PlayerTrophy_4", int.Parse(gameData_Player_4[2]));
		PlayerPrefs.SetInt("Skill_4", int.Parse(gameData_Player_4[3]));
		PlayerPrefs.SetInt("GetPlayer_5", int.Parse(gameData_Player_5[0]));
		PlayerPrefs.SetInt("Score_5", int.Parse(gameData_Player_5[1]));
		PlayerPrefs.SetInt("PlayerTrophy_5", int.Parse(gameData_Player_5[2]));
		PlayerPrefs.SetInt("Skill_5", int.Parse(gameData_Player_5[3]));
		PlayerPrefs.SetInt("GetPlayer_6", int.Parse(gameData_Player_6[0]));
		PlayerPrefs.SetInt("Score_6", int.Parse(gameData_Player_6[1]));
		PlayerPrefs.SetInt("PlayerTrophy_6", int.Parse(gameData_Player_6[2]));
		PlayerPrefs.SetInt("Skill_6", int.Parse(gameData_Player_6[3]));
		PlayerPrefs.SetInt("GetPlayer_7", int.Parse(gameData_Player_7[0]));
		PlayerPrefs.SetInt("Score_7", int.Parse(gameData_Player_7[1]));
		PlayerPrefs.SetInt("PlayerTrophy_7", int.Parse(gameData_Player_7[2]));
		PlayerPrefs.SetInt("Skill_7", int.Parse(gameData_Player_7[3]));
		PlayerPrefs.SetInt("GetPlayer_8", int.Parse(gameData_Player_8[0]));
		PlayerPrefs.SetInt("Score_8", int.Parse(gameData_Player_8[1]));
		PlayerPrefs.SetInt("PlayerTrophy_8", int.Parse(gameData_Player_8[2]));
		PlayerPrefs.SetInt("Skill_8", int.Parse(gameData_Player_8[3]));
		PlayerPrefs.SetInt("GetPlayer_9", int.Parse(gameData_Player_9[0]));
		PlayerPrefs.SetInt("Score_9", int.Parse(gameData_Player_9[1]));
		PlayerPrefs.SetInt("PlayerTrophy_9", int.Parse(gameData_Player_9[2]));
		PlayerPrefs.SetInt("Skill_9", int.Parse(gameData_Player_9[3]));
		PlayerPrefs.SetInt("RuneMagnet", int.Parse(gameData_Rune[0]));
		PlayerPrefs.SetInt("RuneLaser", int.Parse(gameData_Rune[1]));
		PlayerPrefs.SetInt("RuneElectric", int.Parse(gameData_Rune[2]));
		PlayerPrefs.SetInt("RuneSword", int.Parse(gameData_Rune[3]));
		PlayerPrefs.SetInt("RuneShield", int.Parse(gameData_Rune[4]));
		PlayerPrefs.SetInt("RuneZen", int.Parse(gameData_Rune[5]));
		PlayerPrefs.SetInt("RuneLife", int.Parse(gameData_Rune[6]));
		PlayerPrefs.SetInt("RunePower", int.Parse(gameData_Rune[7]));
		PlayerPrefs.SetInt("RuneSpeed", int.Parse(gameData_Rune[8]));
		// Written last, after all player and rune fields, so a parse failure anywhere earlier
		// leaves CompensationVersion unchanged.
		PlayerPrefs.SetInt("CompensationVersion", int.Parse(gameData_CompensationVersion[0]));
	}
}
