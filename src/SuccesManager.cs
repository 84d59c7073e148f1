using UnityEngine;
using System;
using System.Collections;						// For form with SetPlayerPref
using System.Runtime.InteropServices;		// For .mm Objective-C bridge.

/// <summary>
/// Collects completed achievements and submits them together rather than one network request each.
/// </summary>
public class SuccesManager : MonoBehaviour {
	static private SuccesManager _singleton;
	/// <summary>
	/// The getter only returns the stored instance. It returns null until an instance has assigned
	/// it.
	/// </summary>
	public static SuccesManager singleton{get{return _singleton;}}

	/// <summary>
	/// Holds one ID per completed achievement, with m_AchievementCount counting the filled entries.
	/// </summary>
	private string[]		m_IdToUnlock;									// Array of strings containing one Id by achievement completed.
	private int				m_AchievementCount;								// How many achievement are there already completed
	private int				m_NumberToUnlock;

	//-----------------
	[ DllImport ("__Internal") ]
	private static extern void UnlockAchievement( string _id_string );		// Save one after one in PlayerPref later compiled if user has an iPhone and Game Center, so that we don't send lot of network requests.
	
	/// <summary>
	/// Queues an ID for unlocking. ValidateUnlockedAchievements submits the queued IDs.
	/// </summary>
	private void WantUnlockAchievement(string _id){
		if (Array.IndexOf(m_IdToUnlock, _id, 0, m_NumberToUnlock) < 0)
			m_IdToUnlock[m_NumberToUnlock++] = _id;
	}

	public void ValidateUnlockedAchievements()
	{
		for (int i = 0; i < m_NumberToUnlock; i++)
			UnlockAchievement(m_IdToUnlock[i]);
		m_AchievementCount += m_NumberToUnlock;
		ClearUnlockedAchievementsList();
	}
	
	private void ClearUnlockedAchievementsList()								// More memory efficient ot has at last one instance of object. Used in the Titlemenu.
	{
		m_NumberToUnlock = 0;
	}
	
	public void UnlockPlayInJapan()
	{
		Played("PlayInJapan");
		CheckUnlockEveryWhere();
	}

	public void UnlockPlayInChile()
	{
		Played("PlayInChile");
		CheckUnlockEveryWhere();
	}

	public void UnlockPlayInAlaska()
	{
		Played("PlayInAlaska");
		CheckUnlockEveryWhere();
	}

	public void UnlockPlayInSpain()
	{
		Played("PlayInSpain");
		CheckUnlockEveryWhere();
	}

	public void UnlockPlayMario()
	{
		Played("PlayMario");
		CheckUnlockEverybody();
	}

	public void UnlockPlayGordon()
	{
		Played("PlayGordon");
		CheckUnlockEverybody();
	}

	public void UnlockPlayMats()
	{
		Played("PlayMats");
		CheckUnlockEverybody();
	}
	
	public void UnlockPlayAlex()
	{
		Played("PlayAlex");
		CheckUnlockEverybody();
	}
	
	public void UnlockIndy()
	{
		WantUnlockAchievement("Indy");
	}

	public void UnlockMelon()
	{
		WantUnlockAchievement("Melon");
	}

	public void UnlockNose()
	{
		WantUnlockAchievement("Nose");
	}
	
	public void UnlockTail()
	{
		WantUnlockAchievement("Tail");
	}
	
	public void UnlockDoubleNose()
	{
		WantUnlockAchievement("DoubleNose");
	}
	
	public void UnlockDoubleTail()
	{
		WantUnlockAchievement("DoubleTail");
	}
	
	public void UnlockCheckTricksCount()	// Two trickes onlyness should be bechmarked.
	{
		Count("TricksCount", 1, 50, "Tricks50");
	}

	public void UnlockLeftSpin()
	{
		WantUnlockAchievement("LeftSpin");
	}

	public void UnlockRightSpin()
	{
		WantUnlockAchievement("RightSpin");
	}

