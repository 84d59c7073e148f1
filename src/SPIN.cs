/*
 * Spin directions.
 */
using UnityEngine;

public enum SPIN
{
    /// <summary>
    /// NONE is 0, the default of an unset SPIN field.
    /// </summary>
    NONE,
    LEFT,
    RIGHT,
    FRONT,
    BACK
}
