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

			// This getter always returns true, whatever the state.
			return true;
		}
	}
	
	public bool ItIsGrounded{
		set{
		}
	}
	
	public Vector3	desiredMovementDirection{
		set{
		}
	}

	public Vector3[]	GrindSplinePointTable{
		set{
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
		}
	}

	private void ComputeUpVector()
	{
	}

	private void UpdateFacingDirection()
	{
	}

	public void ForceCollisionVelocity()
	{
	}

	public void ForceRidingVelocity()
	{

	}
	
	private void UpdateVelocity()
	{
	}


	public void ForceHorizontalRotation(float _angle)
	{
	}
		
	public void UpdateForcedHorizontalRotations()
	{
	}

	public void StartSpin( SPIN _direction )
	{
	}

	public void UpdateSpin( Transform _player_model )
	{
	}
	
	public void StopSpin( Transform _player_model )
	{
	}

	public void ApplyHalfSpinRotation()
	{
	}
	
//**************************************************************//
//				CALLBACKS							           //
//**************************************************************//
	void OnCollisionEnter(Collision collisionInfo)
	{
	}

	void OnCollisionStay( Collision collisionInfo )
	{
	}

	void OnCollisionExit( Collision collisionInfo )
	{
	}

	private void UpdateBorderSlide()
	{
	}

	//***************************************************************//
	public void StartJump( Vector3 _velocity , JUMP_MODE _mode )
	{
	}

	public void StartMoveToFirstGrindPoint()
	{
	}

	public void StartGrindingMode()
	{
	}

	public void UpdateGrindingMode()
	{
	}

	public void StopGrindingToFalling( Vector3 velocity )
	{
	}

	public void StopGrindingToJump( JUMP_MODE _mode )
	{
	}

	private void UpdateControls()
	{	
	}

	/// <summary>
	/// Copies the per-rider values from SnowboarderSpecificParameters into the private physics
	/// fields at start.
	/// </summary>
	public void Initialize( SnowboarderSpecificParameters _specific_parameters )		// It comes from player's specific parameters at start.This allows to make mode speed mode etc of the snowboarder.
	{
	}

	public void ForceZeroVelocity()
	{
	}

	public void Restart()
	{
	}
	
	public void Awake()
	{
	}
	
	public void Start()
	{
	}
	
	public void Update() 
	{
	}

	/// <summary>
	/// Physics forces belong in FixedUpdate, which runs at a fixed timestep separate from the frame
	/// rate.
	/// </summary>
	public void FixedUpdate() 
	{
	}
}
