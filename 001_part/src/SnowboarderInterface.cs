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
	}

	public void StartRace()
	{
	}

	public void DisplayPlayerStats()
	{
	}

	public void GoToScoreDisplayMode()			// Not used.
	{
	}

	public void IncreaseTrickCount( int value ) // Shaun game controller
	{		

	}

	public void SetTremplinTricksCount( int value )
	{

	}

	public void SetSlalomTotalGateCount( int total_gates )
	{
	}
	
	public void AddSlalomValidatedGateCount()
	{
	}

	public void IncreaseSpinCount( int value )
	{
	}
	

	public void IncreaseGatesCount()
	{		
	}

	public void SetComboMaxCount( int value )
	{
	}

	//*****************************************************************//

	public void SetMaxJumpHeight(float value)
	{			
	}

	public void SetMultiplayerBigAirJumpDistance(float value)
	{	
	}
	
	public void AddRidingDuration(float value)
	{
	}

	public void AddInAirDuration(float value)
	{
	}

//*****************************************************************//	
	
	public void AddGrindDistance(float value)
	{
	}

//****************************************************************************//
	
	public void HasBeatWorldRecord(bool value)
	{
	}
	
	/// <summary>
	/// Set from the riding controller, based on the level's max velocity.
	/// </summary>
	public void SetBoostStep( float value ) // Such as m_BoostSpeedRapportToLevel...(Based on level's MaxVelocity).
	{
	}
	
	public void SetMultiplicator( int index )
	{

	}
	
			
	//*****************************************************************//

	public void SetScoreToAdd( int score_to_add )
	{

	}


	//*****************************************************************//	
	
	public void SetScore( int score )
	{
	}

	//*****************************************************************//

	
	public void EnterPause()
	{
	}

	//*****************************************************************//
	
	public void ExitPause( )
	{
	}
	
	//*****************************************************************//
	
	public void ResumeGame()
	{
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
	}
	
	//******************************************************************//
	public void HideBlackBand()
	{
	}
	
	/// <summary>
	/// Unlike HideBlackBand, this skips the animated transition.
	/// </summary>
	public void ForceHideBlackBands()
	{
	}

	//******************************************************************//
 
	public void UpdateBlackBand()
	{
	}
	
	//******************************************************************//	
	public void DisplayTrickHud()
	{
	}
	
	//******************************************************************//	
	public void HideTrickHud()
	{
	}
	
	//******************************************************************//
	public void DisplayBoostFX()
	{
	}
	
	//******************************************************************//
	public void HideBoostFX()
	{
	}

	//********************************
	public void IncreaseBonusScoreValue( int _score )
	{
	}

	//**********************************************************//
	
	public void UserWantRestart() // Called by PauseCanvas
	{
	}

	//**********************************************************//
	
	public void Restart()
	{	
	}
//**********************************************************//
//**********************************************************//
// IPHONE FUNCTIONS
//**********************************************************//
//**********************************************************//
	public void Awake()
	{
	}

	// Use this for initialization
	public void Start()
	{
	}
	
//**********************************************************//
//**********************************************************//	
	public void Update()
	{
	}
	
	public void EnterOptionsPage()
	{
	}
	
	public void OnGUI()
	{
	}
	
	/// <summary>
	/// HUD switches go through ChangeHudMode so the current and old modes stay consistent.
	/// </summary>
	void ChangeHudMode( HUD_MODE _new_mode )
	{
	}

	//******************************************************************************************//
	//******************************************************************************************//	
	//******************************************************************************************//	
	//******************************************************************************************//
	
		
	public void OnGui_PlayerDisconnected()
	{
	}
	
	
	public void OnGui_Intro()
	{
	}
	
	public void OnGui_InGame()
	{	
	}
	
	public void OnGui_Pause()
	{
	}

	public void OnGui_Pause_Multiplayer()
	{
	}

	public void OnGui_Options()
	{		
	}
	
	public void OnGui_RaceFinished()
	{
	}
	
	public void OnGui_Score()
	{
	}

	public void OnGui_TremplinScore()
	{	
	}
	
	public void OnGui_SlalomScore()
	{	
	}

	public void DEBUG_DisplayScoreToBeat()
	{	
	}

	public void OnGui_Lose()
	{
	}
	
	public void OnGui_Win()
	{	
	}
	
	public void OnGui_SendingMessage()
	{	
	}

	public void OnGui_ExitConfirmation()
	{	
	}
	
	public void OnGui_DisconnectConfirm()
	{	
	}
	
	public void OnGui_RaceFinishedMultiplayer()
	{	
	}

	public void OnGui_ScoreMultiplayer()
	{	
	}

	public void GUI_DisplayScore()
	{	
	}
	
	public void OnGui_WinMultiplayer()
	{	
	}

	public void OnGui_LoseMultiplayer()
	{	
	}

	public void OnGui_TieMultiplayer()
	{	
	}
	
	/// <summary>
	/// Receives the final score when the score screen is displayed.
	/// </summary>
	public void EndRace( int final_score )	// Called at when the score screen is displayed. 
	{

	}
}
