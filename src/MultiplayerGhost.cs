/*
 * Shows the multiplayer opponent as a ghost rider and sends the local rider's state to the lobby.
 * Outside multiplayer, Awake deactivates the object; otherwise it builds the opponent's model and
 * name from the lobby. Each Update sends one line with the local rider's state, then reads the
 * opponent's lines and places the ghost m_InterpolationBackTime behind the lobby clock. The ghost
 * blends toward a state that is still ahead of that time, or carries on from the last state along
 * its velocity.
 */
using UnityEngine;
using System;
using System.Globalization;
using System.IO;

public class MultiplayerGhost : MonoBehaviour
{	
	//=======================================================================================
	//	paramètres publics
	//=======================================================================================
	
	public Transform						ModelType1;
	public Transform						ModelType2;
	public Transform						ModelType3;
	public Transform						ModelType4;
	public Transform						ModelType5;
	
	public bool								m_MultiplayerGhostReady;
	public bool								ShouldSendData;
	
	public TextMesh							m_opponent_name_mesh;
		
	//=======================================================================================
	//	variables privéss
	//=======================================================================================
	
	private int								selected_player = 0;
	private int								CurrentAnim = 0;
	private int								animID;
	
	private Transform 						m_PlayerModel;
	
	private float posX;
	
	private float posY;
	
	private float posZ;
	
	private float velX;
	
	private float velY;
	
	private float velZ;
	
	private float rotX;
	
	private float rotY;
	
	private float rotZ;
	
	private float rotW;
	
	private float avelX;
	
	private float avelY;
	
	private float avelZ;
	
	private double precTime;
	
	private bool datareceived = false;
	
	private double LastReceiveTime;
	
	private double CurrentReceiveTime;
	
	/// <summary>
	/// Converted to seconds in Update; at 100 the ghost shows where the opponent was 0.1 s earlier.
	/// </summary>
	public int m_InterpolationBackTime = 100; // in ms
	
	/// <summary>
	/// Longest time, in ms, that the ghost is carried along the last received velocity before it
	/// stops moving.
	/// </summary>
	public double m_ExtrapolationLimit = 500; // in ms
	
	private int m_TimestampCount = 0;

	
	public void PlayAnimationAtIndex( int _index )
	{
		CurrentAnim = _index;
		if( m_PlayerModel != null )
			m_PlayerModel.animation.CrossFade( GhostRecorder.Animations[ _index ] );
	}

	public void MessageCreateMultiplayerGhostWithModel(int _index)
	{	
		selected_player = _index;
		Transform[] models = { ModelType1, ModelType2, ModelType3, ModelType4, ModelType5 };
		// Indexes 0 to 4 pick these prefabs; any higher index loads the Shaun model from a bundle.
		if( _index < models.Length )
			CreatePlayerModelFromPrefab( models[ _index ] );
		else
			TryToLoadShaunModel();
	}
	
	public void CreatePlayerModelFromPrefab(Transform _prefab)
	{
		m_PlayerModel = (Transform)Instantiate( _prefab, transform.position, transform.rotation );
		m_PlayerModel.parent = transform;
	}
	
	public void Restart()
	{
		datareceived = false;		// It waits for the states of the new race.
		PlayAnimationAtIndex( animID = 0 );
	}

	public void Awake()
	{
		// Only in multiplayer: the opponent's rider and name.
		if( (GAME_MODE)PlayerPrefs.GetInt( "GameMode", 0 ) != GAME_MODE.MULTIPLAYER )
		{
			// Once deactivated here, the object gets no Start or Update calls.
			gameObject.active = false;
			return;
		}
		MessageCreateMultiplayerGhostWithModel( ExternFunctions.GAME_LOBBY_GetOpponentCharacter() );
		m_opponent_name_mesh.text = ExternFunctions.GAME_LOBBY_GetOpponentName();
		m_MultiplayerGhostReady = true;
		ShouldSendData = true;
	}

    public void Start()
    {
		Restart();
    }
	
	private void TryToLoadShaunModel()
	{
		// Shaun comes from his bundle, once bought.
		WWW bundle = new WWW( "file://" + Path.Combine( Application.persistentDataPath, "multiplayer_ghost.bundle" ) );
		// Without a readable bundle no model is made, and PlayAnimationAtIndex then only records
		// the index.
		if( bundle.error == null )
			CreatePlayerModelFromPrefab( ( (GameObject)bundle.assetBundle.Load( "Shaun" ) ).transform );
	}
	
