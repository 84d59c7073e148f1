/*
 * Declares a Unity component, offered in the Add Component menu, that pairs Inspector-assigned
 * assets (a GUI skin, three GUI textures, four audio clips and one audio source) with private
 * per-instance state held in integers, floats, strings, flags and two HUD_MODE values. Unity
 * itself calls Awake, Start, Update and OnGUI, while the other public methods are entry points for
 * other scripts.
 */
using System;
using UnityEngine;

/// <summary>
/// AddComponentMenu only sets where the component appears in the editor's Add Component menu; it
/// has no effect at run time.
/// </summary>
[Serializable]
[AddComponentMenu("Snowboarder/Player/HUD")]
public class SnowboarderHud : MonoBehaviour
{
	/// <summary>
	/// Public fields such as this one are serialized by Unity and set in the Inspector; a slot left
	/// empty there stays null at run time.
	/// </summary>
	public GUISkin gSkin;

	public GUITexture HudBlackBandImage;

	public GUITexture HudPadImage;

	public GUITexture HudSnowImage;

	/// <summary>
	/// Being public and serialized, this takes its value from the Inspector, and it is 0 unless a
	/// value is entered there.
	/// </summary>
	public float AdviceDuration;

	public AudioClip m_CancelClip;

	public AudioClip m_ValidateClip;

	public AudioClip m_SelectionChangeClip;

	public AudioClip m_ScoreLoopEndofRaceClip;

	/// <summary>
	/// Private fields like this one are not serialized by Unity, so each starts at its C# default
	/// (false, 0 or null) when the component is created and keeps no value set in the editor.
	/// </summary>
	private bool m_bItMustExitToMenu;

	private bool m_bItsMustDisplayBoostFx;

	private int m_SelectedPlayerIndex;

	private int m_MultiplicatorIndex;

	private int m_UserScore;

	/// <summary>
	/// The displayed score is held apart from m_UserScore, so the value on screen can differ from
	/// the real one during a frame.
	/// </summary>
	private int m_DisplayedUserScore;

	private int m_BonusAdditionalScore;

	private int m_BigAirFigureScore;

	private float m_CurrentBlackBandPosition;

	/// <summary>
	/// The black band keeps a current position and a target position, so moving it means changing
	/// the target rather than the current value.
	/// </summary>
	private float m_TargetBlackBandPosition;

	private float m_GhostSendingTimer;

	private bool m_TimerOn;

	private float m_StartTime;

	private float m_CurrentTime;

	private int m_StatsTrickCount;

	private int m_StatsSpinCount;

	private int m_StatsGatesCount;

	private float m_StatsGrindingDistance;

	private float m_StatsInAirDuration;

	private int m_StatsMaximumChainTricksCount;

	private float m_StatsMaxJumpHeight;

	private string m_StatsInAirDurationString;

	private float m_StatsRidingDuration;

	private string m_StatsRidingDurationString;

	private int m_StatsTrickTremplinCount;

	private bool m_DisplayInterface;

	private float m_AlphaValue;

	private float m_StartAlphaValue;

	private float m_ExitTimer;

	private float m_BoostStep;

	private float m_ScoreLogoPosition0;

	private float m_ScoreLogoPosition1;

	private float m_ScoreLogoPosition2;

	private float m_ScoreLogoPosition3;

	private float m_ScoreLogoPosition4;

	private float m_RaceFinishedPosition;

	private int m_minute;

	private int m_second;

	/// <summary>
	/// Minutes, seconds and tenths are held as separate integers for the race timer text.
	/// </summary>
	private int m_dixieme;

	private int m_BoostImageIndex;

	private float m_BoostTimer;

	private int m_BoostEffectTimer;

	private int m_SlalomValidatedGatesCount;

	private int m_SlalomTotalGatesCount;

	private string m_SlalomTotalTimeText;

	private string m_SlalomPenalitiesText;

	private string m_IntroScoreToBeatString;

	private bool m_OptionsAccelerometerToogle;

	private bool m_OptionsVibrationToogle;

	private float m_OptionsSelectedLanguage;

	private float m_OptionsSoundVolumeSliderValue;

	private float m_OptionsSensibilitSliderValue;

	private float m_OptionsMusicVolumeSliderValue;

	private float m_NewRecordSizeFactor;

