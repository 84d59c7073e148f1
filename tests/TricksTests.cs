/*
 * Finds the player's SnowboarderAI through its tag, reads its public members and its private ints
 * by reflection, and checks tricks, grinding, boost, corner cuts, slalom, big air and bonuses on
 * Level0 against the transcript. Ride boots the game anew, sets the GameType pref before the level
 * loads and keeps the writer in s_Transcript. Later Game.Play and Game.Screen calls in the same
 * test therefore read the run Ride started. The tests use game type 1 for slalom and 2 for big
 * air.
 */
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Tricks, grinding, boost, corner cut, slalom, big air, bonuses and the trick score; Level0's ramp throws him at frame 274.</summary>
public class TricksTests
{
	private static SnowboarderAI Ai() { return GameObject.FindWithTag("Player").GetComponent<SnowboarderAI>(); }
	/// <summary>
	/// Reads a private instance int by name. A wrong name leaves GetField returning null and the
	/// call throws, and a field of another type fails the cast.
	/// </summary>
	private static int Field(string _name) { return (int)typeof(SnowboarderAI).GetField(_name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Ai()); }

	/// <summary>Level0 in the game type given, then the input lines.</summary>
	private static string Ride(int _game_type, params string[] _lines)
	{
		s_Transcript = Game.Boot();
		// The pref is set after Boot and before the level line, so the level starts in the chosen
		// game type.
		PlayerPrefs.SetInt("GameType", _game_type);
		Game.Play("1 level=Level0");
		Game.Play(_lines);
		return s_Transcript.ToString();
	}
	/// <summary>
	/// Ride overwrites this with a fresh transcript on each call, and later calls in the same test
	/// keep reading it.
	/// </summary>
	private static StringWriter s_Transcript;

	[Fact]
	public void AGrabAndASpinOffTheRampScoreWithTheMultiplierValidatedAfterTheLandingAndTheBigAirCountIsTheLastJumpsTricks()
	{
		// With 275 frames, the input starts just after the ramp throws him at frame 274, so the
		// grab and the spin happen in the air.
		string text = Ride(2, "275", "23 A RightArrow", "3");
		Assert.Contains("animation: grab_melon", text);
		Assert.Contains("label: 250 x2\nlabel: BACKSIDE 180\nlabel: MELON", text);
		Assert.Contains("sound: landing", text);
		// Nothing is banked at the landing. The 250 x2 sequence waits for the multiplier
		// validation, marked by three clock sounds, and then adds 250 × 2 = 500.
		Assert.Equal(0, Field("m_PlayerScore"));
		Game.Play("30");
		Assert.DoesNotContain("label: x2", Game.Screen(s_Transcript));
		Assert.Equal(3, Regex.Matches(s_Transcript.ToString(), "sound: clock").Count);
		Assert.Equal(500, Field("m_PlayerScore"));
		Game.Play("7 LeftArrow", "20", "7 RightArrow", "110", "1 UpArrow", "24", "10 A", "250", "1 click=Next", "1");
		// The end screen reports one trick, the count for the last jump rather than for the whole
		// run.
		Assert.Contains("Tricks: 1   Highest", s_Transcript.ToString());
	}

	[Theory]
	[InlineData(276, 400)]
	[InlineData(288, 0)]
	public void AFlipScoresOnlyWhenItIsOverBeforeTheLandingElseHeFalls(int _frames, int _score)
	{
		// Starting the flip at 276 gives it time to finish before touchdown, scoring 400. Starting
		// at 288 leaves it still turning at the landing, so he falls and scores 0.
		string text = Ride(0, _frames.ToString(), "1 UpArrow", "60");
		Assert.Equal(_score, Field("m_PlayerScore"));
		Assert.Equal(_score > 0, text.Contains("label: FRONT FLIP"));
		Assert.Equal(_score == 0, text.Contains("text: FALLING"));
	}

	[Fact]
	public void AFallLosesTheSequenceWithAnAdvice()
	{
		// The melon grab is shown as 100 x1, but the fall drops it, so the score stays 0 and the
		// advice label appears.
		string text = Ride(0, "330", "1 Space", "14 A RightArrow", "60");
		Assert.Contains("label: 100 x1\nlabel: MELON", text);
		Assert.Contains("label: Land straight to keep your tricks", text);
		Assert.Equal(0, Field("m_PlayerScore"));
	}

	[Fact]
	public void HeGrindsTheRailWithItsHudToItsEndJumpsOffAndScores()
	{
		string text = Ride(0, "150", "10 LeftArrow", "16", "10 RightArrow", "200");
		Assert.Contains("sound: startgrind", text);
		// Label, boost image and 3d text lines are stripped, so the tail shows the last grind HUD
		// lines: the text, then the curve and point images.
		Assert.EndsWith("text: GRINDING 18\nimage: grind_curve\nimage: grind_point\n", Regex.Replace(text, "(label: |image: boost|3d text: ).*\n", ""));
		Assert.Contains("label: +", Game.Screen(s_Transcript));
		// Restarting from the pause menu must clear the grind HUD that was left on screen.
		Game.Play("1 Escape", "1 click=Restart", "1");
		Assert.False(Ai().HudGrindCurveImage.enabled);
		text = Ride(0, "150", "10 LeftArrow", "16", "10 RightArrow", "285");
		// Riding the rail to its end puts the grind text before a jump sound, and the jump sound
		// before the landing.
		Assert.Matches("GRINDING 18\n(.*\n)*.*sound: jump\n(.*\n)*.*sound: landing", text);
		Assert.False(Ai().HudGrindPointImage.enabled);
		Assert.InRange(Field("m_PlayerScore"), 100, 200);
		Assert.DoesNotContain("label: +", Game.Screen(s_Transcript));
		Game.Play("230");
		Assert.Matches("Score: \\d+\nlabel: x3\n", s_Transcript.ToString());
		Assert.Contains("Riding: 12.1 s   In the air: 1.4 s   Grinding: 35 m", s_Transcript.ToString());
		// The 35 m ground on rails in this run is also stored in the GrindMeters pref.
		Assert.Equal(35, PlayerPrefs.GetInt("GrindMeters"));
	}


