using System;
using System.Runtime.InteropServices;
using UnityEngine;

/// <summary>
/// Each STATE has an Enter_ method that runs once on entry and an Update_ method that runs every
/// frame, with names that match the state (JUMP_TO_GRINDING uses Enter_JumpToGrindingGrinding).
/// Adding a state means adding both methods.
/// </summary>
public class SnowboarderAI : MonoBehaviour
{
    /// <summary>
    /// Cet enum indique les différents state dans lesquels le joueur peut se trouver
    /// </summary>
	public enum STATE
    {
		/// <summary>
		/// Values are numbered from 0 in the order declared: LEVEL_INTRO is 0, RIDE is 2, GRINDING
		/// is 10 and MINI_COLLISION is 15. Inserting a value in the middle renumbers every value
		/// after it. That matters wherever a state is stored or compared as an int.
		/// </summary>
		LEVEL_INTRO,
		LEVEL_ENDING,
        RIDE,
        CORNER_CUT,
        JUMP_PREPARATION,
        JUMP,
        LANDING,
        FALLING,
        TRICKING,
        JUMP_TO_GRINDING,
        GRINDING,
        GRINDING_FALLING,
        BOOST_MODE,
        COLLISION,
		RESPAWN,
		/// <summary>
		/// Adding new states after this one keeps the existing numbers unchanged.
		/// </summary>
		MINI_COLLISION
    };
	
	/// <summary>
	/// This type has the same name as STATE.CORNER_CUT. Inside the class, write STATE.CORNER_CUT
	/// for the state so it is not read as this enum.
	/// </summary>
	public enum CORNER_CUT
	{
		/// <summary>
		/// NONE is 0, so a CORNER_CUT field that was never assigned, such as m_CornerCutDirection,
		/// reads as NONE.
		/// </summary>
		NONE,
		LEFT,
		RIGHT
	};
	
	public enum LEVEL_LIMIT
	{
		/// <summary>
		/// UNLOCK is 0, so m_DirectionLimit starts out unlocked until something sets it.
		/// </summary>
		UNLOCK,
		LOCK_LEFT,
		LOCK_RIGHT
	};
	
	// Player's informations controlling feet animations and tricks
	public struct FEET_MANAGER_INFORMATIONS
	{
		/// <summary>
		/// This is a struct, so assigning one FEET_MANAGER_INFORMATIONS to another copies both
		/// fields. Changing the copy does not change the original. A new value has ItIsInFlipMode
		/// false and FeetMode set to the zero value of FEET_MODE.
		/// </summary>
		public bool ItIsInFlipMode;
		
		public FEET_MODE FeetMode;
	};
	
	/// <summary>
	/// This field is public, so the value saved in the scene decides it. It starts false.
	/// </summary>
	public bool _DebugOnDevice;
	
	/// <summary>
	/// Cette propriété vaut sa valeur si le joueur se trouve dans le mode d'action Boost. Une fois
	/// le mode mis à jour, la seule façon de le modifier est en utilisant la méthode Enter_BoostMode().
	/// </summary>
	public bool IsInBoostMode
	{ 
		get { return m_bItIsInBoostMode; }
		// The setter ignores the value it is given. Changing boost mode means writing
		// m_bItIsInBoostMode directly. The same holds for every property below that has the empty
		// protected setter.
		protected set {;}
    }
	
    /// <summary>
    /// Cette propriété vaut sa valeur si le joueur peut sauter. Cette propriété est mise à true seulement lorsqu'il glisse.
    /// </summary>
    public bool ItCanJump
    { 
		get { return m_bItCanJump; }
		// Reads m_bItCanJump. An assignment through this property has no effect.
		protected set {;}
    }

    /// <summary>
    /// Cette propriété permet d'activer ou non la possibilité du joueur de bouger dans la scène. Certains states
    /// doivent anihiler la possibilité qu'a l'utilisateur d'effectuer certains mouvement et/ou actions.
    /// </summary>
    public bool ItCanMove
    { 
		get { return m_bItCanMove; }
		protected set {;}
    }
	
	/// <summary>
    /// Activer/Désactive le fait qu'il peut tourner
    /// </summary>
    public bool ItCanTurn
    { 
		get { return m_bItCanTurn; }
		protected set {;}
    }

    /// <summary>
    /// Cette propriété vaut sa valeur lorsque le joueur est en saut, mais n'a pas contaté le sol.
    /// </summary>
    public bool IsJumping
    { 
		get { return m_bIsJumping; }
		protected set {;}
    }
	
	/// <summary>
	/// This is the public way to change jump ability from outside, because the ItCanJump setter
	/// does nothing.
	/// </summary>
	public void SetPlayerJumpEnable( bool _value )
	{
	}
	
	
	/// <summary>
    /// Cette propriété vaut sa valeur lorsque le joueur est en trick.
    /// </summary>
    public bool IsTricking
    { 
		get { return m_bIsTricking; }
		protected set {;}
    }

    /// <summary>
    /// Cette propriété permet de savoir si le joueur se trouve actuellement dans un tremplin avec le mode boost.
    /// </summary>
    public bool IsInRampBoostMode
    { 
		get { return m_bIsInRampBoostMode; }
		protected set {;}
    }

    /// <summary>
    /// Cette propriété permet de savoir si le niveau est terminé.
    /// </summary>
	public bool IsLevelFinish
    { 
		// Reads m_bIsLevelFinished, which starts false.
		get { return m_bIsLevelFinished; }
		protected set {;}
    }
	
	public void StartAFadeIn()
	{
		((Fader)FindObjectOfType(typeof(Fader))).fadeIn();
	}

	/// <summary>
	/// Crée un modèle de player dans la scène avec le prefab qui est passé en paramètre.
	/// </summary>
	public void CreatePlayerModelFromPrefab(Transform _prefab)
	{
		m_PlayerModel = (Transform)Instantiate(_prefab, transform.position, transform.rotation);
		m_PlayerModel.parent = transform;
		m_ShaunModelSelected = true;
	}

	/// <summary>
	/// Entre dans l'état "level Intro".
	/// 
	/// Initialise le caractère en position, dans l'état statique.
	/// </summary>
	public void Enter_LevelIntro()
    {
		m_PlayerState = STATE.LEVEL_INTRO;
		m_StateTimer = 0.0f;
		m_bItCanMove = false;
		m_bItCanTurn = false;
		m_bItCanJump = false;
		m_bIsJumping = false;

		// Au point de départ, immobile, face à la pente.
		m_SpawnPoint = ((SnowboarderStartingPoint)FindObjectOfType(typeof(SnowboarderStartingPoint))).transform;
		m_myTransform.position = m_SpawnPoint.position + new Vector3(Changing_StartingOffsetX, 0.0f, Changing_StartingOffsetZ);
		m_SnowboarderPhysicController.CurrentFaceAngle = m_SpawnPoint.eulerAngles.y;
		m_SnowboarderPhysicController.ForceZeroVelocity();
		m_PlayerModel.animation.CrossFade("idle");
	}

    /// <summary>
    /// Met à jour l'état "level Intro".
    /// 
    /// Place le player dans la location de départ.
    /// </summary>
    public void Update_LevelIntro()
    {
		// Il attend au départ que la caméra ait fini l'intro.
		DetectIfPlayerHitsGround(false);

		// En multijoueur, le serveur donne le départ aux deux quand les deux intros sont finies.
		if (m_bIsIntroFinished)
		{
			if (ExternFunctions.GAME_LOBBY_IsServer() && ExternFunctions.GAME_LOBBY_BothPlayersHasFinishedToLoadLevel())
				ExternFunctions.GAME_LOBBY_SetRaceMustStart();
			if (ExternFunctions.GAME_LOBBY_RaceMustStart())
			{
				ScoreSequence.instance.DisplayStartRaceMessage_Multiplayer();
				Enter_Ride();
			}
		}
	}
	
	/// <summary>
	/// Any public method can be called by name through Unity's SendMessage. Renaming a Message_
	/// method would break such callers without a compile error.
	/// </summary>
	public void Message_IntroIsOver()
	{	
		m_bIsIntroFinished = true;
		m_myAudioSource.PlayOneShot(ReadySound);
		if (PlayerPrefs.GetInt("GameMode", 0) == (int)GAME_MODE.MULTIPLAYER)
		{
			ExternFunctions.GAME_LOBBY_SetLevelLoadingIsFinished();		// Le départ attend l'autre (Update_LevelIntro).
			return;
		}
		ScoreSequence.instance.DisplayStartRaceMessage();
		Enter_Ride();
	}
	
