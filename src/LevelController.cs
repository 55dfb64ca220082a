/*
 * Builds the dig level from Earth's blocks. Initialize lays the blocks out in rows of three active
 * cells between two passive cells, then builds the luck tables and the ore pattern. CreateLevel
 * places ores, easter objects and depth markers, then picks the best lane. Ore choice runs in two
 * stages: createRandomPool fills three shuffled 0/1 tables, and createOrePattern samples them into
 * ore codes. createEarth then reads those codes through a window that slides down as blocks are
 * placed. ResetLevel restores the window, the counters and the block visuals before another
 * CreateLevel.
 */
using System.Collections.Generic;
using UnityEngine;
using QuadaNia.Helpers;
using System;
public class LevelController : MonoBehaviour
{
	public Earth Earth;

	[SerializeField]
	private LandLayer landLayerSample;

	[SerializeField]
	private List<Interact3DObject> easterInteractSamples;

	[SerializeField]
	private Transform tutorSample;

	[SerializeField]
	private Transform bonusTrigger;

	[SerializeField]
	private TextMesh levelText3D;

	[SerializeField]
	private Block blockSample;

	/// <summary>
	/// Total block Value per column over the rows covered by upgrade 1.
	/// </summary>
	private int[] laneScores;

	/// <summary>
	/// One ore code per entry: 0 means no ore, 1 to 10 are ordinary ores stored as OreType plus
	/// one, and above 10 are easter ores.
	/// </summary>
	private byte[] oreChancePattern;
	private byte[] poolChancePattern;
	/// <summary>
	/// Three 0/1 tables of maxLen entries; the share of ones in each is that table's hit chance.
	/// </summary>
	private byte[][] chancePatterns;

	private int layerCount = 1;
	private int lowLuck, medLuck, hiLuck, easterPlus, rangeMin, rangeMax, earthLen, step, luck, lindex, mutation, mutationChance;

	private int lowLuckMax = 45, medLuckMax = 50, hiLuckMax = 60;
	private byte activeLuck;
	private int layerCounter;
	private int section;
	private int easterCount;

	/// <summary>
	/// Length of each luck table; 100 is also the random range for several rolls below.
	/// </summary>
	private const int maxLen = 100;
	/// <summary>
	/// The window start stops at 180 and its end at 200 (the pattern length), so deep blocks keep
	/// sampling the last codes.
	/// </summary>
	private const int minOreLen = 180;
	private const int maxOreLen = 200;
	private const int stepMax = 2;
	/// <summary>
	/// Caps the ordinary ore code at 10. It is also the vertical spacing, per layer count, of the
	/// depth markers.
	/// </summary>
	private const int rangeSpec = 10;
	/// <summary>
	/// Caps easter ores and easter codes at 15. It is also the block interval (five rows) between
	/// depth markers.
	/// </summary>
	private const int maxEaster = 15;

	private List<Interact3DObject> easters;

	int activeDepth;
	bool isOreBlocked;
	public void Initialize()
	{
		Vector3 refPos = new Vector3(-2f, 0, 0);
		// 21 blocks is seven rows. The texture section advances every seven rows and stops at 4.
		int sectionlen = 21;
		int passiveListIndex = 0;

		layerCount = 1;
		section = 0;
		activeDepth = GAME.ACCOUNT.MaxDepth;

		ResetValues();
		// Appends any extra blocks first, so the loop below loads and positions them too.
		ReallocLevel();
		oreChancePattern = new byte[maxOreLen];
		easters = new List<Interact3DObject>();
		laneScores = new int[3];
		for (int i = 0; i < Earth.Length; i++)
		{
			Earth[i].Load(section);
			Earth[i].transform.position = refPos;
			Earth[i].transform.gameObject.SetActive(true);
			refPos.x += 2;

			// Each third active block ends a row. Active x runs -2, 0, 2; the passive pair goes to
			// -4 and 4 on the same y, then the next row starts 2 lower.
			if ((i + 1) % 3 == 0)
			{
				Earth.PassiveLand[passiveListIndex].transform.position = new Vector3(-4,
					refPos.y,
					0);

				Earth.PassiveLand[passiveListIndex + 1].transform.position = new Vector3(4,
					refPos.y,
					0);

				Earth.PassiveLand[passiveListIndex].Load(section);
				Earth.PassiveLand[passiveListIndex + 1].Load(section);

				Earth.PassiveLand[passiveListIndex].gameObject.SetActive(true);
				Earth.PassiveLand[passiveListIndex + 1].gameObject.SetActive(true);

				refPos.x = -2;
				refPos.y -= 2;
				passiveListIndex += 2;


				// Below level 9, each block in the finished row is linked to the other two. For
				// example, at i = 5, block 3 gets 5 and 4.
				if (GDD.PlayerData.Level < 9)
				{
					for (int a = 0; a < 3; a++)
					{
						for (int b = 0; b < 3; b++)
						{
							if (b != a)
							{
								Earth[i - a].Neighbours.Add(Earth[i - b]);
							}
						}

					}
				}


			}

			if ((i + 1) % sectionlen == 0)
			{
				section++;
				if (section > 4)
				{
					section = 4;
				}
			}


		}

		createRandomPool();
		createOrePattern();
	}

