/*
 * Runs a drilling session in which the drill enters at one of three entry points, sinks through
 * blocks, climbs back, shifts to the next entry point and repeats. Update is a state machine over
 * isWorking, isDrilling, isMoveUp, isMoveNext and isGameOver. A Block trigger starts drilling.
 * Breaking a block collects its ore and may send the drill back up, and reaching a target moves to
 * the next step. Energy drains while sinking and drilling, and running out of it, finishing three
 * lanes or breaking 13 blocks in the bonus stage calls GGWP, which returns the drill and then
 * reports game over. Initialize must run before ResetDrill and StartToDrill, because it allocates
 * CollectedOres and picks the active skin.
 */
using System.Collections.Generic;
using UnityEngine;
using QuadaNia;
using QuadaNia.FX;
using QuadaNia.UI;
using QuadaNia.Actions;

public class Drill : MonoBehaviour
{
    /// <summary>
    /// Remaining energy: free sinking costs 1.9 per second and drilling costs 5.7 times GAME.SPEED
    /// per second. Reaching zero ends the run, except in the bonus stage.
    /// </summary>
    [HideInInspector]
    public float Energy;
    /// <summary>
    /// Value that ResetDrill refills Energy to; this class never assigns it.
    /// </summary>
    [HideInInspector]
    public float MaxEnergy;
    /// <summary>
    /// Blocks broken in the current lane. ResetDrill and moveToNext reset it to 0, and reaching
    /// MaxDepth sends the drill back up.
    /// </summary>
    [HideInInspector]
    public int Depth;
    [HideInInspector]
    public int MaxDepth;
    /// <summary>
    /// Blocks broken over the whole run; it is not reset between lanes.
    /// </summary>
    [HideInInspector]
    public int TotalDig;
    /// <summary>
    /// Scales the sinking speed (3.8 per unit), the climb back up and the sideways move; vel picks
    /// it up only when StartToDrill runs.
    /// </summary>
    [HideInInspector]
    public float Speed;
    /// <summary>
    /// Scales how fast block hardness falls and how fast the drill sinks while drilling.
    /// </summary>
    [HideInInspector]
    public float Power;

    /// <summary>
    /// Entry point the drill uses, cycled 0, 1, 2 by moveToNext.
    /// </summary>
    [HideInInspector]
    public int StartPosIndex;
    /// <summary>
    /// Ores gathered this run; StartToDrill clears it.
    /// </summary>
    [HideInInspector]
    public List<Ore> CollectedOres;


    [SerializeField]
    private Transform pipe;
    [SerializeField]
    private Transform vehicle;
    [SerializeField]
    private Shaker shaker;
    [SerializeField]
    private Rotator rotator;
    
    [SerializeField]
    private ParticleSystem speedline;
    [SerializeField]
    private Animator animator;
    [SerializeField]
    private ParticleSystem upgareParticle;
    /// <summary>
    /// Vehicle models; only the one at index VehicleLevel - 1 is shown.
    /// </summary>
    [SerializeField]
    private Transform[] vehicles;
    [SerializeField]
    private DrillSkin[] drillSkins;
    /// <summary>
    /// Upgrade-level thresholds indexed by the current VehicleLevel; see CheckNewOne.
    /// </summary>
    [SerializeField]
    private int[] updatePoints;
    [SerializeField]
    private PopupWindow newVehiclePopup;

    /// <summary>
    /// When set, the skin's Fewer particle is on while sinking and off while climbing. GGWP clears
    /// it.
    /// </summary>
    public bool IsBoosted;
    DrillSkin activeSkin;

    /// <summary>
    /// Block most recently entered through OnTriggerEnter; all drilling code reads it.
    /// </summary>
    Block drillingBlock;
    /// <summary>
    /// Sinking velocity, fixed at StartToDrill from Speed.
    /// </summary>
    Vector3 vel;
    /// <summary>
    /// Entry point the drill moves to when climbing or shifting lanes.
    /// </summary>
    Vector3 target;
    Vector3 targetSide;
    Vector3 pipePos;
    Vector3 pipeScale;
    Vector3 rot;

