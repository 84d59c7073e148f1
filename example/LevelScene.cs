// The level scene, built in code as a level's scene file would hold it: a course of boxes going down
// along +z in steps (start doors, ground, borders, spawn points, a jump ramp, an obstacle, the finish),
// the rider, the follow camera, the HUD object and the ghost objects, with their inspector values.
using UnityEngine;

public static class LevelScene
{
	/// <summary>
	/// The rider's layer. Rider puts the rider on it and clears its bit from the physic's
	/// groundLayers: 1 &lt;&lt; 9 is 512, and ~512 keeps every other layer.
	/// </summary>
	private const int PlayerLayer = 9;

	/// <summary>
	/// Each builder after Rider is handed the rider or reads its components, so Rider runs first.
	/// The HUD and Ghost objects get their components here before Hud, Ghost and Tricks look them
	/// up with GetComponent.
	/// </summary>
	public static void Build()
	{
		// Ground segments 40 long, each one 0.5 lower than the one before.
		for (int i = 0; i < 9; i++)
			Box("Ground" + i, new Vector3(0, Top(40 * i) - 0.5f, 10 + 40 * i), new Vector3(20, 1, 40), false, "Untagged");
		// The nine ground segments run from z -10 to 350, the span these borders cover (centre
		// 170, length 360). A height of 16 about y -2 reaches from -10 to 6. The right border's
		// inner face at x 10 meets the ground's edge, while the left one at x -30 also closes off
		// the lower level, which spans x -30 to -10.
		Box("BorderLeft", new Vector3(-30.5f, -2, 170), new Vector3(1, 16, 360), false, "Border");
		Box("BorderRight", new Vector3(10.5f, -2, 170), new Vector3(1, 16, 360), false, "Border");

		// A trigger across the whole ground width at z 6, just ahead of the rider and the starting
		// point at z 0. The two door leaves sit 5 either side of the centre.
		GameObject gate = Box("StartingDoor", new Vector3(0, 2, 6), new Vector3(20, 4, 1), true, "Untagged");
		StartingDoor door = gate.AddComponent<StartingDoor>();
		door.LeftDoor = Child(gate, "LeftDoor", new Vector3(-5, 2, 6));
		door.RightDoor = Child(gate, "RightDoor", new Vector3(5, 2, 6));
		door.DoorRotationSpeed = 90;

		// Trigger boxes tagged Respawn across the course. At z 80, Top gives -1, so the box is
		// centred at y 0 and runs from 1 below the ground top to 3 above it.
		foreach (float z in new float[] { 80, 160, 240 })
			Box("SpawnPoint", new Vector3(0, Top(z) + 1, z), new Vector3(20, 4, 1), true, "Respawn");
		// Top(53) is -0.5, since 53 lies on the segment from 30 to 70 (the floor of 63 / 40 is 1).
		// The ramp trigger is centred 1 above that ground top.
		Box("JumpRamp", new Vector3(0, Top(53) + 1, 53), new Vector3(6, 4, 6), true, "Ramp");
		// Solid, not a trigger. Top(200) is -2.5 and the centre is 1.5 above it, so the 3-high box
		// rests exactly on the ground top.
		Box("Obstacle", new Vector3(0, Top(200) + 1.5f, 200), new Vector3(4, 3, 2), false, "Obstacle");
		// Spanning x -30 to 10, the finish covers the width of both the course and the lower level
		// beside it, which runs to z 300. Top(290) is -3.5, so the 6-high box starts 1 below the
		// ground top.
		Box("Finish", new Vector3(-10, Top(290) + 2, 290), new Vector3(40, 6, 1), true, "Finish");
		// The corner cut's lower level, beside the course down to the finish.
		Box("LowerLevel", new Vector3(-20, -5, 145), new Vector3(20, 1, 310), false, "Untagged");

		// The six riders' models, kept out of the scene as prefabs are.
		GameObject prefabs = new GameObject("Prefabs");
		prefabs.active = false;
		// Six models. The starting point gets all of them, while Ghost and Multiplayer use only
		// the first five.
		Transform[] models = new Transform[6];
		for (int i = 0; i < 6; i++)
		{
			models[i] = Child(prefabs, "Rider" + i, Vector3.zero);
			models[i].gameObject.AddComponent<Animation>();
		}
		GameObject start = new GameObject("StartingPoint");
		// The same position the rider gets in Rider. The camera's intro points are turned to face
		// this object.
		start.transform.position = new Vector3(0, 1, 0);
		SnowboarderStartingPoint point = start.AddComponent<SnowboarderStartingPoint>();
		point.ModelType1 = models[0]; point.ModelType2 = models[1]; point.ModelType3 = models[2];
		point.ModelType4 = models[3]; point.ModelType5 = models[4]; point.ModelType6 = models[5];

		SnowboarderAI rider = Rider();
		// The camera is built around the rider's transform, so it needs Rider to have run. The
		// rider keeps it in m_Camera.
		rider.m_Camera = FollowCamera(rider.transform, start.transform);
		ScenePieces(rider.gameObject);

		GameObject hud = new GameObject("HUD");
		hud.AddComponent<SnowboarderInterface>();
		hud.AddComponent<ScoreSequence>();
		hud.AddComponent<SuccesManager>();
		GameObject ghost = new GameObject("Ghost");
		ghost.AddComponent<SnowboarderGhost>();
		ghost.AddComponent<GhostPlayer>();
		Ghost(ghost, rider, models);
		Multiplayer(new GameObject("MultiplayerGhost").AddComponent<MultiplayerGhost>(), rider, models);
		Hud(hud.GetComponent<SnowboarderInterface>());
		Tricks(rider, hud);
	}

