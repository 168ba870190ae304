// Stand-in for the mobile native plug-in (MobileNative): dialogs, loading, sharing and store links, written to the console.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class MobileNative
{
	public const string appVersion = "1.0.0";

	/// <summary>Host side: the open dialog (null when none) and its buttons by label; the last line written.</summary>
	public static string alertTitle, last;
	static readonly List<(string label, Action action)> buttons = new List<(string, Action)>();
	static MobileNative() { EngineHost.resetting += () => { Close(); last = null; }; }

	public static void Alert(string title, string message, string button1 = "OK", Action action1 = null, string button2 = null, Action action2 = null, string button3 = null, Action action3 = null)
	{
		Close();
		alertTitle = title;
		buttons.Add((button1, action1));
		if (button2 != null) buttons.Add((button2, action2));
		if (button3 != null) buttons.Add((button3, action3));
		Write("Alert: " + title + " | " + message + " [" + string.Join("] [", buttons.ConvertAll(b => b.label)) + "]");
	}

	/// <summary>Host side: presses the open dialog's button with this label; false if there is none.</summary>
	public static bool Press(string label)
	{
		int i = buttons.FindIndex(b => b.label == label);
		if (i < 0) return false;
		Action action = buttons[i].action;
		Close();
		action?.Invoke();
		return true;
	}

	static void Close() { alertTitle = null; buttons.Clear(); }
	static void Write(string line) { last = line; Debug.Log(line); }

	public static void ShowLoading() { Write("ShowLoading"); }
	public static void HideLoading() { Write("HideLoading"); }
	public static void ShareImage(Texture2D image, string message) { Write("ShareImage: " + message); }
	public static void ShareScreenshot(string message) { Write("ShareScreenshot: " + message); }
	public static void ShowApp(string url) { Write("ShowApp: " + url); }
}
