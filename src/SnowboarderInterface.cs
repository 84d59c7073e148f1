using UnityEngine;									// Mandatory to use Unity3D API
using System.Collections;							// ToString function
using System.Runtime.InteropServices;		// For .mm Objective-C bridge.

/// <summary>
/// The in-game HUD and score screens, reached through a static singleton.
/// </summary>
public class SnowboarderInterface : MonoBehaviour {
	static private SnowboarderInterface _singleton;
	/// <summary>
	/// The getter only returns the stored instance. It returns null until an instance has assigned
	/// it.
	/// </summary>
	public static SnowboarderInterface singleton{get{return _singleton;}}

	public GUISkin			gSkin;										// A reference to the GUISkin you want to use (drag in inspector)
	public float			AdviceDuration;								// Show Advice for x seconds

	public AudioClip m_CancelClip;					// Sound to play when you press back button or when you fail a menu.
	public AudioClip m_ValidateClip;				// Sound to play when you validate a menu.
	public AudioClip m_SelectionChangeClip;			// Sound to play when you select another item in the current menu.
	public AudioClip m_ScoreLoopEndofRaceClip;		// Score loop sound FX.

	public AudioSource		m_SoundAudioSource;
	
	public GUITexture		HudPadImage;									// Left, Reset, rigt panel
	public GUITexture		HudSnowImage;
	
	/// <summary>
	/// In the lite version, the user can be shown the product and offered the full version.
	/// </summary>
	private bool			g_LiteVersion;									// To know if the user can display product and bu the full version.

	private bool			m_bItMustExitToMenu;							// At the end of the end game time, go back automatically to the main menu.
	
	private bool			m_bItsMustDisplayBoostFx;						// To know if the velocity summit text must be displayed.

	private bool			m_RaceHasBeenStarted;							// To know if we pass the starting line. Means that we do not need to count down and display things like the GO text...
	private bool			m_DisplayInterface;
	private bool			m_OptionsAccelerometerToogle;					// Options, Accelerometer button boolean toogle
	private bool			m_OptionsVibrationToogle;						// Options, Vibration button boolean toogle
	private bool			m_HasBeatWorldRecord;							// To know if the player has beat one of his ghost.
	private bool			m_HasBeatFriendRecord;
	private bool			m_HasBeatLocalRecord;

	private bool			m_ItIsInSlalomMode;								// used for deciding which variables to increase when the player gets number of gates.
	private bool			m_ItIsInBigairMode;								// used for deciding which variables to increase when the player gets number of gates.

	/// <summary>
	/// The game must not start until the model is loaded and displayed.
	/// </summary>
	private bool			g_GhostModelLoaded;								// This ensures that the game wont start until shaun model is loaded and displayed

	/// <summary>
	/// Records which player started the pause, so the right player is asked to press the pause
	/// button.
	/// </summary>
	private bool			m_IStartedPause;								// Detects which player needs to press pause button.
	
	private bool			m_ShouldReccordGhostBeforeLeaving;
	private bool			m_ServerAlreadyPressedGO;						// Quick call of colouring the GO text to green.
	private bool 			m_HadBlackBandBeforePause;


	private int 			m_SelectedPlayerIndex;							// For displaying modes 		// Deprecated
	private int				m_MultiplicatorIndex;							// Current multiplicator index	// Deprecated
	private int				m_UserScore;									// userScore	(TREMPLIN)
	// Bench
	private int				m_DisplayedUserScore;							// userScore displayed
	private int				m_BonusAdditionalScore;							// Variable used when slalom time bonus is added (slalom)
	private int				m_BigAirFigureScore;
	private int				m_StatsTrickCount;
	private int				m_StatsSpinCount;
	private int				m_StatsGatesCount;
	private int				m_StatsMaximumChainTricksCount;
	private int				m_StatsTrickTremplinCount;
	private int				m_minute;
	private int				m_second;
	/// <summary>
	/// These hold the race clock split into minutes, seconds and tenths.
	/// </summary>
	private int				m_dixieme;
	
	private int				m_BoostImageIndex;
	private int				m_BoostEffectTimer;
	
	private int				m_SlalomValidatedGatesCount;
	private int				m_SlalomTotalGatesCount;
	
	private int				m_ScoreToAdd;									// Temporary variable that receives grind score for adding to the user score at the end of the grind.

	private int				g_BonusScoreValue;
	private int				g_CollectedBonusCount;


	// Time counter private variables
	private double			m_StartTime;									// game start's date
	private double			m_CurrentTime;									// Same but updated 

	// Black Band
	private float			m_CurrentBlackBandPosition;							// In promption, show how the black band is going off and on.
	/// <summary>
	/// The black band runs from 1.0, fully hidden, to 0, fully visible. The current position moves
	/// toward the target.
	/// </summary>
	private float			m_TargetBlackBandPosition;							// Black band position, with 1.0 fully hidden on plus offset, 0 fully visible on minus offset.

	// Others...
	private float			m_GhostSendingTimer;								// Use for sending the new ghost to server every x second.

