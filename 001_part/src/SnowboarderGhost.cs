using UnityEngine;
using System.Collections.Generic;						// To manage List
using System.Runtime.InteropServices;		// For .mm Objective-C bridge.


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

//******************************************************************/
//******************************************************************/	
//******************************************************************/
    public void PlayAnimationAtIndex( int _index ){
	}
	
	public void MessageCreateGhostWithModel( int _index ){
	}

	public void CreatePlayerModelFromPrefab( Transform _prefab ){	
	}

	public void Restart(){
	}

	public void StartGhostPlaying(){
	}
	
	//******************************************************************/

	void Awake() {
	}
	
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void TryToLoadShaunModel()
	{
	}
}
