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
	}

	public void ValidateUnlockedAchievements()
	{
	}
	
	private void ClearUnlockedAchievementsList()								// More memory efficient ot has at last one instance of object. Used in the Titlemenu.
	{			
	}
	
	public void UnlockPlayInJapan()
	{
	}

	public void UnlockPlayInChile()
	{
	}

	public void UnlockPlayInAlaska()
	{
	}

	public void UnlockPlayInSpain()
	{
	}

	public void UnlockPlayMario()
	{
	}

	public void UnlockPlayGordon()
	{
	}

	public void UnlockPlayMats()
	{
	}
	
	public void UnlockPlayAlex()
	{
	}
	
	public void UnlockIndy()
	{
	}

	public void UnlockMelon()
	{
	}

	public void UnlockNose()
	{
	}
	
	public void UnlockTail()
	{
	}
	
	public void UnlockDoubleNose()
	{
	}
	
	public void UnlockDoubleTail()
	{
	}
	
	public void UnlockCheckTricksCount()	// Two trickes onlyness should be bechmarked.
	{
	}

	public void UnlockLeftSpin()
	{
	}

	public void UnlockRightSpin()
	{
	}

	public void UnlockFrontFlip()
	{
	}

	public void UnlockBackFlip()
	{
	}

	public void UnlockGateCount()			// Gates... Should be ok for every maps.
	{
	}
	
	public void UnlockCheckTricksFaillingCount()
	{
	}

	public void UnlockCheckMultiplierCount()
	{
	}
	
	public void UnlockX5()
	{
	}
	
	public void UnlockX19()
	{
	}

	public void UnlockNoFalling()			// Riding is not falling should be ok for every maps.
	{
	}
	
	public void UnlockChallengeAFriend()
	{
	}
	
	public void UnlockFriendBeaten()
	{
	}

	public void UnlockWorldRecord()
	{
	}

	public void UnlockCheckGrindMeterCount( int _score )		// The riding is a bit off balance at the moment according the maps than tricks...
	{
	}
	
	public void UnlockCheckPointsCount( int _score )			// This one is a bit off the trick affinity before because it replaces the trick by the...
	{
	}

	private void CheckUnlockEveryWhere()				// During the combo, the snowboarder needs to be hit the ground in flat, wise done again in Physic.CS when colliding with ground and Combo is not zero.
	{
	}
	
	private void CheckUnlockEverybody()
	{
	}

	public void Awake() 
	{
	}
	
	public void Start()
	{
	}

	public void Update()
	{
	}
}
