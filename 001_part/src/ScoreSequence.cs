using UnityEngine;

[AddComponentMenu("Snowboarder/Player/ScoreSequence")]
public class ScoreSequence : MonoBehaviour
{
	//=======================================================================================
	//	paramètres publics
	//=======================================================================================
	
	public static ScoreSequence instance;

	public GUISkin	m_Skin;

	public int  m_SimpleGrabScore;

	public int  m_DoubleGrabScore;

	public int  m_SpinScore;
	
	public int  m_FlipScore;
	
	public int  m_GateScore;
	
	public int  m_DisplayedScoreSpeed;

	public float  m_GrindScoreSpeed;

	public float	m_ScaleWhenChange;

	public float m_TimeBeforeValidation;

	public float m_DisplayFadeSpeed;

	public AudioClip ClockSound;
	
	public AudioClip MultiplierSound;
	
	public AudioClip FemaleYeahSound;

	public AudioClip MaleYeahSound;
	
	public AudioClip FemaleWhooSound;
	
	public AudioClip MaleWhooSound;

	public AudioClip ScoreRiseSound;
	
	private bool m_SpinIsFrontSide = true;
	
	private bool m_IsInPause;

	private bool m_ItIsInTremplinMode;

	private bool m_MalePlayer;
	
	/// <summary>
	/// Starts at 1, the neutral factor. As a multiplier, 1 keeps a 500-point sequence at 500, while
	/// 0 would reduce it to nothing.
	/// </summary>
	private int m_CurrentMultiplicator = 1;

	private int m_CurrentScore = 0;

	/// <summary>
	/// Kept separate from m_CurrentScore, and both start at 0.
	/// </summary>
	private int m_DisplayedScore = 0;

	private int m_OldCamembertValue = 0;

	private int m_CurrentSpin = 0;

	private GRAB m_CurrentGrab = GRAB.NONE;

	private float m_MultiplicatorScale = 0.0F;

	private float m_ScoreScale = 0.0F;

	private float m_SpinScale = 0.0F;

	private float m_GrabScale = 0.0F;

	private float m_AdviceTimer = 0.0F;

	private float m_AdvicePosition;
	
	private float m_AdviceEffectPosition;

	private float m_TimeWithoutImprovment = 0.0F;
	
	private string m_AdviceString;
	
	/// <summary>
	/// Has no initializer and is not serialized, so it is null until allocated. Indexing it before
	/// then throws.
	/// </summary>
	private bool[] m_TremplinMode;
	
	public void Enter_Pause()
	{
	}
	
	public void Exit_Pause()
	{
	}

	public void ForceRestart()
	{
	}

	public void Restart()
	{
	}

	private void IncreaseMultiplicator()
	{
	}
	
	public void IncreaseMultiplicatorThroughBonus(int _bonus_multiplicator)
	{
	}
	
	public void HideCurrentDisplay( )
	{
	}
	
	public void IncreaseSpin( bool is_front_side )
	{
	}

	public void SetBackFlip()
	{
	}
	
	public void SetFrontFlip()
	{
	}
	
	public void IncreaseGrab( GRAB _grab )
	{
	}
	
	public void SetSlalomGate()
	{
	}

	public void SetGrab( GRAB _grab )
	{
	}

	public void IncreaseScoreDuringGrind()
	{
	}
	
	public void IncreaseScoreThroughBonus(int _score_to_add)
	{
	}

	public void Validate()
	{
	}
	
	public void Cancel()
	{
	}
	
	public void Awake()
	{
	}

	public void Start()
	{
	}
	
    /// <summary>
    /// Cette méthode mettre à jour le score.
    /// </summary>
    public void Update()
    {
	}

	/// <summary>
	/// OnGUI can run several times in one frame, once for each GUI event such as layout and
	/// repaint.
	/// </summary>
	public void OnGUI()
	{
	}

	public void DisplayStartRaceMessage()
	{
	}

	public void DisplayStartRaceMessage_Multiplayer()
	{
		DisplayAdvice( "Go! Race against " + ExternFunctions.GAME_LOBBY_GetOpponentName() );
	}
	
	public void DisplayAdvice(string _advice_text)
	{
	}
}
