using UnityEngine;
using System.Collections.Generic;						// To manage List
using System.Runtime.InteropServices;		// For .mm Objective-C bridge.
using System.IO;							// Ghost files


[AddComponentMenu("Snowboarder/Player/Ghost")]
public class SnowboarderGhost : MonoBehaviour {
	/// <summary>
	/// The ghost uses five model slots, while the starting point has six.
	/// </summary>
	public Transform ModelType1;					// Models
	public Transform ModelType2;					// Models
	public Transform ModelType3;					// Models
	public Transform ModelType4;					// Models
	public Transform ModelType5;					// Models

	private int selected_player;	// For model selection please pay attention that the model is display non SMOOTH when DISPLAYED.
	private	Transform	m_PlayerModel;						// Player model references for animation.

	/// <summary>
	/// This is public so other components can tell when the ghost file has been loaded on the
	/// client.
	/// </summary>
	public bool			m_GhostReady;						// When ghost file is loaded on client.
	public string[]		m_GhostFrames;						// Ghost file lines: name, score and model, then one frame a line.

//******************************************************************/
//******************************************************************/	
//******************************************************************/
    public void PlayAnimationAtIndex( int _index ){
		if( m_PlayerModel != null )		// The animation recorded with the frame at _index.
			m_PlayerModel.animation.CrossFade( m_GhostFrames[ _index ].Split( ' ' )[ 7 ] );
	}
	
	public void MessageCreateGhostWithModel( int _index ){
		selected_player = _index;
		Transform[] models = { ModelType1, ModelType2, ModelType3, ModelType4, ModelType5 };
		if( _index < models.Length )
			CreatePlayerModelFromPrefab( models[ _index ] );
		else
			TryToLoadShaunModel();
	}

	public void CreatePlayerModelFromPrefab( Transform _prefab ){	
		m_PlayerModel = (Transform)Instantiate( _prefab, transform.position, transform.rotation );
		m_PlayerModel.parent = transform;
	}

	public void Restart(){
		if( m_GhostReady )
			SendMessage( "GhostPlayerRestart" );
	}

	public void StartGhostPlaying(){
		if( m_GhostReady )
			SendMessage( "StartRace" );
	}
	
	//******************************************************************/

	void Awake() {
		// The ghost of the chosen mode (yourself, friend, world), when its file is on the phone.
		string file = Path.Combine( Application.persistentDataPath, GhostRecorder.GhostFileName( ( (GAME_MODE)PlayerPrefs.GetInt( "GameMode", 0 ) ).ToString().ToLower(), PlayerPrefs.GetInt( "LevelIndex", 0 ) ) );
		m_GhostReady = File.Exists( file );
		if( !m_GhostReady ){
			gameObject.active = false;
			return;
		}
		m_GhostFrames = File.ReadAllLines( file );
		MessageCreateGhostWithModel( int.Parse( m_GhostFrames[ 0 ].Split( '\t' )[ 2 ] ) );
	}
	
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void TryToLoadShaunModel()
	{
		// Shaun has no slot: his model comes from his asset bundle, once bought.
		WWW bundle = new WWW( "file://" + Path.Combine( Application.persistentDataPath, "shaun_model.bundle" ) );
		if( bundle.error == null )
			CreatePlayerModelFromPrefab( ( (GameObject)bundle.assetBundle.Load( "Shaun" ) ).transform );
	}
}
