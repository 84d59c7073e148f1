using UnityEngine;
using System;								// For converting strings to array
using System.Collections.Generic;			// To manager array size
using System.Runtime.InteropServices;		// For .mm Objective-C bridge.
using System.IO;							// For internet Cache

/// <summary>
/// Drives the whole front end as a page state machine keyed by MENU_PAGE. It also bridges to native
/// iOS code for ghosts, challenges and in-app purchases.
/// </summary>
public class SnowboarderFullMenu : MonoBehaviour {
	
	/// <summary>
	/// Values are implicit and follow declaration order from 0. Inserting an entry renumbers
	/// everything after it, which breaks any stored or native-side integer.
	/// </summary>
	public enum MENU_PAGE
	{
		TITLE_PAGE = 0,
		MAIN_PAGE,	
		CREDITS_PAGE,
		OPTIONS_PAGE,
		PLAYER_PAGE,
		LEVEL_PAGE,
		RANKING_PAGE,
		LEVEL_LOADING_PAGE,
		GHOSTS_DOWNLOADING_PAGE,
		GAME_MODE_PAGE,
		HELP_PAGE,
		INTERNET_ERROR_PAGE,
		TREMPLIN_LEVEL_PAGE,
		SLALOM_LEVEL_PAGE,
		GAME_TYPE_PAGE,
		DLC_PAGE,
		DLC_WANT_TO_BUY,
		DLC_WAIT_APPLE,
		DLC_WAIT_SERVER,
		DLC_IN_PROGRESS,
		DLC_INSTALLING,
		DLC_COMPLETE,
		MULTIPLAYER_PAGE,
		DISCONNECT_PAGE,
		/// <summary>
		/// NONE is the last entry, so it is not a page index; keep it last.
		/// </summary>
		NONE,
	}

	/// <summary>
	/// Negative values are the states before and during download. Values from 100 up are the states
	/// after download, from validation through loading, so a value of 100 or more means the package
	/// has arrived.
	/// </summary>
	public enum DLC_STATUS
	{		
	    /// <summary>
	    /// The values are set explicitly rather than implicitly, which suggests they must match
	    /// codes on the native side. Do not renumber them.
	    /// </summary>
	    MUST_BE_INIT    = -1,	//!< The manager must be initialized.
	    INIT_READY      = -2,	//!< The manager is initialized and ready to proceed.
	    ERROR           = -3,	//!< An error was encountered.
	    USER_CANCEL     = -4,	//!< The user asked to cancel.

	    WAIT_APPLE      = -5,	//!< Wait for the response of apple about the user's wallet.
	    WAIT_USER       = -6,	//!< Wait for the user to confirm the download.
	    WAIT_SERVER     = -7,	//!< Wait for the server to start the download.
	    DOWNLOADING     = -8,	//!< Downloading.
	    /// <summary>
	    /// VALIDATING jumps from the negative states straight to 100. Add any new download state
	    /// below it, not between 100 and 103.
	    /// </summary>
	    VALIDATING      = 100,	//!< The package has been downloaded, it is being validated.

	    ASSET_READY     = 101,	//!< The package is valid and extracted. 
	                            //!< The manager is ready to process the affected assets (Fixes, whatsnews, ...).
	    ASSET_LOADING   = 102,	//!< The affected assets are being processed.
	    ASSET_LOADED    = 103	//!< The affected assets have been processed.
	};

	public GUISkin			m_Skin;

	// List of all the player models.
	public Transform		PlayerModel0;
	/// <summary>
	/// The menu's player models are held as separate fields, and also as the m_Player_Models array
	/// of six.
	/// </summary>
	public Transform		PlayerModel1;
	public Transform		PlayerModel2;
	public Transform		PlayerModel3;
	public Transform		PlayerModel4;

	public TextAsset		CreditTextFile;			// The text of the credit panel (coming from an external .txt file).

	public AudioClip		m_CancelClip;			// Sound to play when you press back button or when you fail a menu.
	public AudioClip		m_ValidateClip;			// Sound to play when you validate a menu.
	public AudioClip		m_SelectionChange;		// Sound to play when you select another item in the current menu.

	public AudioSource		m_SoundSource;			// Reference to clip source (FX)
	public AudioSource		m_MusicSource;			// Reference to clip source (Music)

	/// <summary>
	/// The recenter speed applies only while there is no touch input. The scale limits bound how
	/// big the model grows while a touch is held.
	/// </summary>
	public float		m_Recenter_Speed;											// How quickly the player model recenters when there's no user interaction
	public float		m_Max_Scale;												// Maximum size	(When you user touches and hold).
	public float		m_Min_Scale;												// Minimum size	(After you're released the button or touch, you can't go smaller than that.
	private Transform	m_CurrentModel;												// Currently displayed player model.



	// Private references
	// Logic locks
	private bool				m_IsFadeOver;										// Boolean used to know when a fadeOf transition is finished.
	private bool				m_ItCanDisplayGoButton;								// At the end of the level description, you need to be abble to press GO button.
	private bool				m_UserHasPlayedALevel;								// DrawButtons will show buttons until it says true, when the user clicked done when ranking list is displayed.
	private bool				m_OptionsAccelerometerToogle;						// Options, Accelerometer button boolean toogle
	private bool				m_OptionsVibrationToogle;							// Options, Vibration button boolean toogle
	private bool				m_ItMustLoadLevel;									// If the current page is a level description page, this bool is TRUE and the ENTER button is displayed.
	/// <summary>
	/// The page change waits for the fade out to finish, so the background swap is never seen
	/// mid-fade.
	/// </summary>
	private bool				m_ItMustChangePage;									// Boolean used after you've pressed the ENTER button to wait that the fade out is finished befor changing the menu page and the background.
	private bool				m_ItMustLoadShaunModel;								// Boolean that says, I need to change the player model dependig of the level selection.
	private bool				m_ItMustLoadMultiplayerGhost;						// Boolean that says, I need to load the multiplayer ghost.
	/// <summary>
	/// This flag guards against loading the model bundle more than once.
	/// </summary>
	private bool				m_AssetBundle_Loaded;								// When the Shaun model asset model is loaded, this Boolean is set to TRUE to prevent multiple loading.
	private bool				m_MultiplayerBundle_Loaded;							// The multiplayer asset bundle file has been loaded on server.
	private bool				m_IsMultiplayerClient;								// To know if the menu was started from server.
	private bool				m_PlayerPressedStartGame;							// The player has pressed the start game button.


	/// <summary>
	/// The current page, the next page and the page before DLC downloading are all kept, so the
	/// menu can return to where it was once a purchase flow ends.
	/// </summary>
	private MENU_PAGE			m_NextMenuPage;										// Name of the next page.
	private MENU_PAGE			m_MenuPageBeforDlcDownloading;						// Last page just before displaying the DLC.
	private MENU_PAGE			m_CurrentMenuPage;									// Name of the current page.
	
	// FX and humans inputs
	private float				m_Current_Angle;									// The angle of the player rotation Z axis currently
	private float				m_Objective_Angle;									// The angle of the angle of the player rotation Z axis in which it shoud be following the touch or accelerometer.
	private float				m_TouchDuration;									// Time you touch the screen.


	// Fade out and fade in screen transition
	private float				m_AlphaTimer;										// Alpha transition's timer
	private float				m_AlphaTargetValue;									// Target alpha value
	private float				m_AlphaValue;										// Current alpha value

	// Options page
	private float				m_OptionsSelectedLanguage;							// Currently selected language
	private float				m_OptionsSoundVolumeSliderValue;					// Current option sound volume.
	private float				m_OptionsSensibilitSliderValue;						// Current option accelero sensitivity.
	/// <summary>
	/// Despite its name, the comment here says this field holds touch sensitivity.
	/// </summary>
	private float				m_OptionsMusicVolumeSliderValue;					// Current TOUCH sensitivity.

	// Credits page
	private float				m_CreditScrollingValue;								// the curretly y axis value of the credits.
	private float				m_CreditStartTimer;									// Timer that makes the credit scroll with delay.

	// Boundaries offset for mouse and touch dragging
	private float				m_LevelSelectionStartPositionX;						// Start position X of the level selection cursor
	private float				m_PlayerSelectionStartPositionX;					// Start position X of the player selection cursor

	float		m_Temp_Angle_Value;														// Temporary value to compute boundaries of arrows buttons at the botoom of player models.
	float		m_touch_distance;														// Distance between touch (Used as a Timer for rotation speed).
	/// <summary>
	/// m_touch_distance and m_Touch_Distance are different fields that differ only in case. Take
	/// care which one you mean.
	/// </summary>
	float		m_Touch_Distance;														// Prementionner

	double	precTime;																// Prementionner

	
	private string			m_CurrentLanguagePrefix;									// Used to change Texture file depending the language.
	private string			m_PlayerName;												// Note that is not yet used, but the player can change his name.


