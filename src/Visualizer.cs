/*
 * Holds inspector-assigned sprite and texture lists; the score screen indexes OrePortraits by ore
 * type.
 */
using UnityEngine;

using System.Collections.Generic;

public class Visualizer : MonoBehaviour
{
    public List<Sprite> LevelSprites;
    public List<Sprite> ItemSprites;
    public List<Texture2D> OrePortraits = new List<Texture2D>();
    public List<Texture2D> OreTextures = new List<Texture2D>();
    public List<Texture2D> LandTextures = new List<Texture2D>();
    public Texture2D NoOreTexture;
    public Texture2D BlockTexture;
}
