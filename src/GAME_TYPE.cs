/*
 * Game types a session can use.
 */
using UnityEngine;

public enum GAME_TYPE
{
    RACE,
    SLALOM,
    BIG_AIR,
    /// <summary>
    /// COUNT is 3, the number of types above it.
    /// </summary>
    COUNT
}
