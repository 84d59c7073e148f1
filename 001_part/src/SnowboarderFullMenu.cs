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
	private SnowboarderFullMenu.MENU_PAGE		m_NextMenuPage;						// Name of the next page.
	private SnowboarderFullMenu.MENU_PAGE		m_MenuPageBeforDlcDownloading;		// Last page just before displaying the DLC.
	private SnowboarderFullMenu.MENU_PAGE		m_CurrentMenuPage;					// Name of the current page.
	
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
	/// A fixed character count. It must agree with the six-entry model arrays below.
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
	private string[]		m_Model_Name = new string[6];								// contains all models name.
	private Transform[]		m_Player_Models = new Transform[6];							// array of all player model.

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
	}
		
	private void SetPreviousPlayer()
	{
	}
	
	private void SetNextPlayer()
	{
	}

	public void SetNextGameType()
	{
	}
	
	public void SetPreviousGameType()
	{
	}

	public void SetNextLevel()
	{
	}
	
	public void SetPreviousLevel()
	{
	}

	public void SetNextGameMode()
	{
	}

	public void SetPreviousGameMode()
	{
	}

	public void SetNextDLC()
	{
	}

	public void SetPreviousDLC()
	{
	}

	void DisplayLoadingScreen()
	{
	}

	void LoadLevel()
	{
	}

	private void DisplayMainMenuModel( int _index )
	{
	}
	
	private void HidePlayerPageModels()
	{
	}
	
	private void DisplayPlayerPageModel( int _index )
	{
	}
	
	/// <summary>
	/// Page changes go through ChangeToPage and SwitchToNextPage, so the fade and the Enter/Exit
	/// steps of each page stay in order.
	/// </summary>
	private void ChangeToPage( SnowboarderFullMenu.MENU_PAGE _next_page )
	{
	}
		

	void SwitchToNextPage()
	{
	}
	
	/// <summary>
	/// StartFade takes start and end alpha values, for example 0 to 1 for a fade out to black, read
	/// through m_AlphaValue each frame.
	/// </summary>
	private void StartFade( float _start , float _end )
	{
	}
	
	private void UpdateAlpha()
	{
	}
//*****************************************************//
//*****************************************************//	
//********* TITLE PAGE ********************************//
//*****************************************************//		
//*****************************************************//
	
	private void EnterTitlePage()  // Called once when we enter the title page
	{
	}
	
	private void OnTitlePage()  // Called at each frame while it's the current menu page
	{
	}

//*****************************************************//
//*****************************************************//
//********* MAIN PAGE *********************************//
//*****************************************************//	
//*****************************************************//	

	private void EnterMainPage() // Main page buttons settings.
	{
	}
	
	private void OnMainPage()
	{		
	}
	
	private void ExitMainPage()
	{
	}
	
//*****************************************************//
//*****************************************************//
//********* CREDIT PAGE *******************************//
//*****************************************************//
//*****************************************************//
	
	private void EnterCreditsPage()
	{
	}
	
	private void OnCreditsPage()
	{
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
	}

//*****************************************************//
//*****************************************************//
//******************** PLAYER  PAGE *******************//
//*****************************************************//
//*****************************************************//	

	private void EnterPlayerPage()  // Called once before firts draw.
	{
	}

	private void OnPlayerPage()		// Called at each frame while it's the current menu page.
	{
	}
	
	private void ExitPlayerPage()
	{
	}
	
	
//*****************************************************//
//*****************************************************//
//******** LEVEL PAGE GRINDING ************************//
//*****************************************************//
//*****************************************************//

	void EnterLevelPage()
	{
	}
		
	void OnLevelPage()
	{
	}
	
	void ExitLevelPage()
	{
	}
//*****************************************************//
//*****************************************************//	
//******** LEVEL PAGE TREMPLIN ************************//
//*****************************************************//
//*****************************************************//
	
	void EnterTremplinLevelPage()
	{
	}
	
	void OnTremplinLevelPage()
	{
	}
	
	void ExitTremplinLevelPage()
	{
	}
	
//*****************************************************//
//*****************************************************//		
//******** LEVEL PAGE SLALOM ************************//
//*****************************************************//
//*****************************************************//
	
	void EnterSlalomLevelPage()
	{
	}
	
	void OnSlalomLevelPage()
	{
	}
	
	void ExitSlalomLevelPage()
	{
	}
//*****************************************************//
//*****************************************************//	
//******** RANKING PAGE *******************************//
//*****************************************************//
//*****************************************************//
	
	void EnterRankingPage()
	{
	}
	
	void OnRankingPage()
	{
	}
	
	void OnLevelLoadingPage()
	{
	}
	
