/*
 * Runs a two-player race: this test process hosts the lobby, and a second process of the built
 * example joins as client. The client reads its input from standard input and has its own data
 * folder and player name. Both sides play the same menu lines into the multiplayer lobby. The
 * until= lines mark where the two must meet. Dispose stops the lobby after each test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>Multiplayer: this test is the server, a second process of the example ("Bob") is the client.</summary>
public class MultiplayerTests : IDisposable
{
	private StringWriter m_Transcript;

	/// <summary>Both meet in the lobby, the server picks slalom, both take the first rider and load Level0; then each goes on.</summary>
	private Task<string> Lobby(params string[] _client)
	{
		// Set before the child starts, so the client inherits the same port with this process's
		// environment.
		Environment.SetEnvironmentVariable("SNOWBOARDER_LOBBY_PORT", "47871");
		m_Transcript = Game.Boot();
		string[] menu = { "40", "1 Space", "20", "1 touch=240,160", "20", "1 click=Multiplayer" };
		Game.Play(menu);
		ProcessStartInfo info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true };
		// Only the data folder is the client's own; it shares the server folder through the
		// inherited variable.
		info.Environment["SNOWBOARDER_DATA"] = Path.Combine(Game.Folder, "client");
		info.Environment["SNOWBOARDER_PLAYER"] = "Bob";
		Process client = Process.Start(info);
		// The whole client script is written up front and standard input is closed, so the client
		// runs through its lines to the end on its own.
		client.StandardInput.Write(string.Join("\n", menu) + "\n900 until=Rider_1\n20\n1 click=OK\n900 until=Score_to_beat\n" + string.Join("\n", _client) + "\n");
		client.StandardInput.Close();
		// The server picks the game type and confirms; its result, SLALOM on level 1, is what the
		// client must also show.
		Game.Play("20", "900 until=[OK]", "1 click=Game_type", "2", "1 click=OK", "20", "1 click=OK", "900 until=Score_to_beat");
		// The output is read asynchronously, so a test can play the server's side first and wait
		// for the client's transcript only when it asserts.
		return client.StandardOutput.ReadToEndAsync();
	}

	public void Dispose() { ExternFunctions.GAME_LOBBY_Stop(); }

	[Fact]
	public void TheClientFollowsTheServersChoicesAndBothLoadTheLevel()
	{
		// Result blocks until the client process has closed its output.
		string client = Lobby().Result;
		Assert.Contains("label: Opponent: Bob\nlabel: Game type: SLALOM   Level 1 / 10\n", m_Transcript.ToString());
		Assert.Contains("label: Game type: SLALOM   Level 1 / 10\nlabel: Waiting for the other rider...", client);
		Assert.Contains("=== loading scene Level0", client);
		Assert.Contains("=== loading scene Level0", m_Transcript.ToString());
	}

	[Fact]
	public void BothStartTogetherAndEachShowsTheOthersRider()
	{
		Task<string> client = Lobby("140", "300 until=RIDE", "90 real");
		// Both sides wait for RIDE, so the race starts together. The other rider's object is then
		// between 6 units behind and 2 ahead.
		Game.Play("140", "300 until=RIDE", "60 real");
		float z = GameObject.Find("MultiplayerGhost").transform.position.z, rider = GameObject.FindWithTag("Player").transform.position.z;
		Assert.Contains("3d text: Bob\n", m_Transcript.ToString());
		Assert.InRange(z, rider - 6, rider + 2);
		Assert.InRange(z, 10, 100);
		Assert.Contains("text: RIDE", client.Result);
	}

	[Fact]
	public void TheScoresEndInATieOnBothSidesThenTheClientLeaves()
	{
		string[] race = { "140", "300 until=RIDE", "300", "8 RightArrow", "20", "8 LeftArrow", "900 until=[Restart]", "1 click=OK", "5" };
		Task<string> client = Lobby(race);
		Game.Play(race);
		// Neither rider scores, so both sides show a tie naming the other player. The client sees
		// the server under the default name Player.
		Assert.Contains("label: Tie!\nlabel: You: 0   Bob: 0\n[Restart]\n[Exit]\n", m_Transcript.ToString());
		Game.Play("300 until=has_left");
		Assert.EndsWith("label: Bob has left the race\n[OK]\n", m_Transcript.ToString());
		Assert.Contains("label: Tie!\nlabel: You: 0   Player: 0\n", client.Result);
	}
}
