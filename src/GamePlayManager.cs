/*
 * Runs one combat stage: Start reads the chosen level from PlayerPrefs, shows that level's
 * scenery, places the player and spawns the first wave of foot soldiers, tanks and helicopters.
 * NPCKilled counts kills by kind and calls GenerateEnemyWaves again only once every unit spawned
 * so far is dead. When the kill sum equals the level's total, it has GamePlayUI show the
 * stage-completed popup instead. The per-level tables, the generated and died counters and
 * waveCount are the state these methods share. ResetStats must run before the first wave because
 * it sets selectedLevel and waveCount. Update mirrors kill counts and health to the UI each frame.
 */
using UnityEngine;

public class GamePlayManager : MonoBehaviour {

	/// <summary>
	/// Static, so these flags are shared by every instance and keep their values from one scene to
	/// the next. Of the four, this class reads only isGamePaused, which blocks both kill counting
	/// and wave spawning.
	/// </summary>
	[HideInInspector]
	public static bool isGameStarts,isGamePaused,isGameOver,isGameCompleted;

    /// <summary>
    /// Count of foot soldiers spawned so far in this stage. It doubles as the index of the next
    /// spawn point in the level's stage_N_enemies array, so points are used strictly in array
    /// order.
    /// </summary>
    private int generatedEnemies=0;
    /// <summary>
    /// Helicopters spawned so far. It is also the next index into stage_N_helicopters and stops
    /// growing once it reaches helicopterInEachStage for the level.
    /// </summary>
    private int generatedHelicopters=0;
    /// <summary>
    /// Tanks spawned so far. It is also the next index into stage_N_tanks and is capped by
    /// tanksInEachStage.
    /// </summary>
    private int generatedTanks=0;
    /// <summary>
    /// Waves still to spawn. ResetStats sets it from the soldier total and GenerateEnemyWaves
    /// lowers it by one per spawned wave. At zero, further spawn requests do nothing.
    /// </summary>
    private int waveCount = 0;

    /// <summary>
    /// Kill counters for soldiers, tanks and helicopters, raised by NPCKilled. Each is compared
    /// with its generated counter to decide when the next wave may spawn, and their sum is compared
    /// with totalNPCInEachStage to detect completion.
    /// </summary>
    public int enemyDied;
    public int tanksDied;
    public int heliDied;

	/// <summary>
	/// Needs at least three labels: index 0 for soldiers, 1 for tanks and 2 for helicopters. Update
	/// rewrites all three every frame.
	/// </summary>
	public UILabel[] npcCounter;
	/// <summary>
	/// Prefabs cloned by GenerateEnemyWaves, one clone per spawned unit. Each must be assigned for
	/// any kind the selected level has a nonzero count of.
	/// </summary>
	public GameObject enemyPrefab;
	public GameObject helicopterPrefab;
	public GameObject tanksPrefab;

	/// <summary>
	/// The object this field refers to is moved and rotated directly by
	/// SetPlayerPositionAndRotation during ResetStats.
	/// </summary>
	public GameObject playerPrefab;
	/// <summary>
	/// Player start points indexed by level number, so the array needs at least selectedLevel + 1
	/// entries. Only each point's position is used; the heading comes from the switch in
	/// SetPlayerPositionAndRotation.
	/// </summary>
	public Transform[] _playerTransPos;

