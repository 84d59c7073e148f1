using UnityEngine;

[AddComponentMenu("Snowboarder/GameObject/BonusDisplacer")]
public class BonusScoreDisplacer : MonoBehaviour
{
	public float ScaleSpeed = 0.5f;
	
	private bool scale_done = false;

    void Start()
    {		
    }
	
	void Update()
	{
	}

	/// <summary>
	/// Unity calls this only when one of the colliders is a trigger and a Rigidbody takes part.
	/// </summary>
	public void OnTriggerEnter(Collider other)
	{
	}
}
