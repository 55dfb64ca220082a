using System.Collections.Generic;

/// <summary>
/// Player preferences, stored apart from game data so they can be saved on their own.
/// </summary>
[System.Serializable]
public class GameSettingsData
{
    public GameSettingsData() { }
    /// <summary>
    /// Is vibration enabled
    /// </summary>
    public bool Vibration { get; set; }
    /// <summary>
    /// Sounds fx level
    /// </summary>
    public float SoundsFXLevel { get; set; }
    /// <summary>
    /// Sound level
    /// </summary>
    public float SoundsLevel { get; set; }
    /// <summary>
    /// Active language
    /// </summary>
    public string Language { get; set; }
    /// <summary>
    /// Is FB connected
    /// </summary>
    public bool IsFBConnection { get; set; }
    /// <summary>
    /// Is FB asked
    /// </summary>
    public bool IsFBAsk { get; set; }
    /// <summary>
    /// Speed of game
    /// </summary>
    public float SlowScale { get; set; }
    /// <summary>
    /// If energy option is active
    /// </summary>
    public bool EnergyOn { get; set; }
    /// <summary>
    /// If rating option is active
    /// </summary>
    public bool RatingOn { get; set; }
}

/// <summary>
/// Localized UI strings; the property names act as the text keys.
/// </summary>
[System.Serializable]
public class LanguageDataModel
{
    public LanguageDataModel() { }

    public string ACHVT_TEXT { get; set; }
    public string COIN_TEXT { get; set; }
    public string TAB_OPEN_TEXT { get; set; }
    public string TOTAL_TEXT { get; set; }
    public string DAYS_TEXT { get; set; }
    public string DO_TEXT { get; set; }
    /// <summary>
    /// Tutorial texts, one for each tutorial step in order.
    /// </summary>
    public List<string> TUTOR_DESCS_TXT { get; set; }
}