	private float				m_StatsGrindingDistance;
	private float				m_StatsInAirDuration;
	private float				m_StatsMaxJumpHeight;
	private float				m_StatsRidingDuration;

	private float			m_AlphaValue;							// Fade in and out mechanism.
	private float			m_StartAlphaValue;						// Fading start value
	private float			m_ExitTimer;							// Timer for sending back to the menu.

	/// <summary>
	/// The boost bar fill per step is derived from the time it takes to reach max speed, spread
	/// over three boost levels.
	/// </summary>
	private float			m_BoostStep;						// Know how depending of the speed I must fill in the boost bar. Based on how long it takes to reach the maxSpeed times 3 rank (level 1 2 and 3). (Riding Controller set boost mode param).
	private float			m_ScoreLogoPosition0;
	private float			m_ScoreLogoPosition1;
	private float			m_ScoreLogoPosition2;
	private float			m_ScoreLogoPosition3;
	private float			m_ScoreLogoPosition4;

	//Score and coutner bottom position
	private float			m_RaceFinishedPosition;
	private float			m_BoostTimer;					// When you are in boost mode.

	// Options page
	private float			m_OptionsSelectedLanguage;						// Currently selected language
	private float			m_OptionsSoundVolumeSliderValue;				// Current option sound volume.
	private float			m_OptionsSensibilitSliderValue;					// Current option accelero sensitivity.
	private float			m_OptionsMusicVolumeSliderValue;				// Current TOUCH sensitivity.

	// New record scale factor
	private float			m_NewRecordSizeFactor;							// Used for increase and decraese the New Record text size effect.

	private float			m_TempScorePosition;
	private float precTime;
	private float			m_MultiplayerBigAirJumpDistance;


	private string			m_StatsInAirDurationString;
	private string			m_StatsRidingDurationString;
	private string			m_SlalomTotalTimeText;
	private string			m_SlalomPenalitiesText;
	private string			m_IntroScoreToBeatString;
	
	private HUD_MODE m_HudMode;			// Current hud to display.
	/// <summary>
	/// The previous HUD mode is kept so the right HUD can be put back after pause.
	/// </summary>
	private HUD_MODE m_OldHudMode;		// Old HUD to display, used for recovering before pause mode.

//***************************************************************************//
	
	public void UserCanSkipIntro()
	{
		// The camera's intro is over: the race HUD waits for the starting line.
		ChangeHudMode( HUD_MODE.INGAME );
	}

	public void StartRace()
	{
		m_RaceHasBeenStarted = true;
		m_StartTime = Time.time;
	}

	public void DisplayPlayerStats()
	{
		GUI.Label( new Rect( 60, 60, 360, 30 ), "Time: " + m_SlalomTotalTimeText + "   Tricks: " + m_StatsTrickCount + "   Spins: " + m_StatsSpinCount + "   Gates: " + m_StatsGatesCount );
		GUI.Label( new Rect( 60, 90, 360, 30 ), "Best combo: " + m_StatsMaximumChainTricksCount + "   Highest jump: " + m_StatsMaxJumpHeight.ToString( "F1" ) + " m   Bonus: " + g_CollectedBonusCount );
		GUI.Label( new Rect( 60, 120, 360, 30 ), "Riding: " + m_StatsRidingDurationString + "   In the air: " + m_StatsInAirDurationString + "   Grinding: " + m_StatsGrindingDistance.ToString( "F0" ) + " m" );
	}

	public void GoToScoreDisplayMode()			// Not used.
	{
	}

	public void IncreaseTrickCount( int value ) // Shaun game controller
	{		
		m_StatsTrickCount += value;

	}

	public void SetTremplinTricksCount( int value )
	{
		m_StatsTrickTremplinCount = value;

	}

	public void SetSlalomTotalGateCount( int total_gates )
	{
		m_SlalomTotalGatesCount = total_gates;
	}
	
	public void AddSlalomValidatedGateCount()
	{
		m_SlalomValidatedGatesCount++;
		m_StartTime += ((SnowboarderAI)FindObjectOfType( typeof( SnowboarderAI ) )).GatesTimerForBonus;
	}

	public void IncreaseSpinCount( int value )
	{
		m_StatsSpinCount += value;
	}
	

	public void IncreaseGatesCount()
	{		
		m_StatsGatesCount++;
	}

	public void SetComboMaxCount( int value )
	{
		m_StatsMaximumChainTricksCount = Mathf.Max( m_StatsMaximumChainTricksCount, value );
	}

	//*****************************************************************//

	public void SetMaxJumpHeight(float value)
	{			
		m_StatsMaxJumpHeight = Mathf.Max( m_StatsMaxJumpHeight, value );
	}

	public void SetMultiplayerBigAirJumpDistance(float value)
	{	
		m_MultiplayerBigAirJumpDistance = value;
	}
	
	public void AddRidingDuration(float value)
	{
		m_StatsRidingDuration += value;
	}

	public void AddInAirDuration(float value)
	{
		m_StatsInAirDuration += value;
	}

//*****************************************************************//	
	