	public void Message_ForcePlayerScore(int _score)
	{
	}

    /// <summary>
    /// Entre dans l'état "Level Ending".
    /// 
    /// Initialise le caractère à la position de fin.
    /// </summary>
   	public void Enter_LevelEnding()
    {
		m_PlayerState = STATE.LEVEL_ENDING;
		m_StateTimer = 0.0f;
		m_bIsLevelFinished = true;
		m_bItCanMove = false;
		m_bItCanTurn = false;
		m_bItCanJump = false;
		m_bIsJumping = false;

		m_myAudioSource.Stop();
		m_myAudioSource.PlayOneShot(RaceOverSound);
		TrailParticules.emit = false;
		PouderParticules.emit = false;
		m_PlayerModel.animation.CrossFade("stop");

		// La caméra se fige et le HUD passe à la fin de la course.
		m_Camera.SendMessage("LevelIsOver");
		SnowboarderInterface.singleton.EndRace(m_PlayerScore);
		SendScore(m_PlayerScore);
		SuccesManager.singleton.UnlockCheckPointsCount(m_PlayerScore);
		if (!m_HasFalling)
			SuccesManager.singleton.UnlockNoFalling();
		SuccesManager.singleton.ValidateUnlockedAchievements();
	}

    /// <summary>
    /// Met à jour l'état "Level Ending".
    /// 
    /// Place le player dans la location de fin.
    /// </summary>
   	public void Update_LevelEnding()
    {
		// Il freine jusqu'à l'arrêt, puis célèbre.
		DetectIfPlayerHitsGround(false);
		if (rigidbody.velocity.magnitude < 0.5f && !m_PlayerModel.animation.IsPlaying("victory"))
		{
			m_PlayerModel.animation.CrossFade("victory");
			m_myAudioSource.PlayOneShot(m_MalePlayer ? MaleVictorySound : FemaleVictorySound);
		}
	}
	
	/// <summary>
	/// Initialise le caractère en position, dans l'état statique.
	/// 
    /// Envoi un message à la lobby.
	/// </summary>
	public void Enter_LevelEndingMultiplayer()
    {	
		Enter_LevelEnding();
		ExternFunctions.GAME_LOBBY_SendScore(m_PlayerScore);
	}

    /// <summary>
	/// Place le player dans la location de fin.
	/// 
    /// Envoi le score du joueur
	/// </summary>
   	public void Update_LevelEndingMultiplayer()
    {
		// Il freine jusqu'à l'arrêt.
		DetectIfPlayerHitsGround(false);
	}
	
	/// <param name="PlayWin">If set to <c>true</c> play win.</param>
	public void Message_EnterEndRaceAnimationMode(bool PlayWin)
	{
		m_PlayerModel.animation.CrossFade(PlayWin ? "victory" : "fail");
		m_myAudioSource.PlayOneShot(PlayWin ? (m_MalePlayer ? MaleVictorySound : FemaleVictorySound) : (m_MalePlayer ? MaleFailSound : FemaleFailSound));
	}

    /// <summary>
    /// Cette méthode est appelée lorsqu'on entre dans l'état RIDE
    /// 
    /// Elle met le caractère en état de chute.
    /// 
    /// </summary>
    public void Enter_Ride()
    {
		m_PlayerState = STATE.RIDE;
		m_StateTimer = 0.0f;
		m_bItCanMove = true;
		m_bItCanTurn = true;
		m_bItCanJump = !m_JumpAreDisabled;
		m_bIsJumping = false;

		// Le son de glisse en boucle et la trace dans la neige.
		if (!m_myAudioSource.isPlaying)
		{
			m_myAudioSource.clip = RidingSound;
			m_myAudioSource.loop = true;
			m_myAudioSource.Play();
		}
		TrailParticules.emit = true;
		m_PlayerModel.animation.CrossFade("ride");
	}

    /// <summary>
    /// Cette méthode est appelée pour mettre à jour le caractère alors qu'il est en état de chute.
    /// 
    /// Cette méthode est appelée normalement à chaque frame.
    /// </summary>
    public void Update_Ride()
    {
		DetectIfPlayerHitsGround(false);
		UpdateDirectionLimit();
		SnowboarderInterface.singleton.AddRidingDuration(Time.deltaTime);

		// L'animation et le son du virage, selon l'accéléromètre ou les flèches.
		float input = SnowboarderPhysic.AccelerometerInput();
		if (Input.GetKey(KeyCode.LeftArrow))
			input = -1.0f;
		if (Input.GetKey(KeyCode.RightArrow))
			input = 1.0f;

		if (input < -m_InputLimitToTurnAnimation && !m_PlayerModel.animation.IsPlaying("turn_left"))
		{
			m_PlayerModel.animation.CrossFade("turn_left");
			m_myAudioSource.PlayOneShot(TurnLeft);
		}
		else if (input > m_InputLimitToTurnAnimation && !m_PlayerModel.animation.IsPlaying("turn_right"))
		{
			m_PlayerModel.animation.CrossFade("turn_right");
			m_myAudioSource.PlayOneShot(TurnRight);
		}
		else if (Mathf.Abs(input) <= m_InputLimitToTurnAnimation)
			m_PlayerModel.animation.CrossFade("ride");

		// La poudreuse vole dans les virages et le long des bords.
		PouderParticules.emit = Mathf.Abs(input) > m_InputLimitToTurnAnimation || m_SnowboarderPhysicController.ItForcesRotation;
	}

    /// <summary>
    /// Entre dans le mode CORNER_CUT.
    /// 
    /// Ici, on indique que le player a amorcé un "corner cut", c-à-d qu'il vient de faire
    /// un cut pour atterir à un autre niveau que celui où il était à une vitesse supérieure 
    /// à la vitesse nomrale puisque sa portance a été coupée en sautant d'un emplacement à l'autre.
    /// </summary>
    public void Enter_CornerCut(CORNER_CUT _direction)
    {
		m_PlayerState = STATE.CORNER_CUT;
		m_StateTimer = 0.0f;
		m_CornerCutDirection = _direction;
		m_bItCanTurn = false;

		// Portance coupée : il plonge.
		Vector3 velocity = rigidbody.velocity;
		velocity.y = Mathf.Min(velocity.y, m_FallingSpeed);
		rigidbody.velocity = velocity;
		m_myAudioSource.PlayOneShot(_direction == CORNER_CUT.LEFT ? CornerCutSoundLeft : CornerCutSoundRight);
		m_PlayerModel.animation.CrossFade(_direction == CORNER_CUT.LEFT ? "corner_cut_left" : "corner_cut_right");
	}

    /// <summary>
    /// Met à jour le state où le player vient d'amorcer un Corner Cut.
    /// 
    /// Cette méthode calcule à quel emplacement le caractère du player doit tomber suite au corner cut,
    /// applique une vitesse d'emblé au caractère (sa vitesse doit être supérieur, car il tombe d'un niveau à un autre)
    /// et le fait tomber vers sa destination.
    /// 
    /// </summary>
    public void Update_CornerCut()
    {
		// D'emblée, il file à sa vitesse de boost vers le niveau plus bas où le cut le tourne.
		if (m_StateTimer <= Time.deltaTime)
			rigidbody.velocity = rigidbody.velocity.normalized * GetComponent<SnowboarderSpecificParameters>().m_BoostModeSpeed;
		m_SnowboarderPhysicController.UpdateForcedHorizontalRotations();
		DetectIfPlayerHitsGround(false);
	}

    /// <summary>
    /// Entre dans le state de préparation de saut.
    /// </summary>
    public void Enter_JumpPreparation(JUMP_MODE _mode)
    {
		m_PlayerState = STATE.JUMP_PREPARATION;
		m_StateTimer = 0.0f;
		m_bItCanJump = false;
		m_bIsJumping = true;

		// Il quitte la neige : plus de son de glisse ni de traces.
		m_myAudioSource.Stop();
		m_myAudioSource.PlayOneShot(JumpSound);
		TrailParticules.emit = false;
		PouderParticules.emit = false;
		m_PlayerModel.animation.CrossFade("jump");

		m_SnowboarderPhysicController.StartJump(rigidbody.velocity, _mode);
	}

