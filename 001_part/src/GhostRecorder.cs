using System;
using UnityEngine;
using System.Runtime.InteropServices;

[AddComponentMenu("Snowboarder/Player/Ghost Recorder")]
public class GhostRecorder : MonoBehaviour
{	
	//=======================================================================================
	//	variables privées
	//=======================================================================================

	/// <summary>
	/// Indique le index de la frame courante
	/// </summary>
	private int		m_CurrentFrameIndex;

	/// <summary>
	/// Indique le temps restant avant de sauvegarder la prochaine frame
	/// </summary>
	private float	m_TimeBuffer;

	private float	m_CurrentTime;

	/// <summary>
	/// This is private and not serialized, so the inspector cannot set it. It stays null until code
	/// assigns it.
	/// </summary>
	private SnowboarderAI SnowboarderAIController;

	private bool m_GhostHasStart;
	
	/// <param name="_file"></param>
	/// <param name="_level"></param>
	/// <param name="_score"></param>
	[DllImport ("__Internal")] private static extern bool ServerRequest_SendGhost(string _file, int _level, int _score);
	
	/// <summary>
	/// _ghost_type is a plain string, so a misspelled value still compiles.
	/// </summary>
	private void SaveGhost( string _ghost_type )
	{
	}

	/// <summary>
	/// Démarre l'enregistrement d'un race Ghost.
	/// </summary>
	private void StartRaceRecording( )
	{
	}

	public void SetGhostName(string _name)
	{
	}
	
	public void SetGhostScore(int _score)
	{
	}
	
	/// <summary>
	/// Démarre l'enregistrement d'une ghost.
	/// </summary>
	private void RecordGhost(bool _record_world_ghost)
	{
	}

	private void RecordFrame(int _frame_index,float _time)
	{
	}
	
	/// <summary>
	/// Upload le ghost à partir du index passé en paramètre.
	/// 
	/// <param name="_index">Index à partir du quel nous devons upload les fichiers</param>
	/// </summary>
	public void SendGhost(int _index)
	{
	}
	
	public void Restart()
	{
	}
	
	/// <summary>
	/// Initialise la classe.
	/// 
	/// On crée un ghost pour le level courant ainsi que pour les meilleurs temps,
	/// pour chacun des levels. 
	/// </summary>
	public void Awake()
	{
	}
	
	public void Start()
	{
	}
	
	/// <summary>
	/// Update runs once per rendered frame, so the gap between calls changes with frame rate.
	/// m_TimeBuffer carries the leftover time from one call to the next.
	/// </summary>
	public void Update()
	{
	}
}
