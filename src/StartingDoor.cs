/*
 * Swings a pair of gate doors open once a collider tagged Player enters this object's trigger.
 * Start closes them, then Update turns them by DoorRotationSpeed degrees a second while active.
 * UpdateDoors stops them at 90 degrees and deactivates. ForceDoors holds the shared angle and sets
 * it on both doors.
 */
using UnityEngine;

[AddComponentMenu("Snowboarder/Object/StartingDoor")]

public class StartingDoor : MonoBehaviour {	
	//************************************************************/

	public Transform	LeftDoor;	
	public Transform	RightDoor;
	/// <summary>
	/// Degrees a second; at 60 the doors open fully in 1.5 seconds.
	/// </summary>
	public float DoorRotationSpeed = 60;

	//************************************************************/
	
	private bool ItIsActive;
	private float DoorRotation;
	
	//************************************************************/

	public void OnTriggerEnter( Collider other )
	{
		if (other.tag == "Player")
			OnActivation();
	}
	
	//************************************************************/

	private void OnActivation()
	{
		ItIsActive = true;
	}
	
	//************************************************************/

	private void OnDeactivation()
	{
		ItIsActive = false;
	}
	
	//************************************************************/

	private void Restart()
	{
		// Closed.
		OnDeactivation();
		ForceDoors(0.0f);
	}
	
	//************************************************************/

	private void UpdateDoors( float _value )
	{
		// Opens until the doors are square to the gate.
		ForceDoors(Mathf.Min(DoorRotation + _value, 90.0f));
		// Min clamps the last step, so a 0.9 degree step from 89.5 lands exactly on 90 and this
		// test holds.
		if (DoorRotation >= 90.0f)
			OnDeactivation();
	}
	
	//************************************************************/
	
	private void ForceDoors( float _value )
	{
		DoorRotation = _value;
		// Opposite signs turn the two doors apart, each mirroring the other.
		LeftDoor.localRotation = Quaternion.Euler(0.0f, -DoorRotation, 0.0f);
		RightDoor.localRotation = Quaternion.Euler(0.0f, DoorRotation, 0.0f);
	}
	
	//************************************************************/

	public void Awake()
	{
	}
	
	//************************************************************/

	public void Start()
	{
		Restart();
	}
	
	//************************************************************/

	public void Update()
	{
		if (ItIsActive)
			UpdateDoors(DoorRotationSpeed * Time.deltaTime);
	}
	
}
