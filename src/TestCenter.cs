/*
 * A debug panel for testing the game scene. It lets a tester show or hide parts of the scene, step
 * through stages, vehicles and drills, set sky and ground colors and camera field of view, switch
 * ads off, add coins and reset saved player data. Initialize must run before the other handlers,
 * because it makes the ground material copy and reads the starting indexes from saved data. Each
 * toggle flips a private bool, applies it to the scene, then writes it back as a YES/NO label and
 * a yes/no button color.
 */
using QuadaNia;
using UnityEngine;
using UnityEngine.UI;

public class TestCenter : MonoBehaviour {
    /// <summary>
    /// Static copy of canvasOn, set true by Initialize and updated by ChangeCanvas, so it can be
    /// read without a reference to this panel.
    /// </summary>
    public static bool EnabledGameCanvas;

    [SerializeField] private Color yesColor; 
    [SerializeField] private Color noColor;
    [SerializeField] private InputField skyInput;
    [SerializeField] private InputField groundInput;
    [SerializeField] private Text stageLabelTxt;
    [SerializeField] private Text vehicleLabelTxt;
    [SerializeField] private Text drillLabelTxt;
    [SerializeField] private Text fovValTxt;
    [SerializeField] private Text canvasTxt;
    [SerializeField] private Text vehicleTxt;
    [SerializeField] private Text drillTxt;
    [SerializeField] private Text pipeTxt;
    [SerializeField] private Text camTxt;
    [SerializeField] private Text stageTxt;
    [SerializeField] private Text adsTxt;
    [SerializeField] private Image canvasBtn;
    [SerializeField] private Image vehicleBtn;
    [SerializeField] private Image drillBtn;
    [SerializeField] private Image pipeBtn;
    [SerializeField] private Image camBtn;
    [SerializeField] private Image stageBtn;
    [SerializeField] private Image adsBtn;
    [SerializeField] private Slider fovSlider;
    [SerializeField] private Transform drillPointer;
    [SerializeField] private PlayerAccount account;
    [SerializeField] private CameraShake camShaker;
    [SerializeField] private Camera cam;
    [SerializeField] private MeshRenderer groundMesh;
    [SerializeField] private Canvas gameCanvas;
    [SerializeField] private RectTransform lstart;
    [SerializeField] private RectTransform mstart;
    [SerializeField] private RectTransform rstart;
    [SerializeField] private Transform vehicleModel;
    [SerializeField] private Transform drillModel;
    [SerializeField] private Transform pipeModel;
    [SerializeField] private Transform activeLand;
    [SerializeField] private Transform stageModel;
    [SerializeField] private System.Collections.Generic.List<Transform> stages;
    [SerializeField] private System.Collections.Generic.List<Transform> vehicles;
    [SerializeField] private System.Collections.Generic.List<Transform> drills;
    
    /// <summary>
    /// Instantiated copy of the ground renderer's material, assigned back to the renderer; tint
    /// edits go through this field.
    /// </summary>
    private Material groundMat;

    public bool DisableOnStart = true;
    
    /// <summary>
    /// stageIndex and vehicleIndex are 1-based: lists are read at index minus one, within 1..9 and
    /// 1..5. drillIndex is 0-based, 0..17, and is shown plus one.
    /// </summary>
    private int stageIndex;
    private int vehicleIndex;
    private int drillIndex;
    
    private bool isPanelOn;
    private bool canvasOn = true;
    private bool vehicleOn = true;
    private bool drillOn = true;
    private bool pipeOn = true;
    private bool shakeOn = true;
    private bool stageOn = true;
    /// <summary>
    /// True means ads are switched off, since ChangeAds writes both ad flags as its inverse.
    /// </summary>
    private bool adsPass;

    private const string YES = "YES";
    private const string NO = "NO";