	public void ResetValues()
	{
		
		// Puts the ore window back to 0..20 and clears the counters that createOrePattern and
		// createEarth depend on.
		step = 0;
		rangeMin = 0;
		rangeMax = 20;
		easterCount = 0;
		isOreBlocked = false;
		tutorSample.gameObject.SetActive(false);
	}

	public void ResetLevel()
	{
		// ResetValues must come first, because createOrePattern does not reset easterCount itself.
		// The luck tables are kept; RecreatePatterns rebuilds them.
		ResetValues();
		createOrePattern();
		resetEarth();
	}
	public void ReallocLevel(bool setPosition = false)
	{
		// One passive row per three active blocks.
		int passive = Earth.Land.Count / 3;

		activeDepth = GAME.ACCOUNT.MaxDepth;
		// Adds rows once MaxDepth reaches passive - 16. For example, with 150 Land blocks (50
		// rows) and MaxDepth 36, size = (36 - 34 + 1) * 5 = 15, which is three new rows.
		if (GAME.ACCOUNT.MaxDepth >= passive - 11 - 5)
		{
			int size = 0;
			Vector3 refPos = Vector3.zero;
			refPos.y = (passive) * -2;
			refPos.x = -4;
			refPos.z = 0;
			size = (activeDepth - (passive - 11 - 5) + 1) * 5;


			for (int i = 0; i < size; i++)
			{
				Block blk = Instantiate(blockSample);
				// Within each group of five, the first and last blocks are passive and the middle
				// three are active.
				if ((i + 1) % 5 == 0 || (i + 1) % 5 == 1)
				{
					Earth.PassiveLand.Add(blk);
					blk.name = "NewPassiveBlock_" + i;
					blk.transform.parent = Earth.PassiveLand[0].transform.parent;
				}
				else
				{
					Earth.Land.Add(blk);
					blk.name = "NewOreBlock_" + i;
					blk.transform.parent = Earth.Land[0].transform.parent;
				}

				// Without setPosition the blocks are only appended; Initialize loads and places
				// them afterwards.
				if (setPosition)
				{
					blk.Load(section);
					blk.gameObject.SetActive(true);
					blk.transform.position = refPos;


					refPos.x += 2;
					if ((i + 1) % 5 == 0)
					{
						refPos.y -= 2;
						refPos.x = -4;

						for (int a = 0; a < 3; a++)
						{
							for (int b = 0; b < 3; b++)
							{
								if (b != a)
								{
									// When a row is done, its three blocks are the last three in
									// Land. They are linked to each other here at any level.
									Earth[Earth.Length-1-a].Neighbours.Add(Earth[Earth.Length - 1 - b]);
								}
							}

						}
					}
				}
			}

			if (setPosition)
			{
				// Adds depth markers for the layers that the new blocks reach.
				createLandLayers();
			}
		}
	}

	public void CreateLevel()
	{
		createValues();

		createEarth();

		determineLaneScores();
	}

	public void RecreatePatterns()
	{
		removeRandomPool();
		createRandomPool();
	}

