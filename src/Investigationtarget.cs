/*
 * Names the investigable body parts and items, with none as the default value.
 */
using UnityEngine;

public enum Investigationtarget
{
    none,
    Eyes,
    Cotton,
    Cloth,
    ArmR,
    ArmL,
    Legr,
    LegL,
    Body,
    Head,
    HeadWithBlood,

}
