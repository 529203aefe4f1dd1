/*
 * Phases of the start screen, numbered from Start at 0.
 */
using UnityEngine;

public enum StartPhase
{
    Start = 0,
    StageSelect,
    Ending,
    Attention,
}