	private void removeRandomPool()
	{
		for (int j = 0; j < 3; j++)
		{
			for (int i = 0; i < maxLen; i++)
			{
				chancePatterns[j][i] = 0;
			}
			
		}
	}
	private void createRandomPool()
	{
		luck = 0;
		lowLuck = 0;
		medLuck = 0;
		hiLuck = 0;
		easterPlus = 0;
		// Level 1 reads column 0; level 5 and above share column 4 of the GDD luck arrays.
		int luckIndex = GDD.PlayerData.Level - 1;
		if (luckIndex >= 4)
			luckIndex = 4;

		lowLuckMax = GDD.GameData.LowLucks[luckIndex];
		medLuckMax = GDD.GameData.MedLucks[luckIndex];
		hiLuckMax = GDD.GameData.HiLucks[luckIndex];

		poolChancePattern = new byte[3];
		chancePatterns = new byte[3][];
		chancePatterns[0] = new byte[maxLen];
		chancePatterns[1] = new byte[maxLen];
		chancePatterns[2] = new byte[maxLen];

		poolChancePattern[0] = 0;
		poolChancePattern[1] = 1;
		poolChancePattern[2] = 2;


		// The counters rise with i, so each table gets ones in its first max entries. For example,
		// lowLuckMax 45 gives 45 ones and 55 zeros before shuffling.
		for (int i = 0; i < maxLen; i++)
		{

			if (lowLuck < lowLuckMax)
			{
				chancePatterns[0][i] = 1;
			}
			else
			{
				chancePatterns[0][i] = 0;
			}

			if (medLuck < medLuckMax)
			{
				chancePatterns[1][i] = 1;
			}
			else
			{
				chancePatterns[1][i] = 0;
			}

			if (hiLuck < hiLuckMax)
			{
				chancePatterns[2][i] = 1;
			}
			else
			{
				chancePatterns[2][i] = 0;
			}

			lowLuck++;

			medLuck++;

			hiLuck++;
		}

		CHelper.Shuffle(chancePatterns[0]);
		CHelper.Shuffle(chancePatterns[1]);
		CHelper.Shuffle(chancePatterns[2]);
	}
	private void createOrePattern()
	{
		int rangeMinimum = 0;
		int rangeMaximum = 2;
		int minorOrescales = 1;
		int easterMin = 0;
		int stageEasterMax = 0;
		int oreCode = 0;
		easterPlus = 0;
		int plusEasterVal = 0;

		for (int i = 0; i < maxOreLen; i++)
		{
			oreChancePattern[i] = 0;

			// Every 10 entries the code range widens: the ceiling rises to at most 10 and the
			// floor to at most 4.
			if ((i + 1) % rangeSpec == 0)
			{
				minorOrescales++;
				rangeMaximum++;
				if (rangeMaximum > rangeSpec)
				{
					rangeMaximum = rangeSpec;
				}

				if (minorOrescales > 4)
				{
					minorOrescales = 4;
				}
			}

			// Every 15 entries the table choice shifts toward the higher-luck tables.
			if ((i + 1) % maxEaster == 0)
			{
				easterMin++;
				if (easterMin > 2)
				{
					easterMin = 2;
				}
				stageEasterMax++;

				if (stageEasterMax > 3)
				{
					stageEasterMax = 3;
				}
			}

			if ((i + 1) % 2 == 0)
			{
				easterPlus++;
				if(easterPlus>50)
				easterPlus = 50;
			}
            
			
			plusEasterVal = 0;
			// Range(0, 100) > 72 is true for 73..99, a 27% chance to allow one more table while
			// stageEasterMax is under 3.
			if (stageEasterMax<3 && UnityEngine.Random.Range(0, maxLen) > (maxLen-28))
			{
				plusEasterVal = 1;
			}
            

			// The upper bound is exclusive, so lindex stays in 0..2. Early on, Range(0, 0) returns
			// 0 and only the low table is used.
			lindex = UnityEngine.Random.Range(easterMin, stageEasterMax + plusEasterVal);

			luck = UnityEngine.Random.Range(0, maxLen);

			if (chancePatterns[lindex][luck] > 0)
			{
				luck = 0;
				if (easterCount < maxEaster)
				{
					// Once easterCount reaches 15, luck stays 0. It can then never pass the
					// threshold, whose lowest value is 30 - 50/3 = 14.
					luck = UnityEngine.Random.Range(easterPlus/2, 40+ easterPlus);
				}

				if (luck > UnityEngine.Random.Range(30 - easterPlus/3, 75))
				{
					easterCount++;
					// When rangeMaximum is 2 this gives 11 or 12; when it is 10 it gives 11 to 16,
					// and 16 is clamped to 15.
					oreCode = 11 + UnityEngine.Random.Range(0, rangeMaximum / 2 + 1);

					if (oreCode > maxEaster)
					{
						oreCode = maxEaster;
					}
				}
				else
				{
					oreCode = UnityEngine.Random.Range(minorOrescales, rangeMaximum + 1);
					mutation = UnityEngine.Random.Range(easterMin, maxLen);
					// mutation can exceed mutationChance only when both fall in 43..99; the bumped
					// code is then clamped to rangeMaximum.
					mutationChance = UnityEngine.Random.Range(maxLen - 57, maxLen);
					if (mutation > mutationChance)
					{
						oreCode += UnityEngine.Random.Range(0, 3);
						if (oreCode >= rangeMaximum)
						{
							oreCode = rangeMaximum;
						}
					}
				}

				oreChancePattern[i] = (byte)oreCode;

			}
		}
	}
    private void resetEarth()
    {
        bonusTrigger.gameObject.SetActive(false);
        foreach (var item in Earth.Land)
        {
            item.Dissmiss();
        }

        foreach (var item in easters)
        {
            // Easter objects are destroyed after a short delay, and a fresh list replaces the old
            // one.
            Destroy(item.gameObject, 0.1f);
        }

        easters = new List<Interact3DObject>();
    }
	private void createLandLayers()
	{
		layerCounter = 0;
		for (int i = 0; i < Earth.Length; i++)
		{
			if (i % (maxEaster) == 0)
			{

				// layerCount is never reset, so rebuilding creates markers only for layers beyond
				// those already made.
				if (layerCounter >= layerCount)
				{
					LandLayer ll = Instantiate(landLayerSample);
					// When layerCount is 1 the labels read - 75 m and - 100 m, and the marker sits
					// at y = -14.
					ll.Text2 = "- " + (25 + layerCount * 50).ToString() + " m";
					ll.Text1 = "- " + (50 + layerCount * 50).ToString() + " m";

					ll.transform.position = new Vector3(0, -4 - (layerCount * rangeSpec), 1);
					ll.gameObject.SetActive(true);
					layerCount++;
				}

				layerCounter++;
			}
		}
	}

	
	private void createEarth()
	{
		bool firstOre = false;
		easterCount = 0;
		layerCounter = 0;

		for (int i = 0; i < Earth.Length; i++)
		{
			if (i % (maxEaster) == 0)
			{
				if (layerCounter >= layerCount)
				{
					LandLayer ll = Instantiate(landLayerSample);
					ll.Text2 = "- " + (25 + layerCount * 50).ToString() + " m";
					ll.Text1 = "- " + (50 + layerCount * 50).ToString() + " m";

					ll.transform.position = new Vector3(0, -4 - (layerCount * rangeSpec), 1);
					ll.gameObject.SetActive(true);
					layerCount++;
				}

				layerCounter++;
			}


			Earth[i].gameObject.SetActive(true);
			Earth[i].Index = i;
			if (!isOreBlocked)
			{
				if (checkContinuetoOrePlace(i))
				{
					// Samples the window [rangeMin, rangeMax), which has the upper bound excluded,
					// so the index stays within 0..199.
					luck = UnityEngine.Random.Range(rangeMin, rangeMax);
					activeLuck = oreChancePattern[luck];

					// Only block 4 matches. It is forced to code 11, the first easter ore, until
					// the collect tutorial is done.
					if (!GDD.PlayerData.IsCollectDone&&i>3 && i <5)
					{
						activeLuck = 11;
					}

					if (activeLuck > 0)
					{
						Ore ore = new Ore();
						// Code minus one gives both the OreType and the index into
						// GDD.GameData.Ores.
						ore.TypeOfOre = (OreType)(activeLuck - 1);
						ore.Price = GDD.GameData.Ores[activeLuck-1].Price;
						ore.Weight = GDD.GameData.Ores[activeLuck-1].W;
						ore.Hardness = GDD.GameData.Ores[activeLuck-1].H;
						
						Earth[i].SetOre(ore);
						if (activeLuck > rangeSpec)
						{
							easterCount++;
							
							// Codes 11 to 15 use samples 0 to 4, so the list needs five entries.
							// The object sits 0.5 in front of its block.
							Interact3DObject i3 = Instantiate(easterInteractSamples[activeLuck - 11]);
							i3.transform.position = Earth[i].transform.position;
							i3.transform.position -= Vector3.forward * 0.5f;

							i3.name = "EZ_" + easterCount;
							
							i3.gameObject.SetActive(true);

							i3.RelativeBlock = Earth[i];
							i3.RelativeOre = ore;

							easters.Add(i3);


							// The tutorial pointer is attached only to the first easter object of
							// this build.
							if (!firstOre && !GDD.PlayerData.IsCollectDone)
							{

								tutorSample.localScale = Vector3.one;
								tutorSample.position = i3.transform.position - (Vector3.forward * 0.5f);


								tutorSample.gameObject.SetActive(true);
								i3.Another = tutorSample;


                                firstOre = true;
							}
						}

					}

					// The window moves down by one for every two blocks handled, with or without
					// ore. Blocks 0 and 1 sample 0..19, and blocks 2 and 3 sample 1..20.
					step++;

					if (step >= stepMax)
					{
						step = 0;
						rangeMin++;
						rangeMax++;
						if (rangeMax > maxOreLen)
						{
							rangeMax = maxOreLen;
						}

						if (rangeMin > minOreLen)

						{
							rangeMin = minOreLen;
						}
					}
				}
				else
				{
					// The first block past the limit starts the bonus stage. isOreBlocked then
					// skips ore for every later block, although those blocks are still activated
					// and indexed.
					createBonusStage(i);
					isOreBlocked = true;

				}
			}


		}
	}



