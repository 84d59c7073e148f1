/*
 * Raises its object one world unit per second, straight up, every frame.
 */
using UnityEngine;

[AddComponentMenu("Snowboarder/GameObject/MoveUp")]
public class MontgolfiereMoveUp : MonoBehaviour
{
    void Start()
    {		
    }
	
	void Update()
	{
		transform.Translate(Vector3.up * Time.deltaTime, Space.World);
	}
}
