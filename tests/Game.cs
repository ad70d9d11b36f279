using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh for a test, as a new run of the host, and keeps what it prints.
/// </summary>
static class Game
{
	static StringWriter output;

	public static void New (string prefsFile = null)
	{
		output = new StringWriter ();
		Console.SetOut (output);
		GamePlayValues.isGamePaused = GamePlayValues.islevelCompleted = GamePlayValues.isLevelFailed = false;
		Host.Start (prefsFile);
	}

	/// <summary>
	/// What the game printed since the last call.
	/// </summary>
	public static string Printed ()
	{
		string text = output.ToString ();
		output.GetStringBuilder ().Clear ();
		return text;
	}

	public static T Get<T> (string name)
	{
		return Host.Find (name).GetComponent<T> ();
	}

	public static bool Shown (string name)
	{
		return GameObject.Find (name) != null;
	}

	/// <summary>
	/// Waits until the mini game's countdown shows that many seconds.
	/// </summary>
	public static void WaitForTime (string seconds)
	{
		while (Get<Text> ("Time").text != seconds) {
			Host.Wait (Host.FrameTime);
		}
	}

	/// <summary>
	/// Unlocks levels up to n, then plays from the main menu into level n.
	/// </summary>
	public static void Level (int n)
	{
		PlayerPrefs.SetInt ("unlockedLevels", Math.Max (n, PlayerPrefs.GetInt ("unlockedLevels")));
		Host.Tap ("Play");
		Host.Tap ("Boy");
		Host.Tap ("Level" + n);
		Host.Wait (5.1f);
	}
}