	public void AddGrindDistance(float value)
	{
		m_StatsGrindingDistance += value;
		SuccesManager.singleton.UnlockCheckGrindMeterCount( (int)m_StatsGrindingDistance - (int)( m_StatsGrindingDistance - value ) );
	}

//****************************************************************************//
	
	public void HasBeatWorldRecord(bool value)
	{
		m_HasBeatWorldRecord = value;
	}
	
	/// <summary>
	/// Set from the riding controller, based on the level's max velocity.
	/// </summary>
	public void SetBoostStep( float value ) // Such as m_BoostSpeedRapportToLevel...(Based on level's MaxVelocity).
	{
		m_BoostStep = value;
	}
	
	public void SetMultiplicator( int index )
	{
		m_MultiplicatorIndex = index;

	}
	
			
	//*****************************************************************//

	public void SetScoreToAdd( int score_to_add )
	{
		m_ScoreToAdd = score_to_add;

	}


	//*****************************************************************//	
	
	public void SetScore( int score )
	{
		m_UserScore = score;
	}

	//*****************************************************************//

	
	public void EnterPause()
	{
		// In multiplayer, the one who pauses pauses both and resumes both.
		if( (GAME_MODE)PlayerPrefs.GetInt( "GameMode", 0 ) == GAME_MODE.MULTIPLAYER && ( m_IStartedPause = !ExternFunctions.GAME_LOBBY_IsInPause() ) )
			ExternFunctions.GAME_LOBBY_EnterPause();
		m_HadBlackBandBeforePause = m_TargetBlackBandPosition < 1.0f;
		ForceHideBlackBands();
		precTime = Time.time;
		m_SoundAudioSource.PlayOneShot( m_ValidateClip );
		ChangeHudMode( HUD_MODE.PAUSE );
		((SnowboarderAI)FindObjectOfType( typeof( SnowboarderAI ) )).Enter_Pause();
		GetComponent<ScoreSequence>().Enter_Pause();
	}

	//*****************************************************************//
	
	public void ExitPause( )
	{
		if( (GAME_MODE)PlayerPrefs.GetInt( "GameMode", 0 ) == GAME_MODE.MULTIPLAYER && !m_IStartedPause && ExternFunctions.GAME_LOBBY_IsInPause() )
			return;
		ExternFunctions.GAME_LOBBY_ExitPause();
		m_SoundAudioSource.PlayOneShot( m_CancelClip );
		ChangeHudMode( m_OldHudMode );
		if( m_HadBlackBandBeforePause )
			ShowBlackBand();
		ResumeGame();
	}
	
	//*****************************************************************//
	
	public void ResumeGame()
	{
		// The race clock doesn't count the pause.
		m_StartTime += Time.time - precTime;
		((SnowboarderAI)FindObjectOfType( typeof( SnowboarderAI ) )).Exit_Pause();
		GetComponent<ScoreSequence>().Exit_Pause();
	}
	
	//*****************************************************************//
	
	public void UpdateAndRecordGhost()
	{
		// The race's ghost: saved as the player's best (and the world's when beaten), then sent to the server.
		GhostRecorder recorder = (GhostRecorder)FindObjectOfType(typeof(GhostRecorder));
		recorder.SetGhostScore(m_UserScore);
		recorder.SendMessage("RecordGhost", m_HasBeatWorldRecord);
		recorder.SendGhost(PlayerPrefs.GetInt("LevelIndex", 0));
	}
		
	//******************************************************************//
	
	public void ShowBlackBand()
	{
		m_TargetBlackBandPosition = 0.0f;
	}
	
	//******************************************************************//
	public void HideBlackBand()
	{
		m_TargetBlackBandPosition = 1.0f;
	}
	
	/// <summary>
	/// Unlike HideBlackBand, this skips the animated transition.
	/// </summary>
	public void ForceHideBlackBands()
	{
		m_TargetBlackBandPosition = m_CurrentBlackBandPosition = 1.0f;
	}

	//******************************************************************//
 
	public void UpdateBlackBand()
	{
		m_CurrentBlackBandPosition = Mathf.MoveTowards( m_CurrentBlackBandPosition, m_TargetBlackBandPosition, 2.0f * Time.deltaTime );
	}
	
	//******************************************************************//	
	public void DisplayTrickHud()
	{
		HudPadImage.enabled = true;
	}
	
	//******************************************************************//	
	public void HideTrickHud()
	{
		HudPadImage.enabled = false;
	}
	
	//******************************************************************//
	public void DisplayBoostFX()
	{
		m_bItsMustDisplayBoostFx = true;
		HudSnowImage.enabled = true;
	}
	
	//******************************************************************//
	public void HideBoostFX()
	{
		m_bItsMustDisplayBoostFx = false;
		HudSnowImage.enabled = false;
	}

	//********************************
	public void IncreaseBonusScoreValue( int _score )
	{
		g_BonusScoreValue += _score;
		g_CollectedBonusCount++;
	}

	//**********************************************************//
	
	public void UserWantRestart() // Called by PauseCanvas
	{
		ResumeGame();
		Restart();
	}

	//**********************************************************//
	