    public void Initialize() {
        gameObject.SetActive(!DisableOnStart);
        EnabledGameCanvas = true;

        isPanelOn = false;
        canvasOn = true;
        vehicleOn = true;
        drillOn = true;
        pipeOn = true;
        shakeOn = true;
        stageOn = true;
        // Set to the current ad flag so the ChangeAds call below flips it back. If ADS_OTHERS_ON
        // is true, adsPass becomes true, then false, and both flags are written true. The net
        // effect keeps ADS_OTHERS_ON, copies it into ADS_REWARD_ON and hides the banner.
        adsPass = GAME.ADS_OTHERS_ON;
        ChangeAds();

        drillPointer.gameObject.SetActive(false);
        groundMat = Instantiate(groundMesh.material);
        groundMesh.material = groundMat;
        
        canvasBtn.color = yesColor;
        vehicleBtn.color = yesColor;
        drillBtn.color = yesColor;
        pipeBtn.color = yesColor;
        camBtn.color = yesColor;
        stageBtn.color = yesColor;
        // The ads button is set again at the end of this method from adsPass, and that later value
        // is the one that stays.
        adsBtn.color = noColor;

        canvasTxt.text = YES;
        vehicleTxt.text = YES;
        drillTxt.text = YES;
        pipeTxt.text = YES;
        camTxt.text = YES;
        stageTxt.text = YES;
        adsTxt.text = NO;

        // ToHtmlStringRGBA gives eight hex digits without a leading '#'. That is why the color
        // handlers add '#' before parsing.
        var tcolor = groundMat.GetColor("_TintColor");
        groundInput.text = ColorUtility.ToHtmlStringRGBA(tcolor);
        skyInput.text = ColorUtility.ToHtmlStringRGBA(cam.backgroundColor);
        // Starting indexes come from saved data, so stage and vehicle stepping assume Level is in
        // 1..9 and VehicleLevel in 1..5.
        stageIndex = GDD.PlayerData.Level;
        drillIndex = GDD.PlayerData.SelectedItemIndex;
        vehicleIndex = GDD.GameMech.VehicleLevel;
        stageLabelTxt.text = "STAGE " + stageIndex;
        vehicleLabelTxt.text = "VEHICLE " + vehicleIndex;
        drillLabelTxt.text = "DRILL " + (drillIndex + 1);
        fovSlider.value = cam.fieldOfView;
        fovValTxt.text = ((int) cam.fieldOfView).ToString();
        adsTxt.text = adsPass ? YES : NO;
        adsBtn.color = adsPass ? yesColor : noColor;
    }

    #region Panel
    /// <summary>
    /// The active land is hidden while the panel is open and shown again when it closes. During
    /// Pause it is left as it is.
    /// </summary>
    public void PanelToogle() {
        isPanelOn = !isPanelOn;
        gameObject.SetActive(isPanelOn);
        if (GameBase.CurrentState != GameState.Pause) activeLand.gameObject.SetActive(!isPanelOn);
    }

    public void ShowPanel() {
        isPanelOn = true;
        gameObject.SetActive(true);
        if (GameBase.CurrentState != GameState.Pause) activeLand.gameObject.SetActive(false);
    }

    public void HidePanel() {
        isPanelOn = false;
        gameObject.SetActive(false);
        if (GameBase.CurrentState != GameState.Pause) activeLand.gameObject.SetActive(true);
    }
    #endregion

    #region Toggles
    /// <summary>
    /// The three start markers are shown only while the game canvas is hidden, and the other way
    /// round.
    /// </summary>
    public void ChangeCanvas() {
        canvasOn = !canvasOn;
        gameCanvas.gameObject.SetActive(canvasOn);
        lstart.gameObject.SetActive(!canvasOn);
        rstart.gameObject.SetActive(!canvasOn);
        mstart.gameObject.SetActive(!canvasOn);
        EnabledGameCanvas = canvasOn;

        canvasTxt.text = canvasOn ? YES : NO;
        canvasBtn.color = canvasOn ? yesColor : noColor;
    }

    /// <summary>
    /// Hides the current stage and shows the next one. With stageIndex 3, it hides stages[2], shows
    /// stages[3] and labels "STAGE 4". The cap of 9 means stages needs nine entries.
    /// </summary>
    public void NextStage() {
        if (stageIndex >= 9) return;

        stages[stageIndex - 1].gameObject.SetActive(false);
        stageIndex++;
        stages[stageIndex - 1].gameObject.SetActive(true);

        stageLabelTxt.text = "STAGE " + stageIndex;
    }

