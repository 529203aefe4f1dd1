/*
 * Timer states, with alive as the default value 0.
 */
using UnityEngine;

public enum tymerType
{
	alive,
	dead,
	none
}