	public void Restart()
	{	
		// A finished race leaves its ghost before the next one.
		if( m_ShouldReccordGhostBeforeLeaving )
			UpdateAndRecordGhost();
		m_ShouldReccordGhostBeforeLeaving = m_RaceHasBeenStarted = m_HasBeatLocalRecord = m_HasBeatFriendRecord = m_HasBeatWorldRecord = false;
		m_UserScore = m_DisplayedUserScore = m_MultiplicatorIndex = m_ScoreToAdd = m_minute = m_second = m_dixieme = 0;
		m_StatsTrickCount = m_StatsSpinCount = m_StatsGatesCount = m_StatsMaximumChainTricksCount = m_StatsTrickTremplinCount = m_SlalomValidatedGatesCount = g_BonusScoreValue = g_CollectedBonusCount = 0;
		m_StatsGrindingDistance = m_StatsInAirDuration = m_StatsMaxJumpHeight = m_StatsRidingDuration = m_BoostTimer = 0.0f;
		HideTrickHud();
		HideBoostFX();
		Start();
		((SnowboarderAI)FindObjectOfType( typeof( SnowboarderAI ) )).Restart();
		GetComponent<ScoreSequence>().Restart();
	}
//**********************************************************//
//**********************************************************//
// IPHONE FUNCTIONS
//**********************************************************//
//**********************************************************//
	[DllImport ("__Internal")] private static extern int ItemPercentReady( string _item_id );	// Percent of the item delivered by the store.

	public void Awake()
	{
		_singleton = this;
		// The lite version until the store has delivered the full version.
		g_LiteVersion = ItemPercentReady( "full_version" ) < 100;
		GAME_TYPE game_type = (GAME_TYPE)PlayerPrefs.GetInt( "GameType", 0 );
		m_ItIsInSlalomMode = game_type == GAME_TYPE.SLALOM;
		m_ItIsInBigairMode = game_type == GAME_TYPE.BIG_AIR;
	}

	// Use this for initialization
	public void Start()
	{
		// The friend's or the world's ghost, else the player's own record.
		GAME_MODE mode = (GAME_MODE)PlayerPrefs.GetInt( "GameMode", 0 );
		m_IntroScoreToBeatString = PlayerPrefs.GetInt( mode >= GAME_MODE.FRIEND ? "ScoreToBeat" : "Record" + PlayerPrefs.GetInt( "GameType", 0 ) + PlayerPrefs.GetInt( "LevelIndex", 0 ), 0 ).ToString();
		ForceHideBlackBands();
		ChangeHudMode( HUD_MODE.INTRO );
	}
	
//**********************************************************//
//**********************************************************//	
	public void Update()
	{
		// Escape pauses the race, and steps back out of the pause pages.
		if( Input.GetKeyDown( KeyCode.Escape ) )
		{
			if( m_HudMode == HUD_MODE.INTRO || m_HudMode == HUD_MODE.INGAME )
				EnterPause();
			else if( m_HudMode == HUD_MODE.PAUSE )
				ExitPause();
			else if( m_HudMode == HUD_MODE.OPTIONS || m_HudMode == HUD_MODE.EXIT_CONFIRM )
				ChangeHudMode( HUD_MODE.PAUSE );
		}
		// Multiplayer: the other one's pause and leaving.
		if( (GAME_MODE)PlayerPrefs.GetInt( "GameMode", 0 ) == GAME_MODE.MULTIPLAYER && m_HudMode != HUD_MODE.PLAYER_DISCONNECT )
		{
			if( ExternFunctions.GAME_LOBBY_IsSessionFinished() )
				ChangeHudMode( HUD_MODE.PLAYER_DISCONNECT );
			else if( ( m_HudMode == HUD_MODE.INTRO || m_HudMode == HUD_MODE.INGAME ) && ExternFunctions.GAME_LOBBY_IsInPause() )
				EnterPause();
		}
		m_ExitTimer += Time.deltaTime;
		m_DisplayedUserScore = (int)Mathf.MoveTowards( m_DisplayedUserScore, m_UserScore, 10 + Mathf.Abs( m_UserScore - m_DisplayedUserScore ) / 10 );
		switch( m_HudMode )
		{
			case HUD_MODE.INTRO:
				if( ((SnowboarderAI)FindObjectOfType( typeof( SnowboarderAI ) )).ItCanMove )
					UserCanSkipIntro();
				break;
			case HUD_MODE.INGAME:
				if( m_RaceHasBeenStarted )
				{
					m_CurrentTime = Time.time - m_StartTime;
					m_minute = (int)( m_CurrentTime / 60 );
					m_second = (int)m_CurrentTime % 60;
					m_dixieme = (int)( m_CurrentTime * 10 ) % 10;
				}
				// The boost bar shows the rider's boost gauge in three ranks.
				m_BoostImageIndex = (int)( m_BoostStep * 3.0f );
				UpdateBlackBand();
				break;
			case HUD_MODE.SENDING_MESSAGE:
				if( m_ShouldReccordGhostBeforeLeaving )
					UpdateAndRecordGhost();
				Application.LoadLevel( "Menu" );
				break;
		}
	}
	
