/*
 * Builds one trick sequence at a time. Each trick method adds points to m_CurrentScore and goes
 * through IncreaseMultiplicator. Validate then starts a four-step countdown, and Update pays
 * m_CurrentScore times m_CurrentMultiplicator to the Player-tagged object once that countdown runs
 * out, unless a new trick stops it first. Cancel and HideCurrentDisplay drop the sequence without
 * paying it, while OnGUI draws the running sequence and timed advice text. Awake sets the static
 * instance and allocates m_TremplinMode, which HideCurrentDisplay clears, so Awake must run first.
 */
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

	private int m_ChainCount;

	private int m_GrindStartScore;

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
		m_IsInPause = true;
	}
	
	public void Exit_Pause()
	{
		m_IsInPause = false;
	}

	public void ForceRestart()
	{
	}

	public void Restart()
	{
		HideCurrentDisplay();
		m_AdviceTimer = 0.0F;
		m_TimeWithoutImprovment = 0.0F;
	}

	/// <summary>
	/// The multiplier rises only if points already exist, and each trick method adds its points
	/// after this call, so the first trick of a sequence stays at x1: a spin then a grab pays (spin
	/// + grab) × 2. Setting m_OldCamembertValue to 0 halts any running countdown until the next
	/// Validate.
	/// </summary>
	private void IncreaseMultiplicator()
	{
		// Figure enchaînée : multiplicateur +1 ; la validation attend.
		if (m_CurrentScore > 0)
		{
			m_CurrentMultiplicator++;
			m_MultiplicatorScale = m_ScaleWhenChange;
			GetComponent<AudioSource>().PlayOneShot(MultiplierSound);
			SuccesManager.singleton.UnlockCheckMultiplierCount();
			if (m_CurrentMultiplicator == 5)
				SuccesManager.singleton.UnlockX5();
			else if (m_CurrentMultiplicator == 19)
				SuccesManager.singleton.UnlockX19();
		}
		m_ChainCount++;
		m_OldCamembertValue = 0;
		m_TimeWithoutImprovment = 0.0F;
		m_ScoreScale = m_ScaleWhenChange;
	}
	
	/// <summary>
	/// Unlike a trick, a bonus raises the multiplier even while the sequence has no points, and by
	/// its whole value at once.
	/// </summary>
	public void IncreaseMultiplicatorThroughBonus(int _bonus_multiplicator)
	{
		m_CurrentMultiplicator += _bonus_multiplicator;
		m_MultiplicatorScale = m_ScaleWhenChange;
		GetComponent<AudioSource>().PlayOneShot(MultiplierSound);
		DisplayAdvice("x" + m_CurrentMultiplicator);
	}
	
	/// <summary>
	/// Empties the sequence: score 0, factor 1, no grab, countdown stopped, and every grab allowed
	/// again in ramp mode.
	/// </summary>
	public void HideCurrentDisplay( )
	{
		m_CurrentScore = 0;
		m_DisplayedScore = 0;
		m_CurrentMultiplicator = 1;
		m_CurrentSpin = m_ChainCount = 0;
		m_CurrentGrab = GRAB.NONE;
		m_OldCamembertValue = 0;
		System.Array.Clear(m_TremplinMode, 0, m_TremplinMode.Length);
	}
	
	public void IncreaseSpin( bool is_front_side )
	{
		IncreaseMultiplicator();
		m_SpinIsFrontSide = is_front_side;
		m_CurrentSpin += 180;
		m_SpinScale = m_ScaleWhenChange;
		m_CurrentScore += m_SpinScore;
	}

	public void SetBackFlip()
	{
		IncreaseMultiplicator();
		m_CurrentScore += m_FlipScore;
		GetComponent<AudioSource>().PlayOneShot(m_MalePlayer ? MaleWhooSound : FemaleWhooSound);
		DisplayAdvice("BACK FLIP");
	}
	
	public void SetFrontFlip()
	{
		IncreaseMultiplicator();
		m_CurrentScore += m_FlipScore;
		GetComponent<AudioSource>().PlayOneShot(m_MalePlayer ? MaleWhooSound : FemaleWhooSound);
		DisplayAdvice("FRONT FLIP");
	}
	
	public void IncreaseGrab( GRAB _grab )
	{
		// En tremplin, un grab par séquence.
		if (m_ItIsInTremplinMode && m_TremplinMode[(int)_grab])
			return;
		m_TremplinMode[(int)_grab] = true;
		IncreaseMultiplicator();
		SetGrab(_grab);
		// Grabs declared at or after DOUBLE_TAIL in GRAB count as double grabs.
		m_CurrentScore += _grab >= GRAB.DOUBLE_TAIL ? m_DoubleGrabScore : m_SimpleGrabScore;
	}
	
	/// <summary>
	/// A gate adds its points and starts the countdown at once, with no landing needed.
	/// </summary>
	public void SetSlalomGate()
	{
		IncreaseMultiplicator();
		SetGrab(GRAB.GATE);
		m_CurrentScore += m_GateScore;
		Validate();
	}

	public void SetGrab( GRAB _grab )
	{
		m_CurrentGrab = _grab;
		m_GrabScale = m_ScaleWhenChange;
	}

	public void IncreaseScoreDuringGrind()
	{
		if (m_CurrentGrab != GRAB.GRIND)
		{
			IncreaseMultiplicator();
			SetGrab(GRAB.GRIND);
			m_GrindStartScore = m_CurrentScore;
		}
		// Grind points come per frame: at 100 per second and a 0.016 s frame, 1.6 rounds to 2. The
		// interface shows only what this grind has added since it began.
		m_CurrentScore += Mathf.RoundToInt(m_GrindScoreSpeed * Time.deltaTime);
		SnowboarderInterface.singleton.SetScoreToAdd(m_CurrentScore - m_GrindStartScore);
	}
	
	/// <summary>
	/// Bonus points go straight to the player's total, outside the sequence and without the
	/// multiplier.
	/// </summary>
	public void IncreaseScoreThroughBonus(int _score_to_add)
	{
		GameObject.FindWithTag("Player").SendMessage("OnScoreSequenceValidated", _score_to_add);
		SnowboarderInterface.singleton.IncreaseBonusScoreValue(_score_to_add);
		DisplayAdvice("+" + _score_to_add);
	}

	public void Validate()
	{
		// The countdown starts only if there are points and none is running, so a second Validate
		// before a new trick does not restart the timer.
		if (m_CurrentScore > 0 && m_OldCamembertValue == 0)
		{
			m_OldCamembertValue = 4;
			m_TimeWithoutImprovment = 0.0F;
			// In ramp mode the trick count is reported only for grabs declared before GATE in
			// GRAB.
			if (m_ItIsInTremplinMode && m_CurrentGrab < GRAB.GATE)
				SnowboarderInterface.singleton.SetTremplinTricksCount(m_ChainCount);
		}
	}
	
	public void Cancel()
	{
		if (m_CurrentScore > 0)
			DisplayAdvice("Land straight to keep your tricks");
		HideCurrentDisplay();
	}
	
	public void Awake()
	{
		instance = this;
		// One flag per GRAB value, indexed by the enum's int value.
		m_TremplinMode = new bool[System.Enum.GetValues(typeof(GRAB)).Length];
		m_ItIsInTremplinMode = (GAME_TYPE)PlayerPrefs.GetInt("GameType", 0) == GAME_TYPE.BIG_AIR;
	}

	public void Start()
	{
		Restart();
	}
	
    /// <summary>
    /// Cette méthode mettre à jour le score.
    /// </summary>
    public void Update()
    {
		// While paused, neither the countdown nor the animations advance, so no sequence is paid
		// during a pause.
		if (m_IsInPause)
			return;

		float step = Time.deltaTime;
		SnowboarderInterface.singleton.SetMultiplicator(m_CurrentMultiplicator);
		// Each scale eases back to 1 at one unit per second, so a pop of 1.5 from
		// m_ScaleWhenChange settles in 0.5 s.
		m_MultiplicatorScale = Mathf.MoveTowards(m_MultiplicatorScale, 1.0F, step);
		m_ScoreScale = Mathf.MoveTowards(m_ScoreScale, 1.0F, step);
		m_SpinScale = Mathf.MoveTowards(m_SpinScale, 1.0F, step);
		m_GrabScale = Mathf.MoveTowards(m_GrabScale, 1.0F, step);
		m_AdviceTimer -= step;
		m_AdvicePosition = Mathf.Lerp(m_AdvicePosition, 0.0F, 5.0F * step);
		m_AdviceEffectPosition = Mathf.Sin(m_AdviceTimer * 10.0F) * 4.0F;

		// The shown score rolls toward the real one at m_DisplayedScoreSpeed points per second,
		// and the int cast drops the fraction.
		m_DisplayedScore = (int)Mathf.MoveTowards(m_DisplayedScore, m_CurrentScore, m_DisplayedScoreSpeed * step);

		// Le camembert se vide (un tic par quart), puis la séquence va au joueur.
		m_TimeWithoutImprovment += step;
		if (m_OldCamembertValue == 0)
			return;
		// With m_TimeBeforeValidation at 2, after 0.6 s this gives ceil(4 × 0.7) = 3. A tick
		// sounds on each drop to 3, 2 and 1, and at 0 or below the sequence is paid.
		int camembert = Mathf.CeilToInt(4.0F * (1.0F - m_TimeWithoutImprovment / m_TimeBeforeValidation));
		if (camembert < m_OldCamembertValue && camembert > 0)
			GetComponent<AudioSource>().PlayOneShot(ClockSound);
		m_OldCamembertValue = camembert;
		if (camembert > 0)
			return;
		// SendMessage finds OnScoreSequenceValidated on the Player by name, so renaming it there
		// breaks payouts with no compile error.
		GameObject.FindWithTag("Player").SendMessage("OnScoreSequenceValidated", m_CurrentScore * m_CurrentMultiplicator);
		SnowboarderInterface.singleton.SetComboMaxCount(m_ChainCount);
		GetComponent<AudioSource>().PlayOneShot(ScoreRiseSound);
		GetComponent<AudioSource>().PlayOneShot(m_MalePlayer ? MaleYeahSound : FemaleYeahSound);
		HideCurrentDisplay();
	}

	/// <summary>
	/// OnGUI can run several times in one frame, once for each GUI event such as layout and
	/// repaint.
	/// </summary>
	public void OnGUI()
	{
		if (m_IsInPause)
			return;

		GUI.skin = m_Skin;
		if (m_CurrentScore > 0)
		{
			GUI.Label(new Rect(10, 10, 160 * m_ScoreScale, 30 * m_MultiplicatorScale), m_DisplayedScore + " x" + m_CurrentMultiplicator);
			if (m_CurrentSpin > 0)
				GUI.Label(new Rect(10, 70, 160 * m_SpinScale, 30 * m_SpinScale), (m_SpinIsFrontSide ? "FRONTSIDE " : "BACKSIDE ") + m_CurrentSpin);
		}
		if (m_CurrentGrab != GRAB.NONE)
			GUI.Label(new Rect(10, 40, 160 * m_GrabScale, 30 * m_GrabScale), m_CurrentGrab.ToString().Replace('_', ' '));
		if (m_AdviceTimer > 0.0F)
		{
			// Advice fades out over its last 1/m_DisplayFadeSpeed seconds. GUI.color is reset
			// afterward so later labels are not tinted.
			GUI.color = new Color(1, 1, 1, Mathf.Clamp01(m_AdviceTimer * m_DisplayFadeSpeed));
			GUI.Label(new Rect(m_AdvicePosition + m_AdviceEffectPosition, Screen.height * 0.5F, Screen.width, 40), m_AdviceString);
			GUI.color = Color.white;
		}
	}

	public void DisplayStartRaceMessage()
	{
		DisplayAdvice("GO!");
	}

	public void DisplayStartRaceMessage_Multiplayer()
	{
		DisplayAdvice( "Go! Race against " + ExternFunctions.GAME_LOBBY_GetOpponentName() );
	}
	
	/// <summary>
	/// Advice starts at the right screen edge and eases left in Update. Its duration is
	/// AdviceDuration from the SnowboarderInterface on this same object.
	/// </summary>
	public void DisplayAdvice(string _advice_text)
	{
		m_AdviceString = _advice_text;
		m_AdviceTimer = GetComponent<SnowboarderInterface>().AdviceDuration;
		m_AdvicePosition = Screen.width;
	}
}
