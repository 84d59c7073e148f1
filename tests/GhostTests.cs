using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Ghosts (jobs 39, 40): Level0's ride to the finish (as in RidingTests) is recorded, saved, sent; a ride in a ghost mode plays it.</summary>
public class GhostTests
{
	private static readonly string[] Finish = { "1 level=Level0", "440", "8 RightArrow", "20", "8 LeftArrow", "250", "1 click=Next", "1 click=OK", "1 click=OK", "1" };
	private static string Data(string _name) { return Path.Combine(Game.Folder, "data", _name); }
	private static string Server(string _name) { return Path.Combine(Game.Folder, "server", _name); }
	private static Transform Find(string _name) { return GameObject.Find(_name).transform; }

	/// <summary>The menu's download (its ServerRequest_DownloadGhost), as the ghost-download page will call it.</summary>
	private static bool Download(string _file)
	{
		MethodInfo download = typeof(SnowboarderFullMenu).GetMethod("ServerRequest_DownloadGhost", BindingFlags.NonPublic | BindingFlags.Static);
		return (bool)download.Invoke(null, new object[] { _file });
	}

	[Fact]
	public void ARideToTheFinishIsSavedAsTheOwnBestGhostThatTheServerAlsoReceives()
	{
		StringWriter transcript = Game.Boot();
		Game.Play(Finish);
		string[] ghost = File.ReadAllLines(Data("ghost_level0_yourself.txt"));
		Assert.Equal("Player\t0\t0", ghost[0]);
		Assert.Equal("0.000 0.00 1.00 0.01 0.0 0.0 0.0 ride", ghost[1]);
		Assert.StartsWith("0.100 ", ghost[2]);
		Assert.Contains(ghost, line => line.EndsWith(" turn_right"));
		Assert.Equal(File.ReadAllText(Data("ghost_level0_yourself.txt")), File.ReadAllText(Server("ghost_level0_yourself.txt")));
		Assert.Null(GameObject.Find("Ghost"));
		Assert.DoesNotContain("3d text: Player", transcript.ToString());
	}

	[Fact]
	public void ASecondRideAgainstYourselfShowsTheGhostRidingAsTheFirstRideDid()
	{
		StringWriter transcript = Game.Boot();
		PlayerPrefs.SetInt("GameMode", (int)GAME_MODE.YOURSELF);
		Game.Play(Finish);
		Game.Play("1 level=Level0", "440", "8 RightArrow");
		Transform ghost = Find("Ghost"), rider = GameObject.FindWithTag("Player").transform;
		Assert.NotNull(ghost.Find("Rider0(Clone)"));
		Assert.True(rider.position.z > 170f);
		Assert.InRange(Vector3.Distance(ghost.position, rider.position), 0f, 0.5f);
		Assert.InRange(Quaternion.Angle(ghost.rotation, rider.rotation), 0f, 3f);
		string ride = transcript.ToString().Substring(transcript.ToString().LastIndexOf("=== loading"));
		Assert.Equal(2, Regex.Matches(ride, "animation: turn_right").Count);
		Assert.Contains("3d text: Player", ride);
		Transform camera = Find("GhostCamera");
		Assert.True(ghost.position.z - camera.position.z > 4f);
		Assert.InRange(camera.camera.fieldOfView, 70f, 75f);
	}

	[Fact]
	public void AFriendsGhostOnTheServerIsDownloadedThenPlayedWithItsNameAndModelAndRestartsWithTheRace()
	{
		StringWriter transcript = Game.Boot();
		Directory.CreateDirectory(Server(""));
		File.WriteAllLines(Server("ghost_level0_friend.txt"), new[] { "Zoe\t900\t2", "0 0 1 0 0 0 0 ride", "10 0 1 200 0 90 0 turn_left" });
		Assert.False(Download("ghost_level0_world.txt"));
		Assert.True(Download("ghost_level0_friend.txt"));
		PlayerPrefs.SetInt("GameMode", (int)GAME_MODE.FRIEND);
		Game.Play("1 level=Level0", "285");
		Transform ghost = Find("Ghost");
		Assert.NotNull(ghost.Find("Rider2(Clone)"));
		Assert.InRange(ghost.position.z, 97f, 103f);
		Assert.InRange(ghost.eulerAngles.y, 40f, 50f);
		Assert.Contains("3d text: Zoe", transcript.ToString());
		Game.Play("160");
		Assert.Equal(new Vector3(0, 1, 200), ghost.position);
		Assert.Contains("animation: turn_left", transcript.ToString());
		GameObject.FindWithTag("Player").GetComponent<SnowboarderAI>().Restart();
		GameObject.FindWithTag("Player").GetComponent<GhostRecorder>().Restart();
		Game.Play("100");
		Assert.Equal(new Vector3(0, 1, 0), ghost.position);
	}

	[Fact]
	public void AWorseRideKeepsTheOwnBestGhostAndSendsThat()
	{
		Game.Boot();
		string best = "Best\t5000\t3\n0.000 0.00 1.00 0.00 0.0 0.0 0.0 ride\n";
		Directory.CreateDirectory(Data(""));
		File.WriteAllText(Data("ghost_level0_yourself.txt"), best);
		Game.Play(Finish);
		Assert.Equal(best, File.ReadAllText(Data("ghost_level0_yourself.txt")));
		Assert.Equal(best, File.ReadAllText(Server("ghost_level0_yourself.txt")));
	}
}
