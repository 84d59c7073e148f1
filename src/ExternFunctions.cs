/*
 * Declares the native two-player lobby functions that the game calls as static methods, and the
 * component itself does nothing each frame. The "__Internal" import resolves them from code linked
 * into the app rather than from a separate library. Callers in this program follow a handshake:
 * each side reports its level as loaded, the server waits until both have, then sets the race
 * start flag, and each rider starts once that flag reads true. At the finish each side sends its
 * score.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class ExternFunctions : MonoBehaviour
{
	[DllImport("__Internal")]	public static extern void GAME_LOBBY_Start();
	[DllImport("__Internal")]	public static extern void GAME_LOBBY_TerminateSession();
	[DllImport("__Internal")]	public static extern void GAME_LOBBY_Stop();
	/// <summary>
	/// Lobby clock in seconds. MultiplayerGhost stamps every state it sends with it and compares
	/// the stamps it receives against it.
	/// </summary>
	[DllImport("__Internal")]	public static extern double GAME_LOBBY_GetTime();
	[DllImport("__Internal")]	public static extern bool GAME_LOBBY_IsInitialized();
	[DllImport("__Internal")]	public static extern bool GAME_LOBBY_IsSessionFinished();
	[DllImport("__Internal")]	public static extern void GAME_LOBBY_PlayerHasManagedSessionFinishing();
	[DllImport("__Internal")]	public static extern void GAME_LOBBY_EnterPause();
	[DllImport("__Internal")]	public static extern bool GAME_LOBBY_IsInPause();
	[DllImport("__Internal")]	public static extern void GAME_LOBBY_ExitPause();
	/// <summary>
	/// Sends one state line. MultiplayerGhost passes the string's own length and false for the last
	/// flag every frame.
	/// </summary>
	[DllImport("__Internal")]	public static extern void GAME_LOBBY_SendPlayerInformations(string data,int length,bool isReliable);
	/// <summary>
	/// Takes the next received state line. MultiplayerGhost stops reading when this returns null.
	/// </summary>
	[DllImport("__Internal")]	public static extern string GAME_LOBBY_GetNextPlayerInformations();
	[DllImport("__Internal")]	public static extern bool GAME_LOBBY_IsServer();
	[DllImport("__Internal")]	public static extern void GAME_LOBBY_SetMenuGameType(int new_type);
	[DllImport("__Internal")]	public static extern int GAME_LOBBY_GetMenuGameType();
	[DllImport("__Internal")]	public static extern void GAME_LOBBY_SetMenuLevel(int new_type);
	[DllImport("__Internal")]	public static extern int GAME_LOBBY_GetMenuLevel();
	[DllImport("__Internal")]	public static extern void GAME_LOBBY_ServerHasSwitchedToNextPage();
	[DllImport("__Internal")]	public static extern bool GAME_LOBBY_HasServerSwitchedToNextPage();
	[DllImport("__Internal")]	public static extern void GAME_LOBBY_ServerHasSwitchedToPreviousPage();
	[DllImport("__Internal")]	public static extern bool GAME_LOBBY_HasServerSwitchedToPreviousPage();
	[DllImport("__Internal")]	public static extern void GAME_LOBBY_SetCharacterIndex(int player_character_index);
	/// <summary>
	/// Only the server checks this and then calls GAME_LOBBY_SetRaceMustStart. Both sides then poll
	/// GAME_LOBBY_RaceMustStart.
	/// </summary>
	[DllImport("__Internal")]	public static extern bool GAME_LOBBY_BothPlayersAreReadyToLoadLevel();
	[DllImport("__Internal")]	public static extern void GAME_LOBBY_SetLevelLoadingIsFinished();
	[DllImport("__Internal")]	public static extern bool GAME_LOBBY_BothPlayersHasFinishedToLoadLevel();
	[DllImport("__Internal")]	public static extern void GAME_LOBBY_SetRaceMustStart();
	[DllImport("__Internal")]	public static extern bool GAME_LOBBY_RaceMustStart();
	[DllImport("__Internal")]	public static extern void GAME_LOBBY_SetRaceMustExit();
	[DllImport("__Internal")]	public static extern bool GAME_LOBBY_RaceMustExit();
	[DllImport("__Internal")]	public static extern void GAME_LOBBY_SendScore(int score);
	[DllImport("__Internal")]	public static extern bool GAME_LOBBY_OpponentHasFinishedRace();
	[DllImport("__Internal")]	public static extern void GAME_LOBBY_SetRaceMustRestart();
	[DllImport("__Internal")]	public static extern bool GAME_LOBBY_RaceMustRestart();
	[DllImport("__Internal")]	public static extern void GAME_LOBBY_ResetScores();
	[DllImport("__Internal")]	public static extern string GAME_LOBBY_GetOpponentName();
	[DllImport("__Internal")]	public static extern int GAME_LOBBY_GetOpponentScore();
	[DllImport("__Internal")]	public static extern int GAME_LOBBY_GetOpponentCharacter();
	[DllImport("__Internal")]	public static extern void GAME_LOBBY_ExitLevel();
	[DllImport("__Internal")]	public static extern bool GAME_LOBBY_OpponentMenuIsLoaded();
	[DllImport("__Internal")]	public static extern void GAME_LOBBY_SetMenuIsLoaded();

	void Start()
	{
	}

	
    void Update()
    {
    }
}