    /// <summary>
    /// True from a Block trigger until that block's hardness reaches zero.
    /// </summary>
    bool isDrilling;
    public bool IsWorking
    {
        get
        {
            return isWorking;
        }
    }
    bool isWorking;
    bool isMoveUp;
    bool isMoveNext;
    bool isGameOver;
    /// <summary>
    /// True only during the first lane of a run; EXP is granted only while it holds.
    /// </summary>
    bool isSameLane; 
    /// <summary>
    /// Bonus stage entered through a BonusTrigger. It replaces the energy and lane limits with a
    /// 13-block limit.
    /// </summary>
    bool isLevelEndStage;
    /// <summary>
    /// Block hardness times 5, captured when drilling starts so the sinking rate stays constant
    /// while the block's own Hardness drops.
    /// </summary>
    float activeHardness;
    /// <summary>
    /// Extra climb speed equal to the depth reached, so deeper lanes return faster.
    /// </summary>
    float upSpeed;
    /// <summary>
    /// Lanes finished; three ends a normal run.
    /// </summary>
    int completedLanes;
    /// <summary>
    /// Blocks broken during the bonus stage.
    /// </summary>
    int bonusBlockCount;
    /// <summary>
    /// Per-second drilling factors: initialPower times Power gives the hardness loss, initialSpeed
    /// times Speed gives the sinking speed, and mcMult times dcMult gives the 5.7 energy drain
    /// while drilling.
    /// </summary>
    const float initialPower = 5.7f;
    const float initialSpeed = 3.8f;
    const float mcMult = 1.9f;
    const float dcMult = 3f;

    /// <summary>
    /// Reads activeInHierarchy, so it also reports false when a parent object is inactive.
    /// </summary>
    public bool SpeedlineEnabled 
    {
        get
        {
            return speedline.gameObject.activeInHierarchy;
        }
        set
        {
            speedline.gameObject.SetActive(value);
        }
    }

    /// <summary>
    /// Hides every skin and vehicle, then shows only the selected skin and the vehicle for the
    /// saved VehicleLevel. Speed and Power start at 1.
    /// </summary>
    public void Initialize()
    {
        Speed = 1f;
        Power = 1f;
        SpeedlineEnabled = false;

        CollectedOres = new List<Ore>();
        shaker.Init();

        for (int i = 0; i < drillSkins.Length; i++)
        {
            drillSkins[i].Initialize();
            drillSkins[i].Deactive();
        }
        for (int i = 0; i < vehicles.Length; i++)
        {
            vehicles[i].gameObject.SetActive(false);
        }
        
        LoadDrillSkin();
        vehicles[GDD.GameMech.VehicleLevel - 1].gameObject.SetActive(true);
    }

    /// <summary>
    /// Swaps in the skin at the player's selected index and hides the previous one; activeSkin is
    /// null only before the first call.
    /// </summary>
    public void LoadDrillSkin() 
    {
        if (activeSkin != null)
        {
            activeSkin.Deactive();
        }
        activeSkin = drillSkins[GDD.PlayerData.SelectedItemIndex];
        activeSkin.SetActive();
    }

    /// <summary>
    /// Switches to the next vehicle when the summed levels of the first two upgrades reach
    /// updatePoints[VehicleLevel], at most one level per call and never past 5. For example, at
    /// level 2 the threshold is updatePoints[2]; on success the level becomes 3, vehicles[1] is
    /// hidden, vehicles[2] is shown and the mechanic data is saved.
    /// </summary>
    public void CheckNewOne()
    {
        if (GDD.GameMech.VehicleLevel < 5)
        {
            int upgradeCount = (GDD.PlayerData.Upgrades[0].Level + GDD.PlayerData.Upgrades[1].Level);
            if (upgradeCount >= updatePoints[GDD.GameMech.VehicleLevel])
            {
                upgareParticle.Play();
                GDD.GameMech.VehicleLevel++;
                vehicles[GDD.GameMech.VehicleLevel - 2].gameObject.SetActive(false);
                vehicles[GDD.GameMech.VehicleLevel - 1].gameObject.SetActive(true);
                newVehiclePopup.Show();
                GDD.SaveData(GDD.DataType.Mechanic);
            }
        }
    }

    /// <summary>
    /// Returns the drill to its idle state before a run: refills energy, clears counters and flags,
    /// and stops the effects.
    /// </summary>
    public void ResetDrill()
    {
        isGameOver = false;
        SpeedlineEnabled = false;
        isLevelEndStage = false;
        rotator.enabled = true;
        activeSkin.DeactivateFewer();
        
        Energy = MaxEnergy;
        Depth = 0;
        TotalDig = 0;
        bonusBlockCount = 0;

        // The pipe top is anchored 5.85 above the current position and stays there while the drill
        // moves; updatePipe stretches the pipe down to the drill.
        pipePos = new Vector3(0f, transform.position.y + 5.85f, 0f);
        pipeScale = new Vector3(4f, 4f, 4f);
        updatePipe();
        updateVehicle();

        workingFX(false);
        shaker.StopShake();

        isWorking = false;
        
    }

