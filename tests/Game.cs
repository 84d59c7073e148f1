using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example as the player would: its scenes, fed input lines; returns the transcript.</summary>
public static class Game
{
	public static string Folder;

	/// <summary>A new data and server folder, then the boot scene.</summary>
	public static StringWriter Boot()
	{
		Folder = Path.Combine(Path.GetTempPath(), "snowboarder-test-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("SNOWBOARDER_DATA", Path.Combine(Folder, "data"));
		Environment.SetEnvironmentVariable("SNOWBOARDER_SERVER", Path.Combine(Folder, "server"));
		StringWriter transcript = new StringWriter();
		Player.Output = transcript;
		Scenes.Start();
		return transcript;
	}

	/// <summary>What is on screen now: the transcript's last screen.</summary>
	public static string Screen(StringWriter _transcript)
	{
		string text = _transcript.ToString();
		return text.Substring(text.LastIndexOf("--- frame"));
	}

	public static void Play(params string[] _lines)
	{
		foreach (string line in _lines) Program.Run(line);
	}
}
