using QuadaNia.FX;
using UnityEngine;

/// <summary>
/// Shared services and the values of the current run.
/// </summary>
public static class GAME
{
    public static GameHandler GAMEMANAGER;
    public static PlayerAccount ACCOUNT;
    public static AchievementCenter ACHIEVEMENTS;
    public static Visualizer VISUALIZER;
    public static FX3DLibrary FX3D_PARTICLES;
    public static LockCamera CAMERA_CONTROL;
    public static CameraShake CAMERA_SHAKER;
    public static ParticleLibrary GLOB_PARTICLES;
    public static TextFXCollection TEXT_FX;

    public static long GAIN;
    public static int EXP;
    public static int EARN_MULT;
    public static int DESTROY_COUNT;
    public static float SPEED;
    public static int DEPTH;
    public static long ACTIVE_BEST;
    public static long BEST_DEPTH;
    public static int BEST_LANE;
    public static bool NEW_AREA;
    public static bool IS_SCORE;
    public static long OFFLINE_EARNING;

    public static bool ADS_OTHERS_ON;
    public static bool ADS_REWARD_ON;

    /// <summary>
    /// Tops of the three lanes, above the blocks at x -2, 0 and 2; depth 0 is y 2.55.
    /// </summary>
    public static Vector3[] ENTER_POINTS;

    /// <summary>
    /// Sets what lasts the whole run of the app.
    /// </summary>
    public static void Creation()
    {
        ADS_OTHERS_ON = !VoodooSauce.IsPremium();
        ADS_REWARD_ON = true;
        OFFLINE_EARNING = 0;
        ENTER_POINTS = new Vector3[] { new Vector3(-2f, 2.55f, 0f), new Vector3(0f, 2.55f, 0f), new Vector3(2f, 2.55f, 0f) };
    }

    /// <summary>
    /// Clears the values of one run.
    /// </summary>
    public static void Reset()
    {
        GAIN = 0;
        EXP = 0;
        EARN_MULT = 1;
        DESTROY_COUNT = 0;
        SPEED = 1f;
        DEPTH = 0;
        ACTIVE_BEST = 0;
        NEW_AREA = false;
        IS_SCORE = false;
    }
}
