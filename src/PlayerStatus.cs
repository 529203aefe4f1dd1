/*
 * Player states, numbered upward from waiting at 0 through gameover.
 */
using UnityEngine;

enum PlayerStatus
{ 
    waiting =  0,
    moving,
    dead,
    gameover,
}
