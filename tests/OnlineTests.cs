/*
 * Checks the menu's online pages against files laid in the data and server folders before the
 * boot. It covers the ranking, sending a challenge, downloading ghosts and a rider bundle, and the
 * store for downloadable packs. Store_TestAnswerPaid in the native library sets whether the store
 * answers that a purchase is paid. The paid test sets it back to 0 in finally, so the other tests
 * see refusals.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using UnityEngine;
using Xunit;

/// <summary>The menu's online pages, with files put in the data and server folders.</summary>
public class OnlineTests
{
	[DllImport("libsnowboarder_native")] static extern void Store_TestAnswerPaid(int _paid);

	static StringWriter s_Transcript;

	/// <summary>Boots with the files ("data/..." or "server/...", then the text) in place, goes to the main page, then plays each line followed by a page change.</summary>
	static void Menu(string[] _files, params string[] _lines)
	{
		s_Transcript = Game.Boot();
		// _files holds pairs: a path under the test folder, then its text. The loop steps by 2, so
		// the array needs an even length.
		for (int i = 0; i < _files.Length; i += 2)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(File(_files[i])));
			System.IO.File.WriteAllText(File(_files[i]), _files[i + 1]);
		}
		Game.Play("40", "1 Space", "20", "1 Return", "20");
		foreach (string line in _lines) Game.Play(line, "20");
	}

	static string File(string _name) { return Path.Combine(Game.Folder, _name); }
	/// <summary>Race, the mode so many steps after solo, Nina, the first level, GO.</summary>
	static string[] Go(int _mode)
	{
		// For example, Go(2) gives Play, Return, RightArrow twice, Return, Return, GO.
		return new[] { "1 click=Play", "1 Return" }.Concat(Enumerable.Repeat("1 RightArrow", _mode)).Concat(new[] { "1 Return", "1 Return", "1 click=GO" }).ToArray();
	}

	[Fact]
	public void TheRankingShowsTheScoresToBeatOfTheLevelLeftLastTime()
	{
		// challenge_level.txt holding 1 opens the ranking on level index 1, shown as 2 / 10. Each
		// ghost header's third field, 1 or 3, is shown as that rider's name.
		Menu(new[] { "server/challenge_level.txt", "1", "data/ghost_level1_yourself.txt", "Ann\t700\t1\n", "server/ghost_level1_world.txt", "Wes\t900\t3\n" }, "1 click=Ranking");
		Assert.Contains("label: Level 2 / 10\nlabel: YOURSELF: Ann 700 (Max)\nlabel: FRIEND: -\nlabel: WORLD: Wes 900 (Kai)", Game.Screen(s_Transcript));
		// Opening the ranking also copies the server's world ghost into the data folder.
		Assert.True(System.IO.File.Exists(File("data/ghost_level1_world.txt")));
	}

	[Fact]
	public void AChallengeFromTheRankingIsTheFriendsGhostOnTheServerAndItsLevelIsRemembered()
	{
		Menu(new[] { "data/ghost_level0_yourself.txt", "Ann\t700\t1\n0 0 1 0 0 0 0 ride\n" }, "1 click=Ranking", "1 click=Challenge", "1 click=Next");
		// The own ghost is copied to the server unchanged as the friend ghost. A tab-separated
		// line is written with level index, score, sender name and file name.
		Assert.Equal("Ann\t700\t1\n0 0 1 0 0 0 0 ride\n", System.IO.File.ReadAllText(File("server/ghost_level0_friend.txt")));
		Assert.Equal("0\t700\tPlayer\tghost_level0_friend.txt\n", System.IO.File.ReadAllText(File("server/challenges.txt")));
		Scenes.Start();
		Game.Play("40", "1 Space", "20", "1 Return", "20", "1 click=Ranking", "20");
		// Next had moved the ranking on to the second level. After a fresh Start it reopens there,
		// where no own ghost exists.
		Assert.Contains("label: Level 2 / 10\nlabel: YOURSELF: -", Game.Screen(s_Transcript));
	}

	[Fact]
	public void TheFriendsGhostIsDownloadedAndItsScoreIsTheOneToBeat()
	{
		Menu(new[] { "server/ghost_level0_friend.txt", "Zoe\t900\t2\n0 0 1 0 0 0 0 ride\n" }, Go(2));
		Game.Play("30");
		// (?s) lets .* span lines, so the order is checked: the download message, the scene load,
		// then 900 as the score to beat.
		Assert.Matches("(?s)label: Downloading ghosts\\.\\.\\..*=== loading scene Level0.*label: Score to beat: 900", s_Transcript.ToString());
		Assert.True(System.IO.File.Exists(File("data/ghost_level0_friend.txt")));
		Assert.Contains("3d text: Zoe", s_Transcript.ToString());
	}

	[Fact]
	public void AMissingWorldGhostShowsTheInternetErrorThatGoesBackToTheLevel()
	{
		// No files exist, so the ghost for the mode three steps after solo cannot be fetched. OK
		// then goes back to the level page.
		Menu(new string[0], Go(3));
		Game.Play("20");
		Assert.Contains("label: The server can't be reached", Game.Screen(s_Transcript));
		Game.Play("1 click=OK", "20");
		Assert.Contains("image: grind_level0", Game.Screen(s_Transcript));
	}

	[Fact]
	public void TheStoreRefusesAPackAndTheMenuGoesBack()
	{
		Menu(new string[0], "1 click=Downloads", "1 click=Buy", "1 click=Yes", "20");
		// The refused pack keeps its name on screen, and no bundle is written.
		Assert.Contains("label: dlc_mario_melon\nlabel: The purchase was refused", Game.Screen(s_Transcript));
		Assert.False(System.IO.File.Exists(File("data/dlc_mario_melon.bundle")));
	}

	[Fact]
	public void APaidPackWalksThePurchasePagesAndIsInstalled()
	{
		Store_TestAnswerPaid(1);
		try { Menu(new string[0], "1 click=Downloads", "1 click=Next", "1 click=Buy", "1 click=Yes", "60", "1 click=OK"); }
		finally { Store_TestAnswerPaid(0); }
		// The paid purchase passes its waiting stages, reaches 100%, installs and completes, and
		// the regex checks that order.
		Assert.Matches("(?s)DLC_WAIT_APPLE.*DLC_WAIT_SERVER.*Downloading 100%.*DLC_INSTALLING.*Download complete", s_Transcript.ToString());
		Assert.Contains("label: dlc_air_slalom_resort", Game.Screen(s_Transcript));
		Assert.True(System.IO.File.Exists(File("data/dlc_air_slalom_resort.bundle")));
	}

	[Fact]
	public void ShaunIsDownloadedThenLoadedFromHisBundleOnceTheChoiceHasSettled()
	{
		// An empty bundle on the server is copied into the data folder by the time the rider page
		// is reached.
		Menu(new[] { "server/shaun_model.bundle", "" }, "1 click=Play", "1 Return", "1 Return");
		Assert.True(System.IO.File.Exists(File("data/shaun_model.bundle")));
		// Five frames after moving onto its slot, the Shaun(Clone) model is not loaded yet.
		Game.Play("1 LeftArrow", "5");
		Assert.Null(GameObject.Find("Shaun(Clone)"));
		// After leaving the slot and coming back, then 30 frames, exactly one active copy exists,
		// so the quick changes did not load it twice.
		Game.Play("20", "1 RightArrow", "1 LeftArrow", "30");
		Assert.Single(Array.FindAll(UnityEngine.Object.FindObjectsOfType(typeof(Transform)), t => t.name == "Shaun(Clone)"));
		Assert.True(GameObject.Find("Shaun(Clone)").active);
	}
}