	[Fact]
	public void TheBoostFiresOnceItsBarIsFullAndAnObstacleEndsIt()
	{
		string text = Ride(0, "300", "1 UpArrow", "2");
		Assert.DoesNotContain("BOOST_MODE", text);
		// At 300 frames the boost bar is not yet full, so UpArrow does nothing. At 380 it is full,
		// the boost starts, and the loop sound follows the start sound.
		text = Ride(0, "380", "1 UpArrow", "40");
		Assert.Contains("sound: boost\n  * sound: boostloop", text);
		Assert.True(Ai().IsInBoostMode && Ai().BoostParticules.emit);
		Assert.Contains("image: boost2", Game.Screen(s_Transcript));
		Assert.Equal(28f, Ai().rigidbody.velocity.z, 1);
		// Riding on runs into an obstacle, and the collision ends both the boost state and its
		// particles.
		Game.Play("60");
		Assert.Contains("sound: collision", s_Transcript.ToString());
		Assert.False(Ai().IsInBoostMode || Ai().BoostParticules.emit);
	}

	[Fact]
	public void OverTheCornerCutZoneHeDivesAndTurnsToItsDirection()
	{
		string text = Ride(0, "215", "2 LeftArrow", "85");
		// The [li3] group lets only label, image or 3d text lines sit between the CORNER_CUT text
		// and the landing, so no other event line comes in between.
		Assert.Matches("text: CORNER_CUT 28\n(?:[li3].*\n)*  \\* sound: landing", text);
		Assert.Contains("sound: cornercutleft", text);
		// DeltaAngle turns the 0–360 euler yaw into a signed angle, so a yaw of 290 reads as -70.
		Assert.Equal(-70f, Mathf.DeltaAngle(0f, Ai().transform.eulerAngles.y), 1);
		Assert.DoesNotContain("FALLING", text);
		Assert.True(Ai().transform.position.x < -11f && Ai().transform.position.y < -3f && Ai().rigidbody.velocity.magnitude > 24f);
	}

	/// <summary>Each gate takes 0.75 s off the 14.8 s ridden; the first one missed is a penalty.</summary>
	[Theory]
	[InlineData(150, "Time: 0:13.3   Gates: 2 / 2\nlabel: Penalties: 0")]
	[InlineData(330, "Time: 0:14.1   Gates: 1 / 2\nlabel: Penalties: 1")]
	public void InSlalomTheGatesCountInOrder(int _frames, string _end)
	{
		// Over the 14.8 s run, two gates give 14.8 − 2 × 0.75 = 13.3. Missing the first gives 14.8
		// − 0.75 = 14.05, shown as 14.1, plus one penalty.
		Assert.Contains(_end, Ride(1, _frames.ToString(), "10 LeftArrow", "12", "10 RightArrow", "600", "1 click=Next", "1"));
	}


	[Theory]
	[InlineData(0, 400, "Best combo: 2")]
	[InlineData(2, 100, "Tricks: 1   Highest")]
	public void InBigAirTheSameGrabCountsOnceASequence(int _game_type, int _score, string _end)
	{
		// Two melon grabs happen in one jump. The race counts both, 100 + 100 times combo 2 = 400,
		// while big air counts the repeated grab once, for 100.
		Ride(_game_type, "276", "8 A", "2", "8 A", "40");
		Assert.Equal(_score, Field("m_PlayerScore"));
		Game.Play("106", "8 RightArrow", "20", "8 LeftArrow", "250", "1 click=Next", "1");
		Assert.Contains(_end, s_Transcript.ToString());
	}

	[Fact]
	public void TheBonusGrowsInThenGivesItsScoreAsHePassesAndGoes()
	{
		Ride(0, "2");
		// Right after the start the bonus is barely scaled, and 110 frames later it has grown to
		// full scale.
		Assert.True(GameObject.Find("BonusScore_500").transform.localScale.x < 0.1f);
		Game.Play("110");
		Assert.Equal(Vector3.one, GameObject.Find("BonusScore_500").transform.localScale);
		string text = Ride(0, "310", "7 LeftArrow", "20", "7 RightArrow", "8");
		Assert.Contains("sound: bonus", text);
		Assert.Contains("label: +500", text);
		Assert.Equal(500, Field("m_PlayerScore"));
		// After the restart the same bonus is taken again, giving two bonus sounds in the
		// transcript. The score is 500 rather than 1000 because the restart resets it.
		Game.Play("1 Escape", "1 click=Restart", "310", "7 LeftArrow", "20", "7 RightArrow", "8");
		Assert.Equal(2, Regex.Matches(s_Transcript.ToString(), "sound: bonus").Count);
		Assert.Equal(500, Field("m_PlayerScore"));
	}
}
