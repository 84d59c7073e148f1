using System;
using UnityEngine;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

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

	private List<string> m_Frames = new List<string>();		// En-tête (nom, score, modèle), puis une frame par ligne.

	private string	m_GhostName;

	public static readonly string[] Animations = "idle ride turn_left turn_right jump landing fall collision stunned stop victory fail start_grind grind boost flip grind_fall_left grind_fall_right corner_cut_left corner_cut_right grab_melon grab_indy grab_tail grab_nose grab_double_tail grab_double_nose grab_method grab_mute_stiffy".Split(' ');		// Ses animations, dans l'ordre des index du multijoueur.

	private int		m_GhostScore;

	[DllImport ("__Internal")] private static extern string GetOpenFeintPlayerName();

	/// <summary>
	/// Le fichier ghost d'un type ("yourself", "friend", "world") pour un level, dans le dossier data comme sur le serveur.
	/// </summary>
	public static string GhostFileName(string _ghost_type, int _level)
	{
		return "ghost_level" + _level + "_" + _ghost_type + ".txt";
	}
	
	/// <param name="_file"></param>
	/// <param name="_level"></param>
	/// <param name="_score"></param>
	[DllImport ("__Internal")] private static extern bool ServerRequest_SendGhost(string _file, int _level, int _score);
	
	/// <summary>
	/// _ghost_type is a plain string, so a misspelled value still compiles.
	/// </summary>
	private void SaveGhost( string _ghost_type )
	{
		m_Frames[0] = m_GhostName + "\t" + m_GhostScore + "\t" + PlayerPrefs.GetInt("CharacterIndex", 0);
		File.WriteAllLines(Path.Combine(Application.persistentDataPath, GhostFileName(_ghost_type, PlayerPrefs.GetInt("LevelIndex", 0))), m_Frames.ToArray());
	}

	/// <summary>
	/// Démarre l'enregistrement d'un race Ghost.
	/// </summary>
	private void StartRaceRecording( )
	{
		// Le ghost du joueur part en même temps que lui.
		m_GhostHasStart = true;
		RecordFrame(++m_CurrentFrameIndex, 0.0f);
		SnowboarderAIController.m_Ghost.StartGhostPlaying();
	}

	public void SetGhostName(string _name)
	{
		m_GhostName = _name;
	}
	
	public void SetGhostScore(int _score)
	{
		m_GhostScore = _score;
	}
	
	/// <summary>
	/// Démarre l'enregistrement d'une ghost.
	/// </summary>
	private void RecordGhost(bool _record_world_ghost)
	{
		// Le meilleur ghost du joueur sur ce level, et celui du monde quand il l'a battu.
		string own = Path.Combine(Application.persistentDataPath, GhostFileName("yourself", PlayerPrefs.GetInt("LevelIndex", 0)));
		if (!File.Exists(own) || m_GhostScore >= int.Parse(File.ReadAllLines(own)[0].Split('\t')[1]))
			SaveGhost("yourself");
		if (_record_world_ghost)
			SaveGhost("world");
	}

	private void RecordFrame(int _frame_index,float _time)
	{
		// L'animation jouée par le modèle du joueur, parmi les siennes.
		string animation = Array.Find(Animations, GetComponentInChildren<Animation>().IsPlaying);
		Vector3 p = transform.position, r = transform.eulerAngles;
		m_Frames.Add(string.Format(CultureInfo.InvariantCulture, "{0:F3} {1:F2} {2:F2} {3:F2} {4:F1} {5:F1} {6:F1} {7}", _time, p.x, p.y, p.z, r.x, r.y, r.z, animation ?? "ride"));
	}
	
	/// <summary>
	/// Upload le ghost à partir du index passé en paramètre.
	/// 
	/// <param name="_index">Index à partir du quel nous devons upload les fichiers</param>
	/// </summary>
	public void SendGhost(int _index)
	{
		ServerRequest_SendGhost(GhostFileName("yourself", _index), _index, m_GhostScore);
	}
	
	public void Restart()
	{
		// Un nouvel enregistrement attend le départ ; le ghost reprend au début.
		m_GhostHasStart = false;
		m_CurrentFrameIndex = 0;
		m_TimeBuffer = 0.1f;
		m_CurrentTime = 0.0f;
		m_Frames.Clear();
		m_Frames.Add("");
		SnowboarderAIController.m_Ghost.Restart();
	}
	
	/// <summary>
	/// Initialise la classe.
	/// 
	/// On crée un ghost pour le level courant ainsi que pour les meilleurs temps,
	/// pour chacun des levels. 
	/// </summary>
	public void Awake()
	{
		SnowboarderAIController = GetComponent<SnowboarderAI>();
	}
	
	public void Start()
	{
		SetGhostName(GetOpenFeintPlayerName());
		Restart();
	}
	
	/// <summary>
	/// Update runs once per rendered frame, so the gap between calls changes with frame rate.
	/// m_TimeBuffer carries the leftover time from one call to the next.
	/// </summary>
	public void Update()
	{
		// La course part quand le joueur peut bouger ; l'enregistrement s'arrête à l'arrivée.
		if (!m_GhostHasStart)
		{
			if (SnowboarderAIController.ItCanMove)
				StartRaceRecording();
			return;
		}
		if (SnowboarderAIController.IsLevelFinish || !GetComponent<SnowboarderPhysic>().enabled)
			return;
		m_CurrentTime += Time.deltaTime;
		m_TimeBuffer -= Time.deltaTime;
		if (m_TimeBuffer <= 0.0f)
		{
			m_TimeBuffer += 0.1f;
			RecordFrame(++m_CurrentFrameIndex, m_CurrentTime);
		}
	}
}
