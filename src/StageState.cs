/*
 * Stage flow states, from None through Opening and Playing to Result.
 */
using UnityEngine;

public enum StageState
{
    None,
    Opening,
    Playing,
    GameOver,
    Result,
}
