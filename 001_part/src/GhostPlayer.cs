using UnityEngine;

[AddComponentMenu("Snowboarder/Player/Ghost Player")]
public class GhostPlayer : MonoBehaviour
{
	public TextMesh m_ghost_name_mesh;
	
	
	//=======================================================================================
	//	variables privées
	//=======================================================================================

	/// <summary>
	/// Indique le index de la frame courante
	/// </summary>
	private int		m_CurrentFrameIndex;

	/// <summary>
	/// Indique le temps restant avant d'afficher la prochaine frame
	/// </summary>
	private float	m_TimeBuffer;

	private float	m_CurrentTime;

	private bool m_GhostHasStart;

	/// <summary>
	/// This is private and not serialized, so it is null until code assigns it.
	/// </summary>
	private SnowboarderGhost m_GhostComponent;
	
	/// <summary>
	/// Méthode appelé lors d'un départ de course.
	/// </summary>
	private void StartRace()
	{
	}

	/// <summary>
	/// Entre en mode lecteur de données dans le cas d'un ghost ou affiche le point reliant le joueur au magicien/gagnant
	/// </summary>
	private void StartPlayback()
	{
	}

	/// <summary>
	/// Restart le ghost 
	/// </summary>
	public void GhostPlayerRestart()
	{
	}
	
	public void Awake()
	{
	}

	public void Start()
	{
	}
	
	/// <summary>
	/// FixedUpdate follows the fixed physics step, so it may run several times, or not at all,
	/// within one rendered frame.
	/// </summary>
	public void FixedUpdate()
	{
	}
}
