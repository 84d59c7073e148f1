/*
 * Rides Level0 with scripted input, then checks the ghost files left in the data and server
 * folders. A second ride in YOURSELF mode replays the saved ghost, and its transform is compared
 * with the live rider's at the same point. The shared Paused lines give both rides the same input,
 * so the positions can match.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Ghosts: Level0's ride to the finish is recorded, saved, sent; a ride in a ghost mode plays it.</summary>
public class GhostTests
{
	/// <summary>
	/// Both rides in the second test end with these lines, so the recording and the replay see the
	/// same input, pause included.
	/// </summary>
	private static readonly string[] Paused = { "300", "1 Escape", "90", "1 click=Resume", "140", "8 RightArrow" };
	private static string Data(string _name) { return Path.Combine(Game.Folder, "data", _name); }
	private static string Server(string _name) { return Path.Combine(Game.Folder, "server", _name); }
	private static Transform Find(string _name) { return GameObject.Find(_name).transform; }

	[Fact]
	public void ARideToTheFinishIsSavedAsTheOwnBestGhostThatTheServerAlsoReceives()
	{
		StringWriter transcript = Game.Boot();
		Game.Play("1 level=Level0", "150", "10 LeftArrow", "16", "10 RightArrow", "230", "10 A", "80", "1 UpArrow", "210", "1 click=Next", "1 click=OK", "1");
		string[] ghost = File.ReadAllLines(Data("ghost_level0_yourself.txt"));
		// The header is tab-separated: rider name, score and rider index. Each later line is one
		// sample, starting with its time, 0.1 s apart. Each sample ends in an animation clip name.
		Assert.Equal("Player\t1036\t0", ghost[0]);
		Assert.Equal("0.000 0.00 1.00 0.01 0.0 0.0 0.0 ride", ghost[1]);
		Assert.StartsWith("0.100 ", ghost[2]);
		foreach (string clip in new[] { " turn_right", " grind", " grab_melon", " flip" }) Assert.Contains(ghost, line => line.EndsWith(clip));
		Assert.Equal(File.ReadAllText(Data("ghost_level0_yourself.txt")), File.ReadAllText(Server("ghost_level0_yourself.txt")));
		// GameMode was left unset here, so no ghost object exists and no name label was drawn
		// during the ride.
		Assert.Null(GameObject.Find("Ghost"));
		Assert.DoesNotContain("3d text: Player", transcript.ToString());
	}

	[Fact]
	public void ASecondRideAgainstYourselfShowsTheGhostRidingAsTheFirstRideDid()
	{
		StringWriter transcript = Game.Boot();
		PlayerPrefs.SetInt("GameMode", (int)GAME_MODE.YOURSELF);
		Game.Play("1 level=Level0", "250", "1 Escape", "1 click=Restart");
		Game.Play(Paused);
		Game.Play("20", "8 LeftArrow", "250", "1 click=Next", "1 click=OK", "1 click=OK", "1", "1 level=Level0");
		Game.Play(Paused);
		// Both Paused runs end at the same point, so the ghost must stand within half a unit and
		// three degrees of the rider, past z 170.
		Transform ghost = Find("Ghost"), rider = GameObject.FindWithTag("Player").transform;
		Assert.NotNull(ghost.Find("Rider0(Clone)"));
		Assert.True(rider.position.z > 170f);
		Assert.InRange(Vector3.Distance(ghost.position, rider.position), 0f, 0.5f);
		Assert.InRange(Quaternion.Angle(ghost.rotation, rider.rotation), 0f, 3f);
		// ride holds only the text after the last scene load, which is the second ride. The two
		// turn_right lines come from the rider and the ghost each turning once.
		string ride = transcript.ToString().Substring(transcript.ToString().LastIndexOf("=== loading"));
		Assert.Equal(2, Regex.Matches(ride, "animation: turn_right").Count);
		Assert.Contains("3d text: Player", ride);
		Transform camera = Find("GhostCamera");
		// The ghost camera stays more than 4 units behind the ghost, with a field of view between
		// 70 and 75.
		Assert.True(ghost.position.z - camera.position.z > 4f);
		Assert.InRange(camera.camera.fieldOfView, 70f, 75f);
	}
}