    public void PrevStage() {
        if (stageIndex <= 1) return;

        stages[stageIndex - 1].gameObject.SetActive(false);
        --stageIndex;
        stages[stageIndex - 1].gameObject.SetActive(true);
        
        stageLabelTxt.text = "STAGE " + stageIndex;
    }

    /// <summary>
    /// Vehicles and drills entries are swapped together at the same vehicle index, so both lists
    /// need five entries. drillIndex is not used here.
    /// </summary>
    public void NextVehicle() {
        if (vehicleIndex >= 5) return;

        vehicles[vehicleIndex - 1].gameObject.SetActive(false);
        drills[vehicleIndex - 1].gameObject.SetActive(false);
        vehicleIndex++;
        vehicles[vehicleIndex - 1].gameObject.SetActive(true);
        drills[vehicleIndex - 1].gameObject.SetActive(true);

        vehicleLabelTxt.text = "VEHICLE " + vehicleIndex;
    }

    public void PrevVehicle() {
        if (vehicleIndex <= 1) return;

        vehicles[vehicleIndex - 1].gameObject.SetActive(false);
        drills[vehicleIndex - 1].gameObject.SetActive(false);
        --vehicleIndex;
        vehicles[vehicleIndex - 1].gameObject.SetActive(true);
        drills[vehicleIndex - 1].gameObject.SetActive(true);

        vehicleLabelTxt.text = "VEHICLE " + vehicleIndex;
    }

    /// <summary>
    /// Nine steps up the range goes past eighteen drill items (0..17). From drillIndex 4 it selects
    /// item 5 through the game manager and labels "DRILL 6".
    /// </summary>
    public void NextDrill() {
        if (drillIndex >= 17) return;

        ++drillIndex;
        GAME.GAMEMANAGER.SelectItem(drillIndex);
        drillLabelTxt.text = "DRILL " + (drillIndex + 1);
    }

    public void PrevDrill() {
        if (drillIndex <= 0) return;

        --drillIndex;
        GAME.GAMEMANAGER.SelectItem(drillIndex);
        drillLabelTxt.text = "DRILL " + (drillIndex + 1);
    }

    public void ChangeVehicle() {
        vehicleOn = !vehicleOn;
        vehicleModel.gameObject.SetActive(vehicleOn);

        vehicleTxt.text = vehicleOn ? YES : NO;
        vehicleBtn.color = vehicleOn ? yesColor : noColor;
    }

    /// <summary>
    /// The drill pointer marker is shown only while the drill model is hidden.
    /// </summary>
    public void ChangeDrill() {
        drillOn = !drillOn;
        drillModel.gameObject.SetActive(drillOn);
        drillPointer.gameObject.SetActive(!drillOn);

        drillTxt.text = drillOn ? YES : NO;
        drillBtn.color = drillOn ? yesColor : noColor;
    }

    public void ChangePipe() {
        pipeOn = !pipeOn;
        pipeModel.gameObject.SetActive(pipeOn);

        pipeTxt.text = pipeOn ? YES : NO;
        pipeBtn.color = pipeOn ? yesColor : noColor;
    }

    public void ChangeShake() {
        shakeOn = !shakeOn;
        // CameraShake uses a disable flag, so it receives the inverse of shakeOn.
        camShaker.IsDisabled = !shakeOn;

        camTxt.text = shakeOn ? YES : NO;
        camBtn.color = shakeOn ? yesColor : noColor;
    }

    public void ChangeStage() {
        stageOn = !stageOn;
        stageModel.gameObject.SetActive(stageOn);

        stageTxt.text = stageOn ? YES : NO;
        stageBtn.color = stageOn ? yesColor : noColor;
    }

