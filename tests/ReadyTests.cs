/*
 * Drives the started game through Host.Program text commands (press a scene method, type into a
 * field, pause, resume, quit) and checks coins, upgrades, saved files, popups and the SDK stub's
 * counters. Private scene fields are read by name through Play.Field, and values read back from
 * disk or after a second Start show what was saved. Expected numbers start from 200 coins and an
 * energy upgrade of value 15.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using QuadaNia;
using QuadaNia.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ReadyTests : Play
{
    /// <summary>
    /// Reads the private upgradeElements list of the scene's UpgradeCenter by name, so renaming
    /// that field breaks these tests at run time.
    /// </summary>
    private static List<UpgradeElement> elements
    {
        get { return (List<UpgradeElement>)Field(Find<UpgradeCenter>(), "upgradeElements"); }
    }

    /// <summary>
    /// Gives the local time the given number of hours back, in the invariant yyyy-MM-dd HH:mm:ss
    /// form these tests store in ExitTime.
    /// </summary>
    private static string hoursAgo(double hours)
    {
        return DateTime.Now.AddHours(-hours).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
    }

    [Fact]
    public void UpgradesChargeTheOldPriceRaiseValueAndPriceAndBringTheNextVehicle()
    {
        Start();
        // Starting from 200 coins, adding 10000 and ending at 9900 means the three upgrades took
        // 300 in all.
        Run("press TestCenter.AddCoin 10000\npress UpgradeCenter.UpgradeEnergy\npress UpgradeCenter.UpgradeDepth\npress UpgradeCenter.UpgradeOffline");
        Assert.Equal(9900, GDD.PlayerData.Coin);
        Assert.Equal(new long[] { 18, 250, 4, 190, 125, 115 }, new long[] { GDD.PlayerData.Upgrades[0].Value, GDD.PlayerData.Upgrades[0].Price,
            GDD.PlayerData.Upgrades[1].Value, GDD.PlayerData.Upgrades[1].Price, GDD.PlayerData.Upgrades[2].Value, GDD.PlayerData.Upgrades[2].Price });
        // One more energy upgrade leaves the vehicle at level 1; the depth upgrade after it brings
        // level 2.
        Run("press UpgradeCenter.UpgradeEnergy");
        Assert.Equal(1, GDD.GameMech.VehicleLevel);
        Run("press UpgradeCenter.UpgradeDepth");
        // A new GameMechBuilder reads the mechanic file from disk, so this shows the level was
        // saved and not only held in memory.
        Assert.Equal(2, new GameMechBuilder().GetData().VehicleLevel);
        Assert.True(((PopupWindow)Field(Find<Drill>(), "newVehiclePopup")).gameObject.activeSelf);
        Assert.True(((Transform[])Field(Find<Drill>(), "vehicles"))[1].gameObject.activeSelf);
    }

    [Fact]
    public void AShortUpgradeIsRefusedUnlessOfferedAsABonusThroughTheVideo()
    {
        Start();
        // 50 coins is below the first energy upgrade's price, which the test-panel test puts at
        // 100.
        GDD.PlayerData.Coin = 50;
        elements[0].SetBonus(false);
        Run("press UpgradeCenter.UpgradeEnergy");
        Assert.Equal(15, GDD.PlayerData.Upgrades[0].Value);
        // With the bonus offered, the press plays a rewarded video, which the SDK stub always
        // reports as finished, so the upgrade goes through and no coins are spent.
        elements[0].SetBonus(true);
        Run("press UpgradeCenter.UpgradeEnergy");
        Assert.Equal(18, GDD.PlayerData.Upgrades[0].Value);
        Assert.Equal(50, GDD.PlayerData.Coin);
        Assert.Equal(1, VoodooSauce.RewardedVideoCount);
    }

    [Fact]
    public void ADeeperDepthUpgradeAddsRowsOfBlocks()
    {
        Start();
        LevelController level = Find<LevelController>();
        int land = level.Earth.Land.Count;
        // Sets depth from the current block count, so the upgrade needs new blocks; for example,
        // with 60 blocks depth becomes 20 - 16 = 4, and the deepest new block must sit at y = -2 ×
        // 21 = -42.
        GDD.PlayerData.Upgrades[1].Value = land / 3 - 16;
        Run("press TestCenter.AddCoin 100000\npress UpgradeCenter.UpgradeDepth");
        Assert.Equal(land + 6, level.Earth.Land.Count);
        Block deepest = level.Earth[land + 5];
        Assert.True(deepest.gameObject.activeSelf);
        Assert.Equal(new Vector3(2f, -2f * (land / 3 + 1), 0f), deepest.transform.position);
    }

    [Fact]
    public void TimeAwayPaysOfflineEarningsThatCanBeDoubledAndCollectedOnce()
    {
        Start();
        Run("pause");
        // A pause writes player.json with the pause time in ExitTime.
        Assert.DoesNotContain("\"ExitTime\":\"\"", File.ReadAllText(Path.Combine(DataPath, "player.json")));
        GDD.PlayerData.ExitTime = hoursAgo(2);
        Run("resume");
        // Two hours away pays 200, which is 100 an hour.
        Assert.Equal(200, GAME.OFFLINE_EARNING);
        Assert.Equal(string.Empty, GDD.PlayerData.ExitTime);
        PopupWindow popup = (PopupWindow)Field(Handler, "earningPopup");
        Assert.Contains("earningPopup/valueText/text: 200", Host.Program.Screen());
        Run("press GameHandler.DoubleOffline");
        Assert.Equal(400, GAME.OFFLINE_EARNING);
        Assert.False(((GameObject)Field(Handler, "offlineDoubleBtn")).activeSelf);
        // The second collect adds nothing: 200 starting coins plus the doubled 400 makes 600.
        Run("press GameHandler.CollectOffline\npress GameHandler.CollectOffline");
        Assert.Equal(600, GDD.PlayerData.Coin);
        Assert.False(popup.gameObject.activeSelf);
    }

    [Fact]
    public void OfflineTimeUnderAMinutePaysNothingAndSixHoursIsTheMost()
    {
        Start();
        // 0.01 hours is 36 seconds, which pays nothing.
        GDD.PlayerData.ExitTime = hoursAgo(0.01);
        Run("resume");
        Assert.Equal(0, GAME.OFFLINE_EARNING);
        // A quit after that return records the time of the quit.
        Run("quit");
        Assert.True(DateTime.Now.AddSeconds(-5) < DateTime.Parse(GDD.PlayerData.ExitTime, CultureInfo.InvariantCulture));
        GDD.PlayerData.ExitTime = hoursAgo(10);
        Run("resume");
        // Ten hours pays as six: 6 × 100 = 600.
        Assert.Equal(600, GAME.OFFLINE_EARNING);
        Run("pause");
        // The pause collects the unpaid 600, so 200 + 600 = 800.
        Assert.Equal(800, GDD.PlayerData.Coin);
        string exit = GDD.PlayerData.ExitTime;
        GDD.PlayerData.ExitTime = "2026-01-01 00:00:00";
        // A quit keeps an ExitTime that is already set and fills in only an empty one.
        Run("quit");
        Assert.Equal("2026-01-01 00:00:00", GDD.PlayerData.ExitTime);
        GDD.PlayerData.ExitTime = string.Empty;
        Run("quit");
        Assert.NotEqual(string.Empty, GDD.PlayerData.ExitTime);
    }

    [Fact]
    public void TheStoreBuysAnAffordableCoinItemAndSelectsAnOwnedOne()
    {
        Start();
        // Coins go 200 + 400 = 600, then item 3 costs 300; pressing item 4 buys nothing, as the
        // 300 left and the purchase list show.
        Run("press TestCenter.AddCoin 400\npress GameStore.Show\npress StoreItemUI#3.Interact\npress StoreItemUI#4.Interact");
        string screen = Host.Program.Screen();
        Assert.Contains("store/titleTexts_0: FREE", screen);
        Assert.Contains("store/titleTexts_1: COIN", screen);
        Assert.Equal(300, GDD.PlayerData.Coin);
        Assert.Equal(new List<int> { 0, 1, 2, 3 }, GDD.PlayerData.ItemPurchases);
        Assert.Contains("\"ItemPurchases\":[0,1,2,3]", File.ReadAllText(Path.Combine(DataPath, "player.json")));
        // Pressing an item that is already owned selects it, saves the index and shows the
        // matching drill skin.
        Run("press StoreItemUI#3.Interact");
        Assert.Equal(3, GDD.PlayerData.SelectedItemIndex);
        Assert.Contains("\"SelectedItemIndex\":3", File.ReadAllText(Path.Combine(DataPath, "player.json")));
        DrillSkin[] skins = (DrillSkin[])Field(Find<Drill>(), "drillSkins");
        Assert.True(skins[3].gameObject.activeSelf);
        Assert.False(skins[0].gameObject.activeSelf);
        // A group's partly filled row or full column ends above the next heading.
        GameStore store = Find<GameStore>();
        RectTransform parent = (RectTransform)Field(store, "itemParent");
        Text coinTitle = ((List<Text>)Field(store, "titleTexts"))[1];
        float height = parent.sizeDelta.y;
        store.Initialize(new List<string> { "FREE", "COIN" });
        store.Load(GDD.GameData.GameItems.GetRange(1, 4), new List<int>(), GAME.VISUALIZER.ItemSprites, null);
        Assert.True(coinTitle.rectTransform.anchoredPosition.y < store.StoreItems[0].Rect.anchoredPosition.y);
        // Loading four items makes the item parent 4 × 250 taller than it was.
        Assert.Equal(height + 4 * 250f, parent.sizeDelta.y);
        // The order field is private, so reflection switches the store to OrderType.V before seven
        // items are reloaded.
        typeof(GameStore).GetField("order", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(store, OrderType.V);
        store.Initialize(new List<string> { "FREE", "COIN" });
        store.Load(GDD.GameData.GameItems.GetRange(0, 7), new List<int>(), GAME.VISUALIZER.ItemSprites, null);
        Assert.True(coinTitle.rectTransform.anchoredPosition.y < store.StoreItems[2].Rect.anchoredPosition.y);
        Assert.Equal(store.StoreItems[3].Rect.anchoredPosition.y, store.StoreItems[6].Rect.anchoredPosition.y);
    }

    [Fact]
    public void TheNoAdsPurchaseReachesTheStoreWhichAnswersUnpaid()
    {
        Start();
        Assert.True(((RectTransform)Field(Find<IAPHandleDelegate>(), "iapSection")).gameObject.activeSelf);
        Run("press IAPHandleDelegate.PurchaseNoAd");
        Assert.True(((PopupWindow)Field(Find<IAPHandleDelegate>(), "infoPopup")).gameObject.activeSelf);
        Run("press IAPHandleDelegate.SubmitPurchase\npress IAPHandleDelegate.RestorePurchase");
        // The purchase callbacks can't be reached from the screen, so premium can only come from
        // the store, which here always reports failure.
        Assert.Equal("nothing to press: GameHandler.DisableAd\nnothing to press: AdsManager.EnablePremium\nnothing to press: IAPHandleDelegate.OnPurchaseComplete\n",
            Run("press GameHandler.DisableAd\npress AdsManager.EnablePremium\npress IAPHandleDelegate.OnPurchaseComplete 5"));
        // After the failed purchase, ads stay on and the no-ads section is still shown.
        Assert.False(VoodooSauce.IsPremium());
        Assert.True(GAME.ADS_OTHERS_ON);
        Assert.True(((RectTransform)Field(Find<IAPHandleDelegate>(), "iapSection")).gameObject.activeSelf);
    }

    [Fact]
    public void AdsShowTheBannerAnInterstitialEveryThirdCollectAndNoneForAPremiumPlayer()
    {
        Start();
        Assert.True(VoodooSauce.BannerShown);
        for (int run = 1; run <= 6; run++)
        {
            if (run == 4)
            {
                // OnPurchaseComplete is called directly to make the player premium before run 4.
                Find<IAPHandleDelegate>().OnPurchaseComplete("123456789");
            }
            Run("press GameHandler.Drill 0");
            RunToEnd();
            Assert.True(VoodooSauce.CrossPromoShown);
            Run("press GameHandler.Reload");
            Assert.False(VoodooSauce.CrossPromoShown);
            // The third reload shows the first interstitial; the sixth would show the second, but
            // premium from run 4 keeps the count at 1.
            Assert.Equal(run < 3 ? 0 : 1, VoodooSauce.InterstitialCount);
        }
    }

    [Fact]
    public void TheTestPanelTogglesMovesWithinBoundsAndResetsPlayerData()
    {
        Start();
        TestCenter panel = Find<TestCenter>();
        Run("press TestCenter.PanelToogle\npress TestCenter.ChangeVehicle\npress TestCenter.ChangeShake");
        Assert.True(panel.gameObject.activeSelf);
        Assert.False(((Transform)Field(panel, "activeLand")).gameObject.activeSelf);
        Assert.False(((Transform)Field(panel, "vehicleModel")).gameObject.activeSelf);
        Assert.Equal("NO", ((Text)Field(panel, "vehicleTxt")).text);
        Assert.Equal(((Color)Field(panel, "noColor")).ToString(), ((Image)Field(panel, "vehicleBtn")).color.ToString());
        Assert.True(GAME.CAMERA_SHAKER.IsDisabled);
        // Ten presses of each stop at STAGE 9 and VEHICLE 5.
        Run(string.Join("\n", new string[10].Select(s => "press TestCenter.NextStage\npress TestCenter.NextVehicle")));
        Assert.Contains("STAGE 9", Host.Program.Screen());
        Assert.Contains("VEHICLE 5", Host.Program.Screen());
        Run("press TestCenter.PrevDrill\npress TestCenter.NextDrill");
        Assert.Equal(1, GDD.PlayerData.SelectedItemIndex);
        Camera cam = GAME.CAMERA_CONTROL.Camera;
        // FF0000 gives opaque red, and the invalid GG00 leaves it unchanged.
        Run("type skyInput FF0000\npress TestCenter.OnSkyColorChange\ntype skyInput GG00\npress TestCenter.OnSkyColorChange");
        Assert.Equal("#FF0000FF", cam.backgroundColor.ToString());
        // Eight hex digits carry alpha, here 80.
        Run("type groundInput 00FF0080\npress TestCenter.OnGroundColorChange");
        Assert.Equal("#00FF0080", ((Material)Field(panel, "groundMat")).GetColor("_TintColor").ToString());
        Run("type fovSlider 45.5\npress TestCenter.OnSliderChange\npress TestCenter.AddCoin 500\npress UpgradeCenter.UpgradeEnergy");
        Assert.Equal(45.5f, cam.fieldOfView);
        // The label shows the field of view without its fraction.
        Assert.Contains("fovValTxt: 45", Host.Program.Screen());
        // 200 + 500 - 100 for the first energy upgrade.
        Assert.Equal(600, GDD.PlayerData.Coin);
        Run("press TestCenter.RemovePlayerData");
        // RemovePlayerData resets upgrades but keeps coins; RemoveAllPlayerData brings back the
        // 200 start, the Ready state and a closed panel.
        Assert.Equal(15, GDD.PlayerData.Upgrades[0].Value);
        Assert.Equal(600, GDD.PlayerData.Coin);
        Run("press TestCenter.RemoveAllPlayerData");
        Assert.Equal(200, GDD.PlayerData.Coin);
        Assert.Equal(GameState.Ready, GameBase.CurrentState);
        Assert.False(panel.gameObject.activeSelf);
    }

    [Fact]
    public void ProgressComesBackAfterQuitAndRestart()
    {
        Start();
        Run("press TestCenter.AddCoin 2000\npress UpgradeCenter.UpgradeEnergy\npress UpgradeCenter.UpgradeDepth\npress UpgradeCenter.UpgradeEnergy\npress UpgradeCenter.UpgradeDepth");
        // Buys and selects drill item 3, then drills the lane that GAME.BEST_LANE names.
        Run("press GameStore.Show\npress StoreItemUI#3.Interact\npress StoreItemUI#3.Interact\npress GameHandler.Drill " + GAME.BEST_LANE);
        RunToEnd();
        // EXP is set directly so that the reload raises the level to 2.
        GAME.EXP = 100;
        Run("press GameHandler.Reload\nquit");
        long coins = GDD.PlayerData.Coin;
        // Start resets every static and rebuilds the scene on the same DataPath, so only what was
        // written to disk comes back.
        Start();
        Assert.Equal(coins, GDD.PlayerData.Coin);
        Assert.Equal(2, GDD.PlayerData.Level);
        Assert.Equal(3, GDD.PlayerData.Upgrades[0].Level);
        Assert.Equal(3, GDD.PlayerData.Upgrades[1].Level);
        Assert.Equal(2, GDD.GameMech.VehicleLevel);
        Assert.Equal(1, GDD.GameMech.BestLode);
        Assert.True(((DrillSkin[])Field(Find<Drill>(), "drillSkins"))[3].gameObject.activeSelf);
        Assert.True(((Transform[])Field(Find<Drill>(), "vehicles"))[1].gameObject.activeSelf);
    }
}
