using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps a progress value from 0 to 1 for each achievement, indexed the same as
/// GDD.GameData.Achievements and GDD.PlayerData.Achievements.
/// </summary>
public class AchievementCenter : MonoBehaviour
{
    // 진행상황 리스트
    private List<float> progressionArray;

    /// <summary>
    /// 업적 시스템 초기화
    /// </summary>
    public void Initialize()
    {
        // Call before GetProgression; the list gets one slot per achievement so later indexing by
        // achievement stays in range.
        progressionArray = new List<float>();

        for(int i = 0; i < GDD.GameData.Achievements.Count; i++ )
        {
            progressionArray.Add(0f);
        }
        UpdateAchievementValues();
    }

    /// <summary>
    /// 업적 점수 추가
    /// </summary>
    /// <param name="index"></param>
    /// <param name="amount"></param>
	public void AddAchievementScore(int index, int amount = 1)
    {
        // Completed achievements stop taking score, so a finished one never changes.
        if (!GDD.PlayerData.Achievements[index].IsComplated)
        {
            GDD.PlayerData.Achievements[index].Score += amount;
        }
    }

    /// <summary>
    /// 업적 점수 값 설정
    /// </summary>
    /// <param name="index"></param>
    /// <param name="val"></param>
    public void SetAchievementScore(int index, int val)
    {
        if (!GDD.PlayerData.Achievements[index].IsComplated)
        {
            GDD.PlayerData.Achievements[index].Score = val;
        }
    }

    /// <summary>
    /// 업적 시스템 진행상황 갱신
    /// </summary>
	public void UpdateAchievementValues()
    {
        float prog = 0f;
        for (int i = 0; i < GDD.GameData.Achievements.Count; i++)
        {
            if (!GDD.PlayerData.Achievements[i].IsComplated)
            {
                // Integer score over integer goal, cast to float so it is not truncated; score 3
                // with goal 4 gives 0.75. A goal of 0 gives infinity or NaN.
                prog = GDD.PlayerData.Achievements[i].Score / (float)GDD.GameData.Achievements[i].Goal;

                // Reaching the goal caps progress at 1 and marks completion, which then holds even
                // if score is later set lower.
                if (prog >= 1f)
                {
                    prog = 1f;
                    GDD.PlayerData.Achievements[i].IsComplated = true;
                }
                progressionArray[i] = prog;
            }
            else
            {
                prog = 1f;
                progressionArray[i] = prog;
            }
        }
        // Saves player data on every refresh so a newly set completion flag persists.
        GDD.SaveData(GDD.DataType.Player);
    }

    /// <summary>
    /// 해당 인덱스의 진행상황 값 반환
    /// </summary>
    /// <param name="achIndex"></param>
    /// <returns></returns>
	public float GetProgression(int achIndex)
    {
        return progressionArray[achIndex];
    }
}
