using UnityEngine;

/// <summary>
/// Gate doors opened by a trigger collider. The other collider needs a Rigidbody for OnTriggerEnter
/// to fire.
/// </summary>
[AddComponentMenu("Snowboarder/Object/StartingDoor")]

public class StartingDoor : MonoBehaviour {	
	//************************************************************/

	public Transform	LeftDoor;	
	public Transform	RightDoor;
	/// <summary>
	/// The door rotation speed, in degrees per second if it is scaled by frame time.
	/// </summary>
	public float DoorRotationSpeed = 60;

	//************************************************************/
	
	private bool ItIsActive;
	/// <summary>
	/// The accumulated door angle, which Restart and ForceDoors can put back.
	/// </summary>
	private float DoorRotation;
	
	//************************************************************/

	public void OnTriggerEnter( Collider other )
	{
	}
	
	//************************************************************/

	private void OnActivation()
	{
	}
	
	//************************************************************/

	private void OnDeactivation()
	{
	}
	
	//************************************************************/

	private void Restart()
	{
	}
	
	//************************************************************/

	private void UpdateDoors( float _value )
	{
	}
	
	//************************************************************/
	
	private void ForceDoors( float _value )
	{
	}
	
	//************************************************************/

	public void Awake()
	{
	}
	
	//************************************************************/

	public void Start()
	{
	}
	
	//************************************************************/

	public void Update()
	{
	}
	
}
