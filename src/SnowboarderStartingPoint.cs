using UnityEngine;

/// <summary>
/// Places the selected rider model at the start of the level.
/// </summary>
[AddComponentMenu("Snowboarder/Player/Starting Point")]
public class SnowboarderStartingPoint : MonoBehaviour {
	public Transform ModelType1;					// Models
	public Transform ModelType2;					// Models
	public Transform ModelType3;					// Models
	public Transform ModelType4;					// Models
	public Transform ModelType5;					// Models
	public Transform ModelType6;					// Models

	private int selected_player;	// For model selection please pay attention that the model is display non SMOOTH when DISPLAYED.
	private	Transform	m_PlayerModel;								// Player model references for animation.


	private void Awake() 
	{
		// The rider chosen in the menu, handed to the player's AI.
		Transform[] models = { ModelType1, ModelType2, ModelType3, ModelType4, ModelType5, ModelType6 };
		selected_player = PlayerPrefs.GetInt("CharacterIndex", 0);
		m_PlayerModel = models[selected_player];
		((SnowboarderAI)FindObjectOfType(typeof(SnowboarderAI))).CreatePlayerModelFromPrefab(m_PlayerModel);
	}
}
