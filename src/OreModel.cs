/*
 * Serializable ore record; createEarth copies Price, W and H into each Ore.
 */
using UnityEngine;
[System.Serializable]
public class OreModel
{
    public string Name;
    public int Price;
    public float W;
    public float H;
     
}
