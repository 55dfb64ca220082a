/*
 * Per-player achievement state; once IsComplated is set, AchievementCenter stops changing Score.
 */
using UnityEngine;

[System.Serializable]
public class PlayerAchievement
{
    #region Properties
    public int ID { get; set; }

    public int Score { get; set; }

    public bool IsComplated { get; set; }
    #endregion
}