	/// <summary>
	/// Spawn points per level and kind, read in order by GenerateEnemyWaves. Each array must hold
	/// at least as many points as the level's table entry, or spawning throws an index error. For
	/// example, stage_7_enemies needs 12, stage_7_tanks 3 and stage_7_helicopters 3. This class
	/// never reads arrays for a kind whose count is zero on that level, such as stage_1_tanks.
	/// </summary>
	public Transform[] stage_1_enemies,stage_1_helicopters,stage_1_tanks;
	public Transform[] stage_2_enemies,stage_2_helicopters,stage_2_tanks;
	public Transform[] stage_3_enemies,stage_3_helicopters,stage_3_tanks;
	public Transform[] stage_4_enemies,stage_4_helicopters,stage_4_tanks;
	public Transform[] stage_5_enemies,stage_5_helicopters,stage_5_tanks;
	public Transform[] stage_6_enemies,stage_6_helicopters,stage_6_tanks;
	public Transform[] stage_7_enemies,stage_7_helicopters,stage_7_tanks;
	public Transform[] stage_8_enemies,stage_8_helicopters,stage_8_tanks;
	public Transform[] stage_9_enemies,stage_9_helicopters,stage_9_tanks;
	public Transform[] stage_10_enemies,stage_10_helicopters,stage_10_tanks;
	public Transform[] stage_11_enemies,stage_11_helicopters,stage_11_tanks;
	public Transform[] stage_12_enemies,stage_12_helicopters,stage_12_tanks;
	public Transform[] stage_13_enemies,stage_13_helicopters,stage_13_tanks;
	public Transform[] stage_14_enemies,stage_14_helicopters,stage_14_tanks;
	public Transform[] stage_15_enemies,stage_15_helicopters,stage_15_tanks;
	public Transform[] stage_16_enemies,stage_16_helicopters,stage_16_tanks;
	public Transform[] stage_17_enemies,stage_17_helicopters,stage_17_tanks;
	public Transform[] stage_18_enemies,stage_18_helicopters,stage_18_tanks;
	public Transform[] stage_19_enemies,stage_19_helicopters,stage_19_tanks;
	public Transform[] stage_20_enemies,stage_20_helicopters,stage_20_tanks;
	public Transform[] stage_21_enemies,stage_21_helicopters,stage_21_tanks;
	public Transform[] stage_22_enemies,stage_22_helicopters,stage_22_tanks;
	public Transform[] stage_23_enemies,stage_23_helicopters,stage_23_tanks;
	public Transform[] stage_24_enemies,stage_24_helicopters,stage_24_tanks;
	public Transform[] stage_25_enemies,stage_25_helicopters,stage_25_tanks;
	public Transform[] stage_26_enemies,stage_26_helicopters,stage_26_tanks;
	public Transform[] stage_27_enemies,stage_27_helicopters,stage_27_tanks;
	public Transform[] stage_28_enemies,stage_28_helicopters,stage_28_tanks;
	public Transform[] stage_29_enemies,stage_29_helicopters,stage_29_tanks;
	public Transform[] stage_30_enemies,stage_30_helicopters,stage_30_tanks;
	/// <summary>
	/// Scenery roots indexed by level. ResetStats activates only the selected one and deactivates
	/// the rest from index 1 upward, leaving element 0 as it is.
	/// </summary>
	public GameObject[] levelPositions;

	/// <summary>
	/// Found once in Start. Every use is null-checked, so the stage still runs without a
	/// GamePlayUI, just with no health, blood or completion display.
	/// </summary>
	private GamePlayUI _refGamePlayUI;
	/// <summary>
	/// Seconds since the last accepted hit, counted up by Update until it reaches 4. Starting at 4
	/// lets the first DamageToPlayer call apply damage at once.
	/// </summary>
	private float timeDelayInDamage = 4;
	/// <summary>
	/// Level number read in ResetStats. It indexes every per-level table and array in this class.
	/// </summary>
	private int selectedLevel=1;

	/// <summary>
	/// Per-level totals indexed by level number, with index 0 as an unused placeholder so that
	/// level N reads entry N. Each soldier total is a multiple of enemyInEachWave (3), which is why
	/// the wave loop never spawns past it. For example, level 10 reads 15, giving 5 waves.
	/// </summary>
	private int[] enemiesInEachStage = new int[]{0,6,6,6,9,9,9,12,12,12,15,15,15,18,18,18,21,21,21,24,
                    24,24,27,27,27,30,30,30,33,33,33};
    /// <summary>
    /// Tank total per level, 0 for levels 1 and 2. At most one tank joins each wave, so tanks
    /// appear only in a level's first N waves. Level 8's 3 tanks, for example, join waves 1 to 3 of
    /// 4.
    /// </summary>
    private int[] tanksInEachStage = new int[]{0,0,0,1,1,2,2,3,3,4,4,4,5,5,5,6,6,6,7,7,7,8,
                    8,8,9,9,9,10,10,10,11};
    /// <summary>
    /// Helicopter total per level, rising one step ahead of the tank count. Level 4 has 2
    /// helicopters against 1 tank.
    /// </summary>
    private int[] helicopterInEachStage = new int[]{0,0,1,1,2,2,3,3,4,4,4,5,5,5,6,6,6,7,7,7,8,8,8,
                    9,9,9,10,10,10,11,11};

    /// <summary>
    /// Each entry equals the sum of the three tables above at the same index; for example, level 4
    /// is 9 + 1 + 2 = 12. NPCKilled compares the kill sum with this entry. Changing any per-kind
    /// count therefore means updating this entry too, or the popup fires early or never.
    /// </summary>
    private int[] totalNPCInEachStage = new int[]{0,6,7,8,12,13,14,18,19,20,23,24,25,28,29,30,33,34,35,38,39,40,
                    43,44,45,48,49,50,53,54,55};

    /// <summary>
    /// Units of each kind per wave; enemyInEachWave also sets the number of waves in ResetStats.
    /// </summary>
    private int enemyInEachWave = 3;
    /// <summary>
    /// The spawn loops run their full count once their guard passes. With these at 1, a tank or
    /// helicopter block can never go past the level total. A larger value would need totals that
    /// are multiples of it.
    /// </summary>
    private int helicoptersInEachWave = 1;
    private int tanksInEachWave = 1;