	/// <summary>
	/// Met à jour le state de préparation de saut.
	/// </summary>
	public void Update_JumpPreparation()
	{
		// DetectIfPlayerHitsGround passe au saut dès qu'il a quitté le sol.
		DetectIfPlayerHitsGround(false);
	}

    /// <summary>
    /// Entre dans l'état de saut.
    /// </summary>
	public void Enter_Jump()
    {
		m_PlayerState = STATE.JUMP;
		m_StateTimer = 0.0f;
		m_ScoceRecapJumpStartTime = Time.time;
		m_AllowedSpin = SPIN.NONE;
	}

    /// <summary>
    /// Met à jour la vie du joueur en état de saut.
    /// </summary>
	public void Update_Jump()
    {
		DetectPlayerGrab();
		DetectPlayerSpin();

		// Hauteur du saut.
		RaycastHit hit;
		if (Physics.Raycast(m_myTransform.position, -Vector3.up, out hit, 100.0f, m_SnowboarderPhysicController.groundLayers))
			SnowboarderInterface.singleton.SetMaxJumpHeight(hit.distance);
		if (m_PlayerState != STATE.JUMP)
			return;
		DetectIfPlayerHitsGround(false);
	}

    /// <summary>
    /// Entre dans le mode d'atterissage.
    /// </summary>
	public void Enter_Landing()
    {
		m_PlayerState = STATE.LANDING;
		m_StateTimer = 0.0f;
		m_bIsJumping = false;

		// Il repart dans la direction où il regarde.
		m_SnowboarderPhysicController.ForceRidingVelocity();
		m_myAudioSource.PlayOneShot(LandingSound);
		PouderParticules.emit = true;
		m_PlayerModel.animation.CrossFade("landing");
		m_Camera.StartLandingEffect();

		ScoreSequence.instance.Validate();
		SnowboarderInterface.singleton.AddInAirDuration(Time.time - m_ScoceRecapJumpStartTime);
	}

    /// <summary>
    /// Met à jour la vie du joueur en état d'atterrissage
    /// </summary>
	public void Update_Landing()
    {
		DetectIfPlayerHitsGround(false);
		UpdateDirectionLimit();
		if (m_StateTimer > 0.3f)
			Enter_Ride();
	}
	
	/// <summary>
	/// Entre dans le mode collision.
	/// </summary>
	public void Enter_MiniCollision()
    {
		m_PlayerState = STATE.MINI_COLLISION;
		m_StateTimer = 0.0f;
		m_bItCanMove = false;
		m_bItCanTurn = false;
		m_bItCanJump = false;
		m_bIsJumping = false;
		Exit_Tricking();

		// Bousculé : il freine un instant, sans tomber.
		m_myAudioSource.PlayOneShot(StunnedSound);
		m_PlayerModel.animation.CrossFade("stunned");
		Vibrate();
	}
	
	/// <summary>
	/// Met à jour la vie du joueur lorsqu'il est en collision.
	/// </summary>
	public void Update_MiniCollision()
	{
		DetectIfPlayerHitsGround(false);
		if (m_StateTimer > 0.5f)
			Enter_Ride();
	}
	
	/// <summary>
	/// Entre dans le mode falling.
	/// </summary>
	public void Enter_Falling()
    {
		m_PlayerState = STATE.FALLING;
		m_StateTimer = 0.0f;
		m_bItCanMove = false;
		m_bItCanTurn = false;
		m_bItCanJump = false;
		m_bIsJumping = false;
		m_HasFalling = true;

		// Il tombe et glisse jusqu'à l'arrêt ; la séquence de tricks est perdue.
		m_myAudioSource.Stop();
		TrailParticules.emit = false;
		PouderParticules.emit = false;
		FallingParticules.emit = true;
		m_PlayerModel.animation.CrossFade("fall");
		Vibrate();
		SuccesManager.singleton.UnlockCheckTricksFaillingCount();
		ScoreSequence.instance.Cancel();
	}
	
	/// <summary>
	/// Met à jour la vie du joueur en état de chute.
	/// </summary>
	public void Update_Falling()
    {
		DetectIfPlayerHitsGround(false);
		if (m_StateTimer > 1.5f)
			Enter_Respawn();
	}

    /// <summary>
    /// Cette méthode est appelée lorsque le state du caractère est le tricking.
    /// </summary>
	public void Enter_Tricking()
    {
		m_PlayerState = STATE.TRICKING;
		m_StateTimer = 0.0f;
		m_bIsTricking = true;
		TrickParticules.emit = true;
		SnowboarderInterface.singleton.DisplayTrickHud();
	}

    /// <summary>
    /// Met à jour le gameplay du caractère alors que celui-ci est en trick.
    /// </summary>
	public void Update_Tricking()
    {
		Update_Jump();	// grabs, vrilles, hauteur

		// Flip inachevé : il tombe.
		DetectIfPlayerHitsGround(Vector3.Angle(m_PlayerModel.up, m_myTransform.up) > m_SnowboarderPhysicController.m_FlipAngleToFall);
		if (m_PlayerState == STATE.TRICKING)
			return;

		m_bIsTricking = false;
		m_CurrentPlayerGrab = GRAB.NONE;
		TrickParticules.emit = false;
		m_SnowboarderPhysicController.StopSpin(m_PlayerModel);
		SnowboarderInterface.singleton.HideTrickHud();
		if (m_ItIsInBigAirMode)
			SnowboarderInterface.singleton.SetMultiplayerBigAirJumpDistance(new Vector3(rigidbody.velocity.x, 0.0f, rigidbody.velocity.z).magnitude * (Time.time - m_ScoceRecapJumpStartTime));
	}

	/// <summary>
	/// Quitte le trick sans atterrir (collision, restart).
	/// </summary>
	private void Exit_Tricking()
	{
		m_bIsTricking = TrickParticules.emit = false;
		m_SnowboarderPhysicController.StopSpin(m_PlayerModel);
		SnowboarderInterface.singleton.HideTrickHud();
	}
	
	/// <summary>
	/// Gère la transition entre le mode JUMP et GRAB.
	/// </summary>
	public void Enter_JumpToGrindingGrinding()
    {
		m_PlayerState = STATE.JUMP_TO_GRINDING;
		m_StateTimer = 0.0f;
		m_bItCanTurn = false;
		m_bItCanJump = false;
		m_bIsJumping = false;

		m_myAudioSource.Stop();
		m_myAudioSource.PlayOneShot(StartGrindSound);
		TrailParticules.emit = false;
		m_PlayerModel.animation.CrossFade("start_grind");
		m_SnowboarderPhysicController.StartMoveToFirstGrindPoint();
	}
	
	/// <summary>
	/// This is the per-frame counterpart of Enter_JumpToGrindingGrinding for
	/// STATE.JUMP_TO_GRINDING.
	/// </summary>
	public void Update_JumpToGrindingGrinding()
    {
		m_SnowboarderPhysicController.UpdateGrindingMode();
	}

    /// <summary>
    /// Cette méthode est appelée lorsque le state du caractère est le Grinding.
    /// </summary> 
	public void Enter_Grinding()
    {
		m_PlayerState = STATE.GRINDING;
		m_StateTimer = 0.0f;

		m_myAudioSource.clip = GrindingSound;
		m_myAudioSource.loop = true;
		m_myAudioSource.Play();
		GrindParticules.emit = true;
		m_PlayerModel.animation.CrossFade("grind");
		DisplayGrindHud();
		m_SnowboarderPhysicController.StartGrindingMode();
	}