	/// <summary>The HUD's sounds, trick pad and snow effect (hidden until shown).</summary>
	private static void Hud(SnowboarderInterface _hud)
	{
		// The HUD's sounds play from an AudioSource on the HUD object itself.
		_hud.m_SoundAudioSource = _hud.gameObject.AddComponent<AudioSource>();
		_hud.m_ValidateClip = new AudioClip("validate");
		_hud.m_CancelClip = new AudioClip("cancel");
		_hud.m_ScoreLoopEndofRaceClip = new AudioClip("score_loop");
		_hud.HudPadImage = new GameObject("HudPad").AddComponent<GUITexture>();
		_hud.HudSnowImage = new GameObject("HudSnow").AddComponent<GUITexture>();
		_hud.HudPadImage.enabled = _hud.HudSnowImage.enabled = false;
	}

	/// <summary>The rail, the gates, the big ramp, the corner cut zone and the bonuses (off the straight line), with the tricks' values.</summary>
	private static void Tricks(SnowboarderAI _ai, GameObject _hud)
	{
		// Top(130) is -1.5. The 0.8-high rail, centred 0.4 above that, sits on the ground, and its
		// length of 36 runs from z 112 to 148, all on the segment from 110 to 150.
		Box("Rail", new Vector3(-6, Top(130) + 0.4f, 130), new Vector3(0.4f, 0.8f, 36), true, "Untagged").AddComponent<RailCollisionScript>();
		Box("Gate0", new Vector3(-5, Top(90) + 2, 90), new Vector3(4, 4, 1), true, "Gate");
		Box("Gate1", new Vector3(-5, Top(250) + 2, 250), new Vector3(4, 4, 1), true, "Gate");
		Box("BigRamp", new Vector3(-6, Top(199) + 1, 199), new Vector3(6, 4, 8), true, "Ramp");
		// Top(70) is -1, so this 8-high trigger runs from the ground top up to y 7. It is then
		// turned by -70 degrees about y, so its box no longer lines up with the course.
		Box("CornerCut", new Vector3(-6, Top(70) + 4, 70), new Vector3(10, 8, 10), true, "CornerCut").transform.eulerAngles = new Vector3(0, -70, 0);
		Box("BonusScore_500", new Vector3(-2, Top(100) + 1, 100), new Vector3(2, 2, 2), true, "Untagged").AddComponent<BonusScoreDisplacer>();
		Box("BonusMultiplicator_2", new Vector3(-6, Top(262) + 1, 262), new Vector3(2, 2, 2), true, "Untagged").AddComponent<BonusScoreDisplacer>();

		_ai.m_TimeBeforeGrabScoring = 0.2f;
		_ai.BoostMaximumValue = 4;
		_ai.m_TimeBeforeBoost = 0.5f;
		_ai.m_BigAirBoostBonusValue = 6;
		_ai.HudGrindCurveImage = Image("grind_curve");
		_ai.HudGrindPointImage = Image("grind_point");
		// Each name must be a public instance field of SnowboarderAI; otherwise GetField returns
		// null and SetValue throws. The clip is named from it, so "StartGrindSound" gives
		// "startgrind".
		foreach (string name in new[] { "StartGrindSound", "GrindingSound", "BoostSound", "BoostLoopSound", "CornerCutSoundLeft", "CornerCutSoundRight", "GateSound", "BonusSound", "MaleWhooSound", "FemaleWhooSound" })
			typeof(SnowboarderAI).GetField(name).SetValue(_ai, new AudioClip(name.Replace("Sound", "").ToLower()));
		// Found on the rider object because Rider added it there.
		SnowboarderPhysic physic = _ai.GetComponent<SnowboarderPhysic>();
		physic.maxVelocityChangeInRampBoost = 0.5f;
		physic.m_CornerCutRotationSpeed = 360;
		physic.m_GrindMaximumSpeed = 18;
		physic.m_GrindMaximumRandomAnglePosition = 10;
		physic.m_GrindMinimumRandomSpeed = 5;
		physic.m_GrindMaximumRandomSpeed = 15;

		// Set on the interface that Build added to the HUD object; Hud leaves this value alone.
		_hud.GetComponent<SnowboarderInterface>().AdviceDuration = 2;
		ScoreSequence score = _hud.GetComponent<ScoreSequence>();
		score.m_SimpleGrabScore = 100; score.m_DoubleGrabScore = 250; score.m_SpinScore = 150; score.m_FlipScore = 400; score.m_GateScore = 50;
		score.m_DisplayedScoreSpeed = 900; score.m_GrindScoreSpeed = 60; score.m_ScaleWhenChange = 1.5f;
		score.m_TimeBeforeValidation = 1; score.m_DisplayFadeSpeed = 2;
		// The same naming as for the rider, here on ScoreSequence's fields. The two Whoo clips are
		// made again, as objects separate from the rider's.
		foreach (string name in new[] { "ClockSound", "MultiplierSound", "FemaleYeahSound", "MaleYeahSound", "FemaleWhooSound", "MaleWhooSound", "ScoreRiseSound" })
			typeof(ScoreSequence).GetField(name).SetValue(score, new AudioClip(name.Replace("Sound", "").ToLower()));
	}

