using UnityEngine;

/// <summary>
/// Lets the component be added from the Add Component menu under this path, as well as by dragging
/// the script.
/// </summary>
[AddComponentMenu("Snowboarder/Camera/Follow Player")]
public class SnowboarderFollowCamera : MonoBehaviour {
	// Public members
	public Transform	m_ModelTarget;				// Just the title says it all

	// Riding
	public float		m_DistanceInRidingMode;		// How far away do you want the camera?
	/// <summary>
	/// The riding, tricking, grind and boost distance and height pairs each describe one mode's
	/// camera placement, so tune them in pairs.
	/// </summary>
	public float		m_HeightInRidingMode;		// How high do you want the camera above the target?

	// Tricking
	public float		m_DistanceInTrickingMode;	// How far away do you want the camera? (Premier Jet)
	public float		m_HeightInTrickingMode;		// How high do you want the camera above the target? (Premier Jet)

	// Grinding
	public float		m_DistanceInGrindMode;							// How far away do you want the camera?
	public float		m_HeightInGrindMode;							// How high do you want the camera above the target?

	// Boost
	public float		m_DistanceInBoostMode;							// How far away do you want the camera?
	public float		m_HeightInBoostMode;							// How high do you want the camera above the target?

	/// <summary>
	/// Damping values scale how fast the camera catches up. Larger values mean faster, so zero
	/// would leave height or rotation never adjusting.
	/// </summary>
	public float		m_HeightDamping;								// How fast camera adjusts to changes in height (more means faster)
	public float		m_RotationDamping;								// How fast camera adjusts to rotation of the follower (more means faster)
	/// <summary>
	/// The offset moves the point the camera aims at away from the player's own position, so the
	/// player sits off the vertical center of the screen.
	/// </summary>
	public float		m_HeightOffsetInRidingMode;						// How much player is offset from camera's vertical center in riding mode
	public float		m_HeightOffsetInTrickingMode;					// How much player is offset from camera's vertical center in tricking mode
	public float		m_HeightOffsetInBoostMode;						// How much player is offset from camera's vertical center in boost mode
	public float		m_HeightOffsetInGrindMode;						// How much player is offset from camera's vertical center in grind mode
	/// <summary>
	/// m_FovSpeed is a float rate, while m_FovTransitionSpeed below is an int on a 0 (instant) to
	/// 1000 (slow) scale. Keep the two units apart.
	/// </summary>
	public float		m_FovSpeed;										// How fast the field of view will change
	public float		m_TransitionSpeed;								// How fast camera moves to the desired position

	/// <summary>
	/// Falling and landing each have their own duration and shake limit, so each effect can be
	/// tuned separately.
	/// </summary>
	public float		m_ShakeDuration;								// How long does the effect last when the player is falling from high speed slide.
	public float		m_ShakeDurationLanding;							// How long does the effect last when hitting the ground from a jump.
	public float		m_ShakeLimitGrind;								// Max amount of shaking when sliding on a grindable object or after landing with grind.
	public float		m_ShakeLimitFalling;							// Max amount of shaking when falling.
	public float		m_ShakeLimitLanding;							// Max amount of shaking when landing on the ground after a jump.
	
	/// <summary>
	/// m_MaxXOffset caps the sideways shift applied while turning. m_XOffsetSpeed only sets how
	/// quickly that cap is approached.
	/// </summary>
	public float		m_MaxXOffset;									// Maximum amount of the offset on the X axis. (When turning)
	public float		m_XOffsetSpeed;									// How fast the X offset is applied.

	/// <summary>
	/// FOV values are whole degrees held as ints, so any fractional field of view is lost.
	/// </summary>
	public int			m_FovTransitionSpeed;							// How fast the field is applied ( 0 instantaneous, 1000 slow)
	public int			m_FovInGrindMode;								// What is the FOV value when grinding?
	public int			m_FovInBoostMode;								// What is the FOV value when in boost?
	public int			m_FovInRidingMode;								// What is the FOV value when in riding (no boost) mode?
	public int			m_FovInTrickingMode;							// What is the FOV value when tricking?

	/// <summary>
	/// The intro positions are visited by index through m_CurrentIntroFrame. An empty array leaves
	/// no intro position to use.
	/// </summary>
	public float		m_IntroTransitionTimer;							// How long will the transition from the intro position to the riding position be.
	public Transform[]	m_IntroPosition;								// Array of all the intro position of the camera.

