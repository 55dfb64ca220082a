/*
 * Serializable achievement definition; progress is player score divided by Goal, capped at one.
 */
using UnityEngine;

[System.Serializable]
public class AchievementModel
{
    #region Properties
    public int ID { get; set; }

    public string Name { get; set; }

    public string Desc { get; set; }

    public int Goal { get; set; }
    #endregion
}
