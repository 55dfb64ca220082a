/*
 * Runs the game's whole lifecycle from one scene object. Start caps the frame rate and calls
 * Initialize, whose phases register shared references on the static GAME holder and set up GDD
 * data before the components that read them. A run then moves through Ready, Game and End states:
 * Drill starts a run, gameUpdate tracks depth and best depth, and Reload banks the run's gain and
 * rebuilds the level. Pausing or quitting stores an exit time, and resuming turns the time away
 * into capped offline earnings. Reward ads double either offline earnings or a run's gain through
 * callbacks set on AdsManager.
 */
using System;
using QuadaNia;
using QuadaNia.FX;
using QuadaNia.Helpers;
using QuadaNia.UI;
using UnityEngine;

public class GameHandler : GameBase
{
    [SerializeField] private CameraShake cameraShaker;
    [SerializeField] private LockCamera cameraController;
    [SerializeField] private Drill drill;
    [SerializeField] private LevelController level;
    [SerializeField] private PlayerAccount account;
    [SerializeField] private UpgradeCenter upgradeCenter;
    [SerializeField] private SkinStoreControl skinStore;
    [SerializeField] private AchievementCenter achievementCenter;
    [SerializeField] private ScreenUI interfaceControl;
    [SerializeField] private ScoreScreen scoreScreen;
    [SerializeField] private ProgressionTracker progression;
    [SerializeField] private Visualizer visualizer;
    [SerializeField] private FX3DLibrary fx3dLib;
    [SerializeField] private ParticleLibrary particles;
    [SerializeField] private TextFXCollection textFxCollection;
    [SerializeField] private TextFXCollection bestTextFX;
    [SerializeField] private SettingsControlGroup settings;
    [SerializeField] private StartView startView;
    [SerializeField] private WatchDoggie watcgDog;
    [SerializeField] private DeviceRedemption deviceRedeem;
    [SerializeField] private PopupWindow earningPopup;
    [SerializeField] private PopupWindow fewerPopup;
    [SerializeField] private LevelPopup newLevelPopup;
    [SerializeField] private IAPHandleDelegate iapHandle;
    [SerializeField] private AdsManager adsManager;
    [SerializeField] private ParticleSystem newLvlFx;
    [SerializeField] private CGControlCenter cgControlCenter;
    [SerializeField] private GameObject offlineDoubleBtn;
    [SerializeField] private Transform confettiParticles;
    [SerializeField] private Transform[] levels;
    [SerializeField] private Color[] camBgColors;

    private GAHelper gaHelper;

    private void Start()
    {
        // Caps rendering at 60 frames per second and stops the screen from dimming while the
        // device is idle.
        Application.targetFrameRate = 60;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Initialize();
    }

    public override void Initialize()
    {
        
        // The order matters: initPreComponents fills GAME and GDD, which the later phases read.
        // gameActive runs last so offline earnings from a stored exit time show at launch.
        initData();
        initPreComponents();
        initComponents();
        initLateComponents();
        loadingDone();
        gameActive();
    }

    private void initData()
    {
        
    }

    protected override void initPreComponents()
    {
        // Initializes GDD only when it is not yet initialized, so a second Initialize call does
        // not load the data again.
        if (!GDD.IsInitialized) { GDD.Initialize(); }
        GAME.Creation();
        GAME.Reset();
        GAME.GAMEMANAGER = this;
        GAME.ACCOUNT = account;
        GAME.ACHIEVEMENTS = achievementCenter;
        GAME.VISUALIZER = visualizer;
        GAME.FX3D_PARTICLES = fx3dLib;
        GAME.CAMERA_CONTROL = cameraController;
        GAME.CAMERA_SHAKER = cameraShaker;
        GAME.GLOB_PARTICLES = particles;
        GAME.TEXT_FX = textFxCollection;
        gaHelper = new GAHelper();
        achievementCenter.Initialize();
        textFxCollection.Initialize();
        particles.Initialize();
        fx3dLib.Initialize();
        bestTextFX.Initialize();

        // Quitting goes to gameExit, and the two callbacks passed to WatchPause are gamePassive
        // and gameActive, which save and restore the offline-earning clock.
        watcgDog.WatchQuit(gameExit);
        watcgDog.WatchPause(gamePassive, gameActive);
    }

