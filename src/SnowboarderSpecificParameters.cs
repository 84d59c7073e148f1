using UnityEngine;

/// <summary>
/// A per-rider tuning component. Physic copies these values at start, so changes made at runtime
/// are not picked up.
/// </summary>
[AddComponentMenu("Snowboarder/Player/Specific Parameters")]
public class SnowboarderSpecificParameters : MonoBehaviour {

	// ******* SNOWBOARDER ************
	public	float	m_maxRotationSpeed;				// ReadOnly Only setted by SnowboarderCotnroller...	
	public	float	m_maxForwardSpeed;				// Le max de velocity
	public	float	m_BoostModeSpeed;				// Le velocity max quand en boost
	public	float	m_BoostRotationPercent;

	public	float	m_jumpRotationSpeed;			// La rotation quand tu veux apres un jump
	/// <summary>
	/// This is the flip rotation, covering 45 to 315 degrees.
	/// </summary>
	public	float	m_jumpRotationSpeedForFlip;		// Distance de 45 degré jusqu'à 315 degrés!.
	/// <summary>
	/// The auto-jump height when no trick is done. m_JumpHeightViaButton is used when the jump
	/// button is pressed.
	/// </summary>
	public	float	m_jumpHeight;					// Hauteur de l'autojump quand pas trick
	public	float	m_JumpHeightViaButton;			// Hauteur du jump quancd on appuye sur le bouton

	public float			m_BoostReloadSpeed;

	public	float		m_BoostActivationSpeed;
//****************************
	public float 		m_GrindForceFactor;

}