	private bool m_HasBeatWorldRecord;

	private bool m_HasBeatFriendRecord;

	private bool m_HasBeatLocalRecord;

	private bool m_ItIsInSlalomMode;

	private bool m_ItIsInBigairMode;

	/// <summary>
	/// Unlike the private m_ fields around it, this one is public, so Unity serializes it and it
	/// can be wired to an AudioSource in the Inspector.
	/// </summary>
	public AudioSource m_SoundAudioSource;

	private int m_ScoreToAdd;

	private float m_TempScorePosition;

	private bool g_LiteVersion;

	private bool g_GhostModelLoaded;

	private int g_BonusScoreValue;

	private int g_CollectedBonusCount;

	/// <summary>
	/// The mode before the last change is kept next to the current one in m_OldHudMode.
	/// </summary>
	private HUD_MODE m_HudMode;

	private HUD_MODE m_OldHudMode;

	/// <summary>
	/// Unity creates components itself, through AddComponent or scene loading, and may run this
	/// constructor off the main thread, so setup that touches Unity objects belongs in Awake or
	/// Start.
	/// </summary>
	public SnowboarderHud()
	{
	}

	public void UserCanSkipIntro()
	{
	}

	public void StartRace()
	{
	}

	public void DisplayPlayerStats()
	{
	}

	public void GoToScoreDisplayMode()
	{
	}

	public void IncreaseTrickCount(int value)
	{
	}

	public void SetTremplinTricksCount(int value)
	{
	}

	public void SetSlalomTotalGateCount(int total_gates)
	{
	}

	public void AddSlalomValidatedGateCount()
	{
	}

	public void IncreaseSpinCount(int value)
	{
	}

	public void IncreaseGatesCount()
	{
	}

	public void SetComboMaxCount(int value)
	{
	}

	public void SetMaxJumpHeight(float value)
	{
	}

	public void AddRidingDuration(float value)
	{
	}

	public void AddInAirDuration(float value)
	{
	}

	public void AddGrindDistance(float value)
	{
	}

	public void HasBeatWorldRecord(bool value)
	{
	}

	public void SetBoostStep(float value)
	{
	}

	public void SetMultiplicator(int index)
	{
	}

	public void SetScoreToAdd(int score_to_add)
	{
	}

	public void SetScore(int score)
	{
	}

	public void EnterPause()
	{
	}

	public void ExitPause()
	{
	}

	public void UpdateAndRecordGhost()
	{
	}

	public void ShowBlackBand()
	{
	}

	public void HideBlackBand()
	{
	}

	public void ForceHideBlackBands()
	{
	}

	public void UpdateBlackBand()
	{
	}

	public void DisplayTrickHud()
	{
	}

	public void HideTrickHud()
	{
	}

	public void DisplayBoostFX()
	{
	}

	public void HideBoostFX()
	{
	}

	public void IncreaseBonusScoreValue(int _score)
	{
	}

	public void UserWantRestart()
	{
	}

	public void Restart()
	{
	}

	/// <summary>
	/// Unity calls Awake once when the instance is loaded, before any Start in the scene.
	/// </summary>
	public void Awake()
	{
	}

	/// <summary>
	/// Start runs once, before the first Update, and only if the component is enabled at that
	/// point.
	/// </summary>
	public void Start()
	{
	}

	/// <summary>
	/// Unity calls Update once per frame while the component is enabled.
	/// </summary>
	public void Update()
	{
	}

	public void EnterOptionsPage()
	{
	}

	/// <summary>
	/// Unity may call OnGUI several times in one frame, once for each GUI event such as layout,
	/// repaint and input, so anything done here can repeat within a frame.
	/// </summary>
	public void OnGUI()
	{
	}

	/// <summary>
	/// This method is private, so callers outside the HUD change modes only through the public
	/// methods such as EnterPause, ExitPause and EndRace.
	/// </summary>
	private void ChangeHudMode(HUD_MODE _new_mode)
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

	private void OnGui_SendingMessage()
	{
	}

	private void OnGui_ExitConfirmation()
	{
	}

	public void EndRace(int final_score)
	{
	}

	/// <summary>
	/// Unity does not call a method named Main on a MonoBehaviour, so this runs only if other code
	/// calls it.
	/// </summary>
	public void Main()
	{
	}
}
