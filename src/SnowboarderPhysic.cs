using UnityEngine;

[AddComponentMenu("Snowboarder/Player/Physic")]

public class SnowboarderPhysic : MonoBehaviour {	

	/// <summary>
	/// The 2D menus were sized for one reference phone resolution.
	/// </summary>
	public bool _DebugOnDevice = false;								// BEWARE: All 2ds menus were sizes by my iPhone 4 resolution....
	public bool m_EnableAutoJump = true;							// Enable Jump when hitting something in the air.

	public LayerMask	groundLayers;								// and the layers you want it to collide with
	
	/// <summary>
	/// This gravity applies to collisions when not snowboarding, such as after falling.
	/// </summary>
	public float		gravity				= 40.0f;				// Defaut gravity for collision when not snowboard.
	public float		m_RotationMultiplicator; 
	public float		maxSidewaysSpeed 	= 10.0f;				// Sideway max inertia when in the air.
	public float		maxVelocityChange	= 1.0f;
	public float		maxVelocityChangeInRampBoost;
	public float		m_CornerCutRotationSpeed;

	public float		m_FallingSpeed;								// Speed when falling.
	public float		m_JumpHeightAfterGrinding;					// How high Snaoun jump of the snowbard when he jumps off when fallowing the spline.
	public float		m_AutoJumpHeight;							// Height of the automatic jump created when colliding with ObjectA.

	public float		m_GrindMaximumSpeed	;						// Criter for end of grind phase.
	public float		m_GrindMinimumRandomAnglePosition;			// Prevent key for game play (Prevent identic repetition).
	public float		m_GrindMaximumRandomAnglePosition;			// Prevent key for game play (Prevent identic repetition).
	public float		m_GrindMinimumRandomSpeed;					// Prevent key for game play (Prevent identic repetition).
	public float		m_GrindMaximumRandomSpeed;					// Prevent key for game play (Prevent identic repetition).
	public float		m_GrindAngleSpeedCompensation;				// Adjustment of the replay mecahnism (ghost).

	public float		m_SpeedBoostValueAfterGrinding = 50.0f;		// Score FX done when super jump.
	public float		m_ScoreTempGrindingStartTime;				// Same here score FX ....
	public float		m_BorderSlidingRotationSpeed;				// When sliding on terrains limits.
	/// <summary>
	/// 1.0 applies the rotation instantly, and larger values smooth it more slowly, up to 10.0.
	/// </summary>
	public float		m_AcceleratorFilteringValue = 1.0f;			// Attackability of the rotation, "1.0" is instant, "10.0" is insanly slow (used to be 20.0).
	
	
	public float		m_GroundDetectionDistance = 2.0f;			// We are driving on the ground as definied.
	
	public float		m_TremplinMaximumSpeed;						// Because of animation that is triggered by speed...
	public float		m_TremplinBoostMaximumSpeed;

	public float		m_SlalomMaximumSpeed;						// Again speed animation transition.
	public float		m_SlalomBoostMaximumSpeed;

	// Private members
	private bool m_bItIsInGrindingPreparation;							// To know if we are in preparation  mode...
	private bool m_bItIsInGindingMode;									// Follows hte spline in grinding mode.
	private bool m_bForcedRotationModeHorizontal;						// Forced rotation (When colling with something)
	private bool m_Grounded 	= false;								// We are on the ground ...
	private bool m_jumping;												// Jump is required.
	private bool m_ItMustSwitchFeetMode;								// When switching tewwn regular an goofy the model needs to be switch aswell.
	private bool m_CurrentGameModeAllowJump;							// All game mode doesn't allows/need jumps (slalom for exemple).
	private bool m_bItSlideToLeft=false;								// Slipring of both board layer on ski raies.
	
	
	private float m_GrindDistance;										// Debug purpose only (grind amount of travel).
	/// <summary>
	/// Input below the dead zone is ignored. The play zone sets the range of input that is acted
	/// on.
	/// </summary>
	private float m_DeadZoneValue	= 0.2f;
	private float m_PlayZoneValue	= 0.3f;
	
	private float	m_CurrentFaceAngle;									// The current rotation face using accelerometer.
	private float	m_CurrentGroundDistance;

	private float	m_CurrentGrindAngle;									// We're on a curve part of the public grid Edit...
	private float	m_CurrentGrindPercent;									// Percent of the grind edit....
	private float	m_GrindAngleSpeed;

