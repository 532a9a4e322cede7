using UnityEngine;

/// <summary>
/// Positions that the game board hands to LaserPosition.
/// </summary>
public class Pass
{
    public static Vector3 temp1, temp2, temp3, temp4, temp5, temp6;
}