    public void Update()
    {
		// Sends the rider's state; shows the opponent's m_InterpolationBackTime behind.
		double now = ExternFunctions.GAME_LOBBY_GetTime(), shown = now - m_InterpolationBackTime / 1000.0;
		if( ShouldSendData )
		{
			SnowboarderAI rider = (SnowboarderAI)FindObjectOfType( typeof( SnowboarderAI ) );
			Vector3 p = rider.transform.position, v = rider.rigidbody.velocity;
			Quaternion q = rider.transform.rotation;
			int anim = Array.FindIndex( GhostRecorder.Animations, rider.GetComponentInChildren<Animation>().IsPlaying );
			// Twelve space-separated fields in invariant culture. An index of -1, when none of the
			// listed animations is playing, is sent as 0.
			string data = string.Format( CultureInfo.InvariantCulture, "{0:F3} {1} {2} {3} {4} {5} {6} {7} {8} {9} {10} {11}", now, p.x, p.y, p.z, v.x, v.y, v.z, q.x, q.y, q.z, q.w, Math.Max( anim, 0 ) );
			ExternFunctions.GAME_LOBBY_SendPlayerInformations( data, data.Length, false );
		}
		string info;
		// Reads states until one stamped after the displayed time arrives, so at most one state is
		// kept ahead. Each read overwrites the stored state and its stamp.
		while( CurrentReceiveTime <= shown && ( info = ExternFunctions.GAME_LOBBY_GetNextPlayerInformations() ) != null )
		{
			double[] d = Array.ConvertAll( info.Split( ' ' ), x => double.Parse( x, CultureInfo.InvariantCulture ) );
			LastReceiveTime = CurrentReceiveTime;
			CurrentReceiveTime = d[ 0 ];
			posX = (float)d[ 1 ];	posY = (float)d[ 2 ];	posZ = (float)d[ 3 ];
			velX = (float)d[ 4 ];	velY = (float)d[ 5 ];	velZ = (float)d[ 6 ];
			rotX = (float)d[ 7 ];	rotY = (float)d[ 8 ];	rotZ = (float)d[ 9 ];	rotW = (float)d[ 10 ];
			// CrossFade is called only when the index changes, so repeated states don't call it
			// again.
			if( (int)d[ 11 ] != animID )
				PlayAnimationAtIndex( animID = (int)d[ 11 ] );
			datareceived = true;
		}
		if( !datareceived )
			return;
		Vector3 position = new Vector3( posX, posY, posZ );
		// Rotation takes the latest state directly, with no blending.
		transform.rotation = new Quaternion( rotX, rotY, rotZ, rotW );
		// Fraction of the remaining gap to cover this frame. For example, with a previous display
		// time of 9.90, a current one of 9.92 and the next state at 10.00, t = 0.02 / 0.10 = 0.2,
		// so the ghost moves a fifth of the way from where it is.
		float t = (float)( ( shown - precTime ) / ( CurrentReceiveTime - precTime ) );		// Toward the next state, to reach it at its time...
		precTime = shown;
		// With no state ahead, take a last state at 10.0 with velocity (0, 0, -8) and a display
		// time of 10.3: the ghost sits 2.4 units along -z from that state, and after 0.5 s it
		// stops.
		if( CurrentReceiveTime > shown )
			transform.position = Vector3.Lerp( transform.position, position, t );
		else
			transform.position = position + new Vector3( velX, velY, velZ ) * (float)Math.Min( shown - CurrentReceiveTime, m_ExtrapolationLimit / 1000.0 );	// ...or on from the last one, m_ExtrapolationLimit at most.
	}
	
	/// <summary>
	/// 
	/// </summary>
	/// <param name="PlayWin">If set to <c>true</c> play win.</param>
	public void Message_EnterEndRaceAnimationMode(bool PlayWin)
	{
		// Indexes 10 and 11 are "victory" and "fail" in GhostRecorder.Animations.
		PlayAnimationAtIndex( PlayWin ? 10 : 11 );
	}
}
