/*
 * Holds the ore-bearing blocks (Land) and the side blocks (PassiveLand); the indexer and Length
 * cover Land only.
 */
using System.Collections.Generic;
using UnityEngine;
using QuadaNia;

public class Earth : MonoBehaviour
{
    public List<Block> Land = new List<Block>();
    public List<Block> PassiveLand = new List<Block>();

    public int Length { get { return Land.Count; } }
    public Block this[int i]
    {
        get
        {
            return Land[i];
        }
    }
}