    /// <summary>
    /// Static, so health is shared by all instances and is not reset by Start or ResetStats. A new
    /// stage starts with whatever value the last one left. DamageToPlayer lowers it and Update
    /// copies it to the UI.
    /// </summary>
    [HideInInspector]
    public static float playerHealth = 100;


    // Use this for initialization
    void Start () {
		
        // Looks up the first loaded GamePlayUI. The result may be null, and every later use allows
        // for that.
        _refGamePlayUI = GameObject.FindObjectOfType<GamePlayUI>();
        if (_refGamePlayUI != null)
        {
            // Pushes the current static health to the UI before the first Update, so the display
            // is right from the start.
            _refGamePlayUI.playerHealth = playerHealth;
        }

        // Must come before GenerateEnemyWaves. It sets selectedLevel and waveCount and zeroes the
        // counters that the first wave reads as spawn point indices.
        ResetStats();
        // Spawns only the first wave; later waves come from NPCKilled once all spawned units are
        // dead. If the game is paused at this moment, nothing spawns and no wave is used up.
        GenerateEnemyWaves();

    }

    /// <summary>
    /// Records one kill reported by a unit: kind 1 for soldiers, 2 for tanks and 3 for helicopters.
    /// Any other value changes no counter but still runs the checks. While paused, the kill is
    /// dropped and not counted later. If the kill sum is still below the level total, the next wave
    /// spawns once every unit spawned so far is dead. When the sum first equals the total, the
    /// completion popup is raised instead.
    /// </summary>
    public void NPCKilled(int kind)
    {
        if (isGamePaused)
        {
            return;
        }

        if (kind == 1)
        {
            //Footsoliders 
            enemyDied += 1;
        } else if (kind == 2)
        {
            tanksDied += 1;
        } else if (kind == 3)
        {
            heliDied += 1;
        }



        // Worked case, level 3 (total 8): wave 1 spawns 3 soldiers, 1 tank and 1 helicopter. After
        // those 5 kills the sum of 5 is below 8 and all spawned units are dead, so wave 2 adds 3
        // soldiers. The 8th kill makes the sum equal 8, so the else branch shows the popup and no
        // wave is requested.
        if (totalNPCInEachStage[selectedLevel] > enemyDied + tanksDied + heliDied)
        {

            // The branch is chosen by which kinds have been spawned so far, so only kinds actually
            // on the field must be dead. This one covers soldiers only, as on level 1, which has
            // no tanks or helicopters.
            if (generatedEnemies > 0 && generatedTanks == 0 && generatedHelicopters == 0)
            {
                // generatedEnemies - enemyDied is the number of soldiers still alive, and zero
                // means the whole wave is gone. On level 1 this fires after the 3rd kill, spawning
                // the second and last wave.
                if (generatedEnemies - enemyDied == 0)
                {
                    Debug.Log("generatedEnemies : " + generatedEnemies);
                    GenerateEnemyWaves();
                }
            }

            else if (generatedEnemies > 0 && generatedTanks == 0 && generatedHelicopters > 0)
            {
                // Soldiers and helicopters but no tanks yet, which only level 2 reaches. Its first
                // wave of 3 soldiers and 1 helicopter must be fully destroyed before wave 2
                // spawns.
                if (generatedEnemies - enemyDied == 0 && generatedHelicopters - heliDied == 0)
                {
                    Debug.Log("enemyDied : " + enemyDied);
                    GenerateEnemyWaves();
                }
            }

            else if (generatedEnemies > 0 && generatedTanks > 0 && generatedHelicopters > 0)
            {
                // All three kinds spawned, the case for every level from 3 on. With these tables,
                // a level's first wave always brings a helicopter whenever it brings a tank, so no
                // level reaches tanks without helicopters. Each difference must be zero, so a live
                // tank or helicopter holds back the next wave even when all soldiers are dead.
                if (generatedEnemies - enemyDied == 0 && generatedTanks - tanksDied == 0 && generatedHelicopters - heliDied == 0)
                {
                    Debug.Log("enemyDied : " + enemyDied);
                    GenerateEnemyWaves();
                }
            }
            

        }
        else
        {
            // Equality rather than greater-or-equal, so the popup is requested only on the exact
            // kill that reaches the total. Extra kills reported afterwards fall through without
            // effect.
            if(totalNPCInEachStage[selectedLevel] == enemyDied + tanksDied + heliDied)
            {
                if (_refGamePlayUI != null)
                {
                    _refGamePlayUI.GenerateStageCompletedPopUp();
                }
            }
        }
    }