    public void Fewer()
    {
        activeSkin.ActivateFewer();
    }

    /// <summary>
    /// Starts a run from the current position. The drill first moves sideways to the entry point
    /// for StartPosIndex (isMoveNext), then moveDown lets Update sink it.
    /// </summary>
    public void StartToDrill()
    {
        // Speed is sampled only here, so later changes take effect from the next run.
        vel = new Vector3(0f, Speed*initialSpeed, 0f);
        CollectedOres.Clear();
        isWorking = true;
        isMoveNext = true;
        isMoveUp = false;
        isGameOver = false;
        isSameLane = true;

        if (IsBoosted) 
        {
            activeSkin.ActivateFewer();
        }

        moveAnimTarget();

        completedLanes = 0;

        pipePos = new Vector3(0f, transform.position.y + 5.85f, 0f);
        pipeScale = new Vector3(4f, 4f, 4f);
        updatePipe();
        rotator.enabled = true;

        workingFX(true);
        // Clears any drilling state left from a previous run.
        continueWork();
    }

    /// <summary>
    /// Ends the run: moveToStart sets the climb target and upSpeed, then isGameOver takes over so
    /// Update keeps climbing and calls gameOver on arrival.
    /// </summary>
    public void GGWP()
    {
        // moveToStart also increments completedLanes and turns the speedline on; gameOver turns it
        // off.
        moveToStart();
        isGameOver = true;
        workingFX(false);
        isWorking = false;
        IsBoosted = false;
        vel = Vector3.zero;
        rotator.enabled = false;
        shaker.StopShake();
    }
    void gameOver()
    {
        speedline.gameObject.SetActive(false);
        GAME.GAMEMANAGER.GameOver();
    }

    /// <summary>
    /// Starts drilling the block just entered. An ore not yet taken gets a preview effect: types 10
    /// and above use particle pool 3, and lower types get a portrait particle textured from
    /// OrePortraits by type.
    /// </summary>
    void drill()
    {
        activeHardness = drillingBlock.Hardness * 5f;
        isDrilling = true;
        shaker.Shake();
        GAME.CAMERA_SHAKER.PlayShake();

        GAME.GLOB_PARTICLES[1].SetAParticleTo(transform.position-Vector3.up*1.15f);
        if (drillingBlock.HasOre)
        {
            if (!drillingBlock.Ore.IsTaken)
            {
                if ((int)drillingBlock.Ore.TypeOfOre >= 10)
                {
                    GAME.GLOB_PARTICLES[3].SetAParticleTo(transform.position - Vector3.up * 1.15f - Vector3.forward * .5f);
                }
                else
                {
                    WorkerParticle wp = GAME.GLOB_PARTICLES[0].GetAParticle();
                    ParticleSystemRenderer psr = wp.Particle.GetComponent<ParticleSystemRenderer>();
                    psr.material.mainTexture = GAME.VISUALIZER.OrePortraits[(int)drillingBlock.Ore.TypeOfOre];
                    wp.transform.position = transform.position - Vector3.up * 1.15f - Vector3.forward * .5f;
                    wp.SetActive();
                }
            }
        }
    }

    void continueWork()
    {
        isDrilling = false;
        shaker.StopShake();
    }

    /// <summary>
    /// While working, sparkle emission is 150 and rotation is -12 times GAME.SPEED; otherwise there
    /// is no sparkle and a slow -1 rotation.
    /// </summary>
    void workingFX(bool state)
    {
        activeSkin.SetActiveSparkle(state);
        
        if (state)
        {
            rotator.Amount = -12f * GAME.SPEED;
        }
        else if (!state)
        {
            rotator.Amount = -1f;
        }
    }

    void moveAnimTarget()
    {
        target = GAME.ENTER_POINTS[StartPosIndex];
    }

