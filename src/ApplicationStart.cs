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
		m_logo_count = m_logo.Length;
		m_logo_index = 0;
		m_current_alpha = 0.0f;
		m_fade_in = true;
		m_it_must_load_next_level = false;

		foreach (GUITexture logo in m_logo)
		{
			logo.enabled = true;
			logo.color = new Color(logo.color.r, logo.color.g, logo.color.b, 0.0f);
		}

		foreach (GUIText text in m_copyright_text)
			text.enabled = true;

		m_number_text.enabled = true;

		// La communauté (leaderboards, achievements) est prête pour tout le jeu.
		new OpenFeint();
    }
	
	/// <summary>
	/// Unity calls Update once per frame while the component is enabled, and always after Awake.
	/// The private fade state (m_current_alpha, m_logo_index, m_fade_in and
	/// m_it_must_load_next_level) is not serialized, so Awake has to set it.
	/// </summary>
	public void Update()
    {
		// La barre d'espace (ou un touché) passe au menu une fois le premier logo affiché.
		if (m_it_must_load_next_level && (Input.GetKeyDown(KeyCode.Space) || Input.touchCount > 0))
		{
			m_logo_index = m_logo_count;
			Application.LoadLevel("Menu");
			return;
		}

		if (m_logo_index >= m_logo_count)
			return;

		if (m_fade_in)
		{
			m_current_alpha = Mathf.Min(1.0f, m_current_alpha + m_fade_speed * Time.deltaTime);
			if (m_current_alpha >= 1.0f)
			{
				m_fade_in = false;
				m_it_must_load_next_level = true;
			}
		}
		else
		{
			m_current_alpha = Mathf.Max(0.0f, m_current_alpha - m_fade_speed * Time.deltaTime);
		}

		GUITexture logo = m_logo[m_logo_index];
		logo.color = new Color(logo.color.r, logo.color.g, logo.color.b, m_current_alpha);

		// Le logo est caché : on passe au suivant, et après le dernier on charge le menu.
		if (!m_fade_in && m_current_alpha <= 0.0f)
		{
			m_logo_index++;
			m_fade_in = true;
			if (m_logo_index >= m_logo_count)
				Application.LoadLevel("Menu");
		}
    }
}