	private int											m_SpinCount;
	private int											m_GrindCurrentSplinePoint;

	float		m_RotationPercentValue;										// How my rotation interpolation?


	private SnowboarderAI 									SnowboarderAIController;

	
	//***************************//
	public float			m_FlipToleranceAngle = 45.0f;
	public float			m_SpinToleranceAngle = 45.0f;
	public float			m_FlipAngleToFall = 10.0f;
	public float			m_SpinAngleToFall = 10.0f;
	//***************************//

	private float			m_CurrentRotationBuffer = 0;						// Debug purpose only.

	private float				maxRotationSpeed;								// Phsic one.
	private float				maxForwardSpeed;								// Physic one.
	private float				m_BoostModeSpeed;								// Physic one.
	private float				m_BoostRotationPercent;							// Physic one.

	private float				jumpRotationSpeed;								// Physic one.
	private float				jumpRotationSpeedForFlip;						// Physic one.
	private float				m_JumpHeightViaButton;							// Physic one.|

	private float				m_RideToGrindInitialSpeed;

	private float				m_JumpHeight;									// Physic one.

	private float				m_GrindOldMovementX;

	private float 				m_GrindForceFactor;								// Physic one.

	private SPIN	m_CurrentSpinDirection;

	private Vector3		m_desiredMovementDirection;								// Where the board goes (its facing while on the ground).
	private Vector3		m_desiredFacingDirection;								// Where the board faces.
	private Vector3[]	m_GrindSplinePointTable;								// The rail's spline points (grinding).

	/// <summary>
	/// These are write-only setters used by other components to push state in.
	/// </summary>
	public bool ItIsInGindingMode{
		set{
		}
	}
	public bool  ItForcesRotation{
		get
		{
			return m_bForcedRotationModeHorizontal;
		}
	}
	
	public bool ItIsGrounded{
		set{
			m_Grounded = value;
		}
	}
	
	public Vector3	desiredMovementDirection{
		set{
			m_desiredMovementDirection = value;
		}
	}

	public Vector3[]	GrindSplinePointTable{
		set{
			m_GrindSplinePointTable = value;
		}
	}

	public Vector3	desiredFacingDirection{
		set{
		}
	}
	
	public float CurrentGroundDistance{
		set{
		}
	}

	public float CurrentFaceAngle{
		set{
			m_CurrentFaceAngle = value;
		}
	}

	private void ComputeUpVector()
	{
		// Tilts the board onto the ground under it.
		RaycastHit hit;
		if (m_Grounded && Physics.Raycast(transform.position, -Vector3.up, out hit, m_GroundDetectionDistance, groundLayers))
			transform.rotation = Quaternion.FromToRotation(transform.up, hit.normal) * transform.rotation;
	}

	private void UpdateFacingDirection()
	{
		m_desiredFacingDirection = Quaternion.Euler(0.0f, m_CurrentFaceAngle, 0.0f) * Vector3.forward;
		transform.rotation = Quaternion.LookRotation(m_desiredFacingDirection);

		// On the ground the board goes where it faces, in the air it keeps its course.
		if (m_Grounded)
			m_desiredMovementDirection = m_desiredFacingDirection;
	}

	public void ForceCollisionVelocity()
	{
		// Thrown back: the AI gives the repulsion as the desired movement.
		m_bForcedRotationModeHorizontal = false;
		rigidbody.velocity = m_desiredMovementDirection;
	}

	public void ForceRidingVelocity()
	{
		// The board goes where it faces again, at the same speed.
		Vector3 velocity = rigidbody.velocity;
		float speed = new Vector3(velocity.x, 0.0f, velocity.z).magnitude;
		m_desiredMovementDirection = m_desiredFacingDirection;
		rigidbody.velocity = m_desiredFacingDirection * speed + Vector3.up * velocity.y;
	}
	
	private void UpdateVelocity()
	{
		// Speeds up toward the maximum speed where the board goes, or brakes to a stop when it can't move.
		Vector3 velocity = rigidbody.velocity;
		Vector3 targetVelocity = SnowboarderAIController.ItCanMove ? m_desiredMovementDirection * (SnowboarderAIController.IsInBoostMode ? m_BoostModeSpeed : maxForwardSpeed) : Vector3.zero;
		float change = SnowboarderAIController.IsInRampBoostMode ? maxVelocityChangeInRampBoost : maxVelocityChange;
		Vector3 velocityChange = targetVelocity - velocity;
		velocityChange.x = Mathf.Clamp(velocityChange.x, -change, change);
		velocityChange.z = Mathf.Clamp(velocityChange.z, -change, change);
		velocityChange.y = 0.0f;
		rigidbody.velocity = velocity + velocityChange;
	}