	private int				m_HelpIndex;												// Help index used for displaying the help menu.
	private int				m_CurrentTipIndex;											// Used for toogling between tips to display at the bottom of the screen while loading.
	private int				m_SelectedLevelIndex;										// Currently selected level index.
	private int				m_SelectedModeIndex;										// Currently selected mode index (Grind, Tremplin, Slalom).
	private int				m_SelectedLanguageIndex;									// Currently selected language index.
	private int				m_LevelSelectionPositionOffsetX;							// Offset X of the level selection cursor
	private int				m_PlayerSelectionPositionOffsetX;							// Offset X of the player selection cursor.
	private int				m_SelectedCharacterIndex;									// Currently selected player index.
	private int				m_SelectedDLCIndex;											// Currently selected DLC index.
	private int				m_Turn_Count;												// For debug purpose only (UI use).

	/// <summary>
	/// This is a fixed count rather than one read from level data. It must be updated by hand
	/// whenever a level is added or removed.
	/// </summary>
	private static int			m_LevelCount	= 10;										// How many levels in the game (Debug purpose). It could be just a SWITCH and get the count from the g_LevelParameter list but we don't  have time for this.
	/// <summary>
	/// A fixed character count, which also sizes the model arrays below.
	/// </summary>
	private static int			m_CharacterCount	= 6;									// How many character selected. (Debug purpose).

	private GAME_TYPE		m_SelectedGameType;											// enum GAME_TYPE (TYPE_GRIND, TYPE_TREMPLIN, TYPE_SLALOM, NONE).
	private GAME_MODE		m_SelectedGameMode;											// Shaun or Classic	(enum GAME_MODE {	MODE_CLASSIC , MODE_SHAUN	}).


											
	/// <summary>
	/// These three arrays line up by index: entry i of score, model and name all describe the same
	/// ghost.
	/// </summary>
	private int[]			m_GhostInfo_Score;											// To keep score for Friends or World.
	private string[]		m_GhostInfo_Model;											// To keep score of the player Riding model type.
	private string[]		m_GhostInfo_Name;											// To keep score of the player name.

	/// <summary>
	/// Fixed-length arrays. Adding an animation or a player means resizing them here.
	/// </summary>
	private string[]		m_Animation_List = new string[3];							// contains all models animation (need to be changed if we add animation or player.
	private string[]		m_Model_Name = new string[ m_CharacterCount ];				// contains all models name.
	private Transform[]		m_Player_Models = new Transform[ m_CharacterCount ];		// array of all player model.

	private SnowboarderFullMenu.DLC_STATUS	m_CurrentTransactionStatus;						// Current transaction status

	/// <summary>
	/// These bundle file names are static and shared by every menu instance. Renaming a file means
	/// changing it here.
	/// </summary>
	private static string 			m_Assetbundle_Filename = "shaun_model.bundle";							// Shaun Assetbundle file.
	private static string 			m_Multiplayerbundle_Filename = "multiplayer_ghost.bundle";				// Multiplayer Assetbundle file.
	private static string			m_Document_Path = "";													// Caching place

	// DLC
	private string					m_DlcPack1Name	= "dlc_mario_melon";									// DLC #1
	private string					m_DlcPack2Name	= "dlc_air_slalom_resort";								// DLC #2
	private Texture2D				m_DlcBuyOkTexture;
	private Texture2D				m_HelpDisplayedTexture;

	//------------------------------------------------------------------------------------------------------------------------
	[ DllImport ("__Internal") ]
	private static extern bool ServerRequest_DownloadGhost(string _file);		// It downloads a file from the server .tga file.

	//------------------------------------------------------------------------------------------------------------------------
	[ DllImport ("__Internal") ]
	private static extern void CreateChallengeFromMenu(int _level, int _score, string _filename);		// It takes an existing ghost level on the phone and it creates a leaderboard request for it.


	//------------------------------------------------------------------------------------------------------------------------
	[ DllImport ("__Internal") ]
	private static extern int GetChallengeLevelIndex();								// It returns the selected level saved from last time the user played. So it remembers which level the user left just before he quit the game.

	//------------------------------------------------------------------------------------------------------------------------
	[ DllImport ("__Internal") ]
	private static extern void SetChallengeLevelIndex( int _index );					// It set the index of the currently selected level index on the .mm file, it's used to save the current bounce when user quit the game. So the game can keep it is saved when the user restart.

	//------------------------------------------------------------------------------------------------------------------------
	[ DllImport ("__Internal") ]
	private static extern bool RequestProductInfo();								// Get products informations (ProductIDs, Price, ...)

	//------------------------------------------------------------------------------------------------------------------------
	[ DllImport ("__Internal") ]
	private static extern bool AddProductInfoNeeded( string _product_id );			// Adds a Product ID to the list we want to get the product information of.

	//------------------------------------------------------------------------------------------------------------------------
	[ DllImport ("__Internal") ]
	private static extern void PreparePayment( string _server_address );			// Get ready to provide MakePayment methods, pass server URL.

	//------------------------------------------------------------------------------------------------------------------------
	[ DllImport ("__Internal") ]
	private static extern void MakePayment( string _item_id );						// Send Apple payment request.

	//------------------------------------------------------------------------------------------------------------------------
	[ DllImport ("__Internal") ]
	private static extern void RestoreTransaction();								// Restore prevously made transactions.

	//------------------------------------------------------------------------------------------------------------------------
	[ DllImport ("__Internal") ]
	private static extern int ItemPercentReady( string _item_id );					// Returns the pourcentage of the slected item downloaded (Plugged To progress bar) note that we could have use the return value of MakePayment("_item_id") but it wasn't yet supported.

	//------------------------------------------------------------------------------------------------------------------------
	[ DllImport ("__Internal") ]
	private static extern int ResetTransaction( string _item_id );					// Not Used

	/// <summary>
	/// Write-only properties: other components can set these flags but cannot read them back.
	/// </summary>
	public bool MustChangePage{
		set{
		}
	}

	
	public bool MustLoadLevel{
		set{
		}
	}
	
	public bool OptionsVibrationToogle{
		set{
		}
	}
	
	private void UpdateSelectedPlayer()
	{
		DisplayPlayerPageModel( m_SelectedCharacterIndex );
	}
		
	private void SetPreviousPlayer()
	{
		m_SelectedCharacterIndex = ( m_SelectedCharacterIndex + m_CharacterCount - 1 ) % m_CharacterCount;
		UpdateSelectedPlayer();
	}
	
	private void SetNextPlayer()
	{
		m_SelectedCharacterIndex = ( m_SelectedCharacterIndex + 1 ) % m_CharacterCount;
		UpdateSelectedPlayer();
	}

	public void SetNextGameType()
	{
		m_SelectedGameType = (GAME_TYPE)( ( (int)m_SelectedGameType + 1 ) % (int)GAME_TYPE.COUNT );
	}
	
	public void SetPreviousGameType()
	{
		m_SelectedGameType = (GAME_TYPE)( ( (int)m_SelectedGameType + (int)GAME_TYPE.COUNT - 1 ) % (int)GAME_TYPE.COUNT );
	}

	public void SetNextLevel()
	{
		m_SelectedLevelIndex = ( m_SelectedLevelIndex + 1 ) % m_LevelCount;
	}
	
	public void SetPreviousLevel()
	{
		m_SelectedLevelIndex = ( m_SelectedLevelIndex + m_LevelCount - 1 ) % m_LevelCount;
	}

	public void SetNextGameMode()
	{
		m_SelectedGameMode = (GAME_MODE)( ( (int)m_SelectedGameMode + 1 ) % (int)GAME_MODE.COUNT );
	}

	public void SetPreviousGameMode()
	{
		m_SelectedGameMode = (GAME_MODE)( ( (int)m_SelectedGameMode + (int)GAME_MODE.COUNT - 1 ) % (int)GAME_MODE.COUNT );
	}

	public void SetNextDLC()
	{
		m_SelectedDLCIndex = ( m_SelectedDLCIndex + 1 ) % 2;
	}

	public void SetPreviousDLC()
	{
		m_SelectedDLCIndex = ( m_SelectedDLCIndex + 1 ) % 2;
	}

	void DisplayLoadingScreen()
	{
		// One of the four tips, in the current language, while the level loads.
		GUI.DrawTexture( new Rect( 40, 60, 400, 150 ), (Texture)Resources.Load( "tip" + m_CurrentTipIndex + "_" + m_CurrentLanguagePrefix ) );
		GUI.Label( new Rect( 190, 230, 100, 30 ), "Loading..." );
	}

	void LoadLevel()
	{
		// The level's code reads the choices here.
		PlayerPrefs.SetInt( "GameType", (int)m_SelectedGameType );
		PlayerPrefs.SetInt( "GameMode", (int)m_SelectedGameMode );
		PlayerPrefs.SetInt( "LevelIndex", m_SelectedLevelIndex );
		PlayerPrefs.SetInt( "CharacterIndex", m_SelectedCharacterIndex );
		m_ItMustLoadLevel = false;
		Application.LoadLevel( "Level" + m_SelectedLevelIndex );
	}

