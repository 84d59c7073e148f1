/// <summary>
/// Grab kinds; NONE is 0, so an unset GRAB field reads as NONE.
/// </summary>
public enum GRAB
{
    NONE, 
    MELON,
    INDY, 
    TAIL, 
    NOSE, 
    DOUBLE_TAIL, 
    DOUBLE_NOSE,
    METHOD,
    MUTE_STIFFY,
    GATE,
    GRIND
}
