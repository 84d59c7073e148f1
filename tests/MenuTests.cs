/*
 * Walks the menu from a fresh boot through its pages using keys, clicks, touches and swipes. Each
 * page is read from the transcript's last frame. Pages skips the logos with Space to reach the
 * title page, and follows every later line with Fade so the next page is fully drawn before it is
 * read. Some tests also check the choices stored in PlayerPrefs and the rider model shown on the
 * main and rider pages.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The menu's pages, from the boot as the player goes through them.</summary>
public class MenuTests
{
	const string Fade = "20";		// the frames of a page change (fade out, then in)

	/// <summary>Boots, skips on to the title page, then plays the lines, each followed by a page change.</summary>
	static StringWriter Pages(params string[] _lines)
	{
		StringWriter transcript = Game.Boot();
		// After 40 frames the first logo is up, so this Space is taken as a skip.
		Game.Play("40", "1 Space", Fade);
		foreach (string line in _lines) Game.Play(line, Fade);
		return transcript;
	}

	[Fact]
	public void TheTitlePageGoesOnAtATouch()
	{
		StringWriter transcript = Pages();
		Assert.Contains("label: Touch the screen or press Return", Game.Screen(transcript));
		// A touch on the title page leads to the main page, just as Return does.
		Game.Play("1 touch=240,160", Fade);
		Assert.Contains("image: MAIN_PAGE_EN\n[Play]", Game.Screen(transcript));
	}

	[Fact]
	public void TheMainPageHasItsItemsAndTurnsTheRider()
	{
		StringWriter transcript = Pages("1 Return");
		Assert.Contains("[Play]\n[Options]\n[Credits]\n[Help]\n[Ranking]\n[Downloads]\n[Multiplayer]", Game.Screen(transcript));
		Transform rider = GameObject.Find("Nina").transform;
		float angle = rider.localEulerAngles.z;
		Game.Play("10");
		// Over 10 frames the main page's rider turns 15 degrees about z, that is 1.5 degrees a
		// frame. Only the rider for the current character index exists.
		Assert.Equal(angle + 15f, rider.localEulerAngles.z, 1);
		Assert.Null(GameObject.Find("Max"));
	}

	[Fact]
	public void TheCreditsScroll()
	{
		StringWriter transcript = Pages("1 Return", "1 click=Credits");
		Assert.DoesNotContain("label: SNOWBOARDER", Game.Screen(transcript));
		// The credits scroll: the title label appears within 60 frames and has left the screen 250
		// frames later, when the closing line shows.
		Game.Play("60");
		Assert.Contains("label: SNOWBOARDER", Game.Screen(transcript));
		Assert.DoesNotContain("Thanks for playing!", Game.Screen(transcript));
		Game.Play("250");
		Assert.DoesNotContain("label: SNOWBOARDER", Game.Screen(transcript));
		Assert.Contains("label: Thanks for playing!", Game.Screen(transcript));
	}

	[Fact]
	public void OptionsAreKeptForTheNextStart()
	{
		StringWriter transcript = Pages("1 Return", "1 click=Options");
		// The two touches set the sound slider to 0.50. The menu's audio source takes that volume
		// at once, before the options are left.
		Game.Play("1 click=Language", "1 click=Vibration", "2 touch=320,195", "1 Escape", Fade);
		Assert.Equal(0.5f, GameObject.Find("MenuSounds").GetComponent<AudioSource>().volume);
		// Scenes.Start boots again without clearing PlayerPrefs, so the options page then shows
		// the kept language, volumes and toggles.
		Scenes.Start();
		Game.Play("40", "1 Space", Fade, "1 Return", Fade, "1 click=Options", Fade);
		string screen = Game.Screen(transcript);
		Assert.Contains("label: Language: FR", screen);
		Assert.Contains("label: Sound volume\nslider: 0.50\nlabel: Music volume\nslider: 1.00", screen);
		Assert.Contains("[x] Accelerometer\n[ ] Vibration", screen);
		Assert.Equal(0.5f, GameObject.Find("MenuSounds").GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void TheGameTypeTurnsRoundBothWays()
	{
		StringWriter transcript = Pages("1 Return", "1 click=Play");
		// LeftArrow from the first of three game types wraps to the last, BIG_AIR. Next from there
		// wraps back to RACE.
		Game.Play("1 LeftArrow", "1");
		Assert.Contains("label: Game type: BIG_AIR\nimage: gametype2_EN\nlabel: 3 / 3", Game.Screen(transcript));
		Game.Play("1 click=Next", "1");
		Assert.Contains("label: Game type: RACE", Game.Screen(transcript));
	}

	[Fact]
	public void ASwipeChangesTheGameMode()
	{
		StringWriter transcript = Pages("1 Return", "1 click=Play", "1 Return");
		// The touch moves from x 300 to x 200 over six frames. The three frames without a touch
		// then release it, and the mode steps from solo to YOURSELF.
		Game.Play("3 touch=300,160", "3 touch=200,160", "3");
		Assert.Contains("label: Game mode: YOURSELF\nimage: gamemode1_EN", Game.Screen(transcript));
	}

	[Fact]
	public void TheRiderTurnsWithTheDragGrowsWhileHeldAndRecenters()
	{
		StringWriter transcript = Pages("1 Return", "1 click=Play", "1 Return", "1 Return", "1 click=Next");
		Assert.Contains("label: Rider 2 / 6: Max", Game.Screen(transcript));
		Assert.Null(GameObject.Find("Nina"));
		Transform rider = GameObject.Find("Max").transform;
		// A drag of 60 pixels to the right turns the rider 60 degrees, one degree per pixel, and
		// holding grows his scale past 1.3.
		Game.Play("10 touch=200,160", "10 touch=260,160");
		Assert.Equal(60f, rider.localEulerAngles.z, 1);
		Assert.True(rider.localScale.x > 1.3f);
		// 40 frames after the touch ends he is back at 0 degrees and at scale 1.
		Game.Play("40");
		Assert.Equal(0f, Mathf.DeltaAngle(0f, rider.localEulerAngles.z), 0);
		Assert.Equal(1f, rider.localScale.x);
	}

	[Fact]
	public void GoShowsATipAndLoadsTheChosenLevelWithTheChoices()
	{
		StringWriter transcript = Pages("1 Return", "1 click=Play", "1 Return", "1 Return", "1 Return");
		// Two RightArrow steps from the first level reach index 2, shown as 3 / 10.
		Game.Play("1 RightArrow", "1", "1 RightArrow", "1");
		Assert.Contains("image: grind_level2\nlabel: 3 / 10", Game.Screen(transcript));
		Game.Play("1 click=GO", "30");
		string text = transcript.ToString();
		Assert.Matches("image: tip[0-3]_EN\nlabel: Loading...\n=== loading scene Level2", text);
		// The choices are stored in PlayerPrefs before the level loads: type 0 (RACE), mode 0,
		// level 2, character 0.
		Assert.Equal(new[] { 0, 0, 2, 0 }, new[] { PlayerPrefs.GetInt("GameType"), PlayerPrefs.GetInt("GameMode"), PlayerPrefs.GetInt("LevelIndex"), PlayerPrefs.GetInt("CharacterIndex") });
	}

	[Fact]
	public void TheHelpPagesTurn()
	{
		StringWriter transcript = Pages("1 Return", "1 click=Help");
		Assert.Contains("image: help0_EN\nlabel: Help 1 / 4", Game.Screen(transcript));
		Game.Play("1 click=Next", "1");
		Assert.Contains("image: help1_EN", Game.Screen(transcript));
		// Previous twice from the second help page wraps past the first page to the fourth.
		Game.Play("1 click=Previous", "1", "1 click=Previous", "1");
		Assert.Contains("image: help3_EN\nlabel: Help 4 / 4", Game.Screen(transcript));
	}

	[Fact]
	public void TheLiteVersionOffersTheFullVersionAndTheStoreRefuses()
	{
		StringWriter transcript = Pages("1 Return");
		Assert.Contains("label: Lite version\n[Buy full version]", Game.Screen(transcript));
		// The purchase is refused in this run, and the cancel sound plays. Leaving for Downloads
		// clears the message from the screen.
		Game.Play("1 click=Buy_full_version", "2");
		string text = transcript.ToString();
		Assert.Contains("label: Asking the App Store...", text);
		Assert.Contains("* sound: menu_cancel", text);
		Assert.Contains("label: The purchase was refused\n[Buy full version]", Game.Screen(transcript));
		Game.Play("1 click=Downloads", "20");
		Assert.DoesNotContain("refused", Game.Screen(transcript));
	}
}
