using UnityEngine;
using System;
using System.Globalization;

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
		GhostPlayerRestart();
		StartPlayback();
	}

	/// <summary>
	/// Entre en mode lecteur de données dans le cas d'un ghost ou affiche le point reliant le joueur au magicien/gagnant
	/// </summary>
	private void StartPlayback()
	{
		m_GhostHasStart = true;
	}

	/// <summary>
	/// Restart le ghost 
	/// </summary>
	public void GhostPlayerRestart()
	{
		// Le ghost attend au départ, à sa première frame.
		m_GhostHasStart = false;
		m_CurrentFrameIndex = 1;
		m_CurrentTime = 0.0f;
		m_TimeBuffer = 0.0f;
		m_GhostComponent.PlayAnimationAtIndex(1);
	}
	
	public void Awake()
	{
		m_GhostComponent = GetComponent<SnowboarderGhost>();
	}

	public void Start()
	{
		m_ghost_name_mesh.text = m_GhostComponent.m_GhostFrames[0].Split('\t')[0];
		GhostPlayerRestart();
	}
	
	/// <summary>
	/// FixedUpdate follows the fixed physics step, so it may run several times, or not at all,
	/// within one rendered frame.
	/// </summary>
	public void FixedUpdate()
	{
		if (m_GhostHasStart && ((SnowboarderPhysic)FindObjectOfType(typeof(SnowboarderPhysic))).enabled)
			m_CurrentTime += Time.deltaTime;

		// Les frames passées, chacune avec son animation ; puis le ghost entre la frame courante et la suivante.
		string[] frames = m_GhostComponent.m_GhostFrames;
		while (m_CurrentFrameIndex + 1 < frames.Length && Frame(m_CurrentFrameIndex + 1)[0] <= m_CurrentTime)
			m_GhostComponent.PlayAnimationAtIndex(++m_CurrentFrameIndex);
		float[] a = Frame(m_CurrentFrameIndex), b = Frame(Math.Min(m_CurrentFrameIndex + 1, frames.Length - 1));
		m_TimeBuffer = b[0] - m_CurrentTime;
		float t = b[0] > a[0] ? 1.0f - m_TimeBuffer / (b[0] - a[0]) : 1.0f;
		transform.position = Vector3.Lerp(new Vector3(a[1], a[2], a[3]), new Vector3(b[1], b[2], b[3]), t);
		transform.rotation = Quaternion.Slerp(Quaternion.Euler(a[4], a[5], a[6]), Quaternion.Euler(b[4], b[5], b[6]), t);
	}

	/// <summary>
	/// Le temps, la position et la rotation d'une frame du ghost.
	/// </summary>
	private float[] Frame(int _index)
	{
		string line = m_GhostComponent.m_GhostFrames[_index];
		return Array.ConvertAll(line.Substring(0, line.LastIndexOf(' ')).Split(' '), v => float.Parse(v, CultureInfo.InvariantCulture));
	}
}