	public void EnterOptionsPage()
	{
		m_OptionsSelectedLanguage = PlayerPrefs.GetInt( "Language", 0 );
		m_OptionsSoundVolumeSliderValue = PlayerPrefs.GetFloat( "SoundVolume", 1.0f );
		m_OptionsMusicVolumeSliderValue = PlayerPrefs.GetFloat( "MusicVolume", 1.0f );
		m_OptionsSensibilitSliderValue = PlayerPrefs.GetFloat( "Sensitivity", 0.5f );
		m_OptionsAccelerometerToogle = PlayerPrefs.GetInt( "Accelerometer", 1 ) == 1;
		m_OptionsVibrationToogle = PlayerPrefs.GetInt( "Vibration", 1 ) == 1;
		ChangeHudMode( HUD_MODE.OPTIONS );
	}
	
	public void OnGUI()
	{
		GUI.skin = gSkin;
		switch( m_HudMode )
		{
			case HUD_MODE.INTRO:	OnGui_Intro();	break;
			case HUD_MODE.INGAME:	OnGui_InGame();	break;
			case HUD_MODE.PAUSE:	if( (GAME_MODE)PlayerPrefs.GetInt( "GameMode", 0 ) == GAME_MODE.MULTIPLAYER ) OnGui_Pause_Multiplayer(); else OnGui_Pause();	break;
			case HUD_MODE.OPTIONS:	OnGui_Options();	break;
			case HUD_MODE.RACE_FINISHED:	OnGui_RaceFinished();	break;
			case HUD_MODE.SCORE:	OnGui_Score();	break;
			case HUD_MODE.WIN:	OnGui_Win();	break;
			case HUD_MODE.LOSE:	OnGui_Lose();	break;
			case HUD_MODE.EXIT_CONFIRM:	OnGui_ExitConfirmation();	break;
			case HUD_MODE.SENDING_MESSAGE:	OnGui_SendingMessage();	break;
			case HUD_MODE.SLALOM_SCORE:	OnGui_SlalomScore();	break;
			case HUD_MODE.TREMPLIN_SCORE:	OnGui_TremplinScore();	break;
			case HUD_MODE.PLAYER_DISCONNECT:	OnGui_PlayerDisconnected();	break;
			case HUD_MODE.RACE_FINISHED_MULTIPLAYER:	OnGui_RaceFinishedMultiplayer();	break;
			case HUD_MODE.SCORE_MULTIPLAYER:	OnGui_ScoreMultiplayer();	break;
			case HUD_MODE.WIN_MULTIPLAYER:	OnGui_WinMultiplayer();	break;
			case HUD_MODE.LOSE_MULTIPLAYER:	OnGui_LoseMultiplayer();	break;
			case HUD_MODE.TIE:	OnGui_TieMultiplayer();	break;
			case HUD_MODE.DISCONNECT_CONFIRM:	OnGui_DisconnectConfirm();	break;
		}
	}
	
	/// <summary>
	/// HUD switches go through ChangeHudMode so the current and old modes stay consistent.
	/// </summary>
	void ChangeHudMode( HUD_MODE _new_mode )
	{
		// The old mode is the race's, put back after the pause pages.
		if( m_HudMode == HUD_MODE.INTRO || m_HudMode == HUD_MODE.INGAME )
			m_OldHudMode = m_HudMode;
		m_HudMode = _new_mode;
	}

	//******************************************************************************************//
	//******************************************************************************************//	
	//******************************************************************************************//	
	//******************************************************************************************//
	
		
	public void OnGui_PlayerDisconnected()
	{
		GUI.Label( new Rect( 140, 100, 200, 40 ), ExternFunctions.GAME_LOBBY_GetOpponentName() + " has left the race" );
		if( GUI.Button( new Rect( 370, 270, 100, 40 ), "OK" ) )
		{
			ExternFunctions.GAME_LOBBY_PlayerHasManagedSessionFinishing();
			ExternFunctions.GAME_LOBBY_Stop();
			Application.LoadLevel( "Menu" );
		}
	}
	
	
	public void OnGui_Intro()
	{
		GUI.Label( new Rect( 140, 40, 200, 30 ), "Score to beat: " + m_IntroScoreToBeatString );
	}
	
	public void OnGui_InGame()
	{	
		GUI.Label( new Rect( 10, 10, 150, 30 ), "Score: " + m_DisplayedUserScore );
		if( m_MultiplicatorIndex > 1 )
			GUI.Label( new Rect( 10, 40, 150, 30 ), "x" + m_MultiplicatorIndex );
		if( m_ScoreToAdd > 0 )
			GUI.Label( new Rect( 10, 70, 150, 30 ), "+" + m_ScoreToAdd );
		GUI.Label( new Rect( 390, 10, 80, 30 ), m_minute + ":" + m_second.ToString( "00" ) + "." + m_dixieme );
		GUI.DrawTexture( new Rect( 10, 280, 120, 30 ), (Texture)Resources.Load( "boost" + m_BoostImageIndex ) );
		if( m_bItsMustDisplayBoostFx )
			GUI.Label( new Rect( 190, 140, 100, 30 ), "BOOST" );
		if( m_CurrentBlackBandPosition < 1.0f )
		{
			GUI.DrawTexture( new Rect( 0, -40 * m_CurrentBlackBandPosition, Screen.width, 40 ), (Texture)Resources.Load( "black" ) );
			GUI.DrawTexture( new Rect( 0, Screen.height - 40 + 40 * m_CurrentBlackBandPosition, Screen.width, 40 ), (Texture)Resources.Load( "black" ) );
		}
	}
	
