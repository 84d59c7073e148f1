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
	/// <summary>
	/// Unity constructs MonoBehaviours itself, possibly more than once and off the main thread, so
	/// Unity API calls belong in Awake.
	/// </summary>
	public RailCollisionScript()
	{
	}

	public void Awake()
	{
	}

	/// <summary>
	/// Runs only in the editor, and only while the object is selected.
	/// </summary>
	public void OnDrawGizmosSelected()
	{
	}
}