    /// <summary>
    /// When adsPass becomes true, both the interstitial and reward flags are turned off. The banner
    /// is hidden on every flip, in either direction.
    /// </summary>
    public void ChangeAds() {
        adsPass = !adsPass;
        GAME.ADS_OTHERS_ON = !adsPass;
        GAME.ADS_REWARD_ON = !adsPass;
        AdsManager.HideBanner();

        adsTxt.text = adsPass ? YES : NO;
        adsBtn.color = adsPass ? yesColor : noColor;
    }

    /// <summary>
    /// Passes false as the second HandleCoin argument, then asks the game manager to refresh its
    /// values.
    /// </summary>
    public void AddCoin(int val) {
        account.HandleCoin(val, false);
        GAME.GAMEMANAGER.RefreshValues();
    }
    #endregion

    #region Sliders
    public void OnSkyColorChange() {
        Color tcolor;
        tcolor = new Color();
        // The input holds hex without '#'. Text that fails to parse leaves the camera background
        // unchanged.
        if (ColorUtility.TryParseHtmlString("#" + skyInput.text, out tcolor)) {
            cam.backgroundColor = tcolor;
        }
    }

    public void OnGroundColorChange() {
        Color tcolor;
        tcolor = new Color();
        // Same parsing as the sky handler. This one writes the tint on the copied material, not
        // the shared one.
        if (ColorUtility.TryParseHtmlString("#" + groundInput.text, out tcolor)) {
            groundMat.SetColor("_TintColor", tcolor);
        }
    }

    public void OnSliderChange() {
        cam.fieldOfView = fovSlider.value;
        // The label truncates the value, so 60.7 shows as "60".
        fovValTxt.text = ((int) cam.fieldOfView).ToString();
    }
    #endregion

    #region Force change player data
    /// <summary>
    /// Resets the first three upgrades to level 1 with fixed values and a price of 100. Upgrades
    /// needs at least three entries. Nothing is saved here; the game manager then reapplies
    /// upgrades and reloads.
    /// </summary>
    public void RemovePlayerData() {
        GDD.PlayerData.Upgrades[0].Level = 1;
        GDD.PlayerData.Upgrades[0].Value = 15;
        GDD.PlayerData.Upgrades[0].Price = 100;
        GDD.PlayerData.Upgrades[1].Level = 1;
        GDD.PlayerData.Upgrades[1].Value = 3;
        GDD.PlayerData.Upgrades[1].Price = 100;
        GDD.PlayerData.Upgrades[2].Level = 1;
        GDD.PlayerData.Upgrades[2].Value = 100;
        GDD.PlayerData.Upgrades[2].Price = 100;
        GAME.GAMEMANAGER.Upgrade();
        GAME.GAMEMANAGER.Reload();
    }

    /// <summary>
    /// Also resets coins, level, experience, best score and vehicle level. LevelExp is taken from
    /// the first Experiences entry. Player and mechanic data are saved before the panel hides, and
    /// then the game manager upgrades, re-initializes and reloads.
    /// </summary>
    public void RemoveAllPlayerData() {
        GDD.PlayerData.Upgrades[0].Level = 1;
        GDD.PlayerData.Upgrades[0].Value = 15;
        GDD.PlayerData.Upgrades[0].Price = 100;
        GDD.PlayerData.Upgrades[1].Level = 1;
        GDD.PlayerData.Upgrades[1].Value = 3;
        GDD.PlayerData.Upgrades[1].Price = 100;
        GDD.PlayerData.Upgrades[2].Level = 1;
        GDD.PlayerData.Upgrades[2].Value = 100;
        GDD.PlayerData.Upgrades[2].Price = 100;
        GDD.PlayerData.Coin = 200;
        GDD.PlayerData.Level = 1;
        GDD.PlayerData.Experience = 0;
        GDD.PlayerData.Best = 0;
        GDD.PlayerData.LevelExp = GDD.GameData.Experiences[0];
        GDD.GameMech.VehicleLevel = 1;
        GDD.SaveData(GDD.DataType.Player);
        GDD.SaveData(GDD.DataType.Mechanic);
        HidePanel();
        GAME.GAMEMANAGER.Upgrade();
        GAME.GAMEMANAGER.Initialize();
        GAME.GAMEMANAGER.Reload();
    }
    #endregion
}