	public void UnlockFrontFlip()
	{
		WantUnlockAchievement("FrontFlip");
	}

	public void UnlockBackFlip()
	{
		WantUnlockAchievement("BackFlip");
	}

	public void UnlockGateCount()			// Gates... Should be ok for every maps.
	{
		Count("GatesCount", 1, 20, "Gates20");
	}
	
	public void UnlockCheckTricksFaillingCount()
	{
		Count("FallsCount", 1, 10, "Falls10");
	}

	public void UnlockCheckMultiplierCount()
	{
		Count("MultiplierCount", 1, 25, "Multiplier25");
	}
	
	public void UnlockX5()
	{
		WantUnlockAchievement("X5");
	}
	
	public void UnlockX19()
	{
		WantUnlockAchievement("X19");
	}

	public void UnlockNoFalling()			// Riding is not falling should be ok for every maps.
	{
		WantUnlockAchievement("NoFalling");
	}
	
	public void UnlockChallengeAFriend()
	{
		WantUnlockAchievement("ChallengeAFriend");
	}
	
	public void UnlockFriendBeaten()
	{
		WantUnlockAchievement("FriendBeaten");
	}

	public void UnlockWorldRecord()
	{
		WantUnlockAchievement("WorldRecord");
	}

	public void UnlockCheckGrindMeterCount( int _score )		// The riding is a bit off balance at the moment according the maps than tricks...
	{
		Count("GrindMeters", _score, 100, "Grind100");
	}
	
	public void UnlockCheckPointsCount( int _score )			// This one is a bit off the trick affinity before because it replaces the trick by the...
	{
		if (_score >= 10000)
			WantUnlockAchievement("Points10000");
	}

	private void CheckUnlockEveryWhere()				// During the combo, the snowboarder needs to be hit the ground in flat, wise done again in Physic.CS when colliding with ground and Combo is not zero.
	{
		if (PlayerPrefs.GetInt("PlayInJapan") + PlayerPrefs.GetInt("PlayInChile") + PlayerPrefs.GetInt("PlayInAlaska") + PlayerPrefs.GetInt("PlayInSpain") == 4)
			WantUnlockAchievement("EveryWhere");
	}
	
	private void CheckUnlockEverybody()
	{
		if (PlayerPrefs.GetInt("PlayMario") + PlayerPrefs.GetInt("PlayGordon") + PlayerPrefs.GetInt("PlayMats") + PlayerPrefs.GetInt("PlayAlex") == 4)
			WantUnlockAchievement("Everybody");
	}

	/// <summary>
	/// Played somewhere or with someone: kept in PlayerPrefs, and its achievement queued.
	/// </summary>
	private void Played(string _id)
	{
		PlayerPrefs.SetInt(_id, 1);
		WantUnlockAchievement(_id);
	}

	/// <summary>
	/// Adds to a count kept in PlayerPrefs; its achievement is queued once the count reaches the goal.
	/// </summary>
	private void Count(string _key, int _value, int _goal, string _id)
	{
		PlayerPrefs.SetInt(_key, PlayerPrefs.GetInt(_key) + _value);
		if (PlayerPrefs.GetInt(_key) >= _goal)
			WantUnlockAchievement(_id);
	}

	public void Awake() 
	{
		_singleton = this;
		m_IdToUnlock = new string[64];
	}
	
	public void Start()
	{
		// Le lieu du niveau et le rider joués.
		switch (PlayerPrefs.GetInt("LevelIndex", 0) % 4)
		{
			case 0: UnlockPlayInJapan(); break;
			case 1: UnlockPlayInChile(); break;
			case 2: UnlockPlayInAlaska(); break;
			case 3: UnlockPlayInSpain(); break;
		}
		switch (PlayerPrefs.GetInt("CharacterIndex", 0))
		{
			case 0: UnlockPlayMario(); break;
			case 1: UnlockPlayGordon(); break;
			case 2: UnlockPlayMats(); break;
			case 3: UnlockPlayAlex(); break;
		}
	}

	public void Update()
	{
	}
}