	public void OnGui_Pause()
	{
		GUI.Label( new Rect( 190, 40, 100, 30 ), "Pause" );
		if( GUI.Button( new Rect( 170, 80, 140, 30 ), "Resume" ) )
			ExitPause();
		if( GUI.Button( new Rect( 170, 120, 140, 30 ), "Options" ) )
			EnterOptionsPage();
		if( GUI.Button( new Rect( 170, 160, 140, 30 ), "Restart" ) )
			UserWantRestart();
		if( GUI.Button( new Rect( 170, 200, 140, 30 ), "Exit" ) )
			ChangeHudMode( HUD_MODE.EXIT_CONFIRM );
	}

	public void OnGui_Pause_Multiplayer()
	{
		GUI.Label( new Rect( 190, 40, 100, 30 ), "Pause" );
		if( !m_IStartedPause )
		{
			GUI.Label( new Rect( 140, 80, 200, 30 ), ExternFunctions.GAME_LOBBY_GetOpponentName() + " has paused" );
			if( !ExternFunctions.GAME_LOBBY_IsInPause() )
				ExitPause();
		}
		else if( GUI.Button( new Rect( 170, 80, 140, 30 ), "Resume" ) )
			ExitPause();
		else if( GUI.Button( new Rect( 170, 120, 140, 30 ), "Exit" ) )
			ChangeHudMode( HUD_MODE.DISCONNECT_CONFIRM );
	}

	public void OnGui_Options()
	{		
		if( GUI.Button( new Rect( 10, 270, 100, 40 ), "Back" ) )
			ChangeHudMode( HUD_MODE.PAUSE );
		GUI.changed = false;
		GUI.Label( new Rect( 40, 60, 150, 30 ), "Language: " + new string[] { "EN", "FR", "DE", "ES", "IT" }[ (int)m_OptionsSelectedLanguage ] );
		if( GUI.Button( new Rect( 200, 60, 120, 30 ), "Language" ) )
			m_OptionsSelectedLanguage = ( m_OptionsSelectedLanguage + 1 ) % 5;
		GUI.Label( new Rect( 40, 100, 150, 30 ), "Sound volume" );
		m_OptionsSoundVolumeSliderValue = GUI.HorizontalSlider( new Rect( 200, 100, 240, 30 ), m_OptionsSoundVolumeSliderValue, 0.0f, 1.0f );
		GUI.Label( new Rect( 40, 140, 150, 30 ), "Music volume" );
		m_OptionsMusicVolumeSliderValue = GUI.HorizontalSlider( new Rect( 200, 140, 240, 30 ), m_OptionsMusicVolumeSliderValue, 0.0f, 1.0f );
		GUI.Label( new Rect( 40, 180, 150, 30 ), "Sensitivity" );
		m_OptionsSensibilitSliderValue = GUI.HorizontalSlider( new Rect( 200, 180, 240, 30 ), m_OptionsSensibilitSliderValue, 0.0f, 1.0f );
		m_OptionsAccelerometerToogle = GUI.Toggle( new Rect( 40, 220, 180, 30 ), m_OptionsAccelerometerToogle, "Accelerometer" );
		m_OptionsVibrationToogle = GUI.Toggle( new Rect( 240, 220, 180, 30 ), m_OptionsVibrationToogle, "Vibration" );
		if( !GUI.changed )
			return;
		m_SoundAudioSource.volume = m_OptionsSoundVolumeSliderValue;
		PlayerPrefs.SetInt( "Language", (int)m_OptionsSelectedLanguage );
		PlayerPrefs.SetFloat( "SoundVolume", m_OptionsSoundVolumeSliderValue );
		PlayerPrefs.SetFloat( "MusicVolume", m_OptionsMusicVolumeSliderValue );
		PlayerPrefs.SetFloat( "Sensitivity", m_OptionsSensibilitSliderValue );
		PlayerPrefs.SetInt( "Accelerometer", m_OptionsAccelerometerToogle ? 1 : 0 );
		PlayerPrefs.SetInt( "Vibration", m_OptionsVibrationToogle ? 1 : 0 );
	}
	
