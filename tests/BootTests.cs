/*
 * Checks the boot scene from a fresh boot: the three logos fade in and out in order before the
 * menu loads, and Space skips to the menu only once the first logo is up.
 */
using System.IO;
using Xunit;

public class BootTests
{
	[Fact]
	public void LogosFadeInAndOutThenTheMenuLoads()
	{
		StringWriter transcript = Game.Boot();
		Game.Play("150");
		string text = transcript.ToString();
		Assert.Contains("image: logo_publisher (alpha 0.1)", text);
		Assert.Contains("text: build 1.0", text);
		// The opaque line ends in a newline, so shown finds the fully visible logo; the faded line
		// is searched only after it, and the next logo must come after both.
		int shown = text.IndexOf("image: logo_publisher\n"), faded = text.IndexOf("image: logo_publisher (alpha 0.1)", shown);
		int next = text.IndexOf("image: logo_studio");
		Assert.True(shown > 0 && faded > shown && next > faded);
		Assert.Contains("image: logo_game\n", text);
		Assert.Contains("=== loading scene Menu", text);
	}

	[Fact]
	public void SpaceSkipsOnlyOnceTheFirstLogoIsShown()
	{
		StringWriter transcript = Game.Boot();
		Game.Play("3 Space");
		Assert.DoesNotContain("loading scene", transcript.ToString());
		// The Space after 3 frames was ignored; once the first logo is up, a Space jumps straight
		// to the menu, so the studio logo never appears.
		Game.Play("30", "1 Space", "1");
		Assert.Contains("=== loading scene Menu", transcript.ToString());
		Assert.DoesNotContain("logo_studio", transcript.ToString());
	}
}