	/// <summary>
	/// Unlike the boot scene's Image in Scenes, this one leaves the texture disabled.
	/// </summary>
	private static GUITexture Image(string _texture)
	{
		GUITexture image = new GameObject(_texture).AddComponent<GUITexture>();
		image.texture = new Texture2D(_texture);
		image.enabled = false;
		return image;
	}

	private static SnowboarderAI Rider()
	{
		GameObject go = new GameObject("Rider");
		// Tagged Player and put on the layer that the ground mask leaves out.
		go.tag = "Player";
		go.layer = PlayerLayer;
		go.transform.position = new Vector3(0, 1, 0);
		// A 1 by 2 by 1 box around (0,1,0), so its base is at y 0, the first segment's top (Top(0)
		// is 0).
		go.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
		go.AddComponent<Rigidbody>().useGravity = false;

		SnowboarderSpecificParameters specific = go.AddComponent<SnowboarderSpecificParameters>();
		specific.m_maxRotationSpeed = 90;
		specific.m_maxForwardSpeed = 20;
		specific.m_BoostModeSpeed = 28;
		specific.m_BoostRotationPercent = 0.5f;
		specific.m_jumpRotationSpeed = 240;
		specific.m_jumpRotationSpeedForFlip = 540;
		specific.m_jumpHeight = 4;
		specific.m_JumpHeightViaButton = 3;
		specific.m_BoostReloadSpeed = 1;
		specific.m_BoostActivationSpeed = 15;
		specific.m_GrindForceFactor = 1;

		SnowboarderPhysic physic = go.AddComponent<SnowboarderPhysic>();
		physic.groundLayers = ~(1 << PlayerLayer);
		physic.maxVelocityChange = 0.12f;
		physic.m_BorderSlidingRotationSpeed = 90;
		physic.m_JumpHeightAfterGrinding = 2;

		SnowboarderAI ai = go.AddComponent<SnowboarderAI>();
		go.AddComponent<GhostRecorder>();
		ai._DebugOnDevice = true;
		GUIText debug = new GameObject("StateDebug").AddComponent<GUIText>();
		ai.HudStateDebug = debug;
		ai.m_CollisionRepulsionForce = 6;
		ai.m_WaypointLimitAngle = 70;
		ai.m_myAudioSource = go.AddComponent<AudioSource>();
		ai.RidingSound = new AudioClip("riding");
		ai.JumpSound = new AudioClip("jump");
		ai.LandingSound = new AudioClip("landing");
		ai.TurnLeft = new AudioClip("turn_left");
		ai.TurnRight = new AudioClip("turn_right");
		ai.CollisionSound = new AudioClip("collision");
		ai.StunnedSound = new AudioClip("stunned");
		ai.ReadySound = new AudioClip("ready");
		ai.RaceOverSound = new AudioClip("race_over");
		ai.MaleVictorySound = new AudioClip("victory_male");
		ai.FemaleVictorySound = new AudioClip("victory_female");
		// Each effect is its own child of the rider, placed at the rider's position by Emitter.
		ai.TrailParticules = Emitter(go, "Trail");
		ai.PouderParticules = Emitter(go, "Powder");
		ai.FallingParticules = Emitter(go, "Falling");
		ai.GrindParticules = Emitter(go, "Grind");
		ai.GatesParticules = Emitter(go, "Gates");
		ai.TrickParticules = Emitter(go, "Trick");
		ai.BoostParticules = Emitter(go, "Boost");
		ai.CollisionParticules = Emitter(go, "Collision");
		return ai;
	}

