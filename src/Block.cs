/*
 * Represents one terrain cell. Load picks a random land texture from a band of three for its layer
 * and clears any ore. SetOre blends in the texture for the ore's type. Dissmiss and VisualReset
 * return the cell to plain land, and Value reports the ore price or 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class Block : MonoBehaviour
{
    public int Index;
    public int X, Y;

    public bool HasOre;

    public float Hardness;
    /// <summary>
    /// Index into GAME.VISUALIZER.LandTextures chosen in Load; VisualReset reuses it so the block
    /// keeps the same look.
    /// </summary>
    private int landLayer;

    /// <summary>
    /// LevelController sums this per lane to choose the best lane.
    /// </summary>
    public int Value
    {
        get
        {
            if (HasOre)
            {
                return Ore.Price;
            }
            return 0;
        }
    }

    public Ore Ore;

    public List<Block> Neighbours;

    [HideInInspector]
    public TextureBlend AlphaMat;

    [SerializeField]
    private Animator animator;

    public void Load(int layer)
    {
        // Each Load replaces Neighbours, which drops links made before it.
        Neighbours = new List<Block>();
        landLayer = layer;

        Hardness = 2;

        HasOre = false;

        AlphaMat = transform.GetComponent<TextureBlend>();
        // Each layer owns three textures. Random.Range excludes its upper bound, so layer 2 picks
        // 6, 7 or 8.
        landLayer = Random.Range(layer * 3, layer * 3 + 3);
        AlphaMat.CreateMaterialInstance();
        AlphaMat.SetMainTexture(GAME.VISUALIZER.LandTextures[landLayer]);
        AlphaMat.SetBlendTexture(GAME.VISUALIZER.NoOreTexture);

        AlphaMat.SetBlendAmount(0);
    }

    public void SetOre(Ore ore)
    {
        Hardness = 2;
        HasOre = true;
        this.Ore = ore;

        // The OreType value indexes OreTextures, so that array needs an entry for every type in
        // use.
        AlphaMat.SetBlendTexture(GAME.VISUALIZER.OreTextures[(int)ore.TypeOfOre]);
        AlphaMat.SetBlendAmount(1);

    }

    public void VisualReset()
    {
        AlphaMat.SetMainTexture(GAME.VISUALIZER.LandTextures[landLayer]);
        AlphaMat.SetBlendTexture(GAME.VISUALIZER.NoOreTexture);
        AlphaMat.SetBlendAmount(0);
    }

    /// <summary>
    /// Clears ore and hardness, then restores the land texture chosen at load.
    /// </summary>
    public void Dissmiss()
    {
        Hardness = 2;
        HasOre = false;
        Ore = null;

        VisualReset();
    }
}
