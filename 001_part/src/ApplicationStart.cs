using UnityEngine;

/// <summary>
/// Cette classe gère un objet qui doit afficher le logo du jeu ainsi que le trademark. 
/// 
/// Une fois le logo affiché, la classe passe au premier menu du jeu.
/// </summary>
[AddComponentMenu("Snowboarder/Menu/ApplicationStart")]
public class ApplicationStart : MonoBehaviour {

	//=======================================================================================
	//	propriétés
	//=======================================================================================

	/// <summary>
	/// Contient les zones de textes où sont indiqués les informations de "copywright".
	/// </summary>
	public GUIText[] m_copyright_text;

	/// <summary>
	/// Contient la zone de texte où sont indiqué le numéro de build ainsi que la date de build
	/// </summary>
	public GUIText m_number_text;

	/// <summary>
	/// Contient les logos a afficher
	/// </summary>
	public GUITexture[] m_logo;

	/// <summary>
	/// Vitesse de fadeIn/fadeOut des logos
	/// </summary>
	public float m_fade_speed;

	/// <summary>
	/// Alpha courant des logos
	/// </summary>
	private float m_current_alpha;

	/// <summary>
	/// Indique le nombre de logos à afficher
	/// </summary>
	private int m_logo_count;

	/// <summary>
	/// Indique le index en train d'etre afficher à l'écran
	/// </summary>
	private int m_logo_index;

	/// <summary>
	/// Indique si nous devons autoriser la barre d'espace à nous faire passer au menu suivant.
	/// </summary>
	private bool m_it_must_load_next_level;

	/// <summary>
	/// indique si le en train de faire un fadein ou un fadeout
	/// </summary>
	private bool m_fade_in;

	//=======================================================================================
	//	méthodes publiques
	//=======================================================================================
	
	/// <summary>
	/// Permet d'initailiser les propriétés de la classe.
	/// 
	/// On active tous les logos pour ensuite tous les fader à zéro pour les cacher. Je désactive également le texte de "Loading...".
	/// </summary>
	public void Awake()
    {
    }
	
	/// <summary>
	/// Unity calls Update once per frame while the component is enabled, and always after Awake.
	/// The private fade state (m_current_alpha, m_logo_index, m_fade_in and
	/// m_it_must_load_next_level) is not serialized, so Awake has to set it.
	/// </summary>
	public void Update()
    {
    }
}
