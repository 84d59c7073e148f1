/*
 * Rides Level0, loaded straight from the input, and checks the rider through the transform, the
 * rigidbody and the transcript. It covers the intro and its doors, speed and steering by arrows or
 * accelerometer, and the turn limit. It also covers jumps and landings, falls, head-on and side
 * collisions, respawns, and the following camera. The frame counts place each action at a fixed
 * point on the track.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Riding a level: Level0 is loaded straight from the input; the intro lasts 135 frames.</summary>
public class RidingTests
{
	private static Transform Rider() { return GameObject.FindWithTag("Player").transform; }
	private static Transform Find(string _name) { return GameObject.Find(_name).transform; }

	[Fact]
	public void TheIntroShowsTheChosenRiderThenTheDoorsOpenAsHePasses()
	{
		StringWriter transcript = Game.Boot();
		// Character index 2 puts the Rider2(Clone) model under the Player-tagged object.
		PlayerPrefs.SetInt("CharacterIndex", 2);
		Game.Play("1 level=Level0", "100");
		Assert.NotNull(Rider().Find("Rider2(Clone)"));
		// At frame 101 the main camera stands at the CameraIntro2 point and the doors are shut.
		// 120 frames later they have swung 90 degrees each way, 270 being -90.
		Assert.Equal(Find("CameraIntro2").position, Find("Main Camera").position);
		Assert.Equal(0f, Find("LeftDoor").localEulerAngles.y);
		Assert.DoesNotContain("RIDE", transcript.ToString());
		Game.Play("120");
		Assert.Contains("text: LEVEL_INTRO 0", transcript.ToString());
		Assert.Contains("sound: ready", transcript.ToString());
		Assert.Equal(270f, Find("LeftDoor").localEulerAngles.y, 1);
		Assert.Equal(90f, Find("RightDoor").localEulerAngles.y, 1);
	}

	[Fact]
	public void RidingSpeedsUpToTheRidersMaximumAndTheAccelerometerTurnsHim()
	{
		StringWriter transcript = Game.Boot();
		Game.Play("1 level=Level0", "240");
		// After 240 frames the rider has reached his top speed of 20 along z, and the trail emits.
		Assert.Equal(20f, Rider().GetComponent<Rigidbody>().velocity.z, 3);
		Assert.True(Rider().GetComponent<SnowboarderAI>().TrailParticules.emit);
		// A tilt of 0.6 in x turns him to about 30 degrees in 10 frames.
		Game.Play("10 accel=0.6,-0.8,0");
		Assert.InRange(Rider().eulerAngles.y, 25f, 35f);
		Assert.Contains("sound: riding\n  * animation: ride", transcript.ToString());
		Assert.Contains("animation: turn_right", transcript.ToString());
		float angle = Rider().eulerAngles.y;
		PlayerPrefs.SetFloat("Sensitivity", 0.25f);
		Game.Play("10 accel=0.6,-0.8,0");
		// With Sensitivity at 0.25, the same tilt adds only 5 to 15 degrees.
		Assert.InRange(Rider().eulerAngles.y - angle, 5f, 15f);
		PlayerPrefs.SetInt("Accelerometer", 0);
		angle = Rider().eulerAngles.y;
		Game.Play("10 accel=0.6,-0.8,0");
		// With Accelerometer set to 0 the tilt is ignored, but the arrow keys still turn him more
		// than 20 degrees left.
		Assert.Equal(angle, Rider().eulerAngles.y, 1);
		Game.Play("10 LeftArrow");
		Assert.True(Mathf.DeltaAngle(angle, Rider().eulerAngles.y) < -20f);
	}

	[Fact]
	public void DirectionLimitStopsTheTurnAtTheLevelsLimitAngle()
	{
		Game.Boot();
		Game.Play("1 level=Level0", "140", "40 LeftArrow");
		// 40 frames of LeftArrow would turn further, but the level's limit holds the heading
		// between 286.9 and 290.1, about 70 to 73 degrees left.
		Assert.InRange(Rider().eulerAngles.y, 286.9f, 290.1f);
	}

	[Fact]
	public void SpaceJumpsThenTheRampThrowsHimAndBothLandCleanly()
	{
		StringWriter transcript = Game.Boot();
		Game.Play("1 level=Level0", "200", "1 Space", "3");
		// Three frames after Space he is in the air. 130 frames later, his own jump and the ramp's
		// throw have each made a jump and a landing sound.
		Assert.True(Rider().GetComponent<SnowboarderAI>().IsJumping);
		Game.Play("130");
		string text = transcript.ToString();
		Assert.Equal(2, Regex.Matches(text, "sound: jump").Count);
		Assert.Equal(2, Regex.Matches(text, "sound: landing").Count);
		Assert.DoesNotContain("FALLING", text);
	}

	[Fact]
	public void TurningTooFarInTheAirIsABadLandingHeFallsAndRespawns()
	{
		StringWriter transcript = Game.Boot();
		Game.Play("1 level=Level0", "330", "1 Space", "14 RightArrow", "80");
		// The fall animation and the vibration must follow JUMP 20. Only lines starting with l, i
		// or 3 (labels, images, 3d text) may come between, and then FALLING.
		Assert.Matches("text: JUMP 20\n(?:[li3].*\n)*  \\* animation: fall\n  \\* vibrate\n.*\ntext: FALLING", transcript.ToString());
		Assert.Contains("text: RESPAWN", transcript.ToString());
		// He respawns at z 80, facing straight ahead.
		Assert.Equal(80f, Rider().position.z, 0);
		Assert.Equal(0f, Rider().eulerAngles.y);
	}

	[Fact]
	public void AnObstacleHitHeadOnThrowsHimBackThenHeRespawnsAtTheLastSpawnPoint()
	{
		StringWriter transcript = Game.Boot();
		Game.Play("1 level=Level0", "465", "1 Space", "3", "1 UpArrow", "21");
		Assert.Contains("sound: collision", transcript.ToString());
		// The head-on hit throws him back along -z at more than 5 units a second. He then respawns
		// at the spawn point at z 160.
		Assert.True(Rider().GetComponent<Rigidbody>().velocity.z < -5f);
		Game.Play("70");
		Assert.Contains("text: RESPAWN", transcript.ToString());
		Assert.Equal(160f, Rider().position.z, 0);
		Game.Play("30", "1 Space", "3", "12 A", "40");
		Assert.DoesNotContain("FALLING", transcript.ToString());
	}

	[Fact]
	public void AnObstacleHitFromTheSideIsAMiniCollisionAndHeRidesOn()
	{
		StringWriter transcript = Game.Boot();
		// Swerving right and then left catches only the obstacle's side: the mini collision shows,
		// there is no respawn, and he rides on past z 210.
		Game.Play("1 level=Level0", "460", "10 RightArrow", "8", "8 LeftArrow", "40");
		Assert.Contains("text: MINI_COLLISION", transcript.ToString());
		Assert.DoesNotContain("text: COLLISION", transcript.ToString());
		Assert.DoesNotContain("RESPAWN", transcript.ToString());
		Assert.True(Rider().position.z > 210f);
	}

	[Fact]
	public void TheCameraFollowsBehindWidensInTheAirAndShakesOnLanding()
	{
		Game.Boot();
		Game.Play("1 level=Level0", "250");
		Transform camera = Find("Main Camera");
		// The camera follows 8 units behind at a 60-degree field of view.
		Assert.Equal(Rider().position.z - 8f, camera.position.z, 3);
		Assert.Equal(60f, camera.GetComponent<Camera>().fieldOfView, 1);
		Game.Play("1 Space", "12");
		// 12 frames into a jump the view has widened past 65 while x stays at 0. The landing 12
		// frames later shakes it off 0.
		Assert.True(camera.GetComponent<Camera>().fieldOfView > 65f);
		Assert.Equal(0f, camera.position.x, 3);
		Game.Play("12");
		Assert.NotEqual(0f, camera.position.x, 3);
	}
}