	private void DisplayMainMenuModel( int _index )
	{
		HidePlayerPageModels();
		PrepareShaunModelLoading();
		m_CurrentModel = m_Player_Models[ _index ];
		if( m_CurrentModel != null )		// Shaun is there only once his bundle is loaded.
		{
			m_CurrentModel.gameObject.SetActiveRecursively( true );
			m_CurrentModel.localScale = new Vector3( m_Min_Scale, m_Min_Scale, m_Min_Scale );
		}
	}
	
	private void HidePlayerPageModels()
	{
		foreach( Transform model in m_Player_Models )
			if( model != null )
				model.gameObject.SetActiveRecursively( false );
		m_CurrentModel = null;
	}
	
	private void DisplayPlayerPageModel( int _index )
	{
		DisplayMainMenuModel( _index );
		m_Current_Angle = 0.0f;
		m_Objective_Angle = 0.0f;
		m_TouchDuration = 0.0f;
	}
	
	/// <summary>
	/// Page changes go through ChangeToPage and SwitchToNextPage, so the fade and the Enter/Exit
	/// steps of each page stay in order.
	/// </summary>
	private void ChangeToPage( MENU_PAGE _next_page )
	{
		if( !m_IsFadeOver )
			return;
		m_NextMenuPage = _next_page;
		m_ItMustChangePage = true;
		StartFade( m_AlphaValue, 1.0f );			// The page changes once the screen is black.
	}
		

	void SwitchToNextPage()
	{
		switch( m_CurrentMenuPage )
		{
			case MENU_PAGE.MAIN_PAGE:				ExitMainPage();				break;
			case MENU_PAGE.PLAYER_PAGE:				ExitPlayerPage();			break;
			case MENU_PAGE.LEVEL_PAGE:				ExitLevelPage();			break;
			case MENU_PAGE.TREMPLIN_LEVEL_PAGE:		ExitTremplinLevelPage();	break;
			case MENU_PAGE.SLALOM_LEVEL_PAGE:		ExitSlalomLevelPage();		break;
			case MENU_PAGE.GAME_TYPE_PAGE:			ExitGameTypePage();			break;
			case MENU_PAGE.DLC_PAGE:				ExitDLCMenuPage();			break;
			case MENU_PAGE.MULTIPLAYER_PAGE:		ExitMultiplayerPage();		break;
			case MENU_PAGE.DISCONNECT_PAGE:			ExitDisconnectionPage();	break;
		}
		m_CurrentMenuPage = m_NextMenuPage;
		m_NextMenuPage = MENU_PAGE.NONE;
		m_ItMustChangePage = false;
		switch( m_CurrentMenuPage )
		{
			case MENU_PAGE.TITLE_PAGE:				EnterTitlePage();				break;
			case MENU_PAGE.MAIN_PAGE:				EnterMainPage();				break;
			case MENU_PAGE.CREDITS_PAGE:			EnterCreditsPage();				break;
			case MENU_PAGE.OPTIONS_PAGE:			EnterOptionsPage();				break;
			case MENU_PAGE.PLAYER_PAGE:				EnterPlayerPage();				break;
			case MENU_PAGE.LEVEL_PAGE:				EnterLevelPage();				break;
			case MENU_PAGE.RANKING_PAGE:			EnterRankingPage();				break;
			case MENU_PAGE.GHOSTS_DOWNLOADING_PAGE:	EnterGhostsDownloadingPage();	break;
			case MENU_PAGE.GAME_MODE_PAGE:			EnterGameModePage();			break;
			case MENU_PAGE.HELP_PAGE:				EnterHelpPage();				break;
			case MENU_PAGE.INTERNET_ERROR_PAGE:		EnterInternetErrorPage();		break;
			case MENU_PAGE.TREMPLIN_LEVEL_PAGE:		EnterTremplinLevelPage();		break;
			case MENU_PAGE.SLALOM_LEVEL_PAGE:		EnterSlalomLevelPage();			break;
			case MENU_PAGE.GAME_TYPE_PAGE:			EnterGameTypePage();			break;
			case MENU_PAGE.DLC_PAGE:				EnterDLCMenuPage();				break;
			case MENU_PAGE.DLC_WANT_TO_BUY:			EnterDLC_WantBuy();				break;
			case MENU_PAGE.DLC_WAIT_APPLE:			EnterDLC_WaitApple();			break;
			case MENU_PAGE.DLC_WAIT_SERVER:			EnterDLC_WaitServer();			break;
			case MENU_PAGE.DLC_IN_PROGRESS:			EnterDLC_InProgress();			break;
			case MENU_PAGE.DLC_INSTALLING:			EnterDlc_Installing();			break;
			case MENU_PAGE.DLC_COMPLETE:			EnterDLC_Complete();			break;
			case MENU_PAGE.MULTIPLAYER_PAGE:		EnterMultiplayerPage();			break;
			case MENU_PAGE.DISCONNECT_PAGE:			EnterDisconnectionPage();		break;
		}
	}
	
	/// <summary>
	/// StartFade takes start and end alpha values, for example 0 to 1 for a fade out to black, read
	/// through m_AlphaValue each frame.
	/// </summary>
	private void StartFade( float _start , float _end )
	{
		m_AlphaValue = _start;
		m_AlphaTargetValue = _end;
		m_IsFadeOver = false;
	}
	
	private void UpdateAlpha()
	{
		if( m_IsFadeOver )
			return;
		m_AlphaValue = Mathf.MoveTowards( m_AlphaValue, m_AlphaTargetValue, Time.deltaTime * 4.0f );		// A fade lasts a quarter of a second.
		if( m_AlphaValue != m_AlphaTargetValue )
			return;
		if( m_ItMustChangePage )
		{
			SwitchToNextPage();
			StartFade( 1.0f, 0.0f );
		}
		else
			m_IsFadeOver = true;
	}
//*****************************************************//
//*****************************************************//	
//********* TITLE PAGE ********************************//
//*****************************************************//		
//*****************************************************//
	
	private void EnterTitlePage()  // Called once when we enter the title page
	{
		HidePlayerPageModels();
	}
	
	private void OnTitlePage()  // Called at each frame while it's the current menu page
	{
		GUI.Label( new Rect( 140, 240, 200, 30 ), "Touch the screen or press Return" );
	}

//*****************************************************//
//*****************************************************//
//********* MAIN PAGE *********************************//
//*****************************************************//	
//*****************************************************//	

	private void EnterMainPage() // Main page buttons settings.
	{
		DisplayMainMenuModel( m_SelectedCharacterIndex );
		EnterBuyFullVersionPage();
	}
	
	private void OnMainPage()
	{		
		MENU_PAGE next = MENU_PAGE.NONE;
		if( GUI.Button( new Rect( 20, 50, 140, 28 ), "Play" ) )				next = MENU_PAGE.GAME_TYPE_PAGE;
		if( GUI.Button( new Rect( 20, 82, 140, 28 ), "Options" ) )			next = MENU_PAGE.OPTIONS_PAGE;
		if( GUI.Button( new Rect( 20, 114, 140, 28 ), "Credits" ) )			next = MENU_PAGE.CREDITS_PAGE;
		if( GUI.Button( new Rect( 20, 146, 140, 28 ), "Help" ) )			next = MENU_PAGE.HELP_PAGE;
		if( GUI.Button( new Rect( 20, 178, 140, 28 ), "Ranking" ) )			next = MENU_PAGE.RANKING_PAGE;
		if( GUI.Button( new Rect( 20, 210, 140, 28 ), "Downloads" ) )		next = MENU_PAGE.DLC_PAGE;
		if( GUI.Button( new Rect( 20, 242, 140, 28 ), "Multiplayer" ) )		next = MENU_PAGE.MULTIPLAYER_PAGE;
		if( next != MENU_PAGE.NONE && m_IsFadeOver )
		{
			m_SoundSource.PlayOneShot( m_ValidateClip );
			ChangeToPage( next );
		}
		OnBuyFullVersionPage();
	}
	
	private void ExitMainPage()
	{
		HidePlayerPageModels();
		m_CurrentTransactionStatus = DLC_STATUS.INIT_READY;		// The full version's answer stays on its page.
	}
	
//*****************************************************//
//*****************************************************//
//********* CREDIT PAGE *******************************//
//*****************************************************//
//*****************************************************//
	
	private void EnterCreditsPage()
	{
		m_CreditScrollingValue = Screen.height;		// The text comes in from the bottom...
		m_CreditStartTimer = 0.0f;					// ...after a short delay.
	}
	
	private void OnCreditsPage()
	{
		string[] lines = CreditTextFile.text.Split( '\n' );
		for( int i = 0; i < lines.Length; i++ )
		{
			float y = m_CreditScrollingValue + i * 20.0f;
			if( lines[ i ].Length > 0 && y > 40.0f && y < Screen.height - 40.0f )
				GUI.Label( new Rect( 40, y, 400, 20 ), lines[ i ] );
		}
	}
	
//*****************************************************//
//*****************************************************//
//*******  OPTIONS PAGE *******************************//
//*****************************************************//
//*****************************************************//
	
