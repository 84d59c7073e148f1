/*
 * Loads Level0 straight from the input and checks the HUD lines in the transcript. These cover the
 * score to beat during the intro, and the score, clock and boost gauge during the race. They also
 * cover the pause menu and its options, restarting, the exit question, and the screens after the
 * finish. Checks that use EndsWith, or a regex anchored with $, test only the lines of the last
 * frame drawn.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The HUD, the pause and the end of a race in Level0, loaded straight from the input.</summary>
public class HudTests
{
	private static Vector3 Rider() { return GameObject.FindWithTag("Player").transform.position; }

	[Fact]
	public void TheIntroShowsTheScoreToBeatThenTheRaceShowsTheScoreAndTheClock()
	{
		StringWriter transcript = Game.Boot();
		// A stored Record00 of 1200 is shown in the intro as the score to beat.
		PlayerPrefs.SetInt("Record00", 1200);
		Game.Play("1 level=Level0", "100");
		Assert.EndsWith("label: Score to beat: 1200\n", transcript.ToString());
		Game.Play("200");
		// \d accepts any gauge level on the boost image, while the score and clock must be exact.
		Assert.Matches("label: Score: 0\nlabel: 0:04.1\nimage: boost\\d\n$", transcript.ToString());
	}

	[Fact]
	public void TheBoostBarShowsTheRidersGaugeAndTheBandsSlideInAndOut()
	{
		StringWriter transcript = Game.Boot();
		Game.Play("1 level=Level0", "200");
		SnowboarderInterface hud = SnowboarderInterface.singleton;
		// The HUD methods are called directly. After 45 frames the two black bands are drawn last,
		// after the boost image.
		hud.ShowBlackBand();
		hud.DisplayTrickHud();
		Game.Play("45");
		Assert.Matches("image: boost\\d\nimage: black\nimage: black\n$", transcript.ToString());
		Assert.Contains("image: HudPad\n", transcript.ToString());
		// The bands are hidden and the boost effect started. 30 frames later the snow overlay is
		// drawn first and a BOOST label last.
		hud.DisplayBoostFX();
		hud.HideBlackBand();
		Game.Play("30");
		Assert.Matches("image: HudSnow\nlabel: Score: 0\nlabel: 0:03.2\nimage: boost\\d\nlabel: BOOST\n$", transcript.ToString());
	}

	[Fact]
	public void EscapePausesRiderAndClockTheOptionsAreKeptAndResumeGoesOn()
	{
		StringWriter transcript = Game.Boot();
		Game.Play("1 level=Level0", "250", "1 Escape");
		// Rider and camera positions are taken at the pause. They must not move over 30 paused
		// frames, even while the options page is used.
		Vector3 paused = Rider(), camera = GameObject.Find("Main Camera").transform.position;
		Game.Play("30", "1 click=Options", "1 click=Vibration", "1 Escape");
		Assert.Equal(paused, Rider());
		Assert.Equal(camera, GameObject.Find("Main Camera").transform.position);
		Assert.EndsWith("label: Pause\n[Resume]\n[Options]\n[Restart]\n[Exit]\n", transcript.ToString());
		// Toggling Vibration on the options page is stored at once, so the pref already reads 0
		// before resuming.
		Assert.Equal(0, PlayerPrefs.GetInt("Vibration"));
		Game.Play("1 click=Resume", "4");
		Assert.True(Rider().z > paused.z + 2f);
		// The clock shows 0:02.4 and then 0:02.6, so it stood still during the pause. The validate
		// sound belongs to the Resume click.
		Assert.Matches("label: 0:02.4\nimage: boost\\d\n  \\* sound: validate", transcript.ToString());
		Assert.Matches("label: 0:02.6\nimage: boost\\d\n$", transcript.ToString());
	}

	[Fact]
	public void RestartFromThePauseStartsAgainAndExitAsksFirst()
	{
		StringWriter transcript = Game.Boot();
		Game.Play("1 level=Level0", "200", "1 Space", "3", "1 UpArrow", "5", "1 Escape", "1 click=Restart", "1");
		// Restart puts the rider back at (0,1,0), closes the doors and shows the intro again.
		Assert.Equal(new Vector3(0, 1, 0), Rider());
		Assert.Equal(0f, GameObject.Find("LeftDoor").transform.localEulerAngles.y);
		Assert.EndsWith("label: Score to beat: 0\n", transcript.ToString());
		// Two jumps with A held now land without FALLING, so the restarted race plays normally.
		Game.Play("200", "1 Space", "3", "12 A", "40", "1 Space", "3", "12 A", "40");
		Assert.DoesNotContain("FALLING", transcript.ToString());
		// The first Exit is answered No, so the menu is not loaded. Only Exit followed by Yes
		// loads it.
		Game.Play("1 Escape", "1 click=Exit", "1 click=No", "1 click=Exit");
		Assert.DoesNotContain("=== loading scene Menu", transcript.ToString());
		Game.Play("1 click=Yes");
		Assert.EndsWith("label: Quit the race?\n[Yes]\n[No]\n=== loading scene Menu\n", transcript.ToString());
	}

	[Fact]
	public void AtTheFinishRaceFinishedThenStatsThenScoreThenTheGhostScreenThenTheMenu()
	{
		StringWriter transcript = Game.Boot();
		PlayerPrefs.SetInt("GameMode", (int)GAME_MODE.YOURSELF);
		Game.Play("1 level=Level0", "440", "8 RightArrow", "20", "8 LeftArrow", "250");
		Assert.Contains("sound: race_over\n  * animation: stop", transcript.ToString());
		Assert.Contains("animation: victory", transcript.ToString());
		// At the finish the rider stands still to three decimals, and the camera is left more than
		// 30 units behind.
		Assert.Equal(0f, GameObject.FindWithTag("Player").transform.rigidbody.velocity.magnitude, 3);
		Assert.True(Rider().z - GameObject.Find("Main Camera").transform.position.z > 30f);
		Assert.Contains("label: Race finished", transcript.ToString());
		Assert.Contains("Highest jump: 4.8 m   Bonus: 0\nlabel: Riding: 14.9 s   In the air: 0.8 s   Grinding: 0 m\n", transcript.ToString());
		Game.Play("1 click=Next", "10");
		// After Next, the score page offers Restart, Challenge a friend and OK under the Lite
		// line.
		Assert.EndsWith("label: Score: 0\nlabel: Lite version: get the full version from the menu\n[Restart]\n[Challenge a friend]\n[OK]\n", transcript.ToString());
		Game.Play("1 click=OK", "1");
		Assert.Contains("label: The ghost wins", transcript.ToString());
		Game.Play("1 click=OK", "1");
		// Sending... is drawn on the frame before the menu scene loads.
		Assert.Contains("label: Sending...\n=== loading scene Menu", transcript.ToString());
	}
}