	public void ForceHorizontalRotation(float _angle)
	{
		// The angle left to turn (corner cut).
		m_CurrentRotationBuffer = _angle;
	}
		
	public void UpdateForcedHorizontalRotations()
	{
		// Board and course turn together.
		float angle = Mathf.Clamp(m_CurrentRotationBuffer, -m_CornerCutRotationSpeed * Time.deltaTime, m_CornerCutRotationSpeed * Time.deltaTime);
		m_CurrentRotationBuffer -= angle;
		m_CurrentFaceAngle += angle;
		rigidbody.velocity = Quaternion.Euler(0.0f, angle, 0.0f) * rigidbody.velocity;
	}

	public void StartSpin( SPIN _direction )
	{
		m_CurrentSpinDirection = _direction;
		m_SpinCount = 0;
		m_CurrentRotationBuffer = 0.0f;
	}

	public void UpdateSpin( Transform _player_model )
	{
		// A spin is the board's turn in the air (as UpdateControls turns it), a flip turns the model over once.
		bool flip = m_CurrentSpinDirection >= SPIN.FRONT;
		float step = flip ? 360.0f : 180.0f;
		float angle = flip ? Mathf.Min(jumpRotationSpeedForFlip * Time.deltaTime, step - m_CurrentRotationBuffer) : 0.0f;
		if (flip)
			_player_model.Rotate(m_CurrentSpinDirection == SPIN.FRONT ? angle : -angle, 0.0f, 0.0f);
		else if (SnowboarderAIController.ItCanTurn && !m_Grounded)
			angle = m_RotationPercentValue * jumpRotationSpeed * Time.deltaTime * (m_CurrentSpinDirection == SPIN.LEFT ? -1.0f : 1.0f);
		m_CurrentRotationBuffer += angle;

		// A step (half turn, or the flip) counts within the tolerance angle.
		if (m_CurrentRotationBuffer < step * (m_SpinCount + 1) - (flip ? m_FlipToleranceAngle : m_SpinToleranceAngle))
			return;
		m_SpinCount++;
		if (!flip)
			SnowboarderAIController.ValidateSpinStep();
		else if (m_CurrentSpinDirection == SPIN.FRONT)
			SnowboarderAIController.ValidateFrontFlip();
		else
			SnowboarderAIController.ValidateBackFlip();
	}
	
	public void StopSpin( Transform _player_model )
	{
		if (m_CurrentSpinDirection >= SPIN.FRONT)
			_player_model.Rotate(m_CurrentSpinDirection == SPIN.FRONT ? -m_CurrentRotationBuffer : m_CurrentRotationBuffer, 0.0f, 0.0f);
		StartSpin(SPIN.NONE);
	}

	public void ApplyHalfSpinRotation()
	{
		// The board faces its course again; the AI switches the feet.
		m_CurrentFaceAngle += 180.0f;
		UpdateFacingDirection();
	}
	
//**************************************************************//
//				CALLBACKS							           //
//**************************************************************//
	void OnCollisionEnter(Collision collisionInfo)
	{
		// An obstacle hit head-on stops the rider, from the side it only bumps him.
		if (collisionInfo.gameObject.tag == "Obstacle" && SnowboarderAIController.ItCanMove)
		{
			if (Vector3.Dot(collisionInfo.contacts[0].normal, transform.forward) < -0.7f)
				SnowboarderAIController.SendMessage("Enter_Collision");
			else
				SnowboarderAIController.Enter_MiniCollision();
		}
		OnCollisionStay(collisionInfo);
	}

	void OnCollisionStay( Collision collisionInfo )
	{
		// Sliding along the terrain's limits.
		if (collisionInfo.gameObject.tag == "Border")
		{
			m_bForcedRotationModeHorizontal = true;
			m_bItSlideToLeft = Vector3.Dot(collisionInfo.contacts[0].normal, transform.right) < 0.0f;
		}
	}

	void OnCollisionExit( Collision collisionInfo )
	{
		if (collisionInfo.gameObject.tag == "Border")
			m_bForcedRotationModeHorizontal = false;
	}