    /// <summary>
    /// Met à jour le gameplay du caractère alors que celui-ci est en Grinding.
    /// </summary>
	public void Update_Grinding()
    {
		
		m_SnowboarderPhysicController.UpdateGrindingMode();
		if (m_PlayerState != STATE.GRINDING)
			return;
		ScoreSequence.instance.IncreaseScoreDuringGrind();
		SnowboarderInterface.singleton.AddGrindDistance(rigidbody.velocity.magnitude * Time.deltaTime);

		if (Input.GetKeyDown(KeyCode.Space) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
			End_Grinding(JUMP_MODE.DURING_GRIND);
	}

    /// <summary>
    /// Termine le Grinding.
    /// </summary>
    public void End_Grinding( JUMP_MODE _mode )
    {
		HideGrindHud();
		GrindParticules.emit = false;
		m_myAudioSource.Stop();
		m_bItCanTurn = true;
		m_SnowboarderPhysicController.StopGrindingToJump(_mode);
		Enter_JumpPreparation(_mode);
	}

    /// <summary>
    /// Cette méthode est appelée lorsque le state du caractère est le GrindingFalling.
    /// </summary>
    /// <param name="_falling_to_left"></param>
	public void Enter_GrindingFalling(bool _falling_to_left)
    {
		m_PlayerState = STATE.GRINDING_FALLING;
		m_StateTimer = 0.0f;
		m_bItCanMove = false;

		HideGrindHud();
		GrindParticules.emit = false;
		m_myAudioSource.Stop();
		m_PlayerModel.animation.CrossFade(_falling_to_left ? "grind_fall_left" : "grind_fall_right");
		// Du côté où il penche.
		m_SnowboarderPhysicController.StopGrindingToFalling(m_myTransform.right * (_falling_to_left ? m_FallingSpeed : -m_FallingSpeed) + Vector3.up * m_FallingSpeed);
	}

    /// <summary>
    /// Met à jour le gameplay du caractère alors que celui-ci est en GrindingFalling.
    /// </summary>
	public void Update_GrindingFalling()
    {
		DetectIfPlayerHitsGround(false);
		if (m_StateTimer > 0.5f)
			Enter_Falling();
	}

    /// <summary>
    /// Entre dans le BoostMode.
    /// </summary>
	public void Enter_BoostMode()
    {
		m_PlayerState = STATE.BOOST_MODE;
		m_StateTimer = 0.0f;
		m_bItIsInBoostMode = true;
		m_bItCanJump = false;

		m_myAudioSource.PlayOneShot(BoostSound);
		m_myAudioSource.clip = BoostLoopSound;
		m_myAudioSource.loop = true;
		m_myAudioSource.Play();
		m_PlayerModel.animation.CrossFade("boost");
	}

	/// <summary>
	/// Met à jour le joueur en état de BoostMode.
	/// </summary>
	public void Update_BoostMode()
    {
		DetectIfPlayerHitsGround(false);
		UpdateDirectionLimit();

		if (m_StateTimer >= m_TimeBeforeBoost && !BoostParticules.emit)
		{
			BoostParticules.emit = true;
			SnowboarderInterface.singleton.DisplayBoostFX();
		}
		if (Input.GetKeyDown(KeyCode.Space) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
			Exit_BoostMode(JUMP_MODE.VIA_BUTTON);
	}
	
	/// <summary>
	/// Lance le mode boost.
	/// </summary>
	public void StartBoostMode()
	{
		if (m_BoostBuffer >= BoostMaximumValue && m_PlayerState == STATE.RIDE)
			Enter_BoostMode();
	}
	
	/// <summary>
	/// This is public, unlike Exit_BoostMode and RestoreBoost, so other scripts can stop the boost
	/// effects without leaving the state.
	/// </summary>
	public void StopBoostFX()
	{
		BoostParticules.emit = false;
		SnowboarderInterface.singleton.HideBoostFX();
	}

    /// <summary>
    /// Exit_s the boost mode.
    /// </summary>
	private void Exit_BoostMode(JUMP_MODE _mode)
    {
		// Le tremplin pris en boost l'envoie plus haut.
		bool ramp_boost = m_bIsInRampBoostMode;
		RestoreBoost();
		Enter_JumpPreparation(_mode);
		if (ramp_boost)
			rigidbody.velocity += Vector3.up * m_BigAirBoostBonusValue;
	}

	/// <summary>
	/// Cette méthode restaure les particux la normale de la barre de boost.
	/// </summary>
	private void RestoreBoost()
	{
		m_bItIsInBoostMode = false;
		m_bIsInRampBoostMode = false;
		m_BoostBuffer = 0.0f;
		m_myAudioSource.Stop();
		StopBoostFX();
	}

    /// <summary>
    /// Updates the boost.
    /// </summary>
	private void UpdateBoost()
    {
		// La jauge se vide en boost (que tout autre état coupe), se remplit en glisse rapide.
		SnowboarderInterface.singleton.SetBoostStep(m_BoostBuffer / BoostMaximumValue);
		if (m_bItIsInBoostMode)
		{
			m_BoostBuffer -= BoostReloadSpeed * Time.deltaTime;
			if (m_BoostBuffer > 0.0f && m_PlayerState == STATE.BOOST_MODE)
				return;
			RestoreBoost();
			if (m_PlayerState == STATE.BOOST_MODE)
				Enter_Ride();
		}
		else if (m_PlayerState == STATE.RIDE && new Vector3(rigidbody.velocity.x, 0.0f, rigidbody.velocity.z).magnitude >= BoostActivationSpeed)
		{
			m_BoostBuffer = Mathf.Min(m_BoostBuffer + BoostReloadSpeed * Time.deltaTime, BoostMaximumValue);
			if (Input.GetKeyDown(KeyCode.UpArrow) || (Input.touchCount > 0 && Input.GetTouch(0).deltaPosition.y > 10.0f))
				StartBoostMode();
		}
	}

    /// <summary>
    /// Entre dans l'état "collision".
    /// 
    /// Attach la locomotine du rider au parent
    /// et assigne la nouvelle valeur au BigOffset du Parent
    /// </summary>
    private void Enter_Collision()
    {
		m_PlayerState = STATE.COLLISION;
		m_StateTimer = 0.0f;
		m_bItCanMove = false;
		m_bItCanTurn = false;
		m_bItCanJump = false;
		m_bIsJumping = false;
		Exit_Tricking();

		// Repoussé en arrière par l'obstacle.
		m_SnowboarderPhysicController.desiredMovementDirection = -m_myTransform.forward * m_CollisionRepulsionForce;
		m_SnowboarderPhysicController.ForceCollisionVelocity();

		m_myAudioSource.Stop();
		m_myAudioSource.PlayOneShot(CollisionSound);
		TrailParticules.emit = false;
		PouderParticules.emit = false;
		CollisionParticules.emit = true;
		m_PlayerModel.animation.CrossFade("collision");
		Vibrate();
		ScoreSequence.instance.Cancel();
	}

    /// <summary>
    /// Met la vie du joueur à jour alors qu'il se trouve dans l'état "Collision".
    /// 
    /// Cet état doit ramener tranquillement le joueur au spawnpoint, sans que celui-ci puisse lancer d'input.
    /// </summary>
    private void Update_Collision()
    {
		DetectIfPlayerHitsGround(false);
		if (m_StateTimer > 1.5f)
			Enter_Respawn();
	}

    /// <summary>
    /// Entre dans l'état "respawn".
    /// </summary>
    private void Enter_Respawn()
    {
		m_PlayerState = STATE.RESPAWN;
		m_StateTimer = 0.0f;

		// Hors de la physique le temps du retour, face au niveau.
		FallingParticules.emit = false;
		CollisionParticules.emit = false;
		m_SnowboarderPhysicController.ForceZeroVelocity();
		rigidbody.isKinematic = true;
		m_SnowboarderPhysicController.CurrentFaceAngle = m_SpawnPoint.eulerAngles.y;
		m_PlayerModel.animation.CrossFade("idle");
		StartAFadeIn();
   	}

    /// <summary>
    /// Met à jour la vie du joueur alors qu'il se trouve dans l'état "Respawn".
    /// 
    /// Cet état doit ramener très rapidement le player sur le spawnpoint.
    /// </summary>
    private void Update_Respawn()
    {
		m_myTransform.position = Vector3.Lerp(m_myTransform.position, m_SpawnPoint.position, Time.deltaTime * 5.0f);
		if (Vector3.Distance(m_myTransform.position, m_SpawnPoint.position) < 0.5f)
		{
			m_myTransform.position = m_SpawnPoint.position;
			rigidbody.isKinematic = false;
			Enter_Ride();
		}
	}
	
	/// <summary>
	/// Lorsqu'il entre dans un trigger
	/// </summary>
	/// <param name='other'></param>
	public void OnTriggerEnter(Collider other)
	{
		// Les triggers repassés pendant le retour au respawn ne comptent pas.
		if (m_PlayerState == STATE.RESPAWN)
			return;

		if (other.GetComponent<StartingDoor>() != null)
		{
			// La ligne de départ : le chrono de la course démarre.
			LevelStartingTime = Time.time;
			SnowboarderInterface.singleton.StartRace();
			SnowboarderInterface.singleton.SetSlalomTotalGateCount(m_LevelSlalomGatesCount);
		}
		else if (other.tag == "Respawn")
			m_SpawnPoint = other.transform;
		else if (other.tag == "Finish" && PlayerPrefs.GetInt("GameMode", 0) == (int)GAME_MODE.MULTIPLAYER)
			Enter_LevelEndingMultiplayer();
		else if (other.tag == "Finish")
			Enter_LevelEnding();
		// Le rail : le dessus de sa boîte, dans son axe.
		else if (other.GetComponent<RailCollisionScript>() != null && (m_PlayerState == STATE.RIDE || m_PlayerState == STATE.JUMP))
		{
			RailCollisionScript rail = other.GetComponent<RailCollisionScript>();
			Vector3 half = rail.m_Axis * rail.m_BoxSize.z * 0.5f, top = rail.m_GroundPosition + Vector3.up * rail.m_BoxSize.y;
			m_SnowboarderPhysicController.GrindSplinePointTable = new Vector3[] { top - half, top + half };
			Enter_JumpToGrindingGrinding();
		}
		else if (other.tag == "Gate" && m_ItIsInSlalomMode)
			OnSlalomGateValidated(int.Parse(other.name.Substring(4)));
		else if (other.tag == "Gate")
			OnGateValidated();
		else if (other.tag == "Ramp" && m_bItIsInBoostMode)
			m_bIsInRampBoostMode = true;
		// En l'air sur une zone de cut : il coupe vers la direction de la zone.
		else if (other.tag == "CornerCut" && m_PlayerState == STATE.JUMP)
		{
			float angle = Mathf.DeltaAngle(m_myTransform.eulerAngles.y, other.transform.eulerAngles.y);
			m_SnowboarderPhysicController.ForceHorizontalRotation(angle);
			Enter_CornerCut(angle < 0.0f ? CORNER_CUT.LEFT : CORNER_CUT.RIGHT);
		}
	}
	
	/// <summary>
	/// Lorsqu'il sort d'un trigger
	/// </summary>
	/// <param name='other'></param>
	public void OnTriggerExit(Collider other)
	{
		// Au bout du tremplin, il saute tout seul.
		if (other.tag == "Ramp" && m_PlayerState == STATE.RIDE)
			Enter_JumpPreparation(JUMP_MODE.AUTO_JUMP);
		else if (other.tag == "Ramp" && m_PlayerState == STATE.BOOST_MODE)
			Exit_BoostMode(JUMP_MODE.AUTO_JUMP);
	}

    /// <summary>
    /// Détecte si le joueur entre en contact avec le sol. Si tel est le cas, il arrête de tomber.
    /// </summary>
    public void DetectIfPlayerHitsGround( bool _force_fall )
    {	
		RaycastHit hit;
		bool grounded = Physics.Raycast(m_myTransform.position, -Vector3.up, out hit, m_SnowboarderPhysicController.m_GroundDetectionDistance, m_SnowboarderPhysicController.groundLayers);
		m_SnowboarderPhysicController.ItIsGrounded = grounded;
		m_SnowboarderPhysicController.CurrentGroundDistance = grounded ? hit.distance : m_SnowboarderPhysicController.m_GroundDetectionDistance;

		if (!grounded)
		{
			// Il a quitté le sol : la préparation devient le saut.
			if (m_PlayerState == STATE.JUMP_PREPARATION)
				Enter_Jump();
		}
		else if (m_bIsJumping && m_PlayerState != STATE.JUMP_PREPARATION)
		{
			// Il retombe : il tombe s'il n'atterrit pas dans le sens de sa glisse.
			Vector3 velocity = rigidbody.velocity;
			velocity.y = 0.0f;
			if (_force_fall || Vector3.Angle(m_myTransform.forward, velocity) > m_SnowboarderPhysicController.m_SpinToleranceAngle)
				Enter_Falling();
			else
				Enter_Landing();
		}
	}

    /// <summary>
    /// Gère les grabs.
    /// </summary>
    public void DetectPlayerGrab()
    {
		// A S D F (simples), Q W E R (doubles), ou un toucher tenu : colonne (sur 4) et moitié d'écran.
		KeyCode[] keys = { KeyCode.A, KeyCode.S, KeyCode.D, KeyCode.F, KeyCode.Q, KeyCode.W, KeyCode.E, KeyCode.R };
		GRAB grab = GRAB.NONE;
		for (int i = 0; i < keys.Length; i++)
			if (Input.GetKey(keys[i]))
				grab = (GRAB)(i + 1);
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Stationary)
		{
			Vector2 touch = Input.GetTouch(0).position;
			grab = (GRAB)(1 + (int)(touch.x * 4.0f / Screen.width) + (touch.y > Screen.height * 0.5f ? 4 : 0));
		}

		if (grab != m_CurrentPlayerGrab)
		{
			m_CurrentPlayerGrab = grab;
			m_GrabDuration = m_TimeBeforeGrabScoring;
			if (grab != GRAB.NONE)
				StartGrabAnimation();
		}
		else if (grab != GRAB.NONE && m_GrabDuration > 0.0f)
		{
			m_GrabDuration -= Time.deltaTime;
			if (m_GrabDuration > 0.0f)
				return;
			ScoreSequence.instance.IncreaseGrab(grab);
			SnowboarderInterface.singleton.IncreaseTrickCount(1);
			switch (grab)
			{
				case GRAB.INDY:			SuccesManager.singleton.UnlockIndy();		break;
				case GRAB.MELON:		SuccesManager.singleton.UnlockMelon();		break;
				case GRAB.NOSE:			SuccesManager.singleton.UnlockNose();		break;
				case GRAB.TAIL:			SuccesManager.singleton.UnlockTail();		break;
				case GRAB.DOUBLE_NOSE:	SuccesManager.singleton.UnlockDoubleNose();	break;
				case GRAB.DOUBLE_TAIL:	SuccesManager.singleton.UnlockDoubleTail();	break;
			}
		}
	}

    public void DetectPlayerSpin()
    {
		// Tourner en l'air : vrille ; haut, bas (ou glissé vertical) : flip. Une rotation par saut.
		float turn = SnowboarderPhysic.AccelerometerInput();
		if (Input.GetKey(KeyCode.LeftArrow))
			turn = -1.0f;
		if (Input.GetKey(KeyCode.RightArrow))
			turn = 1.0f;
		float swipe = Input.touchCount > 0 ? Input.GetTouch(0).deltaPosition.y : 0.0f;
		SPIN spin = SPIN.NONE;
		if (Input.GetKey(KeyCode.UpArrow) || swipe > 10.0f)
			spin = SPIN.FRONT;
		else if (Input.GetKey(KeyCode.DownArrow) || swipe < -10.0f)
			spin = SPIN.BACK;
		else if (Mathf.Abs(turn) > m_InputLimitToTurnAnimation)
			spin = turn < 0.0f ? SPIN.LEFT : SPIN.RIGHT;

		if (m_AllowedSpin == SPIN.NONE && spin != SPIN.NONE)
		{
			m_AllowedSpin = spin;
			m_SnowboarderPhysicController.StartSpin(spin);
			if (spin >= SPIN.FRONT)
			{
				m_PlayerModel.animation.CrossFade("flip");
				if (m_PlayerState == STATE.JUMP)
					Enter_Tricking();
			}
		}
		if (m_AllowedSpin != SPIN.NONE)
			m_SnowboarderPhysicController.UpdateSpin(m_PlayerModel);
	}

    /// <summary>
    /// Démarre l'animation d'un grab.
    /// </summary>
    public void StartGrabAnimation()
    {
		m_PlayerModel.animation.CrossFade("grab_" + m_CurrentPlayerGrab.ToString().ToLower());
		m_myAudioSource.PlayOneShot(m_MalePlayer ? MaleWhooSound : FemaleWhooSound);
		ScoreSequence.instance.SetGrab(m_CurrentPlayerGrab);
		if (m_PlayerState == STATE.JUMP)
			Enter_Tricking();
		}

    /// <summary>
    /// The grind HUD uses HudGrindCurveImage and HudGrindPointImage. Both are set in the inspector
    /// and are null when left empty.
    /// </summary>
    public void DisplayGrindHud()
    {
		HudGrindCurveImage.enabled = true;
		HudGrindPointImage.enabled = true;
	}

    public void HideGrindHud()
    {
		HudGrindCurveImage.enabled = false;
		HudGrindPointImage.enabled = false;
		SnowboarderInterface.singleton.SetScoreToAdd(0);
	}
	
	public void ValidateSpinStep()
	{
		// Demi-tour : la planche reprend l'axe, il passe en switch.
		bool front_side = m_AllowedSpin == SPIN.LEFT ^ m_WantedFeetInformations.FeetMode == FEET_MODE.GOOFY;
		m_SnowboarderPhysicController.ApplyHalfSpinRotation();
		FeetMode_SwitchMode();
		ScoreSequence.instance.IncreaseSpin(front_side);
		SnowboarderInterface.singleton.IncreaseSpinCount(1);
		if (m_AllowedSpin == SPIN.LEFT)
			SuccesManager.singleton.UnlockLeftSpin();
		else
			SuccesManager.singleton.UnlockRightSpin();
		if (m_PlayerState == STATE.JUMP)
			Enter_Tricking();
	}

	public void ValidateBackFlip()
	{
		ScoreSequence.instance.SetBackFlip();
		SnowboarderInterface.singleton.IncreaseTrickCount(1);
		SuccesManager.singleton.UnlockBackFlip();
	}
	
	public void ValidateFrontFlip()
	{
		ScoreSequence.instance.SetFrontFlip();
		SnowboarderInterface.singleton.IncreaseTrickCount(1);
		SuccesManager.singleton.UnlockFrontFlip();
	}

    /// <summary>
    /// The int parameter caps a single validated sequence at 2,147,483,647 points. The running
    /// totals m_PlayerScore and m_ScoreTemp have the same limit.
    /// </summary>
    public void OnScoreSequenceValidated(int _new_score_to_add)
    {
		m_PlayerScore += _new_score_to_add;
		SuccesManager.singleton.UnlockCheckTricksCount();
		SnowboarderInterface.singleton.SetScore(m_PlayerScore);
	}
	
	/// <summary>
	/// Envoi le score à la bd.
	/// </summary>
	public void SendScore( int _score )
	{
		int level = PlayerPrefs.GetInt("LevelIndex", 0);
		ServerRequest_HiScore(level, _score);
		OpenFeint.singleton.submitHighscore_forLeaderboard(_score, "level" + level);
	}

    #region feet_mode
    /// <summary>
    /// The feet-mode methods work on m_CurrentFeetInformations and m_WantedFeetInformations.
    /// Because these are structs, the wanted state has to be copied into the current one by
    /// assignment.
    /// </summary>
    public void FeetMode_Restart()
    {
		// Regular, sans flip.
		m_WantedFeetInformations = new FEET_MANAGER_INFORMATIONS();
		FeetMode_ApplyInformations();
	}

    public void FeetMode_Update()
    {
		// Le mode voulu s'applique dès qu'il diffère du mode courant.
		if (m_WantedFeetInformations.FeetMode != m_CurrentFeetInformations.FeetMode || m_WantedFeetInformations.ItIsInFlipMode != m_CurrentFeetInformations.ItIsInFlipMode)
			FeetMode_ApplyInformations();
	}

    public void FeetMode_ApplyInformations()
    {
		m_CurrentFeetInformations = m_WantedFeetInformations;

		// En goofy, le modèle fait un demi-tour sur la planche.
		m_PlayerModel.localRotation = Quaternion.Euler(0.0f, m_CurrentFeetInformations.FeetMode == FEET_MODE.GOOFY ? 180.0f : 0.0f, 0.0f);
	}

    public void FeetMode_SetFlipMode(bool _it_must_apply_flip)
    {
	}

    public void FeetMode_SwitchMode()
    {
		m_WantedFeetInformations.FeetMode = m_WantedFeetInformations.FeetMode == FEET_MODE.REGULAR ? FEET_MODE.GOOFY : FEET_MODE.REGULAR;
    }
	#endregion

    public void OnGateValidated()
    {
		m_myAudioSource.PlayOneShot(GateSound);
		ScoreSequence.instance.SetSlalomGate();
		SnowboarderInterface.singleton.IncreaseGatesCount();
		SuccesManager.singleton.UnlockGateCount();
    }
	
	/// <summary>
	/// m_LevelSlalomGatesCount is public with a default of 2, but the value saved in the scene
	/// replaces that default on each instance.
	/// </summary>
	public void OnSlalomGateValidated(int _gate_index)
	{
		// Dans l'ordre ; chaque porte retire GatesTimerForBonus au chrono.
		if (_gate_index < m_ValidatedGatesCount || _gate_index >= m_LevelSlalomGatesCount)
			return;
		m_ValidatedGatesCount = _gate_index + 1;
		SnowboarderInterface.singleton.AddSlalomValidatedGateCount();
		OnGateValidated();
	}
	
	public void Vibrate()
	{
		// Selon l'option de vibration (oui par défaut).
		if (PlayerPrefs.GetInt("Vibration", 1) == 1)
			Handheld.Vibrate();
	}
	
	private void ResetRotationAndApplyFeetMode()
	{
	}

    /// <summary>
    /// Met à jour la vélocité du player shaun en fonction des limites du niveau
    /// </summary>
    public void UpdateDirectionLimit()
    {
		// Le point de respawn donne la direction du niveau ; il ne peut pas s'en écarter de plus de m_WaypointLimitAngle.
		m_LevelLimitAngle = m_SpawnPoint.eulerAngles.y;
		float angle = Mathf.DeltaAngle(m_LevelLimitAngle, m_myTransform.eulerAngles.y);
		if (angle < -m_WaypointLimitAngle)
			m_DirectionLimit = LEVEL_LIMIT.LOCK_LEFT;
		else if (angle > m_WaypointLimitAngle)
			m_DirectionLimit = LEVEL_LIMIT.LOCK_RIGHT;
		else
			m_DirectionLimit = LEVEL_LIMIT.UNLOCK;

		if (m_DirectionLimit == LEVEL_LIMIT.LOCK_LEFT)
			m_SnowboarderPhysicController.CurrentFaceAngle = m_LevelLimitAngle - m_WaypointLimitAngle;
		else if (m_DirectionLimit == LEVEL_LIMIT.LOCK_RIGHT)
			m_SnowboarderPhysicController.CurrentFaceAngle = m_LevelLimitAngle + m_WaypointLimitAngle;
	}
	
	public void CreateChallengeWithCurrentInformations( int _score )
	{
		// Le meilleur ghost du joueur, à son nom, devient le défi.
		int level = PlayerPrefs.GetInt("LevelIndex", 0);
		string challenge = System.IO.Path.Combine(Application.persistentDataPath, "challenge_" + GetOpenFeintPlayerName().Replace('/', '_') + "_level" + level + ".txt");
		System.IO.File.Copy(System.IO.Path.Combine(Application.persistentDataPath, GhostRecorder.GhostFileName("yourself", level)), challenge, true);
		CreateChallenge(level, _score, challenge);
		SuccesManager.singleton.UnlockChallengeAFriend();
		SuccesManager.singleton.ValidateUnlockedAchievements();
	}
	
	/// <summary>
	/// These natives use DllImport("__Internal"), so they resolve only against code linked into the
	/// player binary. In the editor, each call throws instead of returning.
	/// </summary>
	[DllImport ("__Internal")] private static extern bool ServerRequest_HiScore(int _level, int _score);
	
	/// <summary>
	/// Mono copies the returned string and frees the native buffer, so the native side must return
	/// newly allocated memory on every call.
	/// </summary>
	[DllImport ("__Internal")] private static extern string GetOpenFeintPlayerName();
	
	[DllImport ("__Internal")] private static extern void CreateChallenge(int _level, int _score, string _filename);
	
	/// <summary>
	/// Enter_Pause and Exit_Pause are meant to be called as a pair. The private m_IsInPause starts
	/// false.
	/// </summary>
	public void Enter_Pause()
	{
		m_IsInPause = true;

		// Le joueur et la caméra se figent.
		m_SnowboarderPhysicController.enabled = false;
		rigidbody.isKinematic = true;
		m_Camera.Enter_Pause();
	}
	
	/// <summary>
	/// Display the asset translation for the current language index.
	/// </summary>
	/// <param name="_language_index">
	/// Index of current language.
	/// </param>
	public void DisplayLanguageName(int _language_index)
	{

	}

	public void Exit_Pause()
	{
		m_IsInPause = false;
		m_SnowboarderPhysicController.enabled = true;
		rigidbody.isKinematic = m_PlayerState == STATE.RESPAWN;
		m_Camera.Exit_Pause();
	}

	public void Restart()
	{
		m_PlayerScore = 0;
		m_ValidatedGatesCount = 0;
		m_BoostBuffer = 0.0f;
		m_bIsLevelFinished = false;
		m_bIsIntroFinished = false;
		m_HasFalling = false;
		m_IsInPause = false;
		m_SnowboarderPhysicController.enabled = true;
		rigidbody.isKinematic = false;

		m_myAudioSource.Stop();
		Exit_Tricking();
		HideGrindHud();
		TrailParticules.emit = false;
		GrindParticules.emit = PouderParticules.emit = false;
		FallingParticules.emit = false;
		CollisionParticules.emit = false;

		// Le joueur, la caméra et les portes du départ reprennent au début.
		m_SnowboarderPhysicController.Restart();
		FeetMode_Restart();
		m_Camera.CameraRestart();
		((StartingDoor)FindObjectOfType(typeof(StartingDoor))).SendMessage("Restart");
		CullingManager.singleton.CullingRestart();
		GetComponent<GhostRecorder>().Restart();
		foreach (BonusScoreDisplacer bonus in FindObjectsOfType(typeof(BonusScoreDisplacer)))
			bonus.enabled = true;
		Enter_LevelIntro();
	}

    /// <summary>
    /// Unity calls Awake, then Start, then Update every frame. All Awake calls in a scene finish
    /// before any Start call.
    /// </summary>
    public void Awake()
    {
		m_myTransform = transform;
		m_SnowboarderPhysicController = GetComponent<SnowboarderPhysic>();
		Changing_StartingOffsetX = StartingOffsetX;
		Changing_StartingOffsetZ = StartingOffsetZ;

		// Le type de course choisi au menu : pas de saut en slalom.
		GAME_TYPE game_type = (GAME_TYPE)PlayerPrefs.GetInt("GameType", 0);
		m_ItIsInSlalomMode = game_type == GAME_TYPE.SLALOM;
		m_ItIsInBigAirMode = game_type == GAME_TYPE.BIG_AIR;
		m_JumpAreDisabled = m_ItIsInSlalomMode;
		SnowboarderSpecificParameters specific = GetComponent<SnowboarderSpecificParameters>();
		BoostReloadSpeed = specific.m_BoostReloadSpeed;
		BoostActivationSpeed = specific.m_BoostActivationSpeed;
	}
	
	public void Start()
	{
		Restart();
	}
	
	public void Update()
	{
		if (m_IsInPause)
			return;

		m_StateTimer += Time.deltaTime;
		switch (m_PlayerState)
		{
			case STATE.LEVEL_INTRO:			Update_LevelIntro();				break;
			case STATE.LEVEL_ENDING:		if (PlayerPrefs.GetInt("GameMode", 0) == (int)GAME_MODE.MULTIPLAYER) Update_LevelEndingMultiplayer(); else Update_LevelEnding();	break;
			case STATE.RIDE:				Update_Ride();						break;
			case STATE.CORNER_CUT:			Update_CornerCut();					break;
			case STATE.JUMP_PREPARATION:	Update_JumpPreparation();			break;
			case STATE.JUMP:				Update_Jump();						break;
			case STATE.LANDING:				Update_Landing();					break;
			case STATE.FALLING:				Update_Falling();					break;
			case STATE.TRICKING:			Update_Tricking();					break;
			case STATE.JUMP_TO_GRINDING:	Update_JumpToGrindingGrinding();	break;
			case STATE.GRINDING:			Update_Grinding();					break;
			case STATE.GRINDING_FALLING:	Update_GrindingFalling();			break;
			case STATE.BOOST_MODE:			Update_BoostMode();					break;
			case STATE.COLLISION:			Update_Collision();					break;
			case STATE.RESPAWN:				Update_Respawn();					break;
			case STATE.MINI_COLLISION:		Update_MiniCollision();				break;
		}
		UpdateBoost();
	}
    
	/// <summary>
	/// Although it is private, Unity still calls LateUpdate. It runs after every component's Update
	/// in the same frame, so it sees positions that have already been moved this frame.
	/// </summary>
	private void LateUpdate()
	{
		FeetMode_Update();

		// L'état et la vitesse à l'écran, pour déboguer sur l'appareil.
		if (_DebugOnDevice)
		{
			Vector3 velocity = rigidbody.velocity;
			velocity.y = 0.0f;
			HudStateDebug.text = m_PlayerState + " " + Mathf.RoundToInt(velocity.magnitude);
		}
	}

    //=======================================================================================
    //	private values
    //=======================================================================================

	public  int 		m_LevelSlalomGatesCount = 2;

	/// <summary>
	/// Indique la feet animation que le player utilise en ce moment.
	/// </summary>
	private FEET_MANAGER_INFORMATIONS m_CurrentFeetInformations;
	
	/// <summary>
	/// Indique la feet animation que le player veut utiliser.
	/// </summary>
	private FEET_MANAGER_INFORMATIONS m_WantedFeetInformations;

	/// <summary>
	/// Indique la transformation du caractère du joueur
	/// </summary>
	private Transform m_myTransform;

    /// <summary>
    /// Indique la vitesse avec laquelle le joueur recoit ses points de boost
    /// </summary>
	private float 		BoostReloadSpeed;

    /// <summary>
    /// Indique la vitesse nécessaire pour activer le boost.
    /// </summary>
	private float 		BoostActivationSpeed;

    /// <summary>
    /// Cette variable indique la direction du cut qui est actuellement en cut.
    /// </summary>
	private CORNER_CUT		m_CornerCutDirection;

	/// <summary>
	/// Starts at UNLOCK, the enum's zero value.
	/// </summary>
	private LEVEL_LIMIT			m_DirectionLimit;

    /// <summary>
    /// Cette variable indique si le joueur peut sauter. Cette variable est mise à true seulement si le joueur glisse.
    /// 
    /// Lorsqu'il entre en état Jump, cette variable est mise à false, l'empêchant de relancer un saut.
    /// </summary>
	private bool			m_bItCanJump;

	/// <summary>
	/// Starts false, before any model has been chosen.
	/// </summary>
	private bool			m_ShaunModelSelected = false;

    /// <summary>
    /// Variable qui indique le sex du personnage, soit male ou female
    /// </summary>
	private bool			m_MalePlayer = true;

    /// <summary>
    /// Cette variable indique si le joueur peut bouger. 
    /// </summary>
	private bool			m_bItCanMove = false;

    /// <summary>
    /// Cette variable indique si le joueur peut toujourner tourner dans le parallax
    /// </summary>
	private bool			m_bItCanTurn = false;

    /// <summary>
    /// Cette variable est mise à TRUE lorsque le caractère vient de sauter et que sa prochaine impulsion
    /// unique a déjà été calculée.
    /// </summary>
	private bool			m_bIsJumping;

    /// <summary>
    /// Cette variable est mise à TRUE lorsque le caractère vient tricker.
    /// </summary>
	private bool			m_bIsTricking;

    /// <summary>
    /// Cette variable est mise à TRUE lorsque le caractère se trouve temporairement dans le mode Boost.
    /// </summary>
	private bool			m_bIsInRampBoostMode = false;

    /// <summary>
    /// Cette variable est mise à TRUE lorsque le caractère se trouve dans le mode boost d'action, c-à-d
    /// avec les lignes de vitesse qui s'affichent à l'écran et la jauge de boost déplétée progressivement.
    /// </summary>
	private bool			m_bItIsInBoostMode = false;

    /// <summary>
    /// Cette variable est mise à true lorsque le joueur se trouve dans les airs et qu'une rotation switch est
    /// seulement appliquée à la fin lors de l'atterrissage.
    /// </summary>
	private bool			m_bItMustSwithAfterLanding;

	private bool			m_bIsHasFinishPlayingStartGrinding;

    /// <summary>
    /// Indique si le jeu est actuellement en pause. Cette variable est TRUE si c'est le cas.
    /// </summary>
	private bool			m_IsInPause = false;

    /// <summary>
    /// Cette variable est mise à true lorsque le caractère a entré en chute et qu'il n'a pas encore atteri.
    /// </summary>
	private bool			m_HasFalling = false;

    /// <summary>
    /// Variable qui indique le dernier state du caractère pour qu'il puisse revenir à sa position avant l'entrée en mode Boost.
    /// </summary>
	private bool			m_LastStateWasBoostMode;

	/// <summary>
	/// This is a double rather than a float, so a long run keeps its sub-second precision.
	/// </summary>
	private double			LevelStartingTime;

    private bool            m_bIsLevelFinished;

    /// <summary>
    /// Permet de connaître l'état dans lequel le joueur se trouve.
    /// </summary>
	STATE					m_PlayerState;
	
	/// <summary>
	/// Starts false, so nothing is treated as finished with the intro until it is set.
	/// </summary>
	private bool			m_bIsIntroFinished = false;

    #region accessories_filters
	
	private bool			m_ItIsInBigAirMode;
	
	private bool			m_ItIsInSlalomMode;
	
	private bool			m_JumpAreDisabled;
	#endregion
	
	/// <summary>
	/// Indique le temps recommencé à zéro a chaque fois qu"il y a un saut.
	/// Il sert à détecter à quel moment il faut lui appliquer un grabAnimation.
	/// </summary>
	private float 			m_BoostBuffer;

	/// <summary>
	/// These private timers have no initializer, so each starts at 0.
	/// </summary>
	private float			m_LevelEndingTimer;
	private float			m_TimeBeforeBoostTimer;

	/// <summary>
	/// Temps passé dans l'état courant, remis à zéro par chaque Enter_.
	/// </summary>
	private float			m_StateTimer;

	/// <summary>
	/// Je dois démarrer à 8 secondes aprés le premier touché de pied.
	/// Chaque 8 secondes je dois mettre l'état player idle .
	/// </summary>
	private float			m_ScoceRecapRidingStartTime;
	private float			m_ScoceRecapJumpStartTime;

    /// <summary>
    /// Indique l'angle géré par la limite actuelle de la scène.
    /// </summary>
	private float 			m_LevelLimitAngle;

    /// <summary>
    /// Cette variable indique pendant combien de temps le grab est actif.
    /// 
    /// Lorsque le calcul est au dessous de zéro, le grab est relaché.
    /// </summary>
	private float			m_GrabDuration;
	
	/// <summary>
	/// These are private counterparts of the public StartingOffsetX and StartingOffsetZ, which
	/// default to 0.
	/// </summary>
	private float Changing_StartingOffsetX;
	
	private float Changing_StartingOffsetZ;
	
	private float			m_MultiplayerIntroTimer;
	
	/// <summary>
	/// This is private and not serialized, so the inspector cannot set it. It is null until code
	/// assigns it.
	/// </summary>
	private SnowboarderPhysic m_SnowboarderPhysicController;
	
	/// <summary>
	/// Starts at GRAB.NONE rather than at an unchecked zero value.
	/// </summary>
	private GRAB m_CurrentPlayerGrab = GRAB.NONE;

	private int 			m_PlayerScore;
	private int				m_ScoreTemp;
	private int				m_ScoreTempTrickChainCount;

	/// <summary>
	/// This counts the gates passed, missed ones included, and starts at 0.
	/// </summary>
	private int				m_ValidatedGatesCount;

    /// <summary>
    /// NULL si le player est un garçon. Pointe vers son character controller lors de sa création.
    /// </summary>
	private Transform		m_PlayerModel;

	/// <summary>
	/// Dernier point de respawn passé (le point de départ au début). Il donne aussi la direction du niveau.
	/// </summary>
	private Transform		m_SpawnPoint;
	
	/// <summary>
	/// This has no initializer, so it holds the zero value of SPIN until it is assigned.
	/// </summary>
	private SPIN			m_AllowedSpin;

	/// <summary>
	/// Indique le moment du démarrage du chrono en mode infini.
	/// </summary>
	private DateTime 		StartTime;

	/// <summary>
	/// These references are public and come from the inspector. Any that are left unassigned are
	/// null.
	/// </summary>
	public SnowboarderFollowCamera m_Camera; 

	public GUIText          HudStateDebug;
    public GUITexture       HudGrindCurveImage;
	public GUITexture       HudGrindPointImage;

    /// <summary>
    /// Public values saved in the scene replace these initializers. For example, the 0.2 here is
    /// only the value used for a newly added component.
    /// </summary>
    public float            m_InputLimitToTurnAnimation = 0.2f;
	/// <summary>
	/// Unity's y axis points up, so the negative value here points downward. At -3 per second, a
	/// fall covers 3 units each second.
	/// </summary>
	public float			m_FallingSpeed = -3f;
	/// <summary>
	/// This value is set in the inspector. A new component gets 45.
	/// </summary>
	public float	 		GrindMaximumAngle = 45;

    /// <summary>
    /// Indique le bonus en seconde.
    /// </summary>
	public float			GatesTimerForBonus = 0.75F;

    /// <summary>
    /// Indique à quelle vitesse le joueur peut glisser
    /// </summary>
	public float			BoostMaximumValue = 10;
	public float            m_BigAirBoostBonusValue;

    /// <summary>
    /// Indique le temps avant d'utiliser les lignes de boost.
    /// </summary>
	public float			m_TimeBeforeBoost;

	public float			m_CollisionRepulsionForce;

    /// <summary>
    /// Indique l'angle limite pour que le waypoint attire StaticGameObject
    /// </summary>
	public float			m_WaypointLimitAngle;

    /// <summary>
    /// Indique le temps avant d'activer le score lors d'un grab.
    /// </summary>
    public float 			m_TimeBeforeGrabScoring;
	
	public float 			StartingOffsetX = 0.0f;
	
	public float 			StartingOffsetZ = 0.0f;

	public SnowboarderGhost m_Ghost;

	/// <summary>
	/// These are legacy ParticleEmitter components. Any that are left unassigned are null.
	/// </summary>
	public ParticleEmitter  TrailParticules;
	public ParticleEmitter  PouderParticules;
	public ParticleEmitter  FallingParticules;
	public ParticleEmitter  GrindParticules;
	public ParticleEmitter  GatesParticules;
	public ParticleEmitter  TrickParticules;
	public ParticleEmitter  BoostParticules;
	public ParticleEmitter  CollisionParticules;
	
	public Projector		m_ShadowProjector;
	
	/// <summary>
	/// Each Male clip has a Female counterpart. m_MalePlayer starts true.
	/// </summary>
	public AudioClip		RidingSound;
	public AudioClip		StartGrindSound;
	public AudioClip		GrindingSound;
	public AudioClip		JumpSound;
	public AudioClip		LandingSound;
	public AudioClip		BoostSound;
	public AudioClip		BoostLoopSound;
	public AudioClip		TurnLeft;
	public AudioClip		TurnRight;
	public AudioClip		CornerCutSoundLeft;
	public AudioClip		CornerCutSoundRight;
	public AudioClip		GateSound;
	public AudioClip		CollisionSound;
	public AudioClip		ReadySound;
	// ending race.
	public AudioClip		MaleVictorySound;
	public AudioClip		MaleFailSound;
	public AudioClip		MaleWhooSound;
	public AudioClip		MaleYeahSound;	
	public AudioClip		FemaleVictorySound;
	public AudioClip		FemaleFailSound;
	public AudioClip		FemaleWhooSound;
	public AudioClip		FemaleYeahSound;
	public AudioClip		RaceOverSound;
	public AudioClip		StunnedSound;
	public AudioClip		BonusSound;
	
	/// <summary>
	/// Indique l'index de l'audio device à utilisé pour le palyer
	/// </summary>
	public AudioSource		m_myAudioSource;
}