	// Private reference
	private bool				m_GameIsPaused;							// Boolean to know if the camera can move.
	/// <summary>
	/// When this is set, every snowboarder is frozen under the score screen.
	/// </summary>
	private bool				isLevelIsOver;							// When the Score screen is there and the player Snowboarder (all the snowboarders) is frozen.
	private SnowboarderAI 		SnowboarderAIController;				// Controller reference.

	/// <summary>
	/// This mirrors the FOV as an int, so it only ever holds whole degrees.
	/// </summary>
	private int			m_current_fov;							// What is the FOV value of the camera at the moment.
	private int			m_CurrentIntroFrame;					// Index of the current intro frame.
	private float		m_ShakeTargetValue;						// Max amount of the shaking for the camera once the Snowboarder starts the slide or falls.
	private float		m_ShakeValueX;							// Influence of the effect on the X axis.
	private float		m_ShakeValueY;							// Influence of the effect on the Y axis.
	private float		m_ShakeTimer;							// Duration of the effect.

	/// <summary>
	/// These three values hold the settings of whichever mode the player is currently in: tricking,
	/// riding or grinding.
	/// </summary>
	private float		m_current_distance;						// Distance to the player the camera needs depending the player mode (tricking, riding or grinding).
	private float		m_current_height;						// Height from the player the camera needs depending the player mode (tricking, riding or grinding).
	private float		m_current_offset;						// Vertical offset from the player the camera needs so the player could appears centered depending the player mode (tricking, riding or grinding).
	private float		m_IntroTimer;							// Timer that automatically switches the camera to the riding position.
	private float		m_XOffsetValue;							// Current offset of the camera after turning to sides.

	/// <summary>
	/// Public entry points that other components call: restarting the camera, starting the landing
	/// shake, and pausing or resuming.
	/// </summary>
	public void CameraRestart()
	{
		m_GameIsPaused = false;
		isLevelIsOver = false;
		m_CurrentIntroFrame = 0;
		m_IntroTimer = 0.0f;
		m_ShakeTimer = 0.0f;
		m_ShakeTargetValue = 0.0f;
		m_ShakeValueX = 0.0f;
		m_ShakeValueY = 0.0f;
		m_XOffsetValue = 0.0f;

		// Back to the riding mode's values.
		m_current_distance = m_DistanceInRidingMode;
		m_current_height = m_HeightInRidingMode;
		m_current_offset = m_HeightOffsetInRidingMode;
		m_current_fov = m_FovInRidingMode;
		camera.fieldOfView = m_current_fov;
	}

	public void Awake () 
	{
		SnowboarderAIController = m_ModelTarget.GetComponent<SnowboarderAI>();
	}

	// Use this for initialization
	public void Start () 
	{
		CameraRestart();
	}
		
	public void StartLandingEffect()
	{
		m_ShakeTimer = m_ShakeDurationLanding;
		m_ShakeTargetValue = m_ShakeLimitLanding;
	}
	
	/// <summary>
	/// Runs in LateUpdate, after all Update calls, so the camera follows the target's final
	/// position for the frame.
	/// </summary>
	void LateUpdate () 
	{	
		if (m_GameIsPaused || isLevelIsOver)
			return;

		// Intro: from one intro position to the next, then the player may ride.
		if (m_CurrentIntroFrame < m_IntroPosition.Length)
		{
			m_IntroTimer += Time.deltaTime;
			Transform from = m_IntroPosition[m_CurrentIntroFrame];
			Transform to = m_IntroPosition[Mathf.Min(m_CurrentIntroFrame + 1, m_IntroPosition.Length - 1)];
			transform.position = Vector3.Lerp(from.position, to.position, m_IntroTimer / m_IntroTransitionTimer);
			transform.rotation = Quaternion.Slerp(from.rotation, to.rotation, m_IntroTimer / m_IntroTransitionTimer);
			if (m_IntroTimer >= m_IntroTransitionTimer)
			{
				m_IntroTimer = 0.0f;
				m_CurrentIntroFrame++;
				if (m_CurrentIntroFrame == m_IntroPosition.Length)
					SnowboarderAIController.Message_IntroIsOver();
			}
			return;
		}

		UpdateShake();
		MoveCamera();
	}