	private void UpdateBorderSlide()
	{
		// The terrain's limit turns the board away from it.
		if (m_bForcedRotationModeHorizontal)
			m_CurrentFaceAngle += (m_bItSlideToLeft ? -1.0f : 1.0f) * m_BorderSlidingRotationSpeed * Time.deltaTime;
	}

	//***************************************************************//
	public void StartJump( Vector3 _velocity , JUMP_MODE _mode )
	{
		// The jump's height depends on what started it.
		float height = m_JumpHeight;
		if (_mode == JUMP_MODE.VIA_BUTTON)
			height = m_JumpHeightViaButton;
		else if (_mode == JUMP_MODE.AFTER_GRIND || _mode == JUMP_MODE.DURING_GRIND)
			height = m_JumpHeightAfterGrinding;

		_velocity.y = Mathf.Sqrt(2.0f * height * gravity);
		rigidbody.velocity = _velocity;
		m_Grounded = false;
	}

	public void StartMoveToFirstGrindPoint()
	{
		// To the rail's nearest point, along it, at his speed.
		Vector3 velocity = rigidbody.velocity;
		velocity.y = 0.0f;
		m_RideToGrindInitialSpeed = Mathf.Min(velocity.magnitude, m_GrindMaximumSpeed);
		Vector3 axis = m_GrindSplinePointTable[1] - m_GrindSplinePointTable[0];
		m_GrindCurrentSplinePoint = 0;
		m_CurrentGrindPercent = Mathf.Clamp01(Vector3.Dot(transform.position - m_GrindSplinePointTable[0], axis) / axis.sqrMagnitude);
		m_CurrentFaceAngle = Quaternion.LookRotation(axis).eulerAngles.y;
		m_Grounded = false;
		m_bItIsInGrindingPreparation = true;
		rigidbody.isKinematic = true;
	}

	public void StartGrindingMode()
	{
		// A random lean and drift.
		float side = Random.value < 0.5f ? -1.0f : 1.0f;
		m_CurrentGrindAngle = side * Random.Range(m_GrindMinimumRandomAnglePosition, m_GrindMaximumRandomAnglePosition);
		m_GrindAngleSpeed = side * Random.Range(m_GrindMinimumRandomSpeed, m_GrindMaximumRandomSpeed);
		m_bItIsInGrindingPreparation = false;
		m_bItIsInGindingMode = true;
	}

	public void UpdateGrindingMode()
	{
		// Along the rail's points; past the last one he jumps off.
		float step = m_RideToGrindInitialSpeed * Time.deltaTime;
		Vector3 from = m_GrindSplinePointTable[m_GrindCurrentSplinePoint], to = m_GrindSplinePointTable[m_GrindCurrentSplinePoint + 1];
		m_CurrentGrindPercent += step / Vector3.Distance(from, to);
		Vector3 target = Vector3.Lerp(from, to, m_CurrentGrindPercent) + Vector3.up * GetComponent<BoxCollider>().size.y * 0.5f;
		if (m_CurrentGrindPercent >= 1.0f)
		{
			m_CurrentGrindPercent = 0.0f;
			if (++m_GrindCurrentSplinePoint == m_GrindSplinePointTable.Length - 1)
			{
				SnowboarderAIController.End_Grinding(JUMP_MODE.AFTER_GRIND);
				return;
			}
		}

		if (m_bItIsInGrindingPreparation)
		{
			transform.position = Vector3.MoveTowards(transform.position, target, 2.0f * step);
			if (transform.position == target)
				SnowboarderAIController.Enter_Grinding();
			return;
		}
		transform.position = target;
		rigidbody.velocity = (to - from).normalized * m_RideToGrindInitialSpeed;

		// The lean drifts, the tilt leans him; too far and he falls off.
		m_CurrentGrindAngle += (m_GrindAngleSpeed + m_RotationPercentValue * maxRotationSpeed * m_GrindForceFactor) * Time.deltaTime;
		SnowboarderAIController.HudGrindPointImage.pixelInset = new Rect(Screen.width * 0.5f + m_CurrentGrindAngle * 2.0f - 8.0f, 60.0f, 16.0f, 16.0f);
		if (Mathf.Abs(m_CurrentGrindAngle) > SnowboarderAIController.GrindMaximumAngle)
			SnowboarderAIController.Enter_GrindingFalling(m_CurrentGrindAngle < 0.0f);
	}

	public void StopGrindingToFalling( Vector3 velocity )
	{
		m_bItIsInGindingMode = false;
		rigidbody.isKinematic = false;
		rigidbody.velocity = velocity;
	}