	private void EnterOptionsPage()
	{
	}
	
	private void OnOptionsPage()
	{
		GUI.changed = false;
		GUI.Label( new Rect( 40, 60, 150, 30 ), "Language: " + m_CurrentLanguagePrefix );
		if( GUI.Button( new Rect( 200, 60, 120, 30 ), "Language" ) )
			m_SelectedLanguageIndex = ( m_SelectedLanguageIndex + 1 ) % 5;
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
		// Applied and kept for the next start (the HUD's options read the same keys).
		m_CurrentLanguagePrefix = new string[] { "EN", "FR", "DE", "ES", "IT" }[ m_SelectedLanguageIndex ];
		m_SoundSource.volume = m_OptionsSoundVolumeSliderValue;
		m_MusicSource.volume = m_OptionsMusicVolumeSliderValue;
		PlayerPrefs.SetInt( "Language", m_SelectedLanguageIndex );
		PlayerPrefs.SetFloat( "SoundVolume", m_OptionsSoundVolumeSliderValue );
		PlayerPrefs.SetFloat( "MusicVolume", m_OptionsMusicVolumeSliderValue );
		PlayerPrefs.SetFloat( "Sensitivity", m_OptionsSensibilitSliderValue );
		PlayerPrefs.SetInt( "Accelerometer", m_OptionsAccelerometerToogle ? 1 : 0 );
		PlayerPrefs.SetInt( "Vibration", m_OptionsVibrationToogle ? 1 : 0 );
	}

//*****************************************************//
//*****************************************************//
//******************** PLAYER  PAGE *******************//
//*****************************************************//
//*****************************************************//	

	private void EnterPlayerPage()  // Called once before firts draw.
	{
		DisplayPlayerPageModel( m_SelectedCharacterIndex );
	}

	private void OnPlayerPage()		// Called at each frame while it's the current menu page.
	{
		GUI.Label( new Rect( 140, 240, 200, 20 ), "Rider " + ( m_SelectedCharacterIndex + 1 ) + " / " + m_CharacterCount + ": " + m_Model_Name[ m_SelectedCharacterIndex ] );
	}
	
	private void ExitPlayerPage()
	{
		HidePlayerPageModels();
	}
	
	
//*****************************************************//
//*****************************************************//
//******** LEVEL PAGE GRINDING ************************//
//*****************************************************//
//*****************************************************//

	void EnterLevelPage()
	{
		m_SelectedModeIndex = 0;
	}
		
	void OnLevelPage()
	{
		m_ItCanDisplayGoButton = m_IsFadeOver;
		DisplayMenuItem( m_SelectedLevelIndex, m_LevelCount, new string[] { "grind", "tremplin", "slalom" }[ m_SelectedModeIndex ] + "_level", "" );
	}
	
	void ExitLevelPage()
	{
		m_ItCanDisplayGoButton = false;
	}
//*****************************************************//
//*****************************************************//	
//******** LEVEL PAGE TREMPLIN ************************//
//*****************************************************//
//*****************************************************//
	
	void EnterTremplinLevelPage()
	{
		m_SelectedModeIndex = 1;
	}
	
	void OnTremplinLevelPage()
	{
		OnLevelPage();
	}
	
	void ExitTremplinLevelPage()
	{
		ExitLevelPage();
	}
	
//*****************************************************//
//*****************************************************//		
//******** LEVEL PAGE SLALOM ************************//
//*****************************************************//
//*****************************************************//
	
	void EnterSlalomLevelPage()
	{
		m_SelectedModeIndex = 2;
	}
	
	void OnSlalomLevelPage()
	{
		OnLevelPage();
	}
	
	void ExitSlalomLevelPage()
	{
		ExitLevelPage();
	}
//*****************************************************//
//*****************************************************//	
//******** RANKING PAGE *******************************//
//*****************************************************//
//*****************************************************//
	
	void EnterRankingPage()
	{
		// The level left last time; its friend and world ghosts give the scores to beat.
		m_SelectedLevelIndex = GetChallengeLevelIndex();
		ServerRequest_DownloadGhost( GhostRecorder.GhostFileName( "friend", m_SelectedLevelIndex ) );
		ServerRequest_DownloadGhost( GhostRecorder.GhostFileName( "world", m_SelectedLevelIndex ) );
		UpdateGhostInformations();
		DisplayLeaderBoard( m_SelectedLevelIndex );
	}
	
	void OnRankingPage()
	{
		GUI.Label( new Rect( 140, 40, 200, 20 ), "Level " + ( m_SelectedLevelIndex + 1 ) + " / " + m_LevelCount );
		for( int i = 0; i < 3; i++ )
			GUI.Label( new Rect( 60, 80 + i * 30, 360, 24 ), (GAME_MODE)( i + 1 ) + ": " + ( m_GhostInfo_Name[ i ] == null ? "-" : m_GhostInfo_Name[ i ] + " " + m_GhostInfo_Score[ i ] + " (" + m_GhostInfo_Model[ i ] + ")" ) );
		// The player's own ghost becomes a challenge for his friends.
		if( m_GhostInfo_Name[ 0 ] != null && GUI.Button( new Rect( 370, 270, 100, 40 ), "Challenge" ) && m_IsFadeOver )
		{
			m_SoundSource.PlayOneShot( m_ValidateClip );
			CreateChallengeFromMenu( m_SelectedLevelIndex, m_GhostInfo_Score[ 0 ], Path.Combine( m_Document_Path, GhostRecorder.GhostFileName( "yourself", m_SelectedLevelIndex ) ) );
		}
	}
	
	void OnLevelLoadingPage()
	{
		DisplayLoadingScreen();
		if( m_ItMustLoadLevel && m_IsFadeOver )		// Once the loading screen is shown.
			LoadLevel();
	}
	
//*****************************************************//
//*****************************************************//	
//******** GHOST DOWNLOADING PAGE *********************//
//*****************************************************//
//*****************************************************//
	void EnterGhostsDownloadingPage()
	{		
		// The ghost of the chosen mode (friend or world), before the level.
		m_ItMustLoadLevel = ServerRequest_DownloadGhost( GhostRecorder.GhostFileName( m_SelectedGameMode.ToString().ToLower(), m_SelectedLevelIndex ) );
		if( m_ItMustLoadLevel )
			SaveScoresToBeat();
	}
	
	void OnGhostsDownloadingPage()
	{		
		GUI.Label( new Rect( 140, 140, 200, 30 ), "Downloading ghosts..." );
		if( m_IsFadeOver )
			ChangeToPage( m_ItMustLoadLevel ? MENU_PAGE.LEVEL_LOADING_PAGE : MENU_PAGE.INTERNET_ERROR_PAGE );
	}
//*****************************************************//
//*****************************************************//	
//******** BUY FULL VERSION ***************************//
//*****************************************************//
//*****************************************************//
	void EnterBuyFullVersionPage()
	{		
		// The lite version is the game until the store has delivered the full version.
		m_CurrentTransactionStatus = (SnowboarderFullMenu.DLC_STATUS)ItemPercentReady( "full_version" );
	}
	
	void OnBuyFullVersionPage()
	{		
		if( m_CurrentTransactionStatus >= DLC_STATUS.VALIDATING )
			return;
		GUI.Label( new Rect( 300, 210, 170, 28 ), "Lite version" );
		if( m_CurrentTransactionStatus == DLC_STATUS.WAIT_APPLE )
		{
			GUI.Label( new Rect( 300, 242, 170, 28 ), "Asking the App Store..." );
			m_CurrentTransactionStatus = (SnowboarderFullMenu.DLC_STATUS)ItemPercentReady( "full_version" );
			if( m_CurrentTransactionStatus == DLC_STATUS.ERROR || m_CurrentTransactionStatus == DLC_STATUS.USER_CANCEL )
				m_SoundSource.PlayOneShot( m_CancelClip );
			return;
		}
		if( m_CurrentTransactionStatus == DLC_STATUS.ERROR || m_CurrentTransactionStatus == DLC_STATUS.USER_CANCEL )
			GUI.Label( new Rect( 300, 178, 170, 28 ), "The purchase was refused" );
		if( GUI.Button( new Rect( 300, 242, 170, 28 ), "Buy full version" ) && m_IsFadeOver )
		{
			m_SoundSource.PlayOneShot( m_ValidateClip );
			MakePayment( "full_version" );
			m_CurrentTransactionStatus = DLC_STATUS.WAIT_APPLE;
		}
	}
	
	void DisplayLeaderBoard( int _level )
	{
		OpenFeint.singleton.launchLeaderboard( "level" + _level );		// The leaderboard that the race end fills.
	}
//*****************************************************//
//*****************************************************//	
//******** GAME TYPE(Tremplin or slalom or Grind) *****//
//*****************************************************//
//*****************************************************//
	public void EnterGameTypePage()
	{
	}
	
