using UnityEngine;

/// <summary>
/// Cette classe contient le représentation logique d'un rail.
/// 
/// Cette classe contient toutes les informations d'un rail, soit :
/// 
/// 	- Son vecteur de position, mais aussi celui ajusté au point qui touche le plus au sol
/// 	- Son vecteur d'axe, ajusté en fonction de la rotation
/// 	- Son geometric center, soit sa position relative à l'objet
/// 	- La taille de la boîte de collision
/// 
/// </summary>
[AddComponentMenu("Snowboarder/GameObject/Rail")]
public class RailCollisionScript : MonoBehaviour
{ 	
	public Vector3 m_Position;			// Sa position
	public Vector3 m_GroundPosition;	// Sa position ajustée au point le plus bas de la boîte
	public Vector3 m_Axis;				// Son axe, selon sa rotation
	public Vector3 m_GeometricCenter;	// Le centre de la boîte, relatif à l'objet
	public Vector3 m_BoxSize;			// La taille de la boîte, à l'échelle

	/// <summary>
	/// Unity constructs MonoBehaviours itself, possibly more than once and off the main thread, so
	/// Unity API calls belong in Awake.
	/// </summary>
	public RailCollisionScript()
	{
	}

	public void Awake()
	{
		BoxCollider box = GetComponent<BoxCollider>();
		m_Position = transform.position;
		m_GeometricCenter = box.center;
		m_BoxSize = Vector3.Scale(box.size, transform.lossyScale);
		m_Axis = transform.forward;
		m_GroundPosition = transform.TransformPoint(m_GeometricCenter) - transform.up * m_BoxSize.y * 0.5f;
	}

	/// <summary>
	/// Runs only in the editor, and only while the object is selected.
	/// </summary>
	public void OnDrawGizmosSelected()
	{
	}
}
