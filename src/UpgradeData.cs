/*
 * Serializable upgrade record; determineLaneScores reads the second entry's Value as a row count.
 */
using UnityEngine;

[System.Serializable]
public class UpgradeData
{
    public int Level { get; set; }
    public int Value { get; set; }
    public long Price { get; set; }

    public UpgradeData()
    {
    }
}
