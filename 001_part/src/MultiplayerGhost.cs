using UnityEngine;

public class MultiplayerGhost : MonoBehaviour
{	
	//=======================================================================================
	//	paramètres publics
	//=======================================================================================
	
	public Transform						ModelType1;
	public Transform						ModelType2;
	public Transform						ModelType3;
	public Transform						ModelType4;
	public Transform						ModelType5;
	
	public bool								m_MultiplayerGhostReady;
	public bool								ShouldSendData;
	
	public TextMesh							m_opponent_name_mesh;
		
	//=======================================================================================
	//	variables privéss
	//=======================================================================================
	
	private int								selected_player = 0;
	private int								CurrentAnim = 0;
	private int								animID;
	
	private Transform 						m_PlayerModel;
	
	private float posX;
	
	private float posY;
	
	private float posZ;
	
	private float velX;
	
	private float velY;
	
	private float velZ;
	
	private float rotX;
	
	private float rotY;
	
	private float rotZ;
	
	/// <summary>
	/// rotX through rotW form a single quaternion, so all four must be updated together.
	/// </summary>
	private float rotW;
	
	private float avelX;
	
	private float avelY;
	
	private float avelZ;
	
	private double precTime;
	
	/// <summary>
	/// Starts false, before any opponent state has arrived.
	/// </summary>
	private bool datareceived = false;
	
	private double LastReceiveTime;
	
	private double CurrentReceiveTime;
	
	/// <summary>
	/// Both limits are in milliseconds, while Unity's time values are in seconds. The default of
	/// 100 here is 0.1 s, and the default of 500 below is 0.5 s.
	/// </summary>
	public int m_InterpolationBackTime = 100; // in ms
	
	public double m_ExtrapolationLimit = 500; // in ms
	
	private int m_TimestampCount = 0;

	
	public void PlayAnimationAtIndex( int _index )
	{
	}

	public void MessageCreateMultiplayerGhostWithModel(int _index)
	{	
	}
	
	public void CreatePlayerModelFromPrefab(Transform _prefab)
	{
	}
	
	public void Restart()
	{
	}

	public void Awake()
	{
	}

    public void Start()
    {
    }
	
	private void TryToLoadShaunModel()
	{
	}
	
    public void Update()
    {
	}
	
	/// <summary>
	/// 
	/// </summary>
	/// <param name="PlayWin">If set to <c>true</c> play win.</param>
	public void Message_EnterEndRaceAnimationMode(bool PlayWin)
	{
	}
}
