/*
 * Runs the end-of-run score screen in two phases. Show resets the widgets and picks a title from
 * the number of collected ores; ShowScore then starts a coroutine that spawns one ScoreFx per ore
 * every 0.22 seconds while adding its price to the total. After the last ore, the experience phase
 * starts and Update advances the progress bar each frame until endProgressPhase sets its final
 * state. ForceEndPhase skips whichever phase is running; the isCounting and isProgressing flags
 * are what the coroutine and Update check to stop early.
 */
using QuadaNia.UI;
using QuadaNia.UI.Interactions;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScoreScreen : ScreenUI {

    [HideInInspector]
    public Drill TheDrill;

    [SerializeField]
    private Image progressBar;
    [SerializeField]
    private Text earningLabel;
    [SerializeField]
    private Text titleLabel;
    [SerializeField]
    private Text levelLabel;
    [SerializeField]
    private Text levelUpLabel;
    [SerializeField]
    private Text destText;
    [SerializeField]
    private Text currVal;
    [SerializeField]
    private ScoreFx scoreFxInstance;
    [SerializeField]
    private CounterText totalScoreCounter;
    [SerializeField]
    private Animator totalAnimator;
    [SerializeField]
    private Animator levelAnimator;
    [SerializeField]
    private Animator levelUpAnimator;
    [SerializeField]
    private Button collectButton;
    [SerializeField]
    private Button doubleButton;
    [SerializeField]
    private Transform levelProgress;
    [SerializeField]
    private Transform levelDone;
    [SerializeField]
    private Image lightFX;

    int level;

    /// <summary>
    /// Running sum of ore prices shown by the counter; ForceEndPhase replaces it with GAME.GAIN.
    /// </summary>
    long totalPrice = 0;
    Vector2 progressPos;
    bool isProgressing = false;

    bool isCounting = false;

    bool isShowing = false;

    /// <summary>
    /// currXp moves toward destXp by step each frame; lvlExp is the level requirement and serves as
    /// the bar's full value.
    /// </summary>
    float currXp;
    float destXp;

    float lvlExp;

    float step;

    public long TotalEarn
    {
        get { return this.totalPrice; }
    }

    public override void Initialize()
    {
        base.Initialize();

    }


    public override void Show()
    {
        isCounting = false;
        isProgressing = false;

        totalPrice = 0;
        totalScoreCounter.SetValue(0);
        earningLabel.gameObject.SetActive(false);
        collectButton.gameObject.SetActive(false);
        doubleButton.gameObject.SetActive(false);
        levelUpLabel.gameObject.SetActive(false);
        lightFX.gameObject.SetActive(false);

        theAnimator.enabled = true;

        // Left end of the track for the value label, which moves right by up to 296 units as the
        // bar fills.
        progressPos = new Vector2(-148, -135);
        currVal.rectTransform.anchoredPosition = progressPos;

        // Thresholds are strict: 15 or more ores gives MASTER, 10 to 14 PERFECT, 6 to 9 GOOD, and
        // 0 to 5 NICE.
        if (TheDrill.CollectedOres.Count > 14)
        {
            titleLabel.text = "MASTER\nMINING!";
        }
        else if (TheDrill.CollectedOres.Count > 9)
        {
            titleLabel.text = "PERFECT\nMINING!";
        }
        else if (TheDrill.CollectedOres.Count > 5)
        {
            titleLabel.text = "GOOD\nMINING!";
        }
        else
        {
            titleLabel.text = "NICE\nMINING!";
        }


        base.Show();

    }

    public override void Hide()
    {
        theAnimator.enabled = true;

        base.Hide();
    }

    public override void Disable()
    {


        base.Disable();
    }

    public void ShowScore()
    {
        totalScoreCounter.SetValue(0);
        isCounting = true;
        StartCoroutine(counter());
    }

    public void ForceEndPhase()
    {
        // Once both phases have ended, further calls change nothing.
        if (!isCounting && !isProgressing)
            return;
        // During the progress phase showElements has already played EndPhase, so it is only played
        // here while counting.
        if (isCounting)
        {
            totalAnimator.CrossFade("Taken", 0.1f);
            theAnimator.Play("EndPhase", 0, 0);
        }
        // Clearing isCounting makes the coroutine break at its next check and skip showElements;
        // clearing isProgressing stops Update.
        isCounting = false;
        isProgressing = false;
        totalPrice = GAME.GAIN;
        totalScoreCounter.CountTo(GAME.GAIN);
        // When counting is interrupted, startProgressPhase never runs and the final bar state is
        // set directly.
        endProgressPhase();
    }

    public void HideDoubleButton()
    {
        theAnimator.enabled = false;
        doubleButton.gameObject.SetActive(false);
    }

    public void UpdateValue()
    {

        totalScoreCounter.SetValue(GAME.GAIN);
    }

    /// <summary>
    /// Below level 9 the bar animates the gained experience in 100 equal steps. For example, 20
    /// gained XP moves 0.2 per step.
    /// </summary>
    private void startProgressPhase()
    {
        level = GDD.PlayerData.Level;
        if (level < 9)
        {
            currXp = GDD.PlayerData.Experience;
            lvlExp = GDD.PlayerData.LevelExp;
            // The bar starts from the stored experience and aims at that plus this run's gain.
            destXp = currXp + GAME.EXP;
            step = (destXp - currXp) / 100f;
            // The label starts at 0 m; values are shown as experience times 10.
            currVal.text = "0 m";
            destText.text = (lvlExp * 10) + " m";
            levelProgress.gameObject.SetActive(true);
            levelDone.gameObject.SetActive(false);
            isProgressing = true;
        }
        else
        {
            // At level 9 or above the bar is hidden and the completed view shown.
            levelProgress.gameObject.SetActive(false);
            levelDone.gameObject.SetActive(true);
        }
    }

    private void showElements()
    {
        isCounting = false;
        theAnimator.Play("EndPhase", 0, 0);
        startProgressPhase();


    }

    private void endProgressPhase()
    {
        isProgressing = false;
        level = GDD.PlayerData.Level;
        if (level < 9)
        {
            lvlExp = (GDD.PlayerData.LevelExp);
            // The final bar value is GAME.EXP, capped at lvlExp below.
            destXp = (GAME.EXP);

            destText.text = (lvlExp * 10) + " m";

            // Reaching the requirement shows the level-up effects and fills the bar: lvlExp 50 and
            // GAME.EXP 60 give destXp 50, label 500 m and fillAmount 1.
            if (destXp >= lvlExp)
            {
                lightFX.gameObject.SetActive(true);
                levelUpLabel.gameObject.SetActive(true);
                levelUpAnimator.Play("In", 0, 0);
                destXp = lvlExp;

            }

            currVal.text = (destXp * 10) + " m";
            destText.text = (lvlExp * 10) + " m";

            levelProgress.gameObject.SetActive(true);
            levelDone.gameObject.SetActive(false);


            // The label moves proportionally along the track; at half the requirement it sits at
            // -148 + 148 = 0.
            currVal.rectTransform.anchoredPosition = (progressPos + new Vector2(296, 0) * destXp / (lvlExp));
            progressBar.fillAmount = destXp / lvlExp;
        }
        else
        {
            levelProgress.gameObject.SetActive(false);
            levelDone.gameObject.SetActive(true);
        }
    }

    private void Update()
    {
        if (isProgressing)
        {
            // One step per frame, so the animation lasts at most about 100 frames.
            currXp += step;
            // Stops at the target or the level requirement, whichever comes first, and leaves the
            // final layout to endProgressPhase.
            if (currXp >= destXp || currXp >= lvlExp)
            {
                endProgressPhase();
            }
            else
            {
                progressBar.fillAmount = currXp / lvlExp;
                // Truncated for display; currXp 3.47 shows 34 m.
                currVal.text = ((int)(currXp * 10)) + " m";
                currVal.rectTransform.anchoredPosition = (progressPos + new Vector2(296, 0) * currXp / (lvlExp));
            }

        }
    }

    private IEnumerator counter()
    {
        foreach (Ore ore in TheDrill.CollectedOres)
        {

            // Checked before each ore so ForceEndPhase can stop the sequence between popups.
            if (isCounting)
            {
                // Each popup is cloned from the template with its parent, position and scale; the
                // ore type indexes both the names and the portraits.
                ScoreFx sfx = Instantiate<ScoreFx>(scoreFxInstance);
                sfx.transform.parent = scoreFxInstance.transform.parent;
                sfx.transform.localPosition = scoreFxInstance.transform.localPosition;
                sfx.transform.localScale = scoreFxInstance.transform.localScale;

                sfx.NameText.text = GDD.GameData.Ores[(int)ore.TypeOfOre].Name;
                sfx.ValueText.text = "+" + ore.Price;
                sfx.Ico.texture = GAME.VISUALIZER.OrePortraits[(int)ore.TypeOfOre];
                sfx.gameObject.SetActive(true);
                sfx.AnimateIn();
                totalPrice += ore.Price;
                totalScoreCounter.CountTo(totalPrice);
                totalAnimator.CrossFade("Taken", 0.1f);
                yield return new WaitForSeconds(0.22f);
            }
            else
                break;

        }
        // Only an uninterrupted run moves on to the experience phase.
        if (isCounting)
            showElements();
        yield return null;
    }
}
