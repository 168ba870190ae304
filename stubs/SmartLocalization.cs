// Stand-in for the SmartLocalization plug-in (LanguageManager, SmartCultureInfo).
// Reads the game's language files Language/<code>.txt beside the program, one Key=Text a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace SmartLocalization
{
	public class SmartCultureInfo
	{
		public string languageCode;
		public SmartCultureInfo(string code) { languageCode = code; }
	}

	public class LanguageManager
	{
		static LanguageManager instance;
		public static LanguageManager Instance { get { return instance ?? (instance = new LanguageManager()); } }

		Dictionary<string, string> texts = new Dictionary<string, string>();

		LanguageManager() { ChangeLanguage("en"); }
		static LanguageManager() { UnityEngine.EngineHost.resetting += () => instance = null; }

		static string FileOf(string code) { return Path.Combine(AppContext.BaseDirectory, "Language", code + ".txt"); }

		// An unsupported code keeps the current language, as the plug-in does.
		public void ChangeLanguage(string code)
		{
			if (!File.Exists(FileOf(code))) return;
			texts = new Dictionary<string, string>();
			foreach (string line in File.ReadAllLines(FileOf(code)))
			{
				int i = line.IndexOf('=');
				if (i > 0) texts[line.Substring(0, i)] = line.Substring(i + 1);
			}
		}

		public void ChangeLanguage(SmartCultureInfo culture) { ChangeLanguage(culture.languageCode); }

		public SmartCultureInfo GetDeviceCultureIfSupported()
		{
			CultureInfo c = CultureInfo.CurrentUICulture;
			foreach (string code in new[] { c.Name, c.TwoLetterISOLanguageName })
				if (File.Exists(FileOf(code))) return new SmartCultureInfo(code);
			return null;
		}

		public string GetTextValue(string key)
		{
			string text;
			texts.TryGetValue(key, out text);
			return text;
		}
	}
}