    /// <summary>
    /// Loads the selected level and prepares the stage: shows its scenery, places the player,
    /// derives the wave count and zeroes the spawn and kill counters. In this class it is called
    /// only from Start.
    /// </summary>
    private void ResetStats()
    {
		// Defaults to level 1 when the key has never been saved. The tables have entries only for
		// 0 to 30, with real levels numbered 1 to 30.
		selectedLevel = PlayerPrefs.GetInt ("SelectedLevels", 1);

        // Starts at 1 because levels are numbered from 1 and slot 0 is unused. Every entry visited
        // must be assigned, since SetActive is called on each one.
        for (int i = 1; i < levelPositions.Length; i++)
        {
            if (i==selectedLevel)
            {
                levelPositions[i].SetActive(true);
            } else
            {
                levelPositions[i].SetActive(false);
            }
        }

		// Needs only selectedLevel, which is already set above.
		SetPlayerPositionAndRotation ();

        // One wave per enemyInEachWave foot soldiers. For example, stage 7 has 12
        // soldiers, so there are 4 waves. Tanks and helicopters stop being added once their totals
        // are reached, even if waves remain.
        waveCount = enemiesInEachStage[selectedLevel] / enemyInEachWave;

        // These counters are also the next spawn point indices, so they must start at zero or the
        // first wave would skip points.
        generatedEnemies = 0;
        generatedHelicopters = 0;
        generatedTanks = 0;

        // Kill counters start at zero, so the wave gate and the completion check in NPCKilled
        // measure this stage only.
        enemyDied = 0;
        tanksDied = 0;
        heliDied = 0;
    }
	
	// Update is called once per frame
	void Update () {

		// Shows kills against the level total per kind. On level 7 with 5 soldiers killed, the
		// first label reads Footsoliders, a line break, then 5 / 12. The labels are rebuilt every
		// frame whether or not the counts changed.
		npcCounter[0].text = "Footsoliders\n" + enemyDied + " / " + enemiesInEachStage[selectedLevel];
        npcCounter[1].text = "Tanks\n" + tanksDied + " / " + tanksInEachStage[selectedLevel];
        npcCounter[2].text = "Helicopter\n" + heliDied + " / " + helicopterInEachStage[selectedLevel];

        // The cooldown advances only while below 4, so it stops at or just above 4 seconds, by at
        // most one frame's deltaTime, until the next accepted hit resets it.
        if (timeDelayInDamage < 4)
        {
            timeDelayInDamage += Time.deltaTime;
        }

        // Copies the static health every frame, so changes from DamageToPlayer reach the display
        // within one frame.
        if (_refGamePlayUI != null)
        {
            _refGamePlayUI.playerHealth = playerHealth ;
        }

    }

    /// <summary>
    /// Called for each hit on the player. Damage applies only if at least 4 seconds have passed
    /// since the last accepted hit, and each accepted hit costs 2 health. At that rate, 100 health
    /// takes 50 accepted hits to reach 0, with at least 196 seconds between the first and the last.
    /// The blood effect is shown on every call, including hits the cooldown blocks.
    /// </summary>
    public void DamageToPlayer()
    {
        if (timeDelayInDamage >= 4)
        {
            // Resetting to 0 restarts the cooldown, which Update counts back up to 4.
            timeDelayInDamage = 0;
            playerHealth -= 2;
        }
        if (_refGamePlayUI != null)
        {
            _refGamePlayUI.GenerateBlood();
        }
    }