	public void OnGui_RaceFinished()
	{
		if( m_ExitTimer < 2.0f )
		{
			GUI.Label( new Rect( 140, 120, 200, 40 ), "Race finished" );
			return;
		}
		DisplayPlayerStats();
		if( GUI.Button( new Rect( 370, 270, 100, 40 ), "Next" ) )
		{
			m_DisplayedUserScore = 0;
			m_SoundAudioSource.PlayOneShot( m_ScoreLoopEndofRaceClip );
			ChangeHudMode( m_ItIsInSlalomMode ? HUD_MODE.SLALOM_SCORE : ( m_ItIsInBigairMode ? HUD_MODE.TREMPLIN_SCORE : HUD_MODE.SCORE ) );
		}
	}
	
	public void OnGui_Score()
	{
		GUI.Label( new Rect( 140, 60, 200, 30 ), "Score: " + m_DisplayedUserScore );
		if( m_HasBeatLocalRecord || m_HasBeatFriendRecord || m_HasBeatWorldRecord )
			GUI.Label( new Rect( 140, 90, 200, 30 ), "New record!" );
		if( g_LiteVersion )
			GUI.Label( new Rect( 60, 220, 360, 30 ), "Lite version: get the full version from the menu" );
		if( GUI.Button( new Rect( 10, 270, 100, 40 ), "Restart" ) )
			Restart();
		if( GUI.Button( new Rect( 190, 270, 100, 40 ), "Challenge a friend" ) )
		{
			UpdateAndRecordGhost();
			m_ShouldReccordGhostBeforeLeaving = false;
			((SnowboarderAI)FindObjectOfType( typeof( SnowboarderAI ) )).CreateChallengeWithCurrentInformations( m_UserScore );
		}
		if( GUI.Button( new Rect( 370, 270, 100, 40 ), "OK" ) )
		{
			// Against a ghost, the win or lose screen comes first.
			if( (GAME_MODE)PlayerPrefs.GetInt( "GameMode", 0 ) == GAME_MODE.SOLO )
				ChangeHudMode( HUD_MODE.SENDING_MESSAGE );
			else
				ChangeHudMode( m_UserScore > int.Parse( m_IntroScoreToBeatString ) ? HUD_MODE.WIN : HUD_MODE.LOSE );
		}
	}

	public void OnGui_TremplinScore()
	{	
		GUI.Label( new Rect( 140, 120, 200, 30 ), "Tricks: " + m_StatsTrickTremplinCount + "   Highest jump: " + m_StatsMaxJumpHeight.ToString( "F1" ) + " m" );
		OnGui_Score();
	}
	
	public void OnGui_SlalomScore()
	{	
		GUI.Label( new Rect( 140, 120, 200, 30 ), "Time: " + m_SlalomTotalTimeText + "   Gates: " + m_SlalomValidatedGatesCount + " / " + m_SlalomTotalGatesCount );
		GUI.Label( new Rect( 140, 150, 200, 30 ), "Penalties: " + m_SlalomPenalitiesText );
		OnGui_Score();
	}

	public void DEBUG_DisplayScoreToBeat()
	{	
	}

	public void OnGui_Lose()
	{
		GUI.Label( new Rect( 140, 100, 200, 40 ), "The ghost wins" );
		if( GUI.Button( new Rect( 370, 270, 100, 40 ), "OK" ) )
			ChangeHudMode( HUD_MODE.SENDING_MESSAGE );
	}
	
	public void OnGui_Win()
	{	
		GUI.Label( new Rect( 140, 100, 200, 40 ), "You beat the ghost!" );
		if( GUI.Button( new Rect( 370, 270, 100, 40 ), "OK" ) )
			ChangeHudMode( HUD_MODE.SENDING_MESSAGE );
	}
	
	public void OnGui_SendingMessage()
	{	
		GUI.Label( new Rect( 190, 140, 100, 30 ), "Sending..." );
	}

	public void OnGui_ExitConfirmation()
	{	
		GUI.Label( new Rect( 140, 100, 200, 30 ), "Quit the race?" );
		if( GUI.Button( new Rect( 100, 160, 100, 40 ), "Yes" ) )
			Application.LoadLevel( "Menu" );
		if( GUI.Button( new Rect( 280, 160, 100, 40 ), "No" ) )
			ChangeHudMode( HUD_MODE.PAUSE );
	}
	
	public void OnGui_DisconnectConfirm()
	{	
		GUI.Label( new Rect( 140, 100, 200, 30 ), "Quit the race?" );
		if( GUI.Button( new Rect( 100, 160, 100, 40 ), "Yes" ) )
		{
			ExternFunctions.GAME_LOBBY_Stop();
			Application.LoadLevel( "Menu" );
		}
		if( GUI.Button( new Rect( 280, 160, 100, 40 ), "No" ) )
			ChangeHudMode( HUD_MODE.PAUSE );
	}
	
	public void OnGui_RaceFinishedMultiplayer()
	{	
		GUI.Label( new Rect( 140, 120, 200, 40 ), m_ExitTimer < 2.0f ? "Race finished" : "Waiting for " + ExternFunctions.GAME_LOBBY_GetOpponentName() + "..." );
		if( m_ExitTimer >= 2.0f && ExternFunctions.GAME_LOBBY_OpponentHasFinishedRace() )		// Both scores are in.
			ChangeHudMode( HUD_MODE.SCORE_MULTIPLAYER );
	}