	/// <summary>
	/// DisplayMenuItem takes an index and a count, so callers must keep the index within the count.
	/// </summary>
	public void DisplayMenuItem( int _index , int _count , string _object_type , string _extension )
	{
		GUI.DrawTexture( new Rect( 140, 60, 200, 150 ), (Texture)Resources.Load( _object_type + _index + _extension ) );
		GUI.Label( new Rect( 140, 215, 200, 20 ), ( _index + 1 ) + " / " + _count );
	}
	
	public void OnGameTypePage()
	{
		GUI.Label( new Rect( 140, 40, 200, 20 ), "Game type: " + m_SelectedGameType );
		DisplayMenuItem( (int)m_SelectedGameType, (int)GAME_TYPE.COUNT, "gametype", "_" + m_CurrentLanguagePrefix );
	}

	public void ExitGameTypePage()
	{
	}
	
//*****************************************************//
//*****************************************************//	
//******** GAME TYPE(Classic or Shaun model) **********//
//*****************************************************//
//*****************************************************//
	public void EnterGameModePage()
	{
	}
	
	public void OnGameModePage()
	{
		GUI.Label( new Rect( 140, 40, 200, 20 ), "Game mode: " + m_SelectedGameMode );
		DisplayMenuItem( (int)m_SelectedGameMode, (int)GAME_MODE.COUNT, "gamemode", "_" + m_CurrentLanguagePrefix );
	}
	
//*****************************************************//
//*****************************************************//	
//******** DLC ****************************************//
//*****************************************************//
//*****************************************************//
	public void EnterDLCMenuPage()
	{
		AddProductInfoNeeded( m_DlcPack1Name );
		AddProductInfoNeeded( m_DlcPack2Name );
		RequestProductInfo();
		RestoreTransaction();			// The packs bought before come back.
	}
	
	public void OnDLCMenuPage()
	{
		DisplayMenuItem( m_SelectedDLCIndex, 2, "dlc", "_" + m_CurrentLanguagePrefix );
		GUI.Label( new Rect( 140, 40, 200, 20 ), m_SelectedDLCIndex == 0 ? m_DlcPack1Name : m_DlcPack2Name );
		if( m_CurrentTransactionStatus == DLC_STATUS.ERROR || m_CurrentTransactionStatus == DLC_STATUS.USER_CANCEL )
			GUI.Label( new Rect( 140, 240, 200, 20 ), "The purchase was refused" );
	}

	private void ExitDLCMenuPage()
	{
		m_MenuPageBeforDlcDownloading = m_CurrentMenuPage;		// Where the purchase goes back to.
	}

	
//*****************************************************//
//*****************************************************//	
//******** HELP ***************************************//
//*****************************************************//
//*****************************************************//
	public void EnterHelpPage()
	{
		m_HelpIndex = 0;
		m_HelpDisplayedTexture = null;
	}
	
	public void OnHelpPage()
	{
		if( m_HelpDisplayedTexture == null )
			m_HelpDisplayedTexture = (Texture2D)Resources.Load( "help" + m_HelpIndex + "_" + m_CurrentLanguagePrefix );
		GUI.DrawTexture( new Rect( 40, 50, 400, 200 ), m_HelpDisplayedTexture );
		GUI.Label( new Rect( 190, 255, 100, 20 ), "Help " + ( m_HelpIndex + 1 ) + " / 4" );
	}
	
//*****************************************************//
//*****************************************************//	
//******** INTERNET ***********************************//
//*****************************************************//
//*****************************************************//
	private void EnterInternetErrorPage()
	{
		m_ItMustLoadLevel = false;
		m_SoundSource.PlayOneShot( m_CancelClip );
	}
	
	private void OnInternetErrorPage()
	{
		GUI.Label( new Rect( 100, 120, 280, 30 ), "The server can't be reached" );
		if( GUI.Button( new Rect( 190, 270, 100, 40 ), "OK" ) && m_IsFadeOver )		// Back to the level page.
			ChangeToPage( new MENU_PAGE[] { MENU_PAGE.LEVEL_PAGE, MENU_PAGE.TREMPLIN_LEVEL_PAGE, MENU_PAGE.SLALOM_LEVEL_PAGE }[ m_SelectedModeIndex ] );
	}
//*****************************************************//

	void SaveScoresToBeat()					// Used to make bench test
	{
		// The HUD shows the downloaded ghost's score as the one to beat.
		UpdateGhostInformations();
		PlayerPrefs.SetInt( "ScoreToBeat", m_GhostInfo_Score[ (int)m_SelectedGameMode - 1 ] );
	}

	private void UpdateGhostInformations()	// Updating name model and score.
	{	
		// First line of the yourself, friend and world ghost files: name, score, rider.
		m_GhostInfo_Score = new int[ 3 ];
		m_GhostInfo_Model = new string[ 3 ];
		m_GhostInfo_Name = new string[ 3 ];
		for( int i = 0; i < 3; i++ )
		{
			string file = Path.Combine( m_Document_Path, GhostRecorder.GhostFileName( ( (GAME_MODE)( i + 1 ) ).ToString().ToLower(), m_SelectedLevelIndex ) );
			if( !File.Exists( file ) )
				continue;
			string[] info = File.ReadAllLines( file )[ 0 ].Split( '\t' );
			m_GhostInfo_Name[ i ] = info[ 0 ];
			m_GhostInfo_Score[ i ] = int.Parse( info[ 1 ] );
			m_GhostInfo_Model[ i ] = m_Model_Name[ int.Parse( info[ 2 ] ) ];
		}
	}

	public void Awake()
	{
		m_Player_Models[ 0 ] = PlayerModel0;
		m_Player_Models[ 1 ] = PlayerModel1;
		m_Player_Models[ 2 ] = PlayerModel2;
		m_Player_Models[ 3 ] = PlayerModel3;
		m_Player_Models[ 4 ] = PlayerModel4;		// The sixth, Shaun, comes from his asset bundle.
		for( int i = 0; i < m_CharacterCount; i++ )
			m_Model_Name[ i ] = m_Player_Models[ i ] != null ? m_Player_Models[ i ].name : "Shaun";
		m_Document_Path = Application.persistentDataPath;

		// Options, as the options page saved them.
		m_SelectedLanguageIndex = PlayerPrefs.GetInt( "Language", 0 );
		m_CurrentLanguagePrefix = new string[] { "EN", "FR", "DE", "ES", "IT" }[ m_SelectedLanguageIndex ];
		m_OptionsSoundVolumeSliderValue = PlayerPrefs.GetFloat( "SoundVolume", 1.0f );
		m_OptionsMusicVolumeSliderValue = PlayerPrefs.GetFloat( "MusicVolume", 1.0f );
		m_OptionsSensibilitSliderValue = PlayerPrefs.GetFloat( "Sensitivity", 0.5f );
		m_OptionsAccelerometerToogle = PlayerPrefs.GetInt( "Accelerometer", 1 ) == 1;
		m_OptionsVibrationToogle = PlayerPrefs.GetInt( "Vibration", 1 ) == 1;
		m_SoundSource.volume = m_OptionsSoundVolumeSliderValue;
		m_MusicSource.volume = m_OptionsMusicVolumeSliderValue;

		// The last choices, where the level read them.
		m_SelectedGameType = (GAME_TYPE)PlayerPrefs.GetInt( "GameType", 0 );
		m_SelectedGameMode = (GAME_MODE)PlayerPrefs.GetInt( "GameMode", 0 );
		m_SelectedLevelIndex = PlayerPrefs.GetInt( "LevelIndex", 0 );
		m_SelectedCharacterIndex = PlayerPrefs.GetInt( "CharacterIndex", 0 );
		if( OpenFeint.singleton == null )
			new OpenFeint();
	}
	
	public void Start()
	{
		m_MusicSource.Play();
		m_NextMenuPage = MENU_PAGE.NONE;
		m_CurrentMenuPage = MENU_PAGE.TITLE_PAGE;
		EnterTitlePage();
		StartFade( 1.0f, 0.0f );
	}
	
	void SetNextMenuElement( float _pos )
	{
		m_LevelSelectionStartPositionX = _pos;			// A drag goes on from here.
		switch( m_CurrentMenuPage )
		{
			case MENU_PAGE.GAME_TYPE_PAGE:		SetNextGameType();		break;
			case MENU_PAGE.GAME_MODE_PAGE:		SetNextGameMode();		break;
			case MENU_PAGE.PLAYER_PAGE:			SetNextPlayer();		break;
			case MENU_PAGE.LEVEL_PAGE:
			case MENU_PAGE.TREMPLIN_LEVEL_PAGE:
			case MENU_PAGE.SLALOM_LEVEL_PAGE:	SetNextLevel();			break;
			case MENU_PAGE.RANKING_PAGE:		SetNextLevel();		SetChallengeLevelIndex( m_SelectedLevelIndex );		EnterRankingPage();		break;
			case MENU_PAGE.DLC_PAGE:			SetNextDLC();			break;
			case MENU_PAGE.HELP_PAGE:
				m_HelpIndex = ( m_HelpIndex + 1 ) % 4;
				m_HelpDisplayedTexture = null;
				break;
			default:	return;
		}
		m_SoundSource.PlayOneShot( m_SelectionChange );
	}
	
