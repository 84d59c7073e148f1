/*
 * Rides Level0 and reads the text files the game writes under Game.Folder/server to check
 * hiscores, per-level leaderboards, achievements and challenges. The Finish script and the Server
 * reader let each test compare whole file contents, so both the order of lines and their
 * tab-separated fields matter.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Scores, achievements and challenges: Level0 ridden round the obstacle to the finish.</summary>
public class ScoresTests
{
	/// <summary>
	/// Input lines for a full Level0 run that steers round the obstacle, reaches the finish and
	/// clicks Next.
	/// </summary>
	private static readonly string[] Finish = { "1 level=Level0", "440", "8 RightArrow", "20", "8 LeftArrow", "250", "1 click=Next", "10" };
	private static string Server(string _name) { return File.ReadAllText(Path.Combine(Game.Folder, "server", _name)); }

	[Fact]
	public void AFinishedRaceLeavesItsHiscoreOnTheServerAndTheLeaderboard()
	{
		StringWriter transcript = Game.Boot();
		Game.Play("1 level=Level0", "440", "8 RightArrow", "20", "8 LeftArrow", "110", "1 Space", "12 A", "150", "1 click=Next", "10");
		Assert.Contains("label: Score: 0\n", Game.Screen(transcript));
		Assert.Equal("0\t0\tPlayer\n", Server("hiscores.txt"));
		Assert.Equal("0\tPlayer\t0\n", Server("leaderboard_level0.txt"));
	}

	[Fact]
	public void AGrabAndTheRestEarnedInARaceAreUnlockedTogetherAndOnlyOnce()
	{
		Game.Boot();
		PlayerPrefs.SetInt("CharacterIndex", 1);
		Game.Play("1 level=Level0", "330", "1 Space", "14 A RightArrow", "260", "8 RightArrow", "20", "8 LeftArrow", "250");
		// The three achievements earned in this race are written together when it ends, including
		// the one for the character chosen through CharacterIndex 1.
		Assert.Equal("PlayInJapan\nPlayGordon\nMelon\n", Server("achievements.txt"));
		Game.Play("1 click=Next", "10", "1 click=Restart", "275", "20 A", "145", "8 RightArrow", "20", "8 LeftArrow", "250");
		// The restarted run appends only NoFalling, and the three achievements from the first run
		// are not written again.
		Assert.Equal("PlayInJapan\nPlayGordon\nMelon\nNoFalling\n", Server("achievements.txt"));
	}

	[Fact]
	public void ThePlayersBestGhostIsSentAsAChallengeUnderHisName()
	{
		System.Environment.SetEnvironmentVariable("SNOWBOARDER_PLAYER", "AC/DC");
		Game.Boot();
		Game.Play(Finish);
		System.Environment.SetEnvironmentVariable("SNOWBOARDER_PLAYER", "Player");
		Game.Play("1 click=Challenge_a_friend", "1");
		// The name is switched back before the click, yet the challenge still carries the first
		// name, so the name is not read at the click.
		Assert.Equal("0\t0\tAC/DC\tghost_level0_friend.txt\n", Server("challenges.txt"));
		Assert.Equal(Server("ghost_level0_yourself.txt"), Server("ghost_level0_friend.txt"));
		Assert.EndsWith("ChallengeAFriend\n", Server("achievements.txt"));
	}

	[Fact]
	public void CountedAchievementsWaitForTheirGoalAndPlacesAddUpToEverywhere()
	{
		Game.Boot();
		Game.Play("1 level=Level0", "1");
		SuccesManager achievements = SuccesManager.singleton;
		for (int i = 0; i < 9; i++) achievements.UnlockCheckTricksFaillingCount();
		achievements.UnlockPlayInChile();
		achievements.UnlockPlayInAlaska();
		achievements.ValidateUnlockedAchievements();
		// Nine falls are one short of the count that unlocks Falls10, so validation holds it back.
		// After the tenth fall and a third place, Falls10, PlayInSpain and EveryWhere are appended
		// in that order.
		Assert.DoesNotContain("Falls10", Server("achievements.txt"));
		achievements.UnlockCheckTricksFaillingCount();
		achievements.UnlockPlayInSpain();
		achievements.ValidateUnlockedAchievements();
		Assert.EndsWith("Falls10\nPlayInSpain\nEveryWhere\n", Server("achievements.txt"));
	}
}
