/*
 * Boots the game, rides Level0 and checks scene objects found by name or tag, as well as the
 * transcript. Culling zones switch their 3d text as the rider passes, while the balloon, snowfall,
 * fade and merged chalets are checked elsewhere on the level. Game.Screen gives only what is shown
 * now, while the writer's full text keeps everything printed so far.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Culling zones and the small scene pieces of the level.</summary>
public class ScenePiecesTests
{
	[Fact]
	public void ZonesAreShownAndHiddenAsTheRiderGoesThroughThem()
	{
		StringWriter transcript = Game.Boot();
		Game.Play("1 level=Level0", "10");
		Assert.Contains("3d text: the start village", Game.Screen(transcript));
		Assert.DoesNotContain("the pine forest", Game.Screen(transcript));
		// After this further input the pine forest zone is shown, and the start village zone has
		// been hidden.
		Game.Play("330");
		Assert.Contains("3d text: the pine forest", Game.Screen(transcript));
		Assert.DoesNotContain("the start village", Game.Screen(transcript));
	}

	[Fact]
	public void TheBalloonRisesTheSnowfallFollowsTheScreenFadesAndTheChaletsAreOneMesh()
	{
		StringWriter transcript = Game.Boot();
		Game.Play("1 level=Level0", "30");
		Assert.Equal(21f, GameObject.Find("Montgolfiere").transform.position.y, 1);
		Assert.Contains("image: black_screen\n", transcript.ToString());
		Assert.Contains("image: black_screen (alpha 0.5)", transcript.ToString());
		// The full transcript holds both fade steps, an opaque line and then alpha 0.5, but the
		// current screen holds neither, so the fade has ended.
		Assert.DoesNotContain("black_screen", Game.Screen(transcript));
		Game.Play("200");
		Assert.Equal(GameObject.FindWithTag("Player").transform.position, GameObject.Find("Snowfall").transform.position);
		GameObject chalets = GameObject.Find("Chalets");
		// Nine triangle indices make three triangles in the merged mesh, and Chalet0's own
		// renderer is off, so only the combined mesh draws.
		Assert.Equal(9, chalets.GetComponent<MeshFilter>().mesh.triangles.Length);
		Assert.Equal(new Vector3(-20, 1, 30), chalets.GetComponent<MeshFilter>().mesh.vertices[4]);
		Assert.False(GameObject.Find("Chalet0").GetComponent<Renderer>().enabled);
	}
}
