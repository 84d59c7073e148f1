using UnityEngine;

[AddComponentMenu("Snowboarder/GameObject/BonusDisplacer")]
public class BonusScoreDisplacer : MonoBehaviour
{
	public float ScaleSpeed = 0.5f;
	
	private bool scale_done = false;

    void Start()
    {		
		// It grows in.
		transform.localScale = Vector3.zero;
    }
	
	void Update()
	{
		if (scale_done)
			return;
		transform.localScale = Vector3.MoveTowards(transform.localScale, Vector3.one, ScaleSpeed * Time.deltaTime);
		scale_done = transform.localScale == Vector3.one;
	}

	/// <summary>
	/// Unity calls this only when one of the colliders is a trigger and a Rigidbody takes part.
	/// </summary>
	public void OnTriggerEnter(Collider other)
	{
		// The rider passes: the bonus (its value follows the last '_' of its name) adds its score or multiplier, and goes until the restart.
		SnowboarderAI player = other.GetComponent<SnowboarderAI>();
		if (player == null || ScoreSequence.instance == null || !enabled)
			return;
		int value = int.Parse(name.Substring(name.LastIndexOf('_') + 1));
		if (name.StartsWith("BonusMultiplicator"))
			ScoreSequence.instance.IncreaseMultiplicatorThroughBonus(value);
		else
			ScoreSequence.instance.IncreaseScoreThroughBonus(value);
		player.m_myAudioSource.PlayOneShot(player.BonusSound);
		transform.localScale = Vector3.zero;
		scale_done = enabled = false;
	}
}
