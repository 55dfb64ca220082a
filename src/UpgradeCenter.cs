/*
 * Runs the shop for three upgrades stored in GDD.PlayerData.Upgrades: index 0 for UpgradeEnergy, 1
 * for UpgradeDepth and 2 for UpgradeOffline. RefreshValues redraws prices and values, enables only
 * affordable buttons, and may mark one unaffordable upgrade as a bonus. A public Upgrade call on a
 * bonus element goes through a rewarded video, or straight to the reward when ADS_REWARD_ON is
 * off, and applies the upgrade for free; otherwise it charges the old price if the coins suffice.
 * Each applied upgrade notifies GAMEMANAGER, may vibrate, plays a particle and calls
 * RefreshValues, which rolls the bonus again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using QuadaNia;
using QuadaNia.UI;

public class UpgradeCenter : MonoBehaviour
{
    [SerializeField]
    private List<UpgradeElement> upgradeElements = new List<UpgradeElement>();

    [SerializeField]
    private ParticleSystem pipeParticle;
    [SerializeField]
    private ParticleSystem oilParticle;
    /// <summary>
    /// Price read before the upgrade raises it, so the charge is the old price.
    /// </summary>
    long activePrice;
    /// <summary>
    /// Displayed values; the depth value is shown multiplied by 10.
    /// </summary>
    long[] values;
    /// <summary>
    /// Count of unaffordable upgrades, then reused as the random pick among them.
    /// </summary>
    int noUpCount;
    List<int> noUpIndexes;
    const float _bonusLuck = 45f;

    public void Initialize()
    {
        noUpIndexes = new List<int>();
        values = new long[3];
        RefreshValues();
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }


    public void RefreshValues()
    {
        noUpCount = 0;
        noUpIndexes.Clear();
        values[0] = GDD.PlayerData.Upgrades[0].Value;
        values[1] = GDD.PlayerData.Upgrades[1].Value * 10;
        values[2] = GDD.PlayerData.Upgrades[2].Value;
        
        // Expects at most three elements, matching the length of values and the Upgrades indexes.
        for (int i = 0; i < upgradeElements.Count; i++)
        {
            upgradeElements[i].SetBonus(false);
            upgradeElements[i].Price = GDD.PlayerData.Upgrades[i].Price;
            upgradeElements[i].Status = values[i].ToString();
            if (GDD.PlayerData.Coin >= GDD.PlayerData.Upgrades[i].Price)
            {
                upgradeElements[i].Button.interactable = true;
            }
            else
            {
                upgradeElements[i].Button.interactable = false;
                noUpIndexes.Add(i);
                noUpCount++;
            }
        }
        // Random.Range(0, 100) returns 0 to 99, so a bonus appears with a 45% chance when at least
        // one upgrade is unaffordable. Range(0, noUpCount) then picks one of those indexes
        // uniformly.
        if (noUpCount > 0 && UnityEngine.Random.Range(0, 100) < _bonusLuck)
        {
            noUpCount = UnityEngine.Random.Range(0, noUpCount);
            upgradeElements[noUpIndexes[noUpCount]].SetBonus(true);
        }
    }


    public void UpgradeDepthWithAd()
    {
        if (GAME.ADS_REWARD_ON)
        {
            // The callback receives whether the video finished; the upgrade is applied only on
            // true.
            AdsManager.OnRewardDone = onDepthReward;
            AdsManager.ShowRewardVideo();
        }
        else
        {
            onDepthReward(true);
        }
    }

    public void UpgradeEnergyWithAd()
    {

        if (GAME.ADS_REWARD_ON)
        {
            AdsManager.OnRewardDone = onEnergyReward;
            AdsManager.ShowRewardVideo();
        }
        else
        {
            onEnergyReward(true);
        }
    }

    public void UpgradeOfflineWithAd()
    {

        if (GAME.ADS_REWARD_ON)
        {
            AdsManager.OnRewardDone = onOfflineReward;
            AdsManager.ShowRewardVideo();
        }
        else
        {
            onOfflineReward(true);
        }
    }

    public void UpgradeEnergy()
    {
        int index = 0;
        // A bonus element upgrades through the ad path regardless of coins.
        if (upgradeElements[index].HasBonus)
        {
            UpgradeEnergyWithAd();
        }
        else if (GDD.PlayerData.Coin >= GDD.PlayerData.Upgrades[index].Price)
        {
            upgradeEnergy(index);
        }
    }

    public void UpgradeDepth()
    {
        int index = 1;

        if (upgradeElements[index].HasBonus)
        {
            UpgradeDepthWithAd();
        }
        else if (GDD.PlayerData.Coin >= GDD.PlayerData.Upgrades[index].Price)
        {
            upgradeDepth(index);
        }
    }

    public void UpgradeOffline()
    {
        int index = 2;

        if (upgradeElements[index].HasBonus)
        {
            UpgradeOfflineWithAd();
        }
        else if (GDD.PlayerData.Coin >= GDD.PlayerData.Upgrades[index].Price)
        {
            upgradeOfflineEarning(index);
        }
    }

    void onDepthReward(bool isComplete)
    {
        if (isComplete)
        {
            upgradeDepth(1, true);
        }
    }

    void onEnergyReward(bool isComplete)
    {
        if (isComplete)
        {
            upgradeEnergy(0, true);
        }
    }

    void onOfflineReward(bool isComplete)
    {
        if (isComplete)
        {
            upgradeOfflineEarning(2, true);
        }
    }
    /// <summary>
    /// Energy: the price grows by ten times the current value and the value by 3. For example,
    /// price 100 and value 5 become price 150 and value 8, and 100 is charged.
    /// </summary>
    void upgradeEnergy(int type, bool isFree = false)
    {
        activePrice = GDD.PlayerData.Upgrades[type].Price;
        GDD.PlayerData.Upgrades[type].Price += GDD.PlayerData.Upgrades[type].Value * 10;
        GDD.PlayerData.Upgrades[type].Value += 3;
        GDD.PlayerData.Upgrades[type].Level++;

        if (!isFree)
        {
            GAME.ACCOUNT.HandleCoin(-activePrice);
        }

        GAME.GAMEMANAGER.Upgrade();
        if (GDD.SettingsData.Vibration)
        {
            VibrateFeedback.Instance.Trigger(VibrateFeedback.FeedbackType.ImpactMedium);
        }
        oilParticle.Play();
        RefreshValues();
    }

    /// <summary>
    /// Offline earning: new levels up to 60 read price and value from the tables at index Level -
    /// 1. From level 61 the price grows 5% and the value is derived from the new price; for
    /// example, 1000 becomes 1050 with value (int)(1050*1.025) = 1076.
    /// </summary>
    void upgradeOfflineEarning(int type, bool isFree = false)
    {
        activePrice = GDD.PlayerData.Upgrades[type].Price;
        GDD.PlayerData.Upgrades[type].Level++;
        if (GDD.PlayerData.Upgrades[type].Level < 61)
        {
            GDD.PlayerData.Upgrades[type].Price = GDD.GameData.FeaturePrices[type][GDD.PlayerData.Upgrades[type].Level - 1];
            GDD.PlayerData.Upgrades[type].Value = GDD.GameData.FeatureValues[type][GDD.PlayerData.Upgrades[type].Level - 1];
        }
        else
        {
            GDD.PlayerData.Upgrades[type].Price = (long)(GDD.PlayerData.Upgrades[type].Price * 1.05f);
            GDD.PlayerData.Upgrades[type].Value = (int)(GDD.PlayerData.Upgrades[type].Price * 1.025f);
        }
        if (!isFree)
        {
            GAME.ACCOUNT.HandleCoin(-activePrice);
        }

        GAME.GAMEMANAGER.Upgrade();
        if (GDD.SettingsData.Vibration)
        {
            VibrateFeedback.Instance.Trigger(VibrateFeedback.FeedbackType.ImpactMedium);
        }
        oilParticle.Play();
        RefreshValues();
    }

    /// <summary>
    /// Depth: the price grows by thirty times the current value and the value by 1. For example,
    /// price 50 and value 2 become 110 and 3.
    /// </summary>
    void upgradeDepth(int type, bool isFree = false)
    {
        activePrice = GDD.PlayerData.Upgrades[type].Price;
        GDD.PlayerData.Upgrades[type].Price += GDD.PlayerData.Upgrades[type].Value * 30;
        GDD.PlayerData.Upgrades[type].Value++;
        GDD.PlayerData.Upgrades[type].Level++;

        if (!isFree)
        {
            GAME.ACCOUNT.HandleCoin(-activePrice);
        }

        GAME.GAMEMANAGER.Upgrade();
        if (GDD.SettingsData.Vibration)
        {
            VibrateFeedback.Instance.Trigger(VibrateFeedback.FeedbackType.ImpactMedium);
        }
        // Depth upgrades play the pipe particle; the other two play the oil particle.
        pipeParticle.Play();
        RefreshValues();
    }
}
