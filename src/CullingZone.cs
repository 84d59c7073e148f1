using UnityEngine;


/// <summary>
/// Cette classe doit être ajoutée à tous les objets qui contiennent des zones de culling.
/// </summary>
[AddComponentMenu("Snowboarder/Culling/Zone")]
public class CullingZone : MonoBehaviour
{
	//=======================================================================================
	//	propriétés
	//=======================================================================================

	/// <summary>
	/// Permet de spécifier l'id de la zone de Culling
	/// </summary>
	public int zoneID;
	
	/// <summary>
	/// variable public qui permet de specifier si cette zone contient du decor ou des sectors
	/// </summary>
	public bool m_IsDecor;

	//=======================================================================================
	//	méthodes private
	//=======================================================================================

	/// <summary>
	/// Méthode appelé lorsque shaun rentre dans une zone
	/// </summary>
	/// <param name='other'>Other.</param>
	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
			CullingManager.singleton.EnterZone(zoneID, m_IsDecor);
	}

	/// <summary>
	/// Méthode appelé lorsque shaun sort d'une zone
	/// </summary>
	/// <param name='other'>Other.</param>
	private void OnTriggerExit(Collider other)
	{
		if (other.tag == "Player")
			CullingManager.singleton.ExitZone(zoneID, m_IsDecor);
	}
}