	/// <summary>
	/// Places the player object at the level's start point and turns it to a fixed heading per
	/// level. Only the start point's position is used; the heading comes from the switch below, so
	/// changing a start point's rotation in the scene has no effect here.
	/// </summary>
	private void SetPlayerPositionAndRotation()
	{
        // Uses the start point's world position; _playerTransPos must hold an entry at index
        // selectedLevel.
        playerPrefab.transform.position = _playerTransPos[selectedLevel].transform.position;

        // Each case sets a yaw in degrees about the vertical axis, with no pitch or roll. A newly
        // added level needs a matching case, or the player gets the default heading.
        switch (selectedLevel)
		{
		case 1:
			playerPrefab.transform.rotation = Quaternion.Euler (0, -124.5f, 0);
			break;
		case 2:
			playerPrefab.transform.rotation = Quaternion.Euler (0, -85.5f, 0);
			break;
		case 3:
			playerPrefab.transform.rotation = Quaternion.Euler (0, -63.63f, 0);
			break;
		case 4:
			playerPrefab.transform.rotation = Quaternion.Euler (0, -77.9f, 0);
			break;
		case 5:
			playerPrefab.transform.rotation = Quaternion.Euler (0, -71.91f, 0);
			break;
		case 6:
			playerPrefab.transform.rotation = Quaternion.Euler (0, -18.58f, 0);
			break;
		case 7:
			playerPrefab.transform.rotation = Quaternion.Euler (0, -15.77f, 0);
			break;
		case 8:
			playerPrefab.transform.rotation = Quaternion.Euler (0, -9.54f, 0);
			break;
		case 9:
			playerPrefab.transform.rotation = Quaternion.Euler (0, -11.42f, 0);
			break;
		case 10:
			playerPrefab.transform.rotation = Quaternion.Euler (0, -4.67f, 0);
			break;
		case 11:
			playerPrefab.transform.rotation = Quaternion.Euler (0, 6.55f, 0);
			break;
		case 12:
			playerPrefab.transform.rotation = Quaternion.Euler (0, 83.4f, 0);
			break;
		case 13:
			playerPrefab.transform.rotation = Quaternion.Euler (0, 82.3f, 0);
			break;
		case 14:
			playerPrefab.transform.rotation = Quaternion.Euler (0, 55.09f, 0);
			break;
		case 15:
			playerPrefab.transform.rotation = Quaternion.Euler (0, 112.44f, 0);
			break;
		case 16:
			playerPrefab.transform.rotation = Quaternion.Euler (0, 67.12f, 0);
			break;
		case 17:
			playerPrefab.transform.rotation = Quaternion.Euler (0, 120.06f, 0);
			break;
		case 18:
			playerPrefab.transform.rotation = Quaternion.Euler (0, -176.39f, 0);
			break;
		case 19:
			playerPrefab.transform.rotation = Quaternion.Euler (0, 169.35f, 0);
			break;
		case 20:
			playerPrefab.transform.rotation = Quaternion.Euler (0, 168.83f, 0);
			break;
		case 21:
			playerPrefab.transform.rotation = Quaternion.Euler (0, 166.52f, 0);
			break;
		case 22:
			playerPrefab.transform.rotation = Quaternion.Euler (0, 166.92f, 0);
			break;
		case 23:
			playerPrefab.transform.rotation = Quaternion.Euler (0, 179.02f, 0);
			break;
		case 24:
			playerPrefab.transform.rotation = Quaternion.Euler (0, 171.48f, 0);
			break;
		case 25:
			playerPrefab.transform.rotation = Quaternion.Euler (0, -120.52f, 0);
			break;
		case 26:
			playerPrefab.transform.rotation = Quaternion.Euler (0, -90.46f, 0);
			break;
		case 27:
			playerPrefab.transform.rotation = Quaternion.Euler (0, 174.95f, 0);
			break;
		case 28:
			playerPrefab.transform.rotation = Quaternion.Euler (0, -14.74f, 0);
			break;
		case 29:
			playerPrefab.transform.rotation = Quaternion.Euler (0, -14.76f, 0);
			break;
		case 30:
			playerPrefab.transform.rotation = Quaternion.Euler (0, -162.8f, 0);
			break;
		// Taken by any level outside 1 to 30, including 0.
		default:
			playerPrefab.transform.rotation = Quaternion.Euler (0, -141.2144f, 0);
			break;
		}
	}

