/*
 * Holds the data for one ore; the parameterless constructor gives price 1, hardness 1, weight 1
 * and not taken. The copy constructor copies everything except TypeOfOre, which stays
 * Unidentifyed.
 */
using UnityEngine;

public class Ore
{
    public int Price;
    public float Hardness;
    public float Weight;
    public bool IsTaken;
    public OreType TypeOfOre = OreType.Unidentifyed;

    public Ore()
    {
        IsTaken = false;
        Price = 1;
        Hardness = 1f;
        Weight = 1f;
    }

    public Ore(Ore ore)
    {
        Price = ore.Price;
        Hardness = ore.Hardness;
        Weight = ore.Weight;
        IsTaken = ore.IsTaken;
    }
}
