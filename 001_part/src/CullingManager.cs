using UnityEngine;
using System;

/// <summary>
/// RC is static, so it survives a scene load and keeps pointing at a destroyed manager until it is
/// reassigned. Unity's == then reports the destroyed manager as null.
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
	public static CullingManager RC;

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
	}

	/// <summary>
	/// current_zone_id starts at -1, the value it holds before any zone has been entered.
	/// </summary>
	public void CullingRestart()
	{
	}

    /// <summary>
    /// Start runs after every Awake in the scene, so RC and the inspector-set Player are already in
    /// place here.
    /// </summary>
    void Start()
    {
    }
	
	/// <param name="id">Identifian</param>
	/// <param name="isDecor">Boolean indiquant si la zone contient du décor (TRUE) ou des sectors (FALSE)</param>
	public void EnterZone(int id, bool isDecor)
	{
	}
	
	/// <param name="id">Identifian</param>
	/// <param name="isDecor">Boolean indiquant si la zone contient du décor (TRUE) ou des sectors (FALSE)</param>
	public void ExitZone(int id, bool isDecor)
	{
	}

	//=======================================================================================
	//	méthodes private
	//=======================================================================================
	
	private void ShowSectorZone(int _zone_id)
	{
	}
	
	/// <summary>
	/// Show and Hide come in Sector and Decor pairs, matching isDecor in EnterZone and ExitZone:
	/// true means decor and false means sectors.
	/// </summary>
	private void HideSectorZone(int _zone_id)
	{
	}
	
	private void ShowDecorZone(int _zone_id)
	{
	}
	
	private void HideDecorZone(int _zone_id)
	{
	}
	
	/// <summary>
	/// Méthodque permet de mettre a jour le culling.
	/// </summary>
	private void RefreshCulling()
	{
	}
}