    /// <summary>
    /// Begins the climb back to the current entry point. upSpeed takes the lane depth, so with
    /// Speed 1 and Depth 10 the climb runs at 1*12 + 10 = 22 units per second.
    /// </summary>
    void moveToStart()
    {
        upSpeed = Depth;
        workingFX(false);
        completedLanes++;
        isMoveUp = true;
        isMoveNext = false;
        SpeedlineEnabled = true;

        // The Fewer effect is switched off while climbing; moveDown turns it back on when boosted.
        if (IsBoosted || isLevelEndStage)
        {
            activeSkin.DeactivateFewer();
        }
        moveAnimTarget();
    }

    /// <summary>
    /// Runs on reaching the entry point after a climb: picks the next entry point, wrapping from 2
    /// to 0, and starts the sideways move.
    /// </summary>
    void moveToNext()
    {
        Depth = 0;
        isMoveUp = false;
        isMoveNext = true;
        // From here on, broken blocks give no EXP.
        isSameLane = false;
        StartPosIndex++;
        StartPosIndex = StartPosIndex % 3;
        GAME.GAMEMANAGER.DrillMoving();
        SpeedlineEnabled = false;
        moveAnimTarget();
    }

    /// <summary>
    /// Runs on arrival at the entry point. Clearing both move flags lets Update's last branch sink
    /// the drill at vel.
    /// </summary>
    void moveDown()
    {
        if (IsBoosted)
        {
            activeSkin.ActivateFewer();
        }
        workingFX(true);
        isMoveUp = false;
        isMoveNext = false;
    }

    /// <summary>
    /// Keeps the pipe's top at pipePos and stretches its y scale to reach the drill. Right after a
    /// reset the scale is 5.85 - 1.1525 + 1 = 5.6975, and it grows by 1 for each unit the drill
    /// sinks.
    /// </summary>
    void updatePipe()
    {
        pipePos.x = transform.position.x;
        pipeScale.y = pipePos.y - (transform.position.y + 1.1525f) + 1f;
        pipe.position = pipePos;
        pipe.localScale = pipeScale;
    }

    void updateVehicle()
    {
    }

    /// <summary>
    /// Entered once per run on the first BonusTrigger. It sets NEW_AREA and turns the Fewer effect
    /// on for the rest of the run.
    /// </summary>
    void startLevelCompletion()
    {
        GAME.NEW_AREA = true;
        isLevelEndStage = true;
        Fewer();
    }
    