	private static SnowboarderFollowCamera FollowCamera(Transform _rider, Transform _start)
	{
		GameObject go = new GameObject("Main Camera");
		// The tag that Unity's Camera.main looks for.
		go.tag = "MainCamera";
		go.AddComponent<Camera>();
		SnowboarderFollowCamera follow = go.AddComponent<SnowboarderFollowCamera>();
		follow.m_ModelTarget = _rider;
		follow.m_DistanceInRidingMode = 8; follow.m_HeightInRidingMode = 4; follow.m_HeightOffsetInRidingMode = 1.5f;
		follow.m_DistanceInTrickingMode = 11; follow.m_HeightInTrickingMode = 5; follow.m_HeightOffsetInTrickingMode = 1;
		follow.m_DistanceInGrindMode = 7; follow.m_HeightInGrindMode = 3; follow.m_HeightOffsetInGrindMode = 1.5f;
		follow.m_DistanceInBoostMode = 10; follow.m_HeightInBoostMode = 3; follow.m_HeightOffsetInBoostMode = 1;
		follow.m_FovInRidingMode = 60; follow.m_FovInTrickingMode = 70; follow.m_FovInGrindMode = 65; follow.m_FovInBoostMode = 80;
		follow.m_HeightDamping = 3;
		follow.m_RotationDamping = 3;
		follow.m_TransitionSpeed = 2;
		follow.m_FovSpeed = 30;
		follow.m_FovTransitionSpeed = 800;
		follow.m_ShakeDuration = 0.8f; follow.m_ShakeLimitFalling = 0.4f;
		follow.m_ShakeDurationLanding = 0.3f; follow.m_ShakeLimitLanding = 0.2f;
		follow.m_ShakeLimitGrind = 0.1f;
		follow.m_MaxXOffset = 2;
		follow.m_XOffsetSpeed = 2;
		follow.m_IntroTransitionTimer = 1.5f;
		// Three intro points: two ahead of the start on either side and one 8 behind it. Each is
		// turned by LookAt toward the starting point.
		Vector3[] intro = { new Vector3(12, 6, 25), new Vector3(-10, 4, 12), new Vector3(0, 4, -8) };
		follow.m_IntroPosition = new Transform[intro.Length];
		for (int i = 0; i < intro.Length; i++)
		{
			follow.m_IntroPosition[i] = new GameObject("CameraIntro" + i).transform;
			follow.m_IntroPosition[i].position = intro[i];
			follow.m_IntroPosition[i].LookAt(_start);
		}
		return follow;
	}

	/// <summary>Culling zones (their decor is 3D text), the balloon, an object following the rider, the fader and combined chalets.</summary>
	private static void ScenePieces(GameObject _rider)
	{
		new GameObject("Culling").AddComponent<CullingManager>().Player = _rider.transform;
		string[] decor = { "the start village", "the pine forest", "the lake and the finish" };
		for (int i = 0; i < 3; i++)
		{
			// Zone i is centred at z 50 + 100 i with length 100, so the three zones run 0 to 100,
			// 100 to 200 and 200 to 300. zoneID is the same i, which also picks the zone's decor
			// text.
			CullingZone zone = Box("CullingZone" + i, new Vector3(0, 0, 50 + 100 * i), new Vector3(40, 40, 100), true, "Untagged").AddComponent<CullingZone>();
			zone.zoneID = i;
			zone.m_IsDecor = true;
			Child(zone.gameObject, "Decor", zone.transform.position).gameObject.AddComponent<TextMesh>().text = decor[i];
		}

		GameObject balloon = new GameObject("Montgolfiere");
		balloon.transform.position = new Vector3(40, 20, 150);
		balloon.AddComponent<MontgolfiereMoveUp>();
		new GameObject("Snowfall").AddComponent<followObject>().target = _rider;

		Fader fader = new GameObject("Fader").AddComponent<Fader>();
		fader.fadeOutTexture = new Texture2D("black_screen");
		fader.fadeSpeed = 1.5f;
		fader.drawDepth = -1000;

		GameObject chalets = new GameObject("Chalets");
		// CombineChildren sits on the parent, and the three chalets below are its children, each
		// with a one-triangle mesh and its own material.
		chalets.AddComponent<CombineChildren>();
		for (int i = 0; i < 3; i++)
		{
			Transform chalet = Child(chalets, "Chalet" + i, new Vector3(-20, 0, 20 + 10 * i));
			chalet.gameObject.AddComponent<MeshFilter>().mesh = new Mesh { vertices = new[] { Vector3.zero, Vector3.up, Vector3.right }, triangles = new[] { 0, 1, 2 } };
			chalet.gameObject.AddComponent<MeshRenderer>().material = new Material { name = "chalet_wood" };
		}
	}