	private void UpdateShake()
	{
		// Falling or hitting something: the player can't move, shake once.
		if (!SnowboarderAIController.ItCanMove && m_ShakeTargetValue == 0.0f)
		{
			m_ShakeTimer = m_ShakeDuration;
			m_ShakeTargetValue = m_ShakeLimitFalling;
		}

		if (m_ShakeTimer > 0.0f)
		{
			m_ShakeTimer -= Time.deltaTime;
			m_ShakeValueX = Mathf.Sin(m_ShakeTimer * 70.0f) * m_ShakeTargetValue;
			m_ShakeValueY = Mathf.Cos(m_ShakeTimer * 50.0f) * m_ShakeTargetValue;
		}
		else
		{
			m_ShakeValueX = 0.0f;
			m_ShakeValueY = 0.0f;
			if (SnowboarderAIController.ItCanMove)
				m_ShakeTargetValue = 0.0f;
		}
	}
	
	private void MoveCamera()
	{
		// The mode's distance, height, offset and FOV: boost, tricking (in the air), grinding (moving on a rail without turning) or riding.
		float distance = m_DistanceInRidingMode, height = m_HeightInRidingMode, offset = m_HeightOffsetInRidingMode;
		int fov = m_FovInRidingMode;
		if (SnowboarderAIController.IsInBoostMode)
		{
			distance = m_DistanceInBoostMode; height = m_HeightInBoostMode; offset = m_HeightOffsetInBoostMode; fov = m_FovInBoostMode;
		}
		else if (SnowboarderAIController.IsJumping || SnowboarderAIController.IsTricking)
		{
			distance = m_DistanceInTrickingMode; height = m_HeightInTrickingMode; offset = m_HeightOffsetInTrickingMode; fov = m_FovInTrickingMode;
		}
		else if (SnowboarderAIController.ItCanMove && !SnowboarderAIController.ItCanTurn)
		{
			distance = m_DistanceInGrindMode; height = m_HeightInGrindMode; offset = m_HeightOffsetInGrindMode; fov = m_FovInGrindMode;
		}

		m_current_distance = Mathf.Lerp(m_current_distance, distance, m_TransitionSpeed * Time.deltaTime);
		m_current_height = Mathf.Lerp(m_current_height, height, m_TransitionSpeed * Time.deltaTime);
		m_current_offset = Mathf.Lerp(m_current_offset, offset, m_TransitionSpeed * Time.deltaTime);
		m_current_fov = (int)Mathf.MoveTowards(m_current_fov, fov, Mathf.Ceil(m_FovSpeed * Time.deltaTime));
		camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, m_current_fov, 1.0f - m_FovTransitionSpeed / 1000.0f);

		// Behind the player, following his rotation and height with damping, shifted aside while he turns.
		Vector3 target = m_ModelTarget.position;
		float angle = Mathf.LerpAngle(transform.eulerAngles.y, m_ModelTarget.eulerAngles.y, m_RotationDamping * Time.deltaTime);
		float camera_height = Mathf.Lerp(transform.position.y, target.y + m_current_height, m_HeightDamping * Time.deltaTime);
		float turn = Mathf.Clamp(Mathf.DeltaAngle(angle, m_ModelTarget.eulerAngles.y), -m_MaxXOffset, m_MaxXOffset);
		m_XOffsetValue = Mathf.MoveTowards(m_XOffsetValue, turn, m_XOffsetSpeed * Time.deltaTime);

		// The sideways shift moves the camera and the point it aims at together, so it keeps its angle.
		Quaternion rotation = Quaternion.Euler(0.0f, angle, 0.0f);
		Vector3 side = rotation * Vector3.right * m_XOffsetValue;
		Vector3 position = target - rotation * Vector3.forward * m_current_distance + side;
		position.y = camera_height;
		transform.position = position;
		transform.LookAt(target + side + Vector3.up * m_current_offset);

		// The shake moves the camera without turning it.
		transform.position += rotation * new Vector3(m_ShakeValueX, m_ShakeValueY, 0.0f);
	}

	private void LevelIsOver()
	{
		isLevelIsOver = true;
	}

	public void Enter_Pause()
	{
		m_GameIsPaused = true;
	}

	public void Exit_Pause()
	{
		m_GameIsPaused = false;
	}
}
