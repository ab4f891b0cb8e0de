/*
 * Streams a straight track of tile prefabs ahead of the player and runs a staged sequence in which
 * the counter lapdiem picks the prefab to spawn, when a warning shows and when a boss appears.
 * Start picks the opening map from static fields that survive scene reloads, turns it into a
 * lapdiem decade and lays the first tiles. Update then recycles tiles and calls loopPhongbg every
 * frame. loopPhongbg moves lapdiem on through score rises, tile counts (SoLMap, raised in
 * SpawnTile) or timed coroutines, and at boss values calls bossMap2. A boss win runs NghiTay, then
 * waits for click_tieptuc to continue or to reload the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TileManager_tha : MonoBehaviour
{
	public GameObject bosTheSea;
	public GameObject ShowWaining;
	public int choseMap;

	/// <summary>
	/// World z for the next tile. It starts at -6 and grows by tileLength per spawn, so after the
	/// five opening tiles it is 119.
	/// </summary>
	private float spawnZ = -6f;
	/// <summary>
	/// safeZone is how far the player may move past the recycle point before a tile is swapped;
	/// tileLength is the z gap between tile origins.
	/// </summary>
	public float safeZone = 35, tileLength = 25;
	public int amnTilesOnSceen = 5;
	public static int StartRandomBg_test;
	/// <summary>
	/// IndeLoop is the number of tiles before a re-roll in the 220–249 stage, ScoreDone is what
	/// NghiTay adds to lapdiem after a boss win, and MapIndex is the prefab used in that stage.
	/// </summary>
	int IndeLoop = 1, ScoreDone = 5, MapIndex = 22;

	/// <summary>
	/// Spawned tiles in spawn order, so index 0 is the one furthest behind.
	/// </summary>
	List<GameObject> activeTiles = new List<GameObject>();
	public GameObject[] tilePrefabs;
	Transform PlayTransfomn;
	public int ScoreThuong;

	/// <summary>
	/// lastRefabsIdenx is the prefab index SpawnTile uses next; DefaultMap is the starting map,
	/// which DiemVaMap turns into lapdiem.
	/// </summary>
	public int lastRefabsIdenx, DefaultMap;
	public static TileManager_tha InsTile_tha { get; set; }
    void Awake()
	{
		InsTile_tha = this;
	}

    CtrScore layScore;
    /// <summary>
    /// laplaiscore is the last score seen, lapdiem the stage counter, giaHanMap the count of score
    /// rises while notLapdiem is 2, and doiMap how many of those yeuCauDiem waits for.
    /// </summary>
    public int laplaiscore, lapdiem, giaHanMap, doiMap;
    /// <summary>
    /// SetLapdiem holds the lapdiem value that a timed warning or a yeuCauDiem wait jumps to; mapSo
    /// is the prefab whose spawns SoLMap counts.
    /// </summary>
    private int SetLapdiem, mapSo;
    private GameObject yBossdich;
    private GameObject oDichN4;

    public static bool RadomMap = true;//bien ktra radom map chon map
    /// <summary>
    /// Set while a De_Waining countdown is pending, so the per-frame stage checks start it only
    /// once.
    /// </summary>
    private bool OnlyWaning;
    /// <summary>
    /// Counts spawned tiles of prefab mapSo while En_SoLMap is true; run stages compare it against
    /// a tile quota.
    /// </summary>
    private int SoLMap;
    private bool En_SoLMap;
    //bossdir=1(thua);bossdir=2(thang)
    private int openBoss;
    public int WinBoss;
    bool reset;//bien check bo ruong
    /// <summary>
    /// Static, so it keeps its value across SceneManager.LoadScene and playAgain can reuse it.
    /// </summary>
    static int luuResetMap;//bien dinh vi map khi restart
    public static int bossdir; //bien ktra boss run(0) win(2)
    public int solan;
    public int notLapdiem;
    public int demBos;
    /// <summary>
    /// Frame time added up in the 200 stage before the switch to prefab 20.
    /// </summary>
    float timeRun;
    public static int bosBoCuot;
    /// <summary>
    /// Stores the chosen map in both statics and clears RadomMap, so the next Start uses this map
    /// rather than a random or inspector one. It then loads the ZombieReturn scene, after the
    /// GoogleAds call.
    /// </summary>
    public void Check_ClickMap(int checkMap)
    {
        RadomMap = false;
		StartRandomBg_test = luuResetMap = checkMap;
        GoogleAds.insgoogleAds.onDestroy();

        SceneManager.LoadScene("ZombieReturn");
	}
    /// <summary>
    /// Reloads the current scene starting from luuResetMap, the map last chosen or rolled.
    /// </summary>
    public void playAgain()
    {
        RadomMap = false;
		StartRandomBg_test = luuResetMap;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		
    }
    void Start()
	{ 
		// 1 lets score rises step lapdiem forward (see loopPhongbg).
		notLapdiem = 1;
        layComponent = GameObject.Find("Boss").GetComponent<XoDichBoss>();
        bossdir = 0;
        // Map 5 becomes 6, 11 becomes 12 and 27 wraps to 0. A reload from click_tieptuc can pass 5
        // or 27, since the stages reached after those boss wins set those prefabs.
        if (StartRandomBg_test==5||StartRandomBg_test==11)
        {
            StartRandomBg_test++;
        }
		if (StartRandomBg_test==27)
        {
            StartRandomBg_test=0;
        }
        // Priority: a map set by Check_ClickMap or playAgain comes first, then a random roll when
        // choseMap is negative, else the inspector choseMap.
        if (RadomMap == false)
		{
			lastRefabsIdenx = DefaultMap = StartRandomBg_test;
        }
        else if (choseMap < 0)
        {
           
            ngauNhienMap();
            lastRefabsIdenx = DefaultMap = choseMap;
        }
        else
        {
            lastRefabsIdenx = DefaultMap = luuResetMap = choseMap;
        }
        // Must run after DefaultMap is set; it puts lapdiem at the start of that map's decade.
        DiemVaMap();

        layScore = GameObject.Find("ManagerCeter").GetComponent<CtrScore>();

        oDichN4 = GameObject.Find("ODich");
        PlayTransfomn = GameObject.Find("PlayerWipe").transform;
        // Lays amnTilesOnSceen tiles of prefab lastRefabsIdenx end to end; with the defaults they
        // sit at z -6, 19, 44, 69 and 94.
        for (int i = 0; i < amnTilesOnSceen; i++)
		{
			if (i < 1)
				SpawnTile(0);
			else
				SpawnTile(-1);
		}
	}
  
    void ngauNhienMap()
    {
        // Random.Range on ints excludes the upper bound, so this gives 0 to 3. Both 0 and 1 give
        // map 0, 2 gives 6 and 3 gives 10, so map 0 comes up half the time; luuResetMap keeps the
        // result for playAgain.
        luuResetMap = Random.Range(0, 4);
        if (luuResetMap == 1)
        {
            luuResetMap = 0;
        }
        else if (luuResetMap == 2)
        {
            luuResetMap = 6;
        }
        else if (luuResetMap == 3)
        {
            luuResetMap = 10;
        }
        choseMap = luuResetMap;
    }
	void SpawnTile(int prefabsIndex = -1)
	{ //ham khoi tao ban do
		// Instantiates the prefab at lastRefabsIdenx whatever prefabsIndex is, parents it here,
		// places it at spawnZ and moves spawnZ on. While counting is on and the prefab is mapSo,
		// SoLMap rises; this is how run stages in loopPhongbg end after a set number of tiles.
		GameObject go;
		if (prefabsIndex == -1)
		{
			go = Instantiate(tilePrefabs[lastRefabsIdenx ]);
		}
		else 
		{    
			go = Instantiate(tilePrefabs[lastRefabsIdenx ]);
		}
         go.transform.SetParent(transform);
		go.transform.position = Vector3.forward * spawnZ;
		spawnZ += tileLength;
		activeTiles.Add(go);
        if (En_SoLMap==true)
        {
            if (lastRefabsIdenx == mapSo)
            {
                SoLMap++;
            }
        }       
    }
	void Update()
	{
		// After Start, spawnZ is 119, so the right side is 119 - 5*25 = -6 and the first recycle
		// happens once the player z passes 29. After that it happens every 25 units, one tile out
		// and one in.
		if (PlayTransfomn.position.z - safeZone > (spawnZ - amnTilesOnSceen * tileLength))
		{ //ham tao ban do
			DeleteTile();
			SpawnTile();
          
        }
        loopPhongbg();
    }
	void DeleteTile()
	{ //xoa ban do
		// Removes the oldest tile first; the list must not be empty, which Start ensures when
		// amnTilesOnSceen is positive.
		Destroy(activeTiles[0]);
		activeTiles.RemoveAt(0);
	}
	int chidinhBg()
	{//ham khoi tao background
		// Returns 0 when there is at most one prefab, else the current prefab index.
		if (tilePrefabs.Length <= 1)
			return 0;
			return lastRefabsIdenx;
	}
    public void loopPhongbg()
    {
        // Runs every frame. It first turns score rises into lapdiem or giaHanMap steps, then
        // handles one lapdiem decade and returns. Run stages freeze lapdiem (notLapdiem 0) and
        // wait for SoLMap tiles of one prefab. Boss stages show a warning, jump lapdiem through
        // De_Waining and call bossMap2. A score below 1 counts as scoring starting over.
        if (layScore.score < 1)
        {
            laplaiscore = 0;
        }
        // One step per frame in which the score rose, not one per point: a jump from 10 to 15 in a
        // single frame adds 1.
        if (layScore.score > laplaiscore)
        {
            laplaiscore = layScore.score;
            if (notLapdiem == 1)
            {
                lapdiem++;
            }
            else if (notLapdiem == 2)
            {
                giaHanMap++;
            }
        }
        if (layScore.score < laplaiscore)
        {
            laplaiscore = layScore.score;
        }
        //---------------------------------------

        if (lapdiem >= 0 && lapdiem <= 9)
        {
            notLapdiem = 0;
            mapSo = 0;
            lastRefabsIdenx = mapSo;
            En_SoLMap = true;
            if (SoLMap >= 8)
            {
                SoLMap = 0;
                En_SoLMap = false;
                lapdiem = 10;
                notLapdiem = 1;
            }
            return;
        }


        if (lapdiem >= 10 && lapdiem <= 19)
        {
            // At 11 a 6 s warning runs, then lapdiem jumps to 15 and the boss is spawned through
            // bossMap2. A win adds ScoreDone 5, giving 20, and click_tieptuc then steps to 21.
            // yBossdich is looked up by scene path for bossMap.
            lastRefabsIdenx = 1;
            if (lapdiem == 11)
            {
                notLapdiem = 0;
                if (OnlyWaning == false)
                {
                    SetLapdiem = 15;
                    StartCoroutine(De_Waining(6));
                    OnlyWaning = true;
                }
            }
            else if (lapdiem == 15)
            {
                yBossdich = GameObject.Find("/BoxBos/01A_775(Clone)");
                openBoss = 1;
                ScoreDone = 5;
                bossMap2();//(check boss vatnallball)
            }
            return;
        }
        if (lapdiem >= 20 && lapdiem <= 29)
        {
            // At 21 one tile of prefab 2 is counted, then lapdiem becomes 22. Prefab 31 stays in
            // use for the rest of this decade, since only the 21 branch changes it.
            if (lapdiem == 21)
            {
                notLapdiem = 0;
                mapSo = 2;
                lastRefabsIdenx = mapSo;
                En_SoLMap = true;
                if (SoLMap >= 1)
                {
                    SoLMap = 0;
                    En_SoLMap = false;
                    lapdiem = 22;
                    notLapdiem = 1;
                    lastRefabsIdenx = 31;
                }
            }
            else if (lapdiem == 22)
            {
                notLapdiem = 0;
                if (OnlyWaning == false)
                {
                    SetLapdiem = 25;
                    StartCoroutine(De_Waining(6));
                    OnlyWaning = true;
                }
            }
            else if (lapdiem == 25)
            {
                openBoss = 2;
                bossMap2();
            }
            return;
        }



        if (lapdiem >= 30 && lapdiem <= 39)
        {
            lastRefabsIdenx = 3;
            // At 32, score rises go to giaHanMap instead, and yeuCauDiem jumps to 40 after 8 of
            // them.
            if (lapdiem == 32)
            {
                doiMap = 8;
                SetLapdiem = 40;
                yeuCauDiem();
            }
            return;
        }

        if (lapdiem >= 40 && lapdiem <= 49)
        {
           
            lastRefabsIdenx = 4;
            if (lapdiem == 41)
            {
                notLapdiem = 0;
                if (OnlyWaning == false)
                {
                    SetLapdiem = 45;
                    StartCoroutine(De_Waining(6));
                    OnlyWaning = true;
                }
            }
            else if (lapdiem == 45)
            {
                openBoss = 4;
                ScoreDone = 5;
                bossMap2();
                // With reset set, click_tieptuc after this win reloads the scene. The next stage,
                // 50, sets prefab 5, which Start turns into map 6.
                reset = true;
            }
            return;
        }

        if (lapdiem >= 50 && lapdiem <= 59)
        {
            if (lapdiem >= 50)
            {
                notLapdiem = 0;
                // One tile of prefab 5 is counted, then lapdiem jumps to 60 with notLapdiem still
                // 0.
                mapSo = 5;
                lastRefabsIdenx = mapSo;
                En_SoLMap = true;
                if (SoLMap >= 1)
                {
                    En_SoLMap = false;
                    lapdiem = 60;
                    SoLMap = 0;
                }
            }

            return;
        }
        if (lapdiem >= 60 && lapdiem <= 69)
        {

            lastRefabsIdenx = 6;
            // Keeps score steps off while a win that ends in a reload is pending.
            if (reset)
            {
                notLapdiem = 0;
            }
            if (lapdiem == 61)
            {
                notLapdiem = 0;
                if (OnlyWaning == false)
                {
                    SetLapdiem = 65;
                    StartCoroutine(De_Waining(6));
                    OnlyWaning = true;
                }
            }
            else if (lapdiem == 65)
            {
                openBoss = 6;
                bossMap2();
            }
            return;
        }
        if (lapdiem >= 70 && lapdiem <= 79)
        {
            lastRefabsIdenx = 7;
            if (lapdiem == 71)
            {
                notLapdiem = 0;
                if (OnlyWaning == false)
                {
                    SetLapdiem = 75;
                    StartCoroutine(De_Waining(6));
                    OnlyWaning = true;
                }
            }
            else if (lapdiem == 75)
            {
                openBoss = 7;
                bossMap2();
            }
            return;
        }
        if (lapdiem >= 80 && lapdiem <= 89)
        {
            notLapdiem = 0;
            lastRefabsIdenx = mapSo = 8;
            En_SoLMap = true;
            if (SoLMap >= 5)
            {
                SoLMap = 0;
                En_SoLMap = false;
                lapdiem = 90;
                notLapdiem = 1;
            }
            return;
        }
        if (lapdiem >= 90 && lapdiem <= 99)
        {
            lastRefabsIdenx = 9;
            if (lapdiem == 91)
            {
                notLapdiem = 0;
                if (OnlyWaning == false)
                {
                    SetLapdiem = 95;
                    StartCoroutine(De_Waining(6));
                    OnlyWaning = true;
                }
            }
            else if (lapdiem == 95)
            {
                openBoss = 9;
                bossMap2();
                reset = true;
            }
            return;
        }
        if (lapdiem >= 100 && lapdiem <= 109)
        {
            // Prefab 10 is set only up to 101; the 104 and 105 branches then pick 29 and 30.
            if (lapdiem <= 101)
            {
                lastRefabsIdenx = 10;
            }
            if (reset)
            {
                notLapdiem = 0;
            }
            if (lapdiem >= 101 && lapdiem <= 102)
            {
                if (lapdiem == 101)
                {
                    notLapdiem = 0;
                    if (OnlyWaning == false)
                    {
                        SetLapdiem = 102;
                        StartCoroutine(De_Waining(6));
                        OnlyWaning = true;
                    }
                }
                else if (lapdiem == 102)
                {
                    openBoss = 10;
                    // With ScoreDone 1 a win lands on 103, and click_tieptuc steps to 104, where
                    // the next branch begins.
                    ScoreDone = 1;
                    bossMap2();
                }
            }


            else if (lapdiem >= 103 && lapdiem <= 104)
            {
                if (lapdiem == 104)
                {
                    notLapdiem = 0;
                    // Counts 6 tiles of prefab 29, then moves to 105.
                    lastRefabsIdenx = mapSo = 29;
                    En_SoLMap = true;
                    if (SoLMap >= 6)
                    {
                        SoLMap = 0;
                        En_SoLMap = false;
                        lapdiem = 105;
                    }
                }
            }
            else if (lapdiem >= 105 && lapdiem <= 107)
            {
                notLapdiem = 0;
                lastRefabsIdenx = 30;
                if (lapdiem == 105)
                {
                    if (OnlyWaning == false)
                    {
                        OnlyWaning = true;
                        SetLapdiem = 106;
                        // An 18 s countdown: the warning shows at 12 s and the boss stage 106
                        // starts at 18 s.
                        StartCoroutine(De_Waining(18));
                    }
                    
                }
                else if (lapdiem == 106)
                {
                    openBoss = 28;
                    // ScoreDone is 3 only for this call, so a win gives 109 and click_tieptuc then
                    // gives 110; it goes back to 5 right after.
                    ScoreDone = 3;
                    bossMap2();
                    ScoreDone = 5;
                }
            }
            return;
        }
        if (lapdiem >= 110 && lapdiem <= 119)
        {
            lastRefabsIdenx = mapSo = 11;
            notLapdiem = 0;
            En_SoLMap = true;
            if (SoLMap >= 1)
            {
                SoLMap = 0;
                En_SoLMap = false;
                lapdiem = 120;
                notLapdiem = 1;
            }
            return;
        }
        if (lapdiem >= 120 && lapdiem <= 129)
        {
            lastRefabsIdenx = 12;
            if (lapdiem == 121)
            {
                notLapdiem = 0;
                if (OnlyWaning == false)
                {
                    SetLapdiem = 125;
                    StartCoroutine(De_Waining(6));
                    OnlyWaning = true;
                }
            }
            else if (lapdiem == 125)
            {
                openBoss = 12;
                bossMap2();
                reset = true;
            }
            return;
        }
        if (lapdiem >= 130 && lapdiem <= 139)
        {
            lastRefabsIdenx = 13;
            if (reset)
            {
                notLapdiem = 0;
            }
            if (lapdiem == 131)
            {
                doiMap = 5;
                SetLapdiem = 132;
                yeuCauDiem();
            }
            else if (lapdiem == 132)
            {
                notLapdiem = 0;
                if (OnlyWaning == false)
                {
                    OnlyWaning = true;
                    SetLapdiem = 135;
                    StartCoroutine(De_Waining(6));
                }
            }
            else if (lapdiem == 135)
            {
                openBoss = 13;
                bossMap2();
            }

            return;
        }
        if (lapdiem >= 140 && lapdiem <= 149)
        {
            notLapdiem = 0;
            mapSo = 14;
            lastRefabsIdenx = mapSo;
            En_SoLMap = true;
            // Exact match works because SoLMap rises by one per spawn, so it hits 5 before passing
            // it.
            if (SoLMap == 5)
            {
                SoLMap = 0;
                En_SoLMap = false;
                lapdiem = 150;
                notLapdiem = 1;
            }
            return;
        }
        if (lapdiem >= 150 && lapdiem <= 159)
        {
            lastRefabsIdenx = 15;
            if (lapdiem == 152)
            {
                notLapdiem = 0;
                if (OnlyWaning == false)
                {
                    SetLapdiem = 155;
                    StartCoroutine(De_Waining(6));
                    OnlyWaning = true;
                }
            }
            else if (lapdiem == 155)
            {
                openBoss = 15;
                bossMap2();
            }
            return;
        }
        if (lapdiem >= 160 && lapdiem <= 169)
        {
            // notLapdiem is 1 here, so score rises also move lapdiem through 161–169 while tiles
            // are counted.
            notLapdiem = 1;
            lastRefabsIdenx = mapSo = 16;
            En_SoLMap = true;
            if (SoLMap >= 5)
            {
                SoLMap = 0;
                En_SoLMap = false;
                lapdiem = 170;
                notLapdiem = 1;
            }


            return;
        }
        if (lapdiem >= 170 && lapdiem <= 179)
        {
            lastRefabsIdenx = 17;
            if (lapdiem == 172)
            {
                notLapdiem = 0;
                if (OnlyWaning == false)
                {
                    SetLapdiem = 175;
                    StartCoroutine(De_Waining(6));
                    OnlyWaning = true;
                }
            }
            else if (lapdiem == 175)
            {
                openBoss = 17;
                bossMap2();
                reset = true;
            }
            return;
        }
        if (lapdiem >= 180 && lapdiem <= 189)
        {
            lastRefabsIdenx = 18;
            if (reset)
            {
                notLapdiem = 0;
            }
            if (lapdiem == 182)
            {
                notLapdiem = 0;
                if (OnlyWaning == false)
                {
                    OnlyWaning = true;
                    SetLapdiem = 185;
                    StartCoroutine(De_Waining(6));
                }
            }
            else if (lapdiem == 185)
            {
                openBoss = 18;
                bossMap2();
            }

            return;
        }
        if (lapdiem >= 190 && lapdiem <= 199)
        {
            lastRefabsIdenx = 19;
            if (lapdiem == 192)
            {
                notLapdiem = 0;
                if (OnlyWaning == false)
                {
                    SetLapdiem = 195;
                    StartCoroutine(De_Waining(6));
                    OnlyWaning = true;
                }
            }
            else if (lapdiem == 195)
            {
                // The 195 boss is spawned only while bossdir is 0; PChamDich gets false then and
                // true on a win.
                if (bossdir == 0)
                {
                    openBoss = 19;
                    PChamDich.InsPChamDich.MessIstriger(false);
                }
                if (bossdir == 2)
                {
                    PChamDich.InsPChamDich.MessIstriger(true);
                }  
                bossMap2();
                reset = true;
            }
            return;
        }
        if (lapdiem >= 200 && lapdiem <= 209)
        {
            if (reset)
            {
                notLapdiem = 0;
                // After a win that ends in a reload, about 2 s of frame time pass on prefab 19
                // before prefab 20 takes over.
                if (timeRun <= 2) // 2s khac ban do
                {
                    timeRun += Time.deltaTime;
                }
                else
                {
                    lastRefabsIdenx = mapSo = 20;
                }
            }
            if (lapdiem == 201)
            {
                notLapdiem = 0;
                lastRefabsIdenx = mapSo = 20;
                En_SoLMap = true;
                if (SoLMap >= 5)
                {
                    SoLMap = 0;
                    En_SoLMap = false;
                    lapdiem = 210;
                    notLapdiem = 1;
                }
            }
            return;
        }
        if (lapdiem >= 210 && lapdiem <= 219)
        {
            lastRefabsIdenx = 21;
            if (lapdiem == 212)
            {
                notLapdiem = 0;
                if (OnlyWaning == false)
                {
                    SetLapdiem = 215;
                    StartCoroutine(De_Waining(6));
                    OnlyWaning = true;
                }
            }
            else if (lapdiem == 215)
            {
                openBoss = 21;
                bossMap2();
            }
            return;
        }
        if (lapdiem >= 220 && lapdiem <= 249)
        {
            // A 30-value stage. Prefabs 22, 23 and 24 rotate every IndeLoop tiles, and the 245
            // boss falls inside the range, so the rotation goes on during the fight.
            mapSo = MapIndex;
            lastRefabsIdenx = MapIndex;
            En_SoLMap = true;
            if (SoLMap == IndeLoop)
            {
                // Gives 0–14: 0–5 picks 22 (6 in 15), 6–10 picks 23 (5) and 11–14 picks 24 (4);
                // for example, 8 picks 23.
                int changeMap = Random.Range(0, 15);

                if (changeMap <= 5 && changeMap >= 0)
                {
                    MapIndex = 22;
                    IndeLoop = 1;
                }
                if (changeMap <= 10 && changeMap >= 6)
                {
                    MapIndex = 23;
                    IndeLoop = 1;
                }
                if (changeMap <= 15 && changeMap >= 11)
                {
                    MapIndex = 24;
                    IndeLoop = 1;
                }
                SoLMap = 0;
                En_SoLMap = false;
            }
            if (lapdiem == 222)
            {
                notLapdiem = 0;
                if (OnlyWaning == false)
                {
                    SetLapdiem = 245;
                    StartCoroutine(De_Waining(6));
                    OnlyWaning = true;
                }
            }
            else if (lapdiem == 245)
            {
                openBoss = 22;
                // ScoreDone 4 turns a win into 249, and click_tieptuc then steps to 250.
                ScoreDone = 4;
                bossMap2();
                ScoreDone = 5;
            }
            return;
        }
        if (lapdiem >= 250 && lapdiem <= 259)
        {
            notLapdiem = 0;
            mapSo = 25;
            lastRefabsIdenx = mapSo;
            En_SoLMap = true;
            if (SoLMap >= 1)
            {
                SoLMap = 0;
                En_SoLMap = false;
                lapdiem = 260;
                notLapdiem = 1;
            }
            return;
        }
        if (lapdiem >= 260 && lapdiem <= 269)
        {
            lastRefabsIdenx = 26;
            if (lapdiem == 262)
            {
                notLapdiem = 0;
                    if (OnlyWaning == false)
                    {
                        SetLapdiem = 265;
                        StartCoroutine(De_Waining(6));
                        OnlyWaning = true;
                    }
            }
            else if (lapdiem == 265)
            {
                openBoss = 26;
                bossMap2();
                reset = true;
            }
            return;
        }
        if (lapdiem >= 270 && lapdiem <= 279)
        {
            notLapdiem = 0;
            // Counts one tile of prefab 27, then lapdiem goes back to 0 and the cycle starts over.
            mapSo = 27;
            lastRefabsIdenx = mapSo;
            En_SoLMap = true;
            if (SoLMap >= 1)
            {
                SoLMap = 0;
                En_SoLMap = false;
                lapdiem = 0;
            }
            return;
        }

        
    }

    public void bossMap()
    {
        // When yBossdich exists, each call moves demBos from odd to even through DemBoss2.
        // Otherwise, with bossdir 0, it spawns boss openBoss and moves demBos from even to odd
        // through DemBoss1. Alternating calls walk demBos from 0 to 6, after which bossdir becomes
        // 3 and AiBoss.BosLan3 gets 7.
        if (yBossdich != null)//check out boss ruong
        {
            DemBoss2();
        }
        else
        {
            if (bossdir == 0) // no boss
            {
                oDichN4.SetActive(false);
                layComponent.InstantiateEmemy(openBoss);
                DemBoss1();
            }
            if (bossdir == 2 && bosBoCuot == 0) // win
            {
                NghiTay(ScoreThuong);
                CtrScore.InsCtrScore.GaphiHpEmemy.gameObject.SetActive(false);
            }

            if (bossdir == 1)// thua
            {
                if (bossdir != 3)//ktra thua hay cho win
                {
                    // A loss sets bossdir back to 0, so the boss can be spawned again.
                    bossdir = 0;//điểm hồi sinh boss
                }
                else
                {
                    bosBoCuot = 1;
                }
            }
        }

        if (demBos == 6)//check boss win
        {
            bossdir = 3;//ktra thua win
            demBos = 7;
            AiBoss.BosLan3 = demBos;
        }
        // Hides the HP bar, and deplay runs NghiTay 4 s later.
        if (bosBoCuot == 1)
        {
            CtrScore.InsCtrScore.GaphiHpEmemy.gameObject.SetActive(false);
            StartCoroutine(deplay());
            bosBoCuot = 0;
        }

    }
    public void bossMap2()//mini boss
    {
        // bossdir 0 hides oDichN4 and spawns boss openBoss through XoDichBoss; bossdir 2 hides the
        // HP bar and runs NghiTay.
        if (bossdir == 0)// no boss
        {
            oDichN4.SetActive(false);
            layComponent.InstantiateEmemy(openBoss);
        }
        if (bossdir == 2)// win
        {
            CtrScore.InsCtrScore.GaphiHpEmemy.gameObject.SetActive(false);
            NghiTay(ScoreThuong);
            // WinBoss counts wins modulo 3: 2 becomes 3 and then 0 in the same call.
            if (WinBoss<3)
            {
                WinBoss++;
            }
            if (WinBoss>=3)
            {
                WinBoss = 0;
            }
        }
    }
    public void Table_Done()//bang
    {
        CtrScore.InsCtrScore.xulyWinLose("Win");
    }
    void NghiTay(int scorePlus)
    {
        // Ends a boss stage: stops score steps, clears the tile count, shows the win panel and
        // sets bossdir back to 0. Adding ScoreDone moves lapdiem off the boss value, so
        // loopPhongbg stops calling bossMap2; for example, 75 + 5 = 80.
        notLapdiem = 0;
        SoLMap = 0;
        Table_Done();
        bossdir = 0;
        DefaultMap++;
        demBos = 0;
        lapdiem += ScoreDone;
    }
    public void click_tieptuc()
    {
        // Without reset, it hides the win panel, turns score steps on and adds 1, landing on the
        // next stage's entry value (20 → 21). With reset, it saves through CtrScore and reloads on
        // the current prefab index.
        if (reset != true)
        {
            CtrScore.InsCtrScore.WinMapHere.SetActive(false);
            CtrScore.InsCtrScore.NextWin();
            oDichN4.SetActive(true);
            notLapdiem = 1;
            lapdiem++;
            PChamDich.InsPChamDich.winBoss = false;
        }
        else
        {
            layScore.save_weapo(true);
            layScore.saveX_lv(1);
            Check_ClickMap(lastRefabsIdenx);
        }
    }

    public void yeuCauDiem()
    {
        // Called each frame at 32 or 131. It sends score rises to giaHanMap, and once giaHanMap
        // reaches doiMap it jumps to SetLapdiem. For 40, score steps come back on; for 132,
        // giaHanMap is cleared.
        notLapdiem = 2;
        if (giaHanMap >= doiMap)
        {
            if (SetLapdiem == 40)// map 4(8)
            {
                notLapdiem = 1;
            }
            if (SetLapdiem == 132)// map 13(5)
            {
                giaHanMap = 0;
            }
            doiMap = 0;
            lapdiem = SetLapdiem;
        }
    }//map cho du point tiep tuc

    public void DiemVaMap()
    {
        // Sets lapdiem to DefaultMap × 10 for 0–27, so 6 gives 60; any other value leaves lapdiem
        // as it was.
        if (DefaultMap == 0)
        {
            lapdiem = 0;
        }
        if (DefaultMap == 1)
        {
            lapdiem = 10;
        }
        if (DefaultMap == 2)
        {
            lapdiem = 20;
        }
        if (DefaultMap == 3)
        {
            lapdiem = 30;
        }
        if (DefaultMap == 4)
        {
            lapdiem = 40;
        }
        if (DefaultMap == 5)
        {
            lapdiem = 50;
        }
        if (DefaultMap == 6)
        {
            lapdiem = 60;
        }
        if (DefaultMap == 7)
        {
            lapdiem = 70;
        }
        if (DefaultMap == 8)
        {
            lapdiem = 80;
        }
        if (DefaultMap == 9)
        {
            lapdiem = 90;
        }
        if (DefaultMap == 10)
        {
            lapdiem = 100;
        }
        if (DefaultMap == 11)
        {
            lapdiem = 110;
        }
        if (DefaultMap == 12)
        {
            lapdiem = 120;
        }
        if (DefaultMap == 13)
        {
            lapdiem = 130;
        }
        if (DefaultMap == 14)
        {
            lapdiem = 140;
        }
        if (DefaultMap == 15)
        {
            lapdiem = 150;
        }
        if (DefaultMap == 16)
        {
            lapdiem = 160;
        }
        if (DefaultMap == 17)
        {
            lapdiem = 170;
        }
        if (DefaultMap == 18)
        {
            lapdiem = 180;
        }
        if (DefaultMap == 19)
        {
            lapdiem = 190;
        }
        if (DefaultMap == 20)
        {
            lapdiem = 200;
        }
        if (DefaultMap == 21)
        {
            lapdiem = 210;
        }
        if (DefaultMap == 22)
        {
            lapdiem = 220;
        }
        if (DefaultMap == 23)
        {
            lapdiem = 230;
        }
        if (DefaultMap == 24)
        {
            lapdiem = 240;
        }
        if (DefaultMap == 25)
        {
            lapdiem = 250;
        }
        if (DefaultMap == 26)
        {
            lapdiem = 260;
        }

        if (DefaultMap == 27)
        {
            lapdiem = 270;
        }
    }
    XoDichBoss layComponent;


    IEnumerator deplay()
    {
        // Waits 4 s of scaled time, then runs NghiTay.
        yield return new WaitForSeconds(4);
        NghiTay(ScoreThuong);
    }
    //boss map 106(0/2)
    public void WaitNewMap()
    {
        // Starts the 6 s countdown to 106 unless one is already pending.
        if (OnlyWaning == false)
        {
            SetLapdiem = 106;
            StartCoroutine(De_Waining(6));
            OnlyWaning = true;
        }
    }
    IEnumerator De_Waining(int time_s)
    {
        // Runs the warning display alongside, then after time_s seconds of real time jumps lapdiem
        // to SetLapdiem and allows another countdown. De_Waining2 uses scaled time, so the two
        // drift apart when the time scale is not 1.
        StartCoroutine(De_Waining2(time_s));
        yield return new WaitForSecondsRealtime(time_s);
        lapdiem = SetLapdiem;
        OnlyWaning = false;
    }
    IEnumerator De_Waining2(int time_Waining)
    {
        // With time_Waining 6, the warning shows at 4 s and hides 5 s later, at 9 s.
        yield return new WaitForSeconds(time_Waining / 1.5f);
        ShowWaining.SetActive(true);
        yield return new WaitForSeconds(time_Waining / 1.5f + 1);
        ShowWaining.SetActive(false);
    }


    void DemBoss1()
    {
        // Moves demBos from 0, 2 or 4 to the next odd value; other values stay as they are.
        if (demBos == 0)
        {
            demBos = 1;
        }
        if (demBos == 2)
        {
            demBos = 3;
        }
        if (demBos == 4)
        {
            demBos = 5;
        }

    }
    void DemBoss2()
    {
        // Moves demBos from 1, 3 or 5 to the next even value.
        if (demBos == 1)
        {
            demBos = 2;
        }
        if (demBos == 3)
        {
            demBos = 4;
        }
        if (demBos == 5)
        {
            demBos = 6;
        }
    }
}