	private void determineLaneScores()
	{
		// Upgrade 1's value is the number of rows scored. Block j belongs to lane j % 3.
		int totalLenByUpgrade = GDD.PlayerData.Upgrades[1].Value*3;

		for (int i = 0; i < 3; i++)
		{
			laneScores[i] = 0;
		}

		for (int j = 0; j < totalLenByUpgrade; j++)
		{
			laneScores[j % 3] += Earth[j].Value;
		}

		int max = 0;

		for (int i = 1; i < 3; i++)
		{
			// The comparison is strict, so a tie goes to the lower lane. Scores 5, 8, 8 give lane
			// 1.
			if (laneScores[i] > laneScores[max])
			{
				max = i;
			}
		}
		GAME.BEST_LANE = max;
	}

	private bool checkContinuetoOrePlace(int blockId)
	{
		if (GDD.PlayerData.Level < 9)
		{
			// Below level 9, rows stop at LevelExp - 1. With LevelExp 4, block 9 is the first
			// refused, and the trigger goes to y = -6, which is that row's height.
			if (blockId + 1 > ((GDD.PlayerData.LevelExp -1)* 3))
			{
			
				bonusTrigger.gameObject.SetActive(true);
				bonusTrigger.position = new Vector3(0, (-GDD.PlayerData.LevelExp +1)* 2, 0);
				return false;
			}
			return true;
		}
		return true;
		
	}