	void SetPreviousMenuElement( float _pos )
	{
		m_LevelSelectionStartPositionX = _pos;			// A drag goes on from here.
		switch( m_CurrentMenuPage )
		{
			case MENU_PAGE.GAME_TYPE_PAGE:		SetPreviousGameType();	break;
			case MENU_PAGE.GAME_MODE_PAGE:		SetPreviousGameMode();	break;
			case MENU_PAGE.PLAYER_PAGE:			SetPreviousPlayer();	break;
			case MENU_PAGE.LEVEL_PAGE:
			case MENU_PAGE.TREMPLIN_LEVEL_PAGE:
			case MENU_PAGE.SLALOM_LEVEL_PAGE:	SetPreviousLevel();		break;
			case MENU_PAGE.RANKING_PAGE:		SetPreviousLevel();		SetChallengeLevelIndex( m_SelectedLevelIndex );		EnterRankingPage();		break;
			case MENU_PAGE.DLC_PAGE:			SetPreviousDLC();		break;
			case MENU_PAGE.HELP_PAGE:
				m_HelpIndex = ( m_HelpIndex + 3 ) % 4;
				m_HelpDisplayedTexture = null;
				break;
			default:	return;
		}
		m_SoundSource.PlayOneShot( m_SelectionChange );
	}

	void ValidateMenuElement()
	{
		if( !m_IsFadeOver )
			return;
		MENU_PAGE next = MENU_PAGE.NONE;
		switch( m_CurrentMenuPage )
		{
			case MENU_PAGE.TITLE_PAGE:		next = MENU_PAGE.MAIN_PAGE;			break;
			case MENU_PAGE.MAIN_PAGE:		next = MENU_PAGE.GAME_TYPE_PAGE;	break;
			case MENU_PAGE.GAME_TYPE_PAGE:	next = MENU_PAGE.GAME_MODE_PAGE;	break;
			case MENU_PAGE.GAME_MODE_PAGE:
				PrepareMultiplayerGhostLoading();
				next = m_SelectedGameMode == GAME_MODE.MULTIPLAYER ? MENU_PAGE.MULTIPLAYER_PAGE : MENU_PAGE.PLAYER_PAGE;
				break;
			case MENU_PAGE.PLAYER_PAGE:		// The level page of the game type.
				next = m_SelectedGameType == GAME_TYPE.SLALOM ? MENU_PAGE.SLALOM_LEVEL_PAGE : ( m_SelectedGameType == GAME_TYPE.BIG_AIR ? MENU_PAGE.TREMPLIN_LEVEL_PAGE : MENU_PAGE.LEVEL_PAGE );
				m_PlayerPressedStartGame = m_SelectedGameMode == GAME_MODE.MULTIPLAYER;		// Multiplayer: back to the lobby.
				if( m_PlayerPressedStartGame )
					next = MENU_PAGE.MULTIPLAYER_PAGE;
				break;
			case MENU_PAGE.LEVEL_PAGE:
			case MENU_PAGE.TREMPLIN_LEVEL_PAGE:
			case MENU_PAGE.SLALOM_LEVEL_PAGE:	// GO: friend and world ghosts are downloaded before the level.
				m_ItMustLoadLevel = true;
				m_CurrentTipIndex = Time.frameCount % 4;
				next = m_SelectedGameMode == GAME_MODE.FRIEND || m_SelectedGameMode == GAME_MODE.WORLD ? MENU_PAGE.GHOSTS_DOWNLOADING_PAGE : MENU_PAGE.LEVEL_LOADING_PAGE;
				break;
			case MENU_PAGE.DLC_PAGE:		next = MENU_PAGE.DLC_WANT_TO_BUY;	break;
			case MENU_PAGE.DLC_WANT_TO_BUY:	StartDlcDownload();		next = MENU_PAGE.DLC_WAIT_APPLE;	break;
		}
		if( next == MENU_PAGE.NONE )
			return;
		m_SoundSource.PlayOneShot( m_ValidateClip );
		ChangeToPage( next );
	}
		
	public void Update () // All menu input commands.
	{
		UpdateAlpha();
		TryToLoadShaunModel();

		// The model turns on itself on the main page; on the player page it follows the drag, grows while held and recenters when let go.
		if( m_CurrentModel != null )
		{
			bool held = m_CurrentMenuPage == MENU_PAGE.PLAYER_PAGE && Input.touchCount > 0 && Input.GetTouch( 0 ).phase != TouchPhase.Ended;
			float scale = m_CurrentModel.localScale.x;
			if( m_CurrentMenuPage == MENU_PAGE.MAIN_PAGE )
				m_Current_Angle += 45.0f * Time.deltaTime;
			else if( held )
			{
				m_TouchDuration += Time.deltaTime;
				m_Current_Angle = m_Objective_Angle;
				scale = Mathf.Lerp( m_Min_Scale, m_Max_Scale, m_TouchDuration );
			}
			else
			{
				m_Current_Angle = Mathf.Lerp( m_Current_Angle, m_Objective_Angle, m_Recenter_Speed * Time.deltaTime );
				scale = Mathf.Max( m_Min_Scale, scale - ( m_Max_Scale - m_Min_Scale ) * Time.deltaTime );
			}
			m_CurrentModel.localEulerAngles = new Vector3( 0.0f, 0.0f, m_Current_Angle );
			m_CurrentModel.localScale = new Vector3( scale, scale, scale );
		}

		if( m_CurrentMenuPage == MENU_PAGE.CREDITS_PAGE )
		{
			m_CreditStartTimer += Time.deltaTime;
			if( m_CreditStartTimer > 1.0f )
				m_CreditScrollingValue -= 30.0f * Time.deltaTime;
			if( m_CreditScrollingValue < -20.0f * CreditTextFile.text.Split( '\n' ).Length )
				m_CreditScrollingValue = Screen.height;			// Gone off the top: it comes again from the bottom.
		}

		if( !m_IsFadeOver )
			return;
		Touch touch = Input.touchCount > 0 ? Input.GetTouch( 0 ) : new Touch();
		bool began = Input.touchCount > 0 && touch.phase == TouchPhase.Began;
		switch( m_CurrentMenuPage )
		{
			case MENU_PAGE.TITLE_PAGE:
				if( Input.GetKeyDown( KeyCode.Return ) || began )
					ValidateMenuElement();
				return;
			case MENU_PAGE.MAIN_PAGE:
				if( Input.GetKeyDown( KeyCode.Return ) )
					ValidateMenuElement();
				return;
			case MENU_PAGE.GAME_TYPE_PAGE:
			case MENU_PAGE.GAME_MODE_PAGE:
			case MENU_PAGE.PLAYER_PAGE:
			case MENU_PAGE.LEVEL_PAGE:
			case MENU_PAGE.TREMPLIN_LEVEL_PAGE:
			case MENU_PAGE.SLALOM_LEVEL_PAGE:
			case MENU_PAGE.HELP_PAGE:
			case MENU_PAGE.RANKING_PAGE:
			case MENU_PAGE.DLC_PAGE:
			case MENU_PAGE.DLC_WANT_TO_BUY:
				break;
			default:
				return;
		}
		if( Input.GetKeyDown( KeyCode.RightArrow ) )	SetNextMenuElement( 0.0f );
		if( Input.GetKeyDown( KeyCode.LeftArrow ) )		SetPreviousMenuElement( 0.0f );
		if( Input.GetKeyDown( KeyCode.Return ) )		ValidateMenuElement();
		if( Input.touchCount == 0 )
			return;
		if( m_CurrentMenuPage == MENU_PAGE.PLAYER_PAGE )
		{
			// The drag turns the model, one degree a pixel.
			if( began )
			{
				m_PlayerSelectionStartPositionX = touch.position.x;
				m_TouchDuration = 0.0f;
			}
			m_PlayerSelectionPositionOffsetX = (int)( touch.position.x - m_PlayerSelectionStartPositionX );
			m_Objective_Angle = touch.phase == TouchPhase.Ended ? 0.0f : m_PlayerSelectionPositionOffsetX;
		}
		else
		{
			// A swipe of 60 pixels goes to the next (to the left) or previous (to the right) element.
			if( began )
				m_LevelSelectionStartPositionX = touch.position.x;
			m_LevelSelectionPositionOffsetX = (int)( touch.position.x - m_LevelSelectionStartPositionX );
			if( m_LevelSelectionPositionOffsetX < -60 )
				SetNextMenuElement( touch.position.x );
			else if( m_LevelSelectionPositionOffsetX > 60 )
				SetPreviousMenuElement( touch.position.x );
		}
	}

