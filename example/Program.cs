// The host's part: the boot scene, then the input read from stdin, as the README's Play part says.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Start();
		string line;
		while ((line = Console.In.ReadLine()) != null) Run(line);
	}

	/// <summary>Runs one input line.</summary>
	public static void Run(string _line)
	{
		// Everything from the first '#' on is dropped, so "30 Space # jump" runs 30 frames with
		// Space held. A blank or comment-only line does nothing.
		int hash = _line.IndexOf('#');
		string[] words = (hash >= 0 ? _line.Substring(0, hash) : _line).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		List<KeyCode> keys = new List<KeyCode>();
		List<string> clicks = new List<string>();
		Vector3? accel = null;
		Vector2? touch = null;
		bool real = false;
		string until = null;
		// Options follow the frame count. A word that is not an option must be a KeyCode name, or
		// Enum.Parse throws. In click and until, underscores stand for spaces.
		for (int i = 1; i < words.Length; i++)
		{
			string w = words[i];
			if (w.StartsWith("click=")) clicks.Add(w.Substring(6).Replace('_', ' '));
			else if (w.StartsWith("accel=")) { float[] v = Numbers(w.Substring(6)); accel = new Vector3(v[0], v[1], v[2]); }
			else if (w.StartsWith("touch=")) { float[] v = Numbers(w.Substring(6)); touch = new Vector2(v[0], v[1]); }
			else if (w.StartsWith("level=")) Application.LoadLevel(w.Substring(6));
			else if (w == "real") real = true;
			else if (w.StartsWith("until=")) { until = w.Substring(6).Replace('_', ' '); real = true; }
			else keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), w));
		}
		int frames = int.Parse(words[0], CultureInfo.InvariantCulture);
		for (int f = 0; f < frames; f++)
		{
			// Keys, acceleration and touch are held on every frame; clicks go only to the first.
			Input.Set(keys, accel, touch, f == 0 ? clicks : new List<string>());
			Player.Frame();
			// until also turns on real, so the awaited text is watched at real speed.
			if (until != null && Player.ScreenText.Contains(until)) break;
			if (real) Thread.Sleep((int)(Player.FrameTime * 1000));
		}
	}

	private static float[] Numbers(string _text)
	{
		return Array.ConvertAll(_text.Split(','), s => float.Parse(s, CultureInfo.InvariantCulture));
	}
}
