/// <summary>
/// Game modes; COUNT comes last, so its value 5 equals the number of real modes.
/// </summary>
public enum GAME_MODE
{
    SOLO,
    YOURSELF,
    FRIEND,
    WORLD,
    MULTIPLAYER,

    COUNT
}
