/// <summary>
/// Value = index into GameData.Ores, OreTextures and OrePortraits: 0 to 9 ores, 10 to 14 finds.
/// </summary>
public enum OreType
{
    Coal,
    Copper,
    Iron,
    Silver,
    Gold,
    Ruby,
    Emerald,
    Sapphire,
    Diamond,
    Crystal,
    Fossil,
    Amphora,
    Skull,
    Chest,
    Meteorite,
    Unidentifyed = -1
}
