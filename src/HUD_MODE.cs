/*
 * Screens and states the HUD can show, for single-player and multiplayer.
 */
using UnityEngine;

public enum HUD_MODE
{
    INTRO,
    INGAME, 
    PAUSE, 
    OPTIONS,
    RACE_FINISHED,
    SCORE,
    WIN,
    TIE,
    LOSE,
    EXIT_CONFIRM,

    /// <summary>
    /// Values follow declaration order, so inserting a member renumbers every later one.
    /// </summary>
    SENDING_MESSAGE,

    SLALOM_SCORE, 
    TREMPLIN_SCORE,

    PLAYER_DISCONNECT,

    RACE_FINISHED_MULTIPLAYER,
    SCORE_MULTIPLAYER,
    WIN_MULTIPLAYER,
    LOSE_MULTIPLAYER,

    DISCONNECT_CONFIRM
}