	//*****************************************************//
	//*****************************************************//
	//*****************************************************//
	public void OnGUI()													// Displays buttons or Textures or font.
	{
		GUI.skin = m_Skin;
		MENU_PAGE back = MENU_PAGE.NONE;								// Page of the Back button (and Escape).
		string validate = null;											// Text of the button that validates the page.
		bool browse = false;											// Previous and Next buttons.
		GUI.DrawTexture( new Rect( 140, 0, 200, 36 ), (Texture)Resources.Load( m_CurrentMenuPage + "_" + m_CurrentLanguagePrefix ) );	// Title of the page.
		switch( m_CurrentMenuPage )
		{
			case MENU_PAGE.TITLE_PAGE:				OnTitlePage();										break;
			case MENU_PAGE.MAIN_PAGE:				OnMainPage();			back = MENU_PAGE.TITLE_PAGE;	break;
			case MENU_PAGE.CREDITS_PAGE:			OnCreditsPage();		back = MENU_PAGE.MAIN_PAGE;		break;
			case MENU_PAGE.OPTIONS_PAGE:			OnOptionsPage();		back = MENU_PAGE.MAIN_PAGE;		break;
			case MENU_PAGE.HELP_PAGE:				OnHelpPage();			back = MENU_PAGE.MAIN_PAGE;		browse = true;	break;
			case MENU_PAGE.GAME_TYPE_PAGE:			OnGameTypePage();		back = MENU_PAGE.MAIN_PAGE;		browse = true;	validate = "OK";	break;
			case MENU_PAGE.GAME_MODE_PAGE:			OnGameModePage();		back = MENU_PAGE.GAME_TYPE_PAGE;	browse = true;	validate = "OK";	break;
			case MENU_PAGE.PLAYER_PAGE:				OnPlayerPage();			back = MENU_PAGE.GAME_MODE_PAGE;	browse = true;	validate = "OK";	break;
			case MENU_PAGE.LEVEL_PAGE:				OnLevelPage();			back = MENU_PAGE.PLAYER_PAGE;	browse = true;	validate = m_ItCanDisplayGoButton ? "GO" : null;	break;
			case MENU_PAGE.TREMPLIN_LEVEL_PAGE:		OnTremplinLevelPage();	back = MENU_PAGE.PLAYER_PAGE;	browse = true;	validate = m_ItCanDisplayGoButton ? "GO" : null;	break;
			case MENU_PAGE.SLALOM_LEVEL_PAGE:		OnSlalomLevelPage();	back = MENU_PAGE.PLAYER_PAGE;	browse = true;	validate = m_ItCanDisplayGoButton ? "GO" : null;	break;
			case MENU_PAGE.LEVEL_LOADING_PAGE:		OnLevelLoadingPage();			break;
			case MENU_PAGE.RANKING_PAGE:			OnRankingPage();		back = MENU_PAGE.MAIN_PAGE;		browse = true;	break;
			case MENU_PAGE.GHOSTS_DOWNLOADING_PAGE:	OnGhostsDownloadingPage();		break;
			case MENU_PAGE.INTERNET_ERROR_PAGE:		OnInternetErrorPage();			break;
			case MENU_PAGE.DLC_PAGE:				OnDLCMenuPage();		back = MENU_PAGE.MAIN_PAGE;		browse = true;	validate = "Buy";	break;
			case MENU_PAGE.DLC_WANT_TO_BUY:			OnDLC_WantBuy();		back = m_MenuPageBeforDlcDownloading;	validate = "Yes";	break;
			case MENU_PAGE.DLC_WAIT_APPLE:			OnDLC_WaitApple();				break;
			case MENU_PAGE.DLC_WAIT_SERVER:			OnDLC_WaitServer();				break;
			case MENU_PAGE.DLC_IN_PROGRESS:			OnDLC_InProgress();				break;
			case MENU_PAGE.DLC_INSTALLING:			OnDlc_Installing();				break;
			case MENU_PAGE.DLC_COMPLETE:			OnDLC_Complete();				break;
			case MENU_PAGE.MULTIPLAYER_PAGE:		OnMultiplayerPage();			break;
			case MENU_PAGE.DISCONNECT_PAGE:			OnDisconnectionPage();			break;
		}
		if( browse )
		{
			if( GUI.Button( new Rect( 10, 110, 60, 40 ), "Previous" ) && m_IsFadeOver )
				SetPreviousMenuElement( 0.0f );
			if( GUI.Button( new Rect( 410, 110, 60, 40 ), "Next" ) && m_IsFadeOver )
				SetNextMenuElement( 0.0f );
		}
		if( validate != null && GUI.Button( new Rect( 190, 270, 100, 40 ), validate ) )
			ValidateMenuElement();
		if( back != MENU_PAGE.NONE && ( GUI.Button( new Rect( 10, 270, 100, 40 ), "Back" ) || Input.GetKeyDown( KeyCode.Escape ) ) && m_IsFadeOver )
		{
			m_SoundSource.PlayOneShot( m_CancelClip );
			ChangeToPage( back );
		}

		// The fade to and from black between the pages.
		GUI.color = new Color( 0.0f, 0.0f, 0.0f, m_AlphaValue );
		GUI.DrawTexture( new Rect( 0, 0, Screen.width, Screen.height ), (Texture)Resources.Load( "black" ) );
		GUI.color = Color.white;
	}
	
	/// <summary>
	/// A purchase walks the pages DLC_WANT_TO_BUY, DLC_WAIT_APPLE, DLC_WAIT_SERVER,
	/// DLC_IN_PROGRESS, DLC_INSTALLING and DLC_COMPLETE, in the same order as DLC_STATUS.
	/// </summary>
	void StartDlcDownload()												// Test Downloading Pack. 
	{
		PreparePayment( System.Environment.GetEnvironmentVariable( "SNOWBOARDER_STORE_SERVER" ) ?? "http://127.0.0.1:8080/store" );
		MakePayment( m_SelectedDLCIndex == 0 ? m_DlcPack1Name : m_DlcPack2Name );
		m_CurrentTransactionStatus = DLC_STATUS.WAIT_APPLE;
	}

	void LoadShaunModel()												// Load Assebundle file for Shaun model.
	{
		m_ItMustLoadShaunModel = false;
		WWW bundle = new WWW( "file://" + Path.Combine( m_Document_Path, m_Assetbundle_Filename ) );
		if( bundle.error != null )
			return;
		m_Player_Models[ m_CharacterCount - 1 ] = (Transform)Instantiate( ( (GameObject)bundle.assetBundle.Load( "Shaun" ) ).transform );
		m_Player_Models[ m_CharacterCount - 1 ].gameObject.SetActiveRecursively( false );
		m_AssetBundle_Loaded = true;
		if( m_CurrentMenuPage == MENU_PAGE.PLAYER_PAGE || m_CurrentMenuPage == MENU_PAGE.MAIN_PAGE )
			DisplayMainMenuModel( m_SelectedCharacterIndex );
	}

	void LoadMultiplayerGhost()											// Load Assebundle file for multiplayer ghost.
	{	
		m_ItMustLoadMultiplayerGhost = false;
		WWW bundle = new WWW( "file://" + Path.Combine( m_Document_Path, m_Multiplayerbundle_Filename ) );
		if( bundle.error == null )
			m_MultiplayerBundle_Loaded = bundle.assetBundle.Load( "MultiplayerGhost" ) != null;
	}

	void PrepareShaunModelLoading()										// Set model name depending on selection at the level page menu.
	{	
		m_ItMustLoadShaunModel = m_SelectedCharacterIndex == m_CharacterCount - 1 && !m_AssetBundle_Loaded;
		precTime = Time.time;
	}
	
	void PrepareMultiplayerGhostLoading()								// Set model name depending on selection at the level page menu.
	{	
		m_ItMustLoadMultiplayerGhost = m_SelectedGameMode == GAME_MODE.MULTIPLAYER && !m_MultiplayerBundle_Loaded;
		precTime = Time.time;
	}

	/// <summary>
	/// Loading is delayed rather than immediate, so that fast scrolling through selections does not
	/// reload the model each time.
	/// </summary>
	void TryToLoadShaunModel()											// Method to prevent Shaun modle selction flickering effec. (Intend to work like a SDL timer)...
	{
		if( Time.time - precTime < 0.5 )			// The choice hasn't settled yet.
			return;
		if( m_ItMustLoadShaunModel )
			LoadShaunModel();
		if( m_ItMustLoadMultiplayerGhost )
			LoadMultiplayerGhost();
	}
	
//*****************************************************//
//*****************************************************//
//***********  BUY CONTENT PAGES  *********************//	
//*****************************************************//
//*****************************************************//
	public void EnterDLC_WantBuy()
	{				
		m_CurrentTransactionStatus = DLC_STATUS.WAIT_USER;
	}
	
	public void OnDLC_WantBuy()
	{
		GUI.Label( new Rect( 140, 120, 200, 30 ), "Buy this pack?" );
	}
	
	public void EnterDLC_WaitApple()
	{
	}
	