	private void createBonusStage(int startIndex)
	{
		int bonusOre = 0;
		// This value is used directly as the OreType and Ores index, without the minus one used
		// for pattern codes. It is capped at 9.
		bonusOre = GDD.PlayerData.Level +1;
		if (bonusOre > 9)
		{
			bonusOre = 9;
		}

		Earth[startIndex].Hardness = 12;
		Earth[startIndex + 1].Hardness = 12;
		Earth[startIndex + 2].Hardness = 12;

		Earth[startIndex].AlphaMat.SetMainTexture(GAME.VISUALIZER.BlockTexture);
		Earth[startIndex + 1].AlphaMat.SetMainTexture(GAME.VISUALIZER.BlockTexture);
		Earth[startIndex + 2].AlphaMat.SetMainTexture(GAME.VISUALIZER.BlockTexture);

		// PassiveLand holds two blocks per row, so row r's pair sits at 2r and 2r + 1.
		Earth.PassiveLand[(GDD.PlayerData.LevelExp -1) * 2].AlphaMat.SetMainTexture(GAME.VISUALIZER.BlockTexture);
		Earth.PassiveLand[(GDD.PlayerData.LevelExp - 1) * 2+1].AlphaMat.SetMainTexture(GAME.VISUALIZER.BlockTexture);
		// Fills the next 33 blocks (11 rows) with the bonus ore. Indexes past the end of Land
		// throw, and the empty catch skips them.
		for (int i = startIndex+3; i < startIndex + 3 + 33; i++)
		{
			Ore ore = new Ore();
			ore.TypeOfOre = (OreType)bonusOre;
			ore.Price = GDD.GameData.Ores[bonusOre].Price;
			ore.Weight = GDD.GameData.Ores[bonusOre].W;
			ore.Hardness = GDD.GameData.Ores[bonusOre].H;

			try
			{
				Earth[i].SetOre(ore);
			}
			catch (Exception)
			{
			}
		}
	}

	private void createValues()
	{
		// Shows Level plus one, so Level 0 reads LEVEL 1.
		levelText3D.text = "LEVEL " + (GDD.PlayerData.Level + 1);
	}
}
