/// <summary>
/// Enumerates the downloadable-content choices, closed by COUNT, and the two rider stances.
/// </summary>
public enum CHOSEN_DLC
{
	SHAUN_AIR_SLALOM = 0,
	MULTIPLAYER,
	COUNT,
}

public enum FEET_MODE
{
	REGULAR = 0,
	GOOFY,
}