    /// <summary>
    /// Each frame while working, checks the end conditions, runs one of drilling, climbing,
    /// shifting or free sinking, and redraws the pipe. After GGWP it only climbs until gameOver
    /// fires.
    /// </summary>
    void Update()
    {
        if (isWorking)
        {
            // Energy and lane limits apply only outside the bonus stage.
            if (!isLevelEndStage)
            {
                if (Energy <= 0f)
                {
                    GGWP();
                }
                if (completedLanes >= 3)
                {
                    GGWP();
                }
            }
            else
            {
                // In the bonus stage only the count of broken blocks ends the run.
                if (bonusBlockCount >= 13)
                {
                    GGWP();
                }
            }
            
            if (isDrilling)
            {
                // With Power 1, GAME.SPEED 1 and Hardness 1, hardness falls 5.7 per second, so the
                // block breaks in about 0.175 s. Since activeHardness is 5, the drill sinks
                // 3.8*5.7/5 ≈ 4.33 units per second, about 0.76 units in that time, and uses about
                // 1 energy.
                Energy -= Time.deltaTime * mcMult * dcMult * GAME.SPEED;
                drillingBlock.Hardness -= Time.deltaTime * Power * initialPower  * GAME.SPEED;
                transform.position -= vel * Time.deltaTime * Power * initialPower / activeHardness * GAME.SPEED;
                if (drillingBlock.Hardness <= 0f)
                {
                    // EXP is given only for blocks broken in the first lane.
                    if (isSameLane)
                    {
                        GAME.EXP++;
                    }
                    // In the bonus stage each broken block also takes every untaken ore in its
                    // neighbours and hides those neighbours. These prices are added without
                    // EARN_MULT.
                    if (isLevelEndStage)
                    {
                        foreach (Block neig in drillingBlock.Neighbours)
                        {
                            if (neig.HasOre) 
                            {
                                if (!neig.Ore.IsTaken)
                                {
                                    neig.Ore.IsTaken = true;
                                    CollectedOres.Add(neig.Ore);
                                    GAME.GAIN += neig.Ore.Price;
                                    GAME.TEXT_FX.SetTextFX(neig.transform.position - Vector3.up * .5f, neig.transform.position + Vector3.up * .25f, neig.transform.position + Vector3.up * .75f, "+" + neig.Ore.Price.ToString());

                                    // Only types below 10 get a portrait particle textured from
                                    // OrePortraits by type.
                                    if ((int)neig.Ore.TypeOfOre < 10)
                                    {
                                        WorkerParticle wp = GAME.GLOB_PARTICLES[2].GetAParticle();
                                        wp.IsActive = true;
                                        ParticleSystemRenderer psr = wp.Particle.GetComponent<ParticleSystemRenderer>();
                                        psr.material.mainTexture = GAME.VISUALIZER.OrePortraits[(int)neig.Ore.TypeOfOre];
                                        wp.transform.position = neig.transform.position - Vector3.up * 1.15f - Vector3.forward * 1.25f;
                                        wp.SetActive();
                                    }

                                    PhysicSpread3DFX neigParticle = GAME.FX3D_PARTICLES[0].GetAParticle() as PhysicSpread3DFX;
                                    if (neigParticle != null)
                                    {
                                        neigParticle.transform.position = neig.transform.position;
                                        neigParticle.SetFragmentMatTexture(drillingBlock.AlphaMat.Mat.mainTexture as Texture2D);
                                        neigParticle.SetActive();
                                    }
                                    neig.gameObject.SetActive(false);
                                    GAME.DESTROY_COUNT++;
                                }
                            }
                        }
                        // The drilled block's own ore is collected once, after its neighbours'.
                        if (drillingBlock.HasOre && !drillingBlock.Ore.IsTaken)
                        {
                            drillingBlock.Ore.IsTaken = true;
                            CollectedOres.Add(drillingBlock.Ore);
                            GAME.GAIN += drillingBlock.Ore.Price;
                            GAME.TEXT_FX.SetTextFX(drillingBlock.transform.position - Vector3.up * .5f, drillingBlock.transform.position + Vector3.up * .25f, drillingBlock.transform.position + Vector3.up * .75f, "+" + drillingBlock.Ore.Price.ToString());

                            if ((int)drillingBlock.Ore.TypeOfOre < 10)
                            {
                                WorkerParticle wp = GAME.GLOB_PARTICLES[2].GetAParticle();
                                if (wp != null)
                                {
                                    wp.IsActive = true;
                                    ParticleSystemRenderer psr = wp.Particle.GetComponent<ParticleSystemRenderer>();
                                    psr.material.mainTexture = GAME.VISUALIZER.OrePortraits[(int)drillingBlock.Ore.TypeOfOre];
                                    wp.transform.position = drillingBlock.transform.position - Vector3.up * 1.15f - Vector3.forward * 1.25f;
                                    wp.SetActive();
                                }
                            }
                            
                            PhysicSpread3DFX spread = GAME.FX3D_PARTICLES[0].GetAParticle() as PhysicSpread3DFX;
                            if (spread != null)
                            {
                                spread.transform.position = drillingBlock.transform.position;
                                spread.SetFragmentMatTexture(drillingBlock.AlphaMat.Mat.mainTexture as Texture2D);
                                spread.SetActive();
                            }
                            GAME.DESTROY_COUNT++;
                            drillingBlock.gameObject.SetActive(false);
                        }
                    }
                    else if (drillingBlock.HasOre)
                    {
                        // Normal collection: the label shows the base price, because the price is
                        // multiplied only afterwards. GAIN receives price times EARN_MULT, and the
                        // stored Price is multiplied too, so CollectedOres holds the earned value.
                        // For example, price 4 with EARN_MULT 2 shows "+4 x2", adds 8 and leaves
                        // Price at 8.
                        if (!drillingBlock.Ore.IsTaken)
                        {
                            CollectedOres.Add(drillingBlock.Ore);
                            if (GAME.EARN_MULT>1)
                                GAME.TEXT_FX.SetTextFX(transform.position - Vector3.up * .5f, transform.position + Vector3.up * .25f, transform.position + Vector3.up * .75f, "+" + drillingBlock.Ore.Price.ToString()+ " x2");
                            else
                                GAME.TEXT_FX.SetTextFX(transform.position - Vector3.up * .5f, transform.position + Vector3.up * .25f, transform.position + Vector3.up * .75f, "+" + drillingBlock.Ore.Price.ToString());

                            drillingBlock.Ore.IsTaken = true;
                            GAME.GAIN += (drillingBlock.Ore.Price * GAME.EARN_MULT);
                            drillingBlock.Ore.Price *= GAME.EARN_MULT;
                            if ((int)drillingBlock.Ore.TypeOfOre < 10)
                            {
                                WorkerParticle wp = GAME.GLOB_PARTICLES[2].GetAParticle();
                                wp.IsActive = true;
                                ParticleSystemRenderer psr = wp.Particle.GetComponent<ParticleSystemRenderer>();
                                psr.material.mainTexture = GAME.VISUALIZER.OrePortraits[(int)drillingBlock.Ore.TypeOfOre];
                                wp.transform.position = transform.position - Vector3.up * 1.15f - Vector3.forward * 1.25f;
                                wp.SetActive();
                            }
                            else
                                GAME.GLOB_PARTICLES[3].SetAParticleTo(drillingBlock.transform.position - Vector3.forward*1.5f);
                            
                            if (GDD.SettingsData.Vibration)
                            {
                                VibrateFeedback.Instance.Trigger(VibrateFeedback.FeedbackType.ImpactHeavy);
                            }
                        }
                    }
                    else if (GDD.SettingsData.Vibration)
                    {
                        // Medium vibration for a block without ore, heavy vibration for a
                        // collected ore.
                        VibrateFeedback.Instance.Trigger(VibrateFeedback.FeedbackType.ImpactMedium);
                    }

                    // The counters advance and drilling stops before the lane-end check below
                    // reads Depth.
                    TotalDig++;
                    Depth++;
                    isDrilling = false;

                    PhysicSpread3DFX particle = GAME.FX3D_PARTICLES[0].GetAParticle() as PhysicSpread3DFX;
                    if (particle != null)
                    {
                        particle.transform.position = drillingBlock.transform.position;
                        particle.SetFragmentMatTexture(drillingBlock.AlphaMat.Mat.mainTexture as Texture2D);
                        particle.SetActive();
                    }
                    GAME.CAMERA_SHAKER.StopShake();
                    GAME.DESTROY_COUNT++;
                    drillingBlock.gameObject.SetActive(false);
                    continueWork();

                    // A full lane (Depth reaching MaxDepth) starts the climb. The bonus stage has
                    // no depth limit and counts broken blocks instead.
                    if (!isLevelEndStage)
                    {
                        if (Depth >= MaxDepth)
                        {
                            moveToStart();
                        }
                    }
                    else
                    {
                        bonusBlockCount++;
                    }
                }
            }
            else if (isMoveUp)
            {
                // Climbs at Speed*12 + upSpeed. The exact equality test on arrival works because
                // MoveTowards returns the target once it is within reach.
                transform.position = Vector3.MoveTowards(transform.position, target, (Speed*12f+upSpeed) * Time.deltaTime);
                if (transform.position == target)
                {
                    moveToNext();
                }
            }
            else if (isMoveNext)
            {
                // Sideways move to the entry point at Speed*4 per second.
                transform.position = Vector3.MoveTowards(transform.position, target, Speed*4f * Time.deltaTime);
                updateVehicle();
                if (transform.position == target)
                {
                    moveDown();
                }
            }
            else
            {
                // Free sinking between blocks costs 1.9 energy per second, not scaled by
                // GAME.SPEED.
                transform.position -= vel * Time.deltaTime;
                Energy -= Time.deltaTime * mcMult;
            }
            updatePipe();
        }
        else if (isGameOver)
        {
            // After GGWP the drill climbs to its entry point before gameOver is reported.
            // isGameOver is cleared first so the report happens once.
            transform.position = Vector3.MoveTowards(transform.position, target, (Speed*12f+upSpeed) * Time.deltaTime);
            updatePipe();
            if (transform.position == target)
            {
                isGameOver = false;
                gameOver();
            }
        }
    }

    /// <summary>
    /// A Block trigger starts drilling only if the collider has a Block component. A BonusTrigger
    /// starts the bonus stage once per run, until ResetDrill clears isLevelEndStage.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Block")
        {
            drillingBlock = other.GetComponent<Block>();
            if (drillingBlock != null)
            {
                drill();
            }
        }
        else if (other.tag == "BonusTrigger")
        {
            if (!isLevelEndStage)
            {
                startLevelCompletion();
            }
        }
    }
}
