using UnityEngine;

/// <summary>
/// A simpler follow camera that also changes its FOV with speed.
/// </summary>
[AddComponentMenu("Snowboarder/Camera/Ghost Camera")]
public class SnowboarderGhostCamera : MonoBehaviour {

	public Transform target;
	public float view_distance;
	public float view_height;
	public float heightDamping;
	public float rotationDamping;
	public float targetHeightOffset;
	/// <summary>
	/// The FOV stays between FOVMinimal and FOVMaximal, so FOVMinimal should not exceed FOVMaximal.
	/// </summary>
	public float FOVMinimal;										// Camera smallest FOV setting
	public float FOVMaximal;										// Camera biggest FOV setting
	public float FOVSpeed;										// How fast FOV change depending on speed.

	SnowboarderAI 		SnowboarderAIController;				// Game controller refernce

	// Use this for initialization
	void Awake () 
	{
	}
	
	void Start()
	{
	}
	
	// Update is called once per frame
	void LateUpdate () {
	}
}