	public void OnDLC_WaitApple()
	{
		GUI.Label( new Rect( 140, 120, 200, 30 ), "Asking the App Store..." );
		if( !m_IsFadeOver )
			return;
		m_CurrentTransactionStatus = (SnowboarderFullMenu.DLC_STATUS)ItemPercentReady( m_SelectedDLCIndex == 0 ? m_DlcPack1Name : m_DlcPack2Name );
		if( m_CurrentTransactionStatus == DLC_STATUS.ERROR || m_CurrentTransactionStatus == DLC_STATUS.USER_CANCEL )
		{
			m_SoundSource.PlayOneShot( m_CancelClip );		// Refused: back where the purchase started.
			ChangeToPage( m_MenuPageBeforDlcDownloading );
		}
		else if( m_CurrentTransactionStatus != DLC_STATUS.WAIT_APPLE && m_CurrentTransactionStatus != DLC_STATUS.INIT_READY )
			ChangeToPage( MENU_PAGE.DLC_WAIT_SERVER );
	}	
	
	public void EnterDLC_WaitServer()
	{

	}
	
	public void OnDLC_WaitServer()
	{
		GUI.Label( new Rect( 140, 120, 200, 30 ), "Waiting for the server..." );
		if( m_IsFadeOver && ItemPercentReady( m_SelectedDLCIndex == 0 ? m_DlcPack1Name : m_DlcPack2Name ) != (int)DLC_STATUS.WAIT_SERVER )
			ChangeToPage( MENU_PAGE.DLC_IN_PROGRESS );
	}

	public void EnterDLC_InProgress()
	{
		m_CurrentTransactionStatus = DLC_STATUS.DOWNLOADING;
	}
	
	public void OnDLC_InProgress()
	{			
		GUI.Label( new Rect( 140, 120, 200, 30 ), "Downloading " + Mathf.Clamp( (int)m_CurrentTransactionStatus, 0, 100 ) + "%" );
		if( !m_IsFadeOver )
			return;
		m_CurrentTransactionStatus = (SnowboarderFullMenu.DLC_STATUS)ItemPercentReady( m_SelectedDLCIndex == 0 ? m_DlcPack1Name : m_DlcPack2Name );
		if( m_CurrentTransactionStatus >= DLC_STATUS.VALIDATING )
			ChangeToPage( MENU_PAGE.DLC_INSTALLING );
	}
	
	public void EnterDlc_Installing()
	{	
		// The pack's bundle, downloaded into the data folder, is loaded.
		WWW bundle = new WWW( "file://" + Path.Combine( m_Document_Path, ( m_SelectedDLCIndex == 0 ? m_DlcPack1Name : m_DlcPack2Name ) + ".bundle" ) );
		m_CurrentTransactionStatus = bundle.error == null ? DLC_STATUS.ASSET_LOADED : DLC_STATUS.ERROR;
	}
	
	public void OnDlc_Installing()
	{
		GUI.Label( new Rect( 140, 120, 200, 30 ), "Installing..." );
		if( m_IsFadeOver )
			ChangeToPage( m_CurrentTransactionStatus == DLC_STATUS.ASSET_LOADED ? MENU_PAGE.DLC_COMPLETE : m_MenuPageBeforDlcDownloading );
	}
	
	public void EnterDLC_Complete()
	{			
		m_SoundSource.PlayOneShot( m_ValidateClip );
	}
	
	public void OnDLC_Complete()
	{
		GUI.Label( new Rect( 140, 120, 200, 30 ), "Download complete" );
		if( GUI.Button( new Rect( 190, 270, 100, 40 ), "OK" ) && m_IsFadeOver )
			ChangeToPage( m_MenuPageBeforDlcDownloading );
	}
	
//*****************************************************//
//*****************************************************//
//*********************  MULTIPLAYER  *****************//	
//*****************************************************//
//*****************************************************//
	
	public void EnterMultiplayerPage()
	{
		ExternFunctions.GAME_LOBBY_Start();		// The first one in the lobby is the server.
		m_IsMultiplayerClient = !ExternFunctions.GAME_LOBBY_IsServer();
		m_SelectedGameMode = GAME_MODE.MULTIPLAYER;
		if( m_PlayerPressedStartGame )						// Back from the player page.
			ExternFunctions.GAME_LOBBY_SetCharacterIndex( m_SelectedCharacterIndex );
		else if( m_IsMultiplayerClient )
			ExternFunctions.GAME_LOBBY_SetMenuIsLoaded();
		else
		{
			ExternFunctions.GAME_LOBBY_SetMenuGameType( (int)m_SelectedGameType );
			ExternFunctions.GAME_LOBBY_SetMenuLevel( m_SelectedLevelIndex );
		}
	}
	
	public void OnMultiplayerPage()
	{
		// The client follows the server's choices and pages.
		if( m_IsMultiplayerClient && m_IsFadeOver )
		{
			m_SelectedGameType = (GAME_TYPE)ExternFunctions.GAME_LOBBY_GetMenuGameType();
			m_SelectedLevelIndex = ExternFunctions.GAME_LOBBY_GetMenuLevel();
			if( ExternFunctions.GAME_LOBBY_HasServerSwitchedToPreviousPage() )
				MultiplayerClientExits();
			else if( ExternFunctions.GAME_LOBBY_HasServerSwitchedToNextPage() )
				ChangeToPage( MENU_PAGE.PLAYER_PAGE );
		}
		if( ExternFunctions.GAME_LOBBY_IsSessionFinished() )
			ChangeToPage( MENU_PAGE.DISCONNECT_PAGE );
		GUI.Label( new Rect( 140, 60, 200, 30 ), ExternFunctions.GAME_LOBBY_IsInitialized() ? "Opponent: " + ExternFunctions.GAME_LOBBY_GetOpponentName() : "Waiting for an opponent..." );
		GUI.Label( new Rect( 140, 100, 200, 30 ), "Game type: " + m_SelectedGameType + "   Level " + ( m_SelectedLevelIndex + 1 ) + " / " + m_LevelCount );
		if( m_PlayerPressedStartGame )
		{
			GUI.Label( new Rect( 140, 140, 200, 30 ), "Waiting for the other rider..." );
			if( ExternFunctions.GAME_LOBBY_BothPlayersAreReadyToLoadLevel() && m_IsFadeOver )
			{
				m_ItMustLoadLevel = true;
				ChangeToPage( MENU_PAGE.LEVEL_LOADING_PAGE );
			}
		}
		else if( !m_IsMultiplayerClient && ExternFunctions.GAME_LOBBY_OpponentMenuIsLoaded() )
		{
			if( GUI.Button( new Rect( 20, 140, 140, 28 ), "Game type" ) )
			{
				SetNextGameType();
				ExternFunctions.GAME_LOBBY_SetMenuGameType( (int)m_SelectedGameType );
			}
			if( GUI.Button( new Rect( 20, 172, 140, 28 ), "Level" ) )
			{
				SetNextLevel();
				ExternFunctions.GAME_LOBBY_SetMenuLevel( m_SelectedLevelIndex );
			}
			if( GUI.Button( new Rect( 190, 270, 100, 40 ), "OK" ) && m_IsFadeOver )
			{
				ExternFunctions.GAME_LOBBY_ServerHasSwitchedToNextPage();
				ChangeToPage( MENU_PAGE.PLAYER_PAGE );
			}
		}
		if( GUI.Button( new Rect( 10, 270, 100, 40 ), "Back" ) && m_IsFadeOver )
			ChangeToPage( MENU_PAGE.MAIN_PAGE );
	}

	public void ExitMultiplayerPage()
	{
		// Back to the menu: the session ends (the client follows).
		if( m_NextMenuPage == MENU_PAGE.PLAYER_PAGE || m_NextMenuPage == MENU_PAGE.LEVEL_LOADING_PAGE || m_NextMenuPage == MENU_PAGE.DISCONNECT_PAGE )
			return;
		if( !m_IsMultiplayerClient )
			ExternFunctions.GAME_LOBBY_ServerHasSwitchedToPreviousPage();
		ExternFunctions.GAME_LOBBY_Stop();
		m_PlayerPressedStartGame = false;
	}
	
//*****************************************************//
//*****************************************************//

	public void EnterDisconnectionPage()
	{
		m_SoundSource.PlayOneShot( m_CancelClip );
	}
	
	public void OnDisconnectionPage()
	{
		GUI.Label( new Rect( 140, 100, 200, 30 ), "The other player has left" );
		if( GUI.Button( new Rect( 190, 270, 100, 40 ), "OK" ) && m_IsFadeOver )
			ChangeToPage( MENU_PAGE.MAIN_PAGE );
	}

	public void ExitDisconnectionPage()
	{
		ExternFunctions.GAME_LOBBY_PlayerHasManagedSessionFinishing();
		ExternFunctions.GAME_LOBBY_Stop();
		m_PlayerPressedStartGame = false;
	}

	void MultiplayerClientExits()
	{
		m_SoundSource.PlayOneShot( m_CancelClip );
		ChangeToPage( MENU_PAGE.MAIN_PAGE );
	}
}