    protected override void initComponents()
    {
        level.Initialize();
        drill.Initialize();
        skinStore.Initialize();
        upgradeCenter.Initialize();
        // TheDrill is set before Initialize so the score screen has the drill when it sets itself
        // up.
        scoreScreen.TheDrill = drill;
        scoreScreen.Initialize();
    }


    protected override void initLateComponents()
    {
        // Hides every level environment and then shows only the player's. Level is 1-based, so
        // level 1 uses levels[0] and camBgColors[0], and both arrays need at least Level entries.
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i].gameObject.SetActive(false);
        }
        levels[GDD.PlayerData.Level - 1].gameObject.SetActive(true);
        cameraController.Camera.backgroundColor = camBgColors[GDD.PlayerData.Level - 1];
        deviceRedeem.RedeemUI();
        deviceRedeem.RedeemCamera();
        startView.Initialize();
        account.Initialize(drill);
        upgradeCenter.Hide();
        interfaceControl.Hide();

        cgControlCenter.Initialize();
        AdsManager.Initialize(true);
    }
    private void loadingDone()
    {
        // Sets the drill's upgrade stats before ResetDrill and level creation, then puts the game
        // in the Ready state.
        progression.Disable();
        loadDrill();
        drill.ResetDrill();
        level.CreateLevel();
        loadLevelValues();
        setReadyState();
    }


    /// <summary>
    /// Does nothing while the drill is working. A start on GAME.BEST_LANE adds one to BestLode and
    /// saves it. The label is drawn before the check, so the third hit shows "3/3"; then the
    /// counter resets, the drill is boosted and earnings are doubled for the run.
    /// </summary>
    public void Drill(int index)
    {
        if (drill.IsWorking == false)
        {
            if(index == GAME.BEST_LANE)
            {
                GDD.GameMech.BestLode++;
                particles[(int)ParticleType.BestHint].SetAParticleTo(GAME.ENTER_POINTS[index] - Vector3.up * 2);
                bestTextFX.SetTextFX(GAME.ENTER_POINTS[index] - Vector3.up * 4.5f, GAME.ENTER_POINTS[index] - Vector3.up * 2, GAME.ENTER_POINTS[index] - Vector3.up * 2
                    , "BEST\nSPOT\n" + GDD.GameMech.BestLode + "/3");
                if (GDD.GameMech.BestLode >= 3)
                {
                    fewerPopup.Show();
                    drill.IsBoosted = true;
                    GDD.GameMech.BestLode = 0;
                    GAME.EARN_MULT = 2;
                }
                GDD.SaveData(GDD.DataType.Mechanic);
            }
            loadDrill();
            drill.StartPosIndex = index;
            drill.StartToDrill();
            startView.SetViewGame(index);
            // Lanes above 1 share view 1: index 0 gives 0, and index 1 or 2 gives 1.
            progression.SetViewTo(index > 1 ? 1 : index);
            StartGame();
        }
    }

    /// <summary>
    /// Credits the offline coins and then zeroes them, so a second call adds nothing.
    /// </summary>
    public void CollectOffline()
    {
        account.HandleCoin(GAME.OFFLINE_EARNING, false);
        GAME.OFFLINE_EARNING = 0;
        earningPopup.Hide();
        upgradeCenter.RefreshValues();
    }
    public void RefreshValues()
    {
        upgradeCenter.RefreshValues();
        account.HandleCoin(0, false);
    }
    public void SelectItem(int index)
    {
        GDD.PlayerData.SelectedItemIndex = index;
        GDD.SaveData(GDD.DataType.Player);
        drill.LoadDrillSkin();
    }

    /// <summary>
    /// Hides the double button first so it cannot be pressed twice. With reward ads off, the
    /// doubling happens at once. Otherwise OnRewardDone is replaced by OnDoubleOfflineDone,
    /// overwriting any earlier callback such as OnDoubleGainDone.
    /// </summary>
    public void DoubleOffline()
    {
        offlineDoubleBtn.gameObject.SetActive(false);
        //register broadcast
        if (GAME.ADS_REWARD_ON)
        {
            AdsManager.OnRewardDone = OnDoubleOfflineDone;
            AdsManager.ShowRewardVideo();
        }
        else
        { OnDoubleOfflineDone(true); }
        
    }

    /// <summary>
    /// Resetting timeScale undoes FastForward's 3x speed. If any step throws, the catch still
    /// credits GAME.GAIN, resets the account and reloads, so the game returns to Ready.
    /// </summary>
    public override void Reload()
    {
        Time.timeScale = 1;
        try
        {
            AdsManager.HideCrossPromo();
            gaHelper.ProgressionEnd((int)GAME.GAIN);
            account.HandleCoin(GAME.GAIN, false);
            GAME.GAIN = 0;
            account.ResetValues();
            reloadGame();
        }
        catch (Exception)
        {
            account.HandleCoin(GAME.GAIN, false);
            account.ResetValues();
            reloadGame();
        }
    }

    public void DoubleUpReload()
    {
        scoreScreen.HideDoubleButton();
        //register broadcast
        if (GAME.ADS_REWARD_ON)
        {
            AdsManager.OnRewardDone = OnDoubleGainDone;
            AdsManager.ShowRewardVideo();
        }
        else
        { OnDoubleGainDone(true); }
    }

    /// <summary>
    /// A reward that did not finish leaves the earnings unchanged; a finished one turns, for
    /// example, 150 into 300 and updates the popup.
    /// </summary>
    public void OnDoubleOfflineDone(bool isDone)
    {
        if (isDone)
        {
            GAME.OFFLINE_EARNING *= 2;
            earningPopup.SetValue((int)GAME.OFFLINE_EARNING);
        }
    }
    /// <summary>
    /// Doubles the run's gain only when the reward finished, then redraws the score screen so it
    /// shows the new value.
    /// </summary>
    public void OnDoubleGainDone(bool isDone)
    {
        if (isDone)
        {
            GAME.GAIN *= 2;
            scoreScreen.UpdateValue();
        }
    }

    /// <summary>
    /// Uses the same lane-to-view mapping as Drill.
    /// </summary>
    public void DrillMoving()
    {
        progression.SetViewTo(drill.StartPosIndex > 1 ? 1 : drill.StartPosIndex);
    }

    public void FastForward()
    {
        Time.timeScale = 3;
    }
    public void DisableAd()
    {
        AdsManager.EnablePremium();
    }

   

   

    /// <summary>
    /// checkPlayerLevel and refreshAchievements read GAME.EXP, GAME.DESTROY_COUNT and the drill's
    /// collected ores, so they run before GAME.Reset and ResetDrill.
    /// </summary>
    private void reloadGame()
    {
        checkPlayerLevel();
        refreshAchievements();
        GAME.Reset();

        cameraController.transform.localEulerAngles = new Vector3(8, 0, 0);
        progression.Depth = 0;
        progression.Disable();
        level.ResetLevel();
        // The drill goes back to the middle entry point, ENTER_POINTS[1].
        drill.transform.position = GAME.ENTER_POINTS[1];
        drill.ResetDrill();
        level.CreateLevel();
        achievementCenter.UpdateAchievementValues();
        skinStore.UpdateStoreValues();
        upgradeCenter.RefreshValues();

        if (GAME.ADS_OTHERS_ON)
        {
            AdsManager.TriggerInter((int)AdType.Others);
        }

        loadLevelValues();
        setReadyState();
    }

    /// <summary>
    /// Counts gold and diamond ores from the finished run. Slots 0 and 5 are set to the best depth
    /// and slot 2 to the level, while slots 3, 1 and 4 add this run's destroys, gold and diamonds.
    /// </summary>
    private void refreshAchievements()
    {
        int goldCount = 0;
        int diamondCount = 0;
        foreach (Ore item in drill.CollectedOres)
        {
            if(item.TypeOfOre == OreType.Gold) { goldCount++; }
            if (item.TypeOfOre == OreType.Diamond) { diamondCount++; }
        }
        achievementCenter.SetAchievementScore(0, GDD.PlayerData.Best);//deep
        achievementCenter.SetAchievementScore(5, GDD.PlayerData.Best);
        achievementCenter.SetAchievementScore(2, GDD.PlayerData.Level);//level
        achievementCenter.AddAchievementScore(3, GAME.DESTROY_COUNT);//diactive
        achievementCenter.AddAchievementScore(1, goldCount);
        achievementCenter.AddAchievementScore(4, diamondCount);
    }
    /// <summary>
    /// Raises the level by at most one per reload and never past 9. Going from level 2 to 3 sets
    /// the new threshold to Experiences[2], hides levels[1] and shows levels[2].
    /// </summary>
    private void checkPlayerLevel()
    {
        if (GDD.PlayerData.Level < 9 && GAME.EXP >= GDD.PlayerData.LevelExp)
        {
            GDD.PlayerData.Level++;
            GDD.PlayerData.LevelExp = GDD.GameData.Experiences[GDD.PlayerData.Level - 1];
            GDD.SaveData(GDD.DataType.Player);
            level.RecreatePatterns();
            newLvlFx.Play();
            levels[GDD.PlayerData.Level - 2].gameObject.SetActive(false);
            levels[GDD.PlayerData.Level - 1].gameObject.SetActive(true);
            cameraController.Camera.backgroundColor = camBgColors[GDD.PlayerData.Level - 1];
        }
    }
    /// <summary>
    /// Loads the saved best depth into both GAME and the progression bar before each run.
    /// </summary>
    private void loadLevelValues()
    {
        GAME.BEST_DEPTH = GDD.PlayerData.Best;
        progression.BestDepth = (int)GAME.BEST_DEPTH;

    }

    public override void StartGame()
    {
        settings.CloseSettings();

        // The comparisons are strict, so a MaxDepth of 80 gives 1.5, 70 gives 1.5, and 40 gives 1.
        if (account.MaxDepth > 80) { GAME.SPEED = 1.8f; }
        else if (account.MaxDepth > 60) { GAME.SPEED = 1.5f; }
        else if (account.MaxDepth > 40) { GAME.SPEED = 1.3f; }
        else { GAME.SPEED = 1; }

        gaHelper.ProgressionStart();
        setGameState();
    }

    public override void GameOver()
    {
        Time.timeScale = 1;
        account.GameOver();
        fewerPopup.Hide();
        setEndState();
    }


    //Upgrade CENTER 
    public void Upgrade()
    {
        settings.CloseSettings();
        level.ReallocLevel(true);
        account.RefreshValues();
        drill.CheckNewOne();
        loadDrill();
       
    }

    /// <summary>
    /// Upgrades[0] sets the energy cap and Upgrades[1] the depth cap, and energy is refilled to the
    /// cap. This runs before every run and after every upgrade.
    /// </summary>
    private void loadDrill()
    {
        drill.MaxEnergy = GDD.PlayerData.Upgrades[0].Value;  
        drill.MaxDepth = GDD.PlayerData.Upgrades[1].Value;
        drill.Energy = drill.MaxEnergy;
    }




    /// <summary>
    /// Records an exit only if none is stored, so a quit after a pause keeps the time recorded at
    /// the pause.
    /// </summary>
    private void gameExit()
    {
        if (GDD.PlayerData.ExitTime == string.Empty)
        {
            gamePassive();
        }
    }

    /// <summary>
    /// Pays out any uncollected offline earnings and closes their popup before saving a new exit
    /// time.
    /// </summary>
    private void gamePassive()
    {   
        offlineDoubleBtn.gameObject.SetActive(true);
        if (GAME.OFFLINE_EARNING > 0)
        {
            account.HandleCoin(GAME.OFFLINE_EARNING, true);
            GAME.OFFLINE_EARNING = 0;
            earningPopup.gameObject.SetActive(false);
        }

        GDD.PlayerData.ExitTime = TimeHelper.GetLocalTimeAsString(DateType.Second);
        GDD.SaveData(GDD.DataType.Player); 
    }

    /// <summary>
    /// Absences under 60 seconds earn nothing, and hours are capped at 6. Earnings are
    /// Upgrades[2].Value times hours: with a value of 100, 5400 s gives 150, and 30000 s (8.33 h)
    /// is capped to 600.
    /// </summary>
    private void gameActive()
    {
      
        if (GDD.PlayerData.ExitTime != string.Empty)
        {
            float second = TimeHelper.SubstractCurrent(GDD.PlayerData.ExitTime, DateType.Second);
            float hour = second / 3600;
            if (second < 60) { hour = 0; }
            if (hour > 6) { hour = 6; }
            // The exit time is cleared on every return, so gameExit can record a new one.
            GDD.PlayerData.ExitTime = string.Empty;
            if (hour > 0)
            {
                GAME.OFFLINE_EARNING = (long)(GDD.PlayerData.Upgrades[2].Value * hour);
                earningPopup.Show((int)GAME.OFFLINE_EARNING);
            }
        }
    }

    private void Update()
    {
        UpdateBase();
    }

    protected override void loadingUpdate()
    {
    }

    protected override void readyUpdate()
    {
    }

    protected override void endUpdate()
    {
    }

    protected override void gameUpdate()
    {
         // Depth is (2.55 - y) * 50, cast to int and then divided by 10 in integer steps. At y =
         // -7.45 this gives 500 / 10 = 50. Positions above 2.55 are clamped to 0.
         GAME.DEPTH = (int)(-(drill.transform.position.y - 2.55f) * 50) / 10;
        if(GAME.DEPTH<0) { GAME.DEPTH = 0; }

        // Best tracking stops once NEW_AREA is set. The new best is written to PlayerData but not
        // saved in this method.
        if (GAME.NEW_AREA == false)
        {
            if (GAME.DEPTH >= GAME.ACTIVE_BEST)
            {
                GAME.ACTIVE_BEST = GAME.DEPTH;
                progression.Depth = (int)GAME.ACTIVE_BEST;
            }
            if (GAME.ACTIVE_BEST >= GAME.BEST_DEPTH)
            {
                GAME.BEST_DEPTH = GAME.ACTIVE_BEST;
                GDD.PlayerData.Best = (int)GAME.BEST_DEPTH;


                progression.BestDepth = (int)GAME.BEST_DEPTH;
            }
        }
    }


    /// <summary>
    /// The IS_SCORE flag lets repeated calls show the score screen only once. It also clears the
    /// new-level confetti and popup.
    /// </summary>
    public void ShowScore()
    {
        if (GAME.IS_SCORE == false)
        {
            GAME.IS_SCORE = true;
            if (GAME.ADS_OTHERS_ON == true)
                AdsManager.ShowCrossPromo();
            confettiParticles.gameObject.SetActive(false);
            newLevelPopup.Hide();
            scoreScreen.Show();
          
        }
    }

    /// <summary>
    /// With the game canvas disabled, the run ends straight into Reload without a screen. Reaching
    /// a new area shows the level popup, using the sprite at index Level; otherwise the score
    /// screen opens.
    /// </summary>
    protected override void setEndState()
    {
        CurrentState = GameState.End;
        if (TestCenter.EnabledGameCanvas)
        {
            if (GAME.NEW_AREA)
            {
                confettiParticles.gameObject.SetActive(true);
                newLevelPopup.LevelImage.sprite = visualizer.LevelSprites[GDD.PlayerData.Level];
                newLevelPopup.Show();
            }
            else
            {
                if (GAME.ADS_OTHERS_ON == true) 
                    AdsManager.ShowCrossPromo();
                scoreScreen.Show(); 
            }
        }
        else { Reload(); }
    }

    /// <summary>
    /// Hides the upgrade and interface panels before a run starts.
    /// </summary>
    protected override void setGameState()
    {
        upgradeCenter.Hide();
        interfaceControl.Disable();

        CurrentState = GameState.Game;
    }

    protected override void setLoading()
    {
        CurrentState = GameState.Loading;
    }

    /// <summary>
    /// Resets the start view and reopens the panels that setGameState hid.
    /// </summary>
    protected override void setReadyState()
    {
        startView.SetViewReady();
        scoreScreen.Hide();
        upgradeCenter.Show();
        interfaceControl.Show();

        CurrentState = GameState.Ready;
    }

  
}