	public void OnGui_ScoreMultiplayer()
	{	
		GUI_DisplayScore();
		if( GUI.Button( new Rect( 370, 270, 100, 40 ), "OK" ) )
		{
			int opponent_score = ExternFunctions.GAME_LOBBY_GetOpponentScore();
			ChangeHudMode( m_UserScore > opponent_score ? HUD_MODE.WIN_MULTIPLAYER : ( m_UserScore < opponent_score ? HUD_MODE.LOSE_MULTIPLAYER : HUD_MODE.TIE ) );
			((SnowboarderAI)FindObjectOfType( typeof( SnowboarderAI ) )).Message_EnterEndRaceAnimationMode( m_UserScore >= opponent_score );
			((MultiplayerGhost)FindObjectOfType( typeof( MultiplayerGhost ) )).Message_EnterEndRaceAnimationMode( m_UserScore <= opponent_score );
		}
	}

	public void GUI_DisplayScore()
	{	
		GUI.Label( new Rect( 140, 140, 200, 30 ), "You: " + m_UserScore + "   " + ExternFunctions.GAME_LOBBY_GetOpponentName() + ": " + ExternFunctions.GAME_LOBBY_GetOpponentScore() );
		if( m_ItIsInBigairMode )
			GUI.Label( new Rect( 140, 170, 200, 30 ), "Jump: " + m_MultiplayerBigAirJumpDistance.ToString( "F1" ) + " m" );
		// Restart or exit: both go, whichever asked.
		if( GUI.Button( new Rect( 10, 270, 100, 40 ), "Restart" ) )
			ExternFunctions.GAME_LOBBY_SetRaceMustRestart();
		if( GUI.Button( new Rect( 190, 270, 100, 40 ), "Exit" ) )
			ExternFunctions.GAME_LOBBY_SetRaceMustExit();
		if( ExternFunctions.GAME_LOBBY_RaceMustRestart() )
		{
			ExternFunctions.GAME_LOBBY_ResetScores();
			Restart();
			((MultiplayerGhost)FindObjectOfType( typeof( MultiplayerGhost ) )).Restart();
		}
		else if( ExternFunctions.GAME_LOBBY_RaceMustExit() )
		{
			ExternFunctions.GAME_LOBBY_ExitLevel();
			Application.LoadLevel( "Menu" );
		}
	}
	
	public void OnGui_WinMultiplayer()
	{	
		GUI.Label( new Rect( 140, 100, 200, 40 ), "You win!" );
		GUI_DisplayScore();
	}

	public void OnGui_LoseMultiplayer()
	{	
		GUI.Label( new Rect( 140, 100, 200, 40 ), ExternFunctions.GAME_LOBBY_GetOpponentName() + " wins" );
		GUI_DisplayScore();
	}

	public void OnGui_TieMultiplayer()
	{	
		GUI.Label( new Rect( 140, 100, 200, 40 ), "Tie!" );
		GUI_DisplayScore();
	}
	
	/// <summary>
	/// Receives the final score when the score screen is displayed.
	/// </summary>
	public void EndRace( int final_score )	// Called at when the score screen is displayed. 
	{
		m_UserScore = final_score;
		m_ExitTimer = 0.0f;
		m_ShouldReccordGhostBeforeLeaving = true;
		m_SlalomTotalTimeText = m_minute + ":" + m_second.ToString( "00" ) + "." + m_dixieme;
		m_SlalomPenalitiesText = ( m_SlalomTotalGatesCount - m_SlalomValidatedGatesCount ) + " missed gates";
		m_StatsRidingDurationString = m_StatsRidingDuration.ToString( "F1" ) + " s";
		m_StatsInAirDurationString = m_StatsInAirDuration.ToString( "F1" ) + " s";
		// The player's own record on this level is kept; a ghost's score is the one to beat.
		string record = "Record" + PlayerPrefs.GetInt( "GameType", 0 ) + PlayerPrefs.GetInt( "LevelIndex", 0 );
		m_HasBeatLocalRecord = final_score > PlayerPrefs.GetInt( record, 0 );
		if( m_HasBeatLocalRecord )
			PlayerPrefs.SetInt( record, final_score );
		GAME_MODE mode = (GAME_MODE)PlayerPrefs.GetInt( "GameMode", 0 );
		bool beaten = final_score > int.Parse( m_IntroScoreToBeatString );
		m_HasBeatFriendRecord = beaten && mode == GAME_MODE.FRIEND;
		m_HasBeatWorldRecord |= beaten && mode == GAME_MODE.WORLD;
		if( m_HasBeatFriendRecord )
			SuccesManager.singleton.UnlockFriendBeaten();
		if( m_HasBeatWorldRecord )
			SuccesManager.singleton.UnlockWorldRecord();
		GetComponent<ScoreSequence>().HideCurrentDisplay();
		HideTrickHud();
		HideBoostFX();
		ChangeHudMode( mode == GAME_MODE.MULTIPLAYER ? HUD_MODE.RACE_FINISHED_MULTIPLAYER : HUD_MODE.RACE_FINISHED );

	}
}