	public void StopGrindingToJump( JUMP_MODE _mode )
	{
		m_bItIsInGindingMode = false;
		m_bItIsInGrindingPreparation = false;
		rigidbody.isKinematic = false;
		StartJump(m_desiredFacingDirection * m_RideToGrindInitialSpeed, _mode);
	}

	public static float AccelerometerInput()		// The tilt, as the options want it (0.5 of sensitivity keeps it as it is).
	{
		return Input.acceleration.x * PlayerPrefs.GetInt("Accelerometer", 1) * PlayerPrefs.GetFloat("Sensitivity", 0.5f) * 2.0f;
	}

	private void UpdateControls()
	{	
		// Accelerometer, or the arrow keys.
		float input = AccelerometerInput();
		if (Input.GetKey(KeyCode.LeftArrow))
			input = -1.0f;
		if (Input.GetKey(KeyCode.RightArrow))
			input = 1.0f;

		// Nothing in the dead zone, then the play zone gives the full rotation.
		float percent = Mathf.Clamp01((Mathf.Abs(input) - m_DeadZoneValue) / m_PlayZoneValue) * Mathf.Sign(input);
		m_RotationPercentValue = Mathf.Lerp(m_RotationPercentValue, percent, 1.0f / m_AcceleratorFilteringValue);

		if (SnowboarderAIController.ItCanTurn && !m_bForcedRotationModeHorizontal)
			m_CurrentFaceAngle += m_RotationPercentValue * (m_Grounded ? maxRotationSpeed : jumpRotationSpeed) * (SnowboarderAIController.IsInBoostMode ? m_BoostRotationPercent : 1.0f) * Time.deltaTime;

		// Space, or a touch, to jump.
		m_jumping = Input.GetKeyDown(KeyCode.Space) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began);
		if (m_jumping && SnowboarderAIController.ItCanJump)
			SnowboarderAIController.Enter_JumpPreparation(JUMP_MODE.VIA_BUTTON);
	}

	/// <summary>
	/// Copies the per-rider values from SnowboarderSpecificParameters into the private physics
	/// fields at start.
	/// </summary>
	public void Initialize( SnowboarderSpecificParameters _specific_parameters )		// It comes from player's specific parameters at start.This allows to make mode speed mode etc of the snowboarder.
	{
		maxRotationSpeed			= _specific_parameters.m_maxRotationSpeed;
		maxForwardSpeed				= _specific_parameters.m_maxForwardSpeed;
		m_BoostModeSpeed			= _specific_parameters.m_BoostModeSpeed;
		m_BoostRotationPercent		= _specific_parameters.m_BoostRotationPercent;
		jumpRotationSpeed			= _specific_parameters.m_jumpRotationSpeed;
		jumpRotationSpeedForFlip	= _specific_parameters.m_jumpRotationSpeedForFlip;
		m_JumpHeight				= _specific_parameters.m_jumpHeight;
		m_JumpHeightViaButton		= _specific_parameters.m_JumpHeightViaButton;
		m_GrindForceFactor			= _specific_parameters.m_GrindForceFactor;
	}

	public void ForceZeroVelocity()
	{
		rigidbody.velocity = Vector3.zero;
	}

	public void Restart()
	{
		m_bItIsInGrindingPreparation = false;
		m_bItIsInGindingMode = false;
		m_bForcedRotationModeHorizontal = false;
		m_Grounded = false;
		m_jumping = false;
		m_RotationPercentValue = 0.0f;
		m_CurrentFaceAngle = transform.eulerAngles.y;
		ForceZeroVelocity();
	}
	
	public void Awake()
	{
		SnowboarderAIController = GetComponent<SnowboarderAI>();
	}
	
	public void Start()
	{
		Initialize(GetComponent<SnowboarderSpecificParameters>());
	}
	
	public void Update() 
	{
		UpdateControls();
		UpdateBorderSlide();
		UpdateFacingDirection();
		ComputeUpVector();
	}

	/// <summary>
	/// Physics forces belong in FixedUpdate, which runs at a fixed timestep separate from the frame
	/// rate.
	/// </summary>
	public void FixedUpdate() 
	{
		if (rigidbody.isKinematic)
			return;

		if (m_Grounded)
			UpdateVelocity();

		// Our own gravity, the rigidbody's is off.
		rigidbody.velocity += Vector3.down * gravity * Time.deltaTime;
	}
}