	/// <summary>The ghost's five rider models and its name over it, the rider's link to it, the camera that follows it.</summary>
	private static void Ghost(GameObject _ghost, SnowboarderAI _rider, Transform[] _models)
	{
		// Relies on SnowboarderGhost and GhostPlayer having been added to this object in Build.
		SnowboarderGhost ghost = _ghost.GetComponent<SnowboarderGhost>();
		ghost.ModelType1 = _models[0]; ghost.ModelType2 = _models[1]; ghost.ModelType3 = _models[2];
		ghost.ModelType4 = _models[3]; ghost.ModelType5 = _models[4];
		// The name text sits 2.5 above the origin, where the Ghost object was created.
		_ghost.GetComponent<GhostPlayer>().m_ghost_name_mesh = Child(_ghost, "GhostName", new Vector3(0, 2.5f, 0)).gameObject.AddComponent<TextMesh>();
		_rider.m_Ghost = ghost;
		GameObject go = new GameObject("GhostCamera");
		go.AddComponent<Camera>();
		SnowboarderGhostCamera camera = go.AddComponent<SnowboarderGhostCamera>();
		camera.target = _ghost.transform;
		camera.view_distance = 6; camera.view_height = 3; camera.targetHeightOffset = 1;
		camera.heightDamping = 3; camera.rotationDamping = 3;
		camera.FOVMinimal = 55; camera.FOVMaximal = 75; camera.FOVSpeed = 1;
	}

	/// <summary>The multiplayer ghost's models and name; the rider's losing sound.</summary>
	private static void Multiplayer(MultiplayerGhost _ghost, SnowboarderAI _rider, Transform[] _models)
	{
		_ghost.ModelType1 = _models[0]; _ghost.ModelType2 = _models[1]; _ghost.ModelType3 = _models[2];
		_ghost.ModelType4 = _models[3]; _ghost.ModelType5 = _models[4];
		_ghost.m_opponent_name_mesh = Child(_ghost.gameObject, "OpponentName", new Vector3(0, 2.5f, 0)).gameObject.AddComponent<TextMesh>();
		// The rider's fail sound is set here, not in Rider.
		_rider.MaleFailSound = new AudioClip("fail_male");
	}

	/// <summary>The top of the ground at z.</summary>
	private static float Top(float _z) { return -0.5f * Mathf.Floor((_z + 10) / 40); }

	/// <summary>
	/// Every box of the scene goes through here. The object is not scaled, so the collider's size
	/// is the box's full extent about _center, and _trigger chooses between a zone to pass through
	/// and a solid piece.
	/// </summary>
	private static GameObject Box(string _name, Vector3 _center, Vector3 _size, bool _trigger, string _tag)
	{
		GameObject go = new GameObject(_name);
		go.tag = _tag;
		go.transform.position = _center;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = _size;
		box.isTrigger = _trigger;
		return go;
	}

	/// <summary>
	/// The position is set before the parent. Unity's parent property keeps the world position, so
	/// _position is given in world coordinates.
	/// </summary>
	private static Transform Child(GameObject _parent, string _name, Vector3 _position)
	{
		Transform child = new GameObject(_name).transform;
		child.position = _position;
		child.parent = _parent.transform;
		return child;
	}

	private static ParticleEmitter Emitter(GameObject _parent, string _name)
	{
		return Child(_parent, _name, _parent.transform.position).gameObject.AddComponent<ParticleEmitter>();
	}
}
