using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// Cette classe perme la gestion des leaderboards et achievements communauté.
/// </summary>
public class OpenFeint
{
	//==================================================================================
	private static OpenFeint _singleton;
    
	//==================================================================================
	[DllImport("__Internal")] private static extern void OpenFeint_SubmitHighscore(int score, string leaderboardId);
	[DllImport("__Internal")] private static extern void OpenFeint_LaunchLeaderboard(string leaderboardId);

	//==================================================================================
	
	/// <summary>
	/// Initialise la class.
	/// </summary>
	public OpenFeint()
	{
		_singleton = this;
	}

    /// <summary>
    /// Soumet un score à un leaderboard dont l'id est passé en paramètre.
    /// </summary>
    /// <param name='score'>
    /// Score que l'on doit soumettre.
    /// </param>
    /// <param name='leaderboardId'>
    /// Leaderboard id que l'on doit utiliser.
    /// </param>
    public void submitHighscore_forLeaderboard(int score, string leaderboardId)
    {
		OpenFeint_SubmitHighscore(score, leaderboardId);
	}
	
	/// <summary>
    /// Soumet un score à un leaderboard dont l'id est passé en paramètre.
    /// </summary>
    /// <param name='score'>
    /// Score que l'on doit soumettre.
    /// </param>
    /// <param name='leaderboardId'>
    /// Leaderboard id que l'on doit utiliser.
    /// </param>
	/// <param name='displayed_text'>
    /// Texte qui doit être affiché dans le leaderboard
    /// </param>
	public void submitHighscore_forLeaderboardWithFormat(int score, string leaderboardId, string displayed_text)
    {
	}

    /// <summary>
    /// Ouvre la page des achievements d'Open feint.
    /// </summary>
    public void DisplayAchievementPage()
    {
	}
	
	/// <summary>
	/// Open the challenge page.
	/// </summary>
	public void DisplayChallengesPage()
	{
	}
	
	/// <summary>
	/// Submit the highscore with displayed value instead.
	/// </summary>
	/// <param name='score'>
	/// Score.
	/// </param>
	/// <param name='displayText'>
	/// Display text.
	/// </param>
	/// <param name='leaderboardId'>
	/// Leaderboard identifier.
	/// </param>
	public void submitHighscore_withDisplayText_forLeaderboard(int score, string displayText, string leaderboardId)
	{
	}
	
	/// <summary>
	/// Launchs the dashboard.
	/// </summary>
	public void launchDashboard()
	{
	}
	
	/// <summary>
	/// Launchs the leaderboard.
	/// </summary>
	/// <param name='_table'>
	/// _table.
	/// </param>
	public void launchLeaderboard( string _table )
	{
		OpenFeint_LaunchLeaderboard(_table);
	}

	/// <summary>
	/// The two submit methods that take display text list their strings in opposite orders.
	/// submitHighscore_forLeaderboardWithFormat takes the leaderboard id first, and
	/// submitHighscore_withDisplayText_forLeaderboard takes it last. Both parameters are strings,
	/// so swapping them still compiles.
	/// </summary>
	public void challengeCompleted()
	{
	}

	/// <summary>
	/// The getter only returns _singleton and never creates an instance. It yields null until
	/// something stores one there.
	/// </summary>
	public static OpenFeint singleton
	{
		get {
			return OpenFeint._singleton;
		}
	}
}
