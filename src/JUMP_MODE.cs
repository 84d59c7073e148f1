/// <summary>
/// Jump modes; VIA_BUTTON is 0, so an unset JUMP_MODE field reads as VIA_BUTTON.
/// </summary>
public enum JUMP_MODE
{
    VIA_BUTTON,
    AFTER_GRIND,
    DURING_GRIND,
    AUTO_JUMP
}