//*****************************************************//
//*****************************************************//	
//******** GHOST DOWNLOADING PAGE *********************//
//*****************************************************//
//*****************************************************//
	void EnterGhostsDownloadingPage()
	{		
	}
	
	void OnGhostsDownloadingPage()
	{		
	}
//*****************************************************//
//*****************************************************//	
//******** BUY FULL VERSION ***************************//
//*****************************************************//
//*****************************************************//
	void EnterBuyFullVersionPage()
	{		
	}
	
	void OnBuyFullVersionPage()
	{		
	}
	
	void DisplayLeaderBoard( int _level )
	{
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
	}
	
	public void OnGameTypePage()
	{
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
	}
	
//*****************************************************//
//*****************************************************//	
//******** DLC ****************************************//
//*****************************************************//
//*****************************************************//
	public void EnterDLCMenuPage()
	{
	}
	
	public void OnDLCMenuPage()
	{
	}

	private void ExitDLCMenuPage()
	{
	}

	
//*****************************************************//
//*****************************************************//	
//******** HELP ***************************************//
//*****************************************************//
//*****************************************************//
	public void EnterHelpPage()
	{
	}
	
	public void OnHelpPage()
	{
	}
	
//*****************************************************//
//*****************************************************//	
//******** INTERNET ***********************************//
//*****************************************************//
//*****************************************************//
	private void EnterInternetErrorPage()
	{
	}
	
	private void OnInternetErrorPage()
	{
	}
//*****************************************************//

	void SaveScoresToBeat()					// Used to make bench test
	{
	}

	private void UpdateGhostInformations()	// Updating name model and score.
	{	
	}

	public void Awake()
	{
	}
	
	public void Start()
	{
	}
	
	void SetNextMenuElement( float _pos )
	{
	}
	
	void SetPreviousMenuElement( float _pos )
	{
	}

	void ValidateMenuElement()
	{
	}
		
	public void Update () // All menu input commands.
	{
	}

	//*****************************************************//
	//*****************************************************//
	//*****************************************************//
	public void OnGUI()													// Displays buttons or Textures or font.
	{
	}
	
	/// <summary>
	/// A purchase walks the pages DLC_WANT_TO_BUY, DLC_WAIT_APPLE, DLC_WAIT_SERVER,
	/// DLC_IN_PROGRESS, DLC_INSTALLING and DLC_COMPLETE, in the same order as DLC_STATUS.
	/// </summary>
	void StartDlcDownload()												// Test Downloading Pack. 
	{
	}

	void LoadShaunModel()												// Load Assebundle file for Shaun model.
	{
	}

	void LoadMultiplayerGhost()											// Load Assebundle file for multiplayer ghost.
	{	
	}

	void PrepareShaunModelLoading()										// Set model name depending on selection at the level page menu.
	{	
	}
	
	void PrepareMultiplayerGhostLoading()								// Set model name depending on selection at the level page menu.
	{	
	}

	/// <summary>
	/// Loading is delayed rather than immediate, so that fast scrolling through selections does not
	/// reload the model each time.
	/// </summary>
	void TryToLoadShaunModel()											// Method to prevent Shaun modle selction flickering effec. (Intend to work like a SDL timer)...
	{
	}
	
//*****************************************************//
//*****************************************************//
//***********  BUY CONTENT PAGES  *********************//	
//*****************************************************//
//*****************************************************//
	public void EnterDLC_WantBuy()
	{				
	}
	
	public void OnDLC_WantBuy()
	{
	}
	
	public void EnterDLC_WaitApple()
	{
	}
	
	public void OnDLC_WaitApple()
	{
	}	
	
	public void EnterDLC_WaitServer()
	{

	}
	
	public void OnDLC_WaitServer()
	{
	}

	public void EnterDLC_InProgress()
	{
	}
	
	public void OnDLC_InProgress()
	{			
	}
	
	public void EnterDlc_Installing()
	{	
	}
	
	public void OnDlc_Installing()
	{
	}
	
	public void EnterDLC_Complete()
	{			
	}
	
	public void OnDLC_Complete()
	{
	}
	
//*****************************************************//
//*****************************************************//
//*********************  MULTIPLAYER  *****************//	
//*****************************************************//
//*****************************************************//
	
	public void EnterMultiplayerPage()
	{
	}
	
	public void OnMultiplayerPage()
	{
	}

	public void ExitMultiplayerPage()
	{
	}
	
//*****************************************************//
//*****************************************************//

	public void EnterDisconnectionPage()
	{
	}
	
	public void OnDisconnectionPage()
	{
	}

	public void ExitDisconnectionPage()
	{
	}

	void MultiplayerClientExits()
	{
	}
}
