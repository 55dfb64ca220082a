/*
 * Inspector-set level number with minimum and maximum difficulty and distance ranges.
 */
using UnityEngine;

public class Rank : MonoBehaviour
{
    public int Level;

    public float MinDifficulty;
    public float MaxDifficulty;

    public float MinDistance;
    public float MaxDistance;
}