    /// <summary>
    /// Spawns one wave for the selected level and then uses up one wave. A wave is 3 soldiers while
    /// the soldier total is not yet reached, plus one tank and one helicopter while their totals
    /// are not yet reached. Each unit goes to the next unused spawn point of its kind. The branches
    /// for levels 1 to 30 differ only in which stage_N arrays they read.
    /// </summary>
    private void GenerateEnemyWaves()
    {
        // Returning here leaves waveCount unchanged, so a paused request spawns nothing and the
        // wave is not counted as used.
        if (isGamePaused)
        {
            return;
        }

        // Clamps a negative count back to 0 and stops, so requests after the last wave spawn
        // nothing.
        if (waveCount <= 0)
        {
            waveCount = 0;
            return;
        }

        // Always true once past the check above.
        if (waveCount > 0)
        {
            // Level 1: 6 soldiers and no tanks or helicopters, so 2 waves of 3 soldiers each,
            // using stage_1_enemies[0..2] and then [3..5].
            if (selectedLevel == 1)
            {

                // The guard is checked once before the loop, and the loop always runs all 3
                // iterations. This stays within the total only because every soldier total is a
                // multiple of 3.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						// Instantiate receives the spawn point's localPosition and localRotation
						// as world values. These match the point's world placement only when it
						// has no moved, turned or scaled parent.
						Instantiate(enemyPrefab, stage_1_enemies [generatedEnemies].transform.localPosition, stage_1_enemies [generatedEnemies].transform.localRotation);
                        // Incrementing after each clone both counts it and advances to the next
                        // spawn point.
                        generatedEnemies += 1;
                    }
                }
                // Level 1's tank total is 0, so this block and the helicopter block below are
                // skipped, and stage_1_tanks and stage_1_helicopters are never read.
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_1_tanks[generatedTanks].transform.localPosition,stage_1_tanks[generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_1_helicopters[generatedHelicopters].transform.localPosition, stage_1_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }
            } else if (selectedLevel == 2)
            {

                // Level 2: 6 soldiers, 0 tanks and 1 helicopter, over 2 waves. The first adds 3
                // soldiers and the helicopter at stage_2_helicopters[0]. The second adds only 3
                // soldiers, because generatedHelicopters has reached 1.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_2_enemies[generatedEnemies].transform.localPosition, stage_2_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_2_tanks [generatedTanks].transform.localPosition, stage_2_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_2_helicopters [generatedHelicopters].transform.localPosition, stage_2_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }
            } 
            else if (selectedLevel == 3)
            {

                // Level 3: 6 soldiers, 1 tank and 1 helicopter over 2 waves. Wave 1 spawns 5 units
                // and wave 2 only 3 soldiers, 8 in all.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_3_enemies [generatedEnemies].transform.localPosition, stage_3_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                // The single tank for level 3 takes stage_3_tanks[0]. By wave 2, generatedTanks is
                // 1, which equals the total, so this block is skipped.
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_3_tanks [generatedTanks].transform.localPosition, stage_3_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_3_helicopters [generatedHelicopters].transform.localPosition, stage_3_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }
            } 
            else if (selectedLevel == 4)
            {

                // Level 4: 9 soldiers, 1 tank and 2 helicopters, over 3 waves. Wave 1 brings 3
                // soldiers, a tank and a helicopter; wave 2 brings 3 soldiers and the second
                // helicopter; wave 3 brings 3 soldiers. Total 12.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_4_enemies [generatedEnemies].transform.localPosition, stage_4_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_4_tanks [generatedTanks].transform.localPosition, stage_4_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_4_helicopters [generatedHelicopters].transform.localPosition, stage_4_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }   
            }
            else if (selectedLevel == 5)
            {

                // Level 5: 9 soldiers, 2 tanks and 2 helicopters, over 3 waves. Waves 1 and 2 each
                // bring 5 units and wave 3 brings 3 soldiers, 13 in all.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_5_enemies [generatedEnemies].transform.localPosition, stage_5_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_5_tanks [generatedTanks].transform.localPosition, stage_5_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_5_helicopters [generatedHelicopters].transform.localPosition, stage_5_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }   
            }
            else if (selectedLevel == 6)
            {

                // Level 6: 9 soldiers, 2 tanks and 3 helicopters, over 3 waves. Tanks join waves 1
                // and 2 and helicopters join all three, for 14 units.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_6_enemies [generatedEnemies].transform.localPosition, stage_6_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_6_tanks [generatedTanks].transform.localPosition, stage_6_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_6_helicopters [generatedHelicopters].transform.localPosition, stage_6_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }   
            }
            else if (selectedLevel == 7)
            {

                // Level 7: 12 soldiers, 3 tanks and 3 helicopters, over 4 waves. Waves 1 to 3 have
                // 5 units each and wave 4 has 3 soldiers, 18 in all.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_7_enemies [generatedEnemies].transform.localPosition, stage_7_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_7_tanks [generatedTanks].transform.localPosition, stage_7_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_7_helicopters [generatedHelicopters].transform.localPosition, stage_7_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }  
            }
            else if (selectedLevel == 8)
            {

                // Level 8: 12 soldiers, 3 tanks and 4 helicopters, over 4 waves. The fourth wave
                // is 3 soldiers plus the last helicopter at stage_8_helicopters[3]. Total 19.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_8_enemies [generatedEnemies].transform.localPosition, stage_8_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_8_tanks [generatedTanks].transform.localPosition, stage_8_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_8_helicopters [generatedHelicopters].transform.localPosition, stage_8_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }  
            }
            else if (selectedLevel == 9)
            {

                // Level 9: 12 soldiers, 4 tanks and 4 helicopters, in 4 waves of 5 units each, 20
                // in all.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_9_enemies [generatedEnemies].transform.localPosition, stage_9_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_9_tanks [generatedTanks].transform.localPosition, stage_9_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_9_helicopters [generatedHelicopters].transform.localPosition, stage_9_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }  
            }
            else if (selectedLevel == 10)
            {

                // Level 10: 15 soldiers, 4 tanks and 4 helicopters, over 5 waves. The fifth wave
                // holds only soldiers. Total 23.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_10_enemies [generatedEnemies].transform.localPosition, stage_10_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_10_tanks [generatedTanks].transform.localPosition, stage_10_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_10_helicopters [generatedHelicopters].transform.localPosition, stage_10_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }  
            }
            else if (selectedLevel == 11)
            {

                // Level 11: 15 soldiers, 4 tanks and 5 helicopters, over 5 waves. The fifth adds
                // stage_11_helicopters[4] but no tank. Total 24.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_11_enemies [generatedEnemies].transform.localPosition, stage_11_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_11_tanks [generatedTanks].transform.localPosition, stage_11_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_11_helicopters [generatedHelicopters].transform.localPosition, stage_11_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }  
            }
            else if (selectedLevel == 12)
            {

                // Level 12: 15 soldiers, 5 tanks and 5 helicopters, in 5 full waves of 5 units, 25
                // in all.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_12_enemies [generatedEnemies].transform.localPosition, stage_12_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_12_tanks [generatedTanks].transform.localPosition, stage_12_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_12_helicopters [generatedHelicopters].transform.localPosition, stage_12_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }  
            }
            else if (selectedLevel == 13)
            {

                // Level 13: 18 soldiers, 5 tanks and 5 helicopters, over 6 waves. Wave 6 is
                // soldiers only, using stage_13_enemies[15..17]. Total 28.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_13_enemies [generatedEnemies].transform.localPosition, stage_13_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_13_tanks [generatedTanks].transform.localPosition, stage_13_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_13_helicopters [generatedHelicopters].transform.localPosition, stage_13_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }  
            }
            else if (selectedLevel == 14)
            {

                // Level 14: 18 soldiers, 5 tanks and 6 helicopters, over 6 waves. Wave 6 has 3
                // soldiers and a helicopter. Total 29.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_14_enemies [generatedEnemies].transform.localPosition, stage_14_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_14_tanks [generatedTanks].transform.localPosition, stage_14_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_14_helicopters [generatedHelicopters].transform.localPosition, stage_14_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }  
            }
            else if (selectedLevel == 15)
            {
                // Level 15: 18 soldiers, 6 tanks and 6 helicopters, in 6 full waves, 30 units.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_15_enemies [generatedEnemies].transform.localPosition, stage_15_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_15_tanks [generatedTanks].transform.localPosition, stage_15_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_15_helicopters [generatedHelicopters].transform.localPosition, stage_15_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }  
            }
            else if (selectedLevel == 16)
            {
                // Level 16: 21 soldiers, 6 tanks and 6 helicopters, over 7 waves. The last wave is
                // soldiers only. Total 33.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_16_enemies [generatedEnemies].transform.localPosition, stage_16_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_16_tanks [generatedTanks].transform.localPosition, stage_16_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_16_helicopters [generatedHelicopters].transform.localPosition, stage_16_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }   
            }
            else if (selectedLevel == 17)
            {
                // Level 17: 21 soldiers, 6 tanks and 7 helicopters, over 7 waves. The seventh adds
                // a helicopter but no tank. Total 34.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_17_enemies [generatedEnemies].transform.localPosition, stage_17_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_17_tanks [generatedTanks].transform.localPosition, stage_17_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_17_helicopters [generatedHelicopters].transform.localPosition, stage_17_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }   
            }
            else if (selectedLevel == 18)
            {
                // Level 18: 21 soldiers, 7 tanks and 7 helicopters, in 7 full waves, 35 units.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_18_enemies [generatedEnemies].transform.localPosition, stage_18_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_18_tanks [generatedTanks].transform.localPosition, stage_18_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_18_helicopters [generatedHelicopters].transform.localPosition, stage_18_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }   
            }
            else if (selectedLevel == 19)
            {
                // Level 19: 24 soldiers, 7 tanks and 7 helicopters, over 8 waves. Wave 8 is 3
                // soldiers only. Total 38.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_19_enemies [generatedEnemies].transform.localPosition, stage_19_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_19_tanks [generatedTanks].transform.localPosition, stage_19_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_19_helicopters [generatedHelicopters].transform.localPosition, stage_19_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }   
            }
            else if (selectedLevel == 20)
            {
                // Level 20: 24 soldiers, 7 tanks and 8 helicopters, over 8 waves. Wave 8 adds the
                // eighth helicopter without a tank. Total 39.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_20_enemies [generatedEnemies].transform.localPosition, stage_20_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_20_tanks [generatedTanks].transform.localPosition, stage_20_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_20_helicopters [generatedHelicopters].transform.localPosition, stage_20_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }   
            }
            else if (selectedLevel == 21)
            {
                // Level 21: 24 soldiers, 8 tanks and 8 helicopters, in 8 full waves, 40 units.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_21_enemies [generatedEnemies].transform.localPosition, stage_21_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_21_tanks [generatedTanks].transform.localPosition, stage_21_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_21_helicopters [generatedHelicopters].transform.localPosition, stage_21_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }   
            }
            else if (selectedLevel == 22)
            {
                // Level 22: 27 soldiers, 8 tanks and 8 helicopters, over 9 waves, the ninth being
                // soldiers only. Total 43.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_22_enemies [generatedEnemies].transform.localPosition, stage_22_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_22_tanks [generatedTanks].transform.localPosition, stage_22_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_22_helicopters [generatedHelicopters].transform.localPosition, stage_22_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }   
            }
            else if (selectedLevel == 23)
            {
                // Level 23: 27 soldiers, 8 tanks and 9 helicopters, over 9 waves. Wave 9 has
                // soldiers and a helicopter. Total 44.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_23_enemies [generatedEnemies].transform.localPosition, stage_23_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_23_tanks [generatedTanks].transform.localPosition, stage_23_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_23_helicopters [generatedHelicopters].transform.localPosition, stage_23_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }   
            }
            else if (selectedLevel == 24)
            {
                // Level 24: 27 soldiers, 9 tanks and 9 helicopters, in 9 full waves, 45 units.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_24_enemies [generatedEnemies].transform.localPosition, stage_24_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_24_tanks [generatedTanks].transform.localPosition, stage_24_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_24_helicopters [generatedHelicopters].transform.localPosition, stage_24_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }   
            }
            else if (selectedLevel == 25)
            {
                // Level 25: 30 soldiers, 9 tanks and 9 helicopters, over 10 waves. Wave 10 is
                // soldiers only. Total 48.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_25_enemies [generatedEnemies].transform.localPosition, stage_25_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_25_tanks [generatedTanks].transform.localPosition, stage_25_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_25_helicopters [generatedHelicopters].transform.localPosition, stage_25_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }   
            }
            else if (selectedLevel == 26)
            {
                // Level 26: 30 soldiers, 9 tanks and 10 helicopters, over 10 waves. The tenth adds
                // a helicopter but no tank. Total 49.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_26_enemies [generatedEnemies].transform.localPosition, stage_26_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_26_tanks [generatedTanks].transform.localPosition, stage_26_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_26_helicopters [generatedHelicopters].transform.localPosition, stage_26_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }   
            }
            else if (selectedLevel == 27)
            {
                // Level 27: 30 soldiers, 10 tanks and 10 helicopters, in 10 full waves, 50 units.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_27_enemies [generatedEnemies].transform.localPosition, stage_27_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_27_tanks [generatedTanks].transform.localPosition, stage_27_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_27_helicopters [generatedHelicopters].transform.localPosition, stage_27_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }   
            }
            else if (selectedLevel == 28)
            {
                // Level 28: 33 soldiers, 10 tanks and 10 helicopters, over 11 waves. The eleventh
                // is soldiers only. Total 53.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_28_enemies [generatedEnemies].transform.localPosition, stage_28_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						// Level 28's tenth tank is placed in wave 10. In wave 11, generatedTanks
						// equals 10 and the tank block is skipped.
						Instantiate(tanksPrefab, stage_28_tanks [generatedTanks].transform.localPosition, stage_28_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_28_helicopters [generatedHelicopters].transform.localPosition, stage_28_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }   
            }
            else if (selectedLevel == 29)
            {
                // Level 29: 33 soldiers, 10 tanks and 11 helicopters, over 11 waves. Wave 11 adds
                // the last helicopter. Total 54.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_29_enemies [generatedEnemies].transform.localPosition, stage_29_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						Instantiate(tanksPrefab, stage_29_tanks [generatedTanks].transform.localPosition, stage_29_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						// In wave 11 of level 29, generatedHelicopters is 10, still below 11, so
						// the last helicopter joins while the tank block above is skipped.
						Instantiate(helicopterPrefab, stage_29_helicopters [generatedHelicopters].transform.localPosition, stage_29_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }   
            }
            else if (selectedLevel == 30)
            {
                // Level 30: 33 soldiers, 11 tanks and 11 helicopters, in 11 full waves, 55 units,
                // the largest stage. stage_30_enemies needs 33 points and the tank and helicopter
                // arrays 11 each.
                if (generatedEnemies < enemiesInEachStage[selectedLevel])
                {
                    for (int i = 0; i < enemyInEachWave; i++)
                    {
						Instantiate(enemyPrefab, stage_30_enemies [generatedEnemies].transform.localPosition, stage_30_enemies [generatedEnemies].transform.localRotation);
                        generatedEnemies += 1;
                    }
                }
                if (generatedTanks < tanksInEachStage[selectedLevel])
                {
                    for (int i = 0; i < tanksInEachWave; i++)
                    {
						// On level 30 the tank guard passes in every wave, since each of the 11
						// waves takes one tank until generatedTanks reaches 11.
						Instantiate(tanksPrefab, stage_30_tanks [generatedTanks].transform.localPosition, stage_30_tanks [generatedTanks].transform.localRotation);
                        generatedTanks += 1;
                    }
                }
                if (generatedHelicopters < helicopterInEachStage[selectedLevel])
                {
                    for (int i = 0; i < helicoptersInEachWave; i++)
                    {
						Instantiate(helicopterPrefab, stage_30_helicopters [generatedHelicopters].transform.localPosition, stage_30_helicopters [generatedHelicopters].transform.localRotation);
                        generatedHelicopters += 1;
                    }
                }   
            }

            // Counted once per call whichever kinds spawned, so the number of waves depends only
            // on the soldier total. Tanks and helicopters whose totals run out before the last
            // wave simply stop joining.
            waveCount -= 1;
        }
    }
}
