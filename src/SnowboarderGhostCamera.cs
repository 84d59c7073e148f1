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
		SnowboarderAIController = (SnowboarderAI)FindObjectOfType(typeof(SnowboarderAI));
	}
	
	void Start()
	{
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// Behind the target, damped in height and rotation, looking a bit above it.
		float angle = Mathf.LerpAngle(transform.eulerAngles.y, target.eulerAngles.y, rotationDamping * Time.deltaTime);
		float height = Mathf.Lerp(transform.position.y, target.position.y + view_height, heightDamping * Time.deltaTime);
		Vector3 position = target.position - Quaternion.Euler(0.0f, angle, 0.0f) * Vector3.forward * view_distance;
		transform.position = new Vector3(position.x, height, position.z);
		transform.LookAt(target.position + Vector3.up * targetHeightOffset);

		// The faster the ride, the wider the view.
		camera.fieldOfView = Mathf.Clamp(FOVMinimal + SnowboarderAIController.rigidbody.velocity.magnitude * FOVSpeed, FOVMinimal, FOVMaximal);
	}
}
