using UnityEngine;
using System;

/// <summary>
/// singleton is static, so it survives a scene load and keeps pointing at a destroyed manager until
/// it is reassigned. Unity's == then reports the destroyed manager as null.
/// </summary>
[AddComponentMenu("Snowboarder/Culling/Manager")]
public class CullingManager : MonoBehaviour
{
	//=======================================================================================
	//	propriétés
	//=======================================================================================

	/// <summary>
	/// Singleton
	/// </summary>
	public static CullingManager singleton;

	/// <summary>
	/// Permet de désactiver l'affichage et le chargement des zones dont l'id ne correspond pas à la zone schmi schmi.
	/// </summary>
	public bool DisplayOnlyOneZone = false;

	/// <summary>
	/// indique la caméra qui est utilisé pour rendre le niveau
	/// </summary>
	public Transform Player;

	/// <summary>
	/// Indique l'id de la zone courante dans laquelle shaun se trouve.
	/// </summary>
	private int current_zone_id = -1;

	/// <summary>
	/// Indique le collider du player
	/// </summary>
	private Collider PlayerCollider;

	//=======================================================================================
	//	méthodes publiques
	//=======================================================================================

	/// <summary>
	/// Attach le singleton
	/// </summary>
    void Awake()
    {
		singleton = this;
	}

	/// <summary>
	/// current_zone_id starts at -1, the value it holds before any zone has been entered.
	/// </summary>
	public void CullingRestart()
	{
		current_zone_id = -1;
		RefreshCulling();
	}

    /// <summary>
    /// Start runs after every Awake in the scene, so singleton and the inspector-set Player are already
    /// in place here.
    /// </summary>
    void Start()
    {
		PlayerCollider = Player.GetComponent<Collider>();
		CullingRestart();
    }
	
	/// <param name="id">Identifian</param>
	/// <param name="isDecor">Boolean indiquant si la zone contient du décor (TRUE) ou des sectors (FALSE)</param>
	public void EnterZone(int id, bool isDecor)
	{
		current_zone_id = id;

		if (DisplayOnlyOneZone)
			RefreshCulling();
		else if (isDecor)
			ShowDecorZone(id);
		else
			ShowSectorZone(id);
	}
	
	/// <param name="id">Identifian</param>
	/// <param name="isDecor">Boolean indiquant si la zone contient du décor (TRUE) ou des sectors (FALSE)</param>
	public void ExitZone(int id, bool isDecor)
	{
		if (isDecor)
			HideDecorZone(id);
		else
			HideSectorZone(id);
	}

	//=======================================================================================
	//	méthodes private
	//=======================================================================================
	
	private void ShowSectorZone(int _zone_id)
	{
		SetZoneVisible(_zone_id, false, true);
	}
	
	/// <summary>
	/// Show and Hide come in Sector and Decor pairs, matching isDecor in EnterZone and ExitZone:
	/// true means decor and false means sectors.
	/// </summary>
	private void HideSectorZone(int _zone_id)
	{
		SetZoneVisible(_zone_id, false, false);
	}
	
	private void ShowDecorZone(int _zone_id)
	{
		SetZoneVisible(_zone_id, true, true);
	}
	
	private void HideDecorZone(int _zone_id)
	{
		SetZoneVisible(_zone_id, true, false);
	}
	
	/// <summary>
	/// Méthodque permet de mettre a jour le culling.
	/// </summary>
	private void RefreshCulling()
	{
		// Une zone est affichée si shaun s'y trouve, ou seulement la zone courante en mode une seule zone.
		foreach (CullingZone zone in FindObjectsOfType(typeof(CullingZone)))
		{
			bool visible = DisplayOnlyOneZone
				? zone.zoneID == current_zone_id
				: PlayerCollider != null && zone.GetComponent<Collider>().bounds.Intersects(PlayerCollider.bounds);

			ShowZoneContent(zone, visible);
		}
	}

	/// <summary>
	/// Affiche ou cache le contenu (les enfants) des zones de cet id et de ce type ; le trigger de la zone reste actif.
	/// </summary>
	private void SetZoneVisible(int _zone_id, bool _is_decor, bool _visible)
	{
		foreach (CullingZone zone in FindObjectsOfType(typeof(CullingZone)))
			if (zone.zoneID == _zone_id && zone.m_IsDecor == _is_decor)
				ShowZoneContent(zone, _visible);
	}

	private void ShowZoneContent(CullingZone _zone, bool _visible)
	{
		foreach (Transform child in _zone.transform)
			child.gameObject.SetActiveRecursively(_visible);
	}
}
