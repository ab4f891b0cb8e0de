// The host's part of the game's scene, "ZombieReturn": the objects it holds for a round and its menus, under the
// names the scripts look up, with the game's own components and the buttons wired to their handlers. Engine scenes
// and prefabs are not written: inspector references that nothing here relies on are filled with blank placeholders.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the host's "ZombieReturn" scene and lets a scene load rebuild it. Open registers Build
/// with Host, and Build stores the new instance in Current. Build makes each object inactive
/// through Make and sets its inspector fields. WireAll then fills every engine reference still
/// empty with a placeholder hung under one shared root. Only after that are the root objects
/// switched on, so each Awake sees finished fields and the first frame runs the Starts. Prefab
/// covers the other case: a template whose UI parts are children of its own, so every clone gets
/// separate parts.
/// </summary>
public class GameScene
{
    /// <summary>
    /// Kept on the instance so the caller can reach the round's objects after Build returns,
    /// through Current or the value Open returns.
    /// </summary>
    public GameObject Manager, Player, ODich, BgUp, Boss, BoxBos, CenterO, Camera, ParInfoGold, Sound;
    public GameObject EnemyPrefab, LaserPrefab;
    /// <summary>
    /// Build hands this same array to PChamDich.checkCharacter, so entry p is the plane that
    /// SelectPhico(p) shows.
    /// </summary>
    public GameObject[] Planes = new GameObject[8];
    public CtrScore Score;
    public PChamDich Pilot;
    public cubeMove Flight;
    public TileManager_tha Tiles;
    public Joystick Stick;

    /// <summary>
    /// Root object for every placeholder that Blank makes. Build resets it to null, and the first
    /// Wire after that creates a fresh one.
    /// </summary>
    static GameObject placeholders;

    /// <summary>The scene as last built: a reload of "ZombieReturn" builds it anew.</summary>
    public static GameScene Current;

    /// <summary>Registers Build as the game's scene, "ZombieReturn", and opens it, so a reload rebuilds it.</summary>
    public static GameScene Open()
    {
        // Open returns whatever Build last stored in Current, so it reflects this load only once
        // the load has run Build.
        Host.RegisterScene("ZombieReturn", () => Build());
        SceneManager.LoadScene("ZombieReturn");
        return Current;
    }

    /// <summary>A new object, inactive until the scene is complete, so inspector fields are set before Awake.</summary>
    public static GameObject Make(string name, Transform parent = null, params Type[] components)
    {
        var g = new GameObject(name);
        // Components added to an inactive object do not get Awake until it is activated, which
        // leaves Build time to set their fields.
        g.SetActive(false);
        if (parent != null) g.transform.SetParent(parent, false);
        foreach (var t in components) g.AddComponent(t);
        return g;
    }

    /// <summary>Fills each empty engine reference of a component (objects, UI, audio) with a blank placeholder.</summary>
    public static T Wire<T>(T c) where T : Component
    {
        // Unity's object test counts a null or destroyed root as false, so after Build resets the
        // field a new root is made here.
        if (!placeholders) placeholders = new GameObject("Canvas");
        // Walks from the concrete type up to, but not including, MonoBehaviour. The game's
        // base-class fields are covered and Unity's own are not, and DeclaredOnly keeps an
        // inherited field from being seen twice.
        for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                Type ft = f.FieldType;
                // Skips fields Unity would not serialize (neither public nor [SerializeField], or
                // [NonSerialized]), fields already holding a live object, and types that are not
                // UnityEngine.Object or come from outside the engine's assembly. Because of the
                // assembly check, the game's own script types are never filled here.
                if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsNotSerialized || f.GetValue(c) is UnityEngine.Object o && o
                    || !typeof(UnityEngine.Object).IsAssignableFrom(ft) || ft.Assembly != typeof(GameObject).Assembly) continue;
                object value;
                // GameObject and Transform fields get a bare object, component fields a bare
                // object carrying that component, and anything else a parameterless instance. For
                // example, an empty field onoffConti on CtrScore becomes a new object named
                // "CtrScore.onoffConti".
                if (ft == typeof(GameObject) || ft == typeof(Transform)) value = Blank(c, f);
                else if (typeof(Component).IsAssignableFrom(ft)) value = Blank(c, f).AddComponent(ft);
                else value = Activator.CreateInstance(ft);
                // For a Transform field, the blank object's transform is stored instead of the
                // object itself.
                if (value is GameObject g && ft == typeof(Transform)) value = g.transform;
                f.SetValue(c, value);
            }
        return c;
    }

    /// <summary>Wire for every script on an object and its children.</summary>
    public static GameObject WireAll(GameObject g)
    {
        // The true argument includes inactive children, which is needed because nothing is active
        // yet when Build wires.
        foreach (var c in g.GetComponentsInChildren<MonoBehaviour>(true)) Wire(c);
        return g;
    }

    /// <summary>A prefab holding T, each of T's UI references a child of its own, so every clone has its own.</summary>
    public static T Prefab<T>(string name) where T : Component
    {
        var c = Host.Prefab(name, typeof(T)).GetComponent<T>();
        // Covers public instance fields, inherited ones included, and overwrites any value already
        // set. Each GameObject field gets a bare part, and each component field gets a part
        // carrying that type.
        foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            bool obj = f.FieldType == typeof(GameObject);
            if (!obj && !typeof(Component).IsAssignableFrom(f.FieldType)) continue;
            var part = Host.Prefab(f.Name, obj ? Type.EmptyTypes : new[] { f.FieldType });
            // Parts are children of the template, so cloning it copies them and the clone's fields
            // point at its own copies.
            part.transform.SetParent(c.transform, false);
            f.SetValue(c, obj ? part : part.GetComponent(f.FieldType));
        }
        return c;
    }

    static GameObject Blank(Component c, FieldInfo f)
    {
        var g = new GameObject(c.GetType().Name + "." + f.Name);
        g.transform.SetParent(placeholders.transform, false);
        return g;
    }

    /// <summary>Builds the round's scene and activates it; the first frame then runs every Start.</summary>
    public static GameScene Build()
    {
        // Without this reset, Wire would keep using the root left by the previous build.
        placeholders = null;
        var s = Current = new GameScene();
        // UI buttons and sliders take pointer input only through an EventSystem.
        new GameObject("EventSystem").AddComponent<EventSystem>();

        s.Manager = Make("ManagerCeter", null, typeof(CtrScore), typeof(ScoreDisplay), typeof(ctrlMenu), typeof(ManagerOption), typeof(Lv_DichCtrl), typeof(GoogleAds), typeof(FbHolder));
        s.Score = s.Manager.GetComponent<CtrScore>();
        s.Score.X_lv = 1;
        s.Score.HpPlay = 3;
        s.Score.DataPhico.Phico_1 = 1;
        s.Score.GolHoiSinh = 100;
        // The chained assignment gives all three fields 50.
        s.Score.GolBaoVe = s.Score.GolSpeed2x = s.Score.GoldHp = 50;
        s.Score.rice = new rice_BtnItem { tieptuc = 50, protect = 25, speed2x = 25, addHp = 25 };
        var planes = s.Score.DataPhico;
        // Prices for planes 2 to 8 rise by 1000 per plane, from 1000 up to 7000.
        planes.pricePhico2 = 1000; planes.pricePhico3 = 2000; planes.pricePhico4 = 3000; planes.pricePhico5 = 4000;
        planes.pricePhico6 = 5000; planes.pricePhico7 = 6000; planes.pricePhico8 = 7000;
        s.ODich = Make("ODich");
        // ODich later holds the enemy spawner, so switching onOffDich on or off switches the
        // spawner with it.
        s.Score.onOffDich = s.ODich;
        var weapons = Make("CtrlManager", null, typeof(CtrWepon));
        s.Score.chopImgGold = Make("ChopImgGold", null, typeof(Image), typeof(Tutorial_Btn));
        s.Score.chopImgGold.GetComponent<Tutorial_Btn>().ColorRate = 0.25f;
        s.Manager.GetComponent<FbHolder>().UIFbUserName = Make("FbUserName", null, typeof(Text));
        var menu = s.Manager.GetComponent<ctrlMenu>();
        menu.currenMenu = Make("MainMenu", null, typeof(Animator), typeof(CanvasGroup), typeof(RectTransform), typeof(Menudong)).GetComponent<Menudong>();
        menu.iconBtn = Make("IconPlay", null, typeof(Animator), typeof(RectTransform), typeof(BtnAni)).GetComponent<BtnAni>();

        // The weapon shop's buttons: button n, its panel of options n + 1.
        var weaponButtons = Make("CanvasBtnLeft", null, typeof(ListBtnCtrl));
        // Even i makes a Button and odd i makes a panel with three Option children, so the
        // children alternate. For example, i = 2 gives Btn2 and i = 3 gives Panel3 with Option0 to
        // Option2.
        for (int i = 0; i < 6; i++)
        {
            var g = new GameObject((i % 2 == 0 ? "Btn" : "Panel") + i);
            g.transform.SetParent(weaponButtons.transform, false);
            if (i % 2 == 0) g.AddComponent<Button>();
            else for (int k = 0; k < 3; k++) new GameObject("Option" + k).transform.SetParent(g.transform, false);
        }
        weapons.GetComponent<CtrWepon>().layBtb = weaponButtons.GetComponent<ListBtnCtrl>();

        // The gold store: billing, and a button per pack calling MenuCtrl's buy handler.
        var billing = Make("Purchaser", null, typeof(Purchaser), typeof(MenuCtrl));
        var buy = billing.GetComponent<MenuCtrl>();
        menu.PrefabBtnGold = Prefab<ForBtnCtrMenu>("BtnGold").gameObject;
        // Four packs. Each tuple's method group converts to a UnityAction bound to the MenuCtrl
        // instance on "Purchaser".
        foreach (var (kind, amount, handler) in new (string, string, UnityAction)[] { ("Pouch", "5000", buy.click_buy2k4Gold),
            ("Bag", "25000", buy.click_buy12k5Gold), ("Chest", "50000", buy.click_buy25kGold), ("Vault", "250000", buy.click_buy130kGold) })
        {
            // A separate event per pack keeps each pack's listener apart from the others.
            var click = new Button.ButtonClickedEvent();
            click.AddListener(handler);
            menu.goldList.Add(new gold { LoaiGold = kind, sl_Gold = amount, ClickGold = click });
        }

        // The map panel: six maps, each button calling Click_SelectMap(its number).
        var mapButton = Prefab<MapSelect_btn>("BtnMap");
        // Both parts start hidden on the template the map list is built from.
        mapButton.Done.gameObject.SetActive(false);
        mapButton.Open.gameObject.SetActive(false);
        menu.BtnSelectMap = mapButton.gameObject;
        for (int n = 1; n <= 6; n++)
        {
            // A copy is taken per iteration because a for loop shares one n. If the lambda
            // captured n directly, every map button would call Click_SelectMap(7); with the copy,
            // the third button calls Click_SelectMap(3).
            int map = n;
            var click = new Button.ButtonClickedEvent();
            click.AddListener(() => menu.Click_SelectMap(map));
            menu.list_Map.Add(new Infor_Map { nameSoMap = "Map " + n, info_Un = "Beat more bosses", Click_Map = click });
        }

        s.Sound = Make("AudioManager", null, typeof(AudioManager));
        s.ParInfoGold = Make("ParInfoGold", null, typeof(ParticleSceen));

        // The player's ship: eight planes, each holding its weapons as children (child n is weapon n).
        s.Player = Make("PlayerWipe", null, typeof(Rigidbody), typeof(CapsuleCollider), typeof(cubeMove), typeof(PChamDich));
        s.Player.tag = "phico2ong3";
        // Height 10 lies inside the flight bound's y range of 4 to 22 set below.
        s.Player.transform.position = new Vector3(0, 10, 0);
        s.Player.GetComponent<Rigidbody>().useGravity = false;
        // Without gravity the ship stays where cubeMove puts it, and a trigger collider reports
        // contacts through PChamDich.OnTriggerEnter.
        s.Player.GetComponent<CapsuleCollider>().isTrigger = true;
        s.Flight = s.Player.GetComponent<cubeMove>();
        s.Flight.bound = new Boundary { xMin = -12, xMax = 12, yMin = 4, yMax = 22 };
        s.Flight.trisPlayer = s.Score;
        s.LaserPrefab = Host.Prefab("Laser", typeof(SphereCollider), typeof(Rigidbody), typeof(MoveLaser));
        s.LaserPrefab.GetComponent<SphereCollider>().isTrigger = true;
        s.LaserPrefab.GetComponent<Rigidbody>().useGravity = false;
        var laser = s.LaserPrefab.GetComponent<MoveLaser>();
        laser.uyLuc = 1; laser.speed = 200; laser.timeDead = 2;
        // A single BoltFire prefab is shared by every gun.
        var boltFire = Host.Prefab("BoltFire");
        // Eight planes of seven guns each, 56 WeaponGun in all. Gun w is child w of its plane,
        // matching the weapon index that PChamDich's child lookup uses.
        for (int p = 0; p < s.Planes.Length; p++)
        {
            s.Planes[p] = Make("Plane" + p, s.Player.transform);
            for (int w = 0; w < 7; w++)
            {
                var gun = Make("Weapon" + w, s.Planes[p].transform, typeof(WeaponGun)).GetComponent<WeaponGun>();
                gun.pfBoltLaser = s.LaserPrefab;
                gun.BoltFire = boltFire;
                // Each gun uses its own transform as BoltLaser.
                gun.BoltLaser = gun.transform;
                gun.fireRate = 0.1f;
            }
        }
        s.Pilot = s.Player.GetComponent<PChamDich>();
        s.Pilot.checkCharacter = s.Planes;
        // A trigger sphere of radius 3 on the ship, tagged "Protection". It is switched off again
        // at the end of Build, so the shield starts off.
        s.Pilot.objProtect = Make("Protection", s.Player.transform, typeof(SphereCollider));
        s.Pilot.objProtect.tag = "Protection";
        s.Pilot.objProtect.GetComponent<SphereCollider>().isTrigger = true;
        s.Pilot.objProtect.GetComponent<SphereCollider>().radius = 3;
        // The Knob child exists before Joystick is added, and both stay inactive until the
        // activation pass.
        var stick = Make("Joystick", null, typeof(Image));
        Make("Knob", stick.transform, typeof(Image));
        s.Stick = stick.AddComponent<Joystick>();
        s.Flight.joyst = s.Stick;

        s.Camera = Make("Main Camera", null, typeof(UnityEngine.Camera), typeof(forCam2));
        s.Camera.tag = "MainCamera";
        s.Camera.transform.position = new Vector3(0, 12, -10);
        var follow = s.Camera.GetComponent<forCam2>();
        follow.target = s.Player.transform;
        follow.layPosPlay = s.Flight;
        follow.vitrisaoCam = new Vector3(0, 2.5f, -10);
        follow.SpeedCammera = 4;

        // The map: tiles laid under "BgUp", a boss spawner on "Boss", enemy spawners under "ODich".
        s.BgUp = Make("BgUp", null, typeof(TileManager_tha));
        s.Tiles = s.BgUp.GetComponent<TileManager_tha>();
        s.Tiles.tilePrefabs = new GameObject[32];
        for (int i = 0; i < s.Tiles.tilePrefabs.Length; i++) s.Tiles.tilePrefabs[i] = Host.Prefab("Tile" + i);
        s.BoxBos = Make("BoxBos");
        // As a child of the ship 60 units ahead in local z, it moves with the player. The boss
        // spawner and the enemy spawner both take their positions from it.
        s.CenterO = Make("CenterO", s.Player.transform);
        s.CenterO.transform.localPosition = new Vector3(0, 0, 60);
        s.Boss = Make("Boss", null, typeof(XoDichBoss));
        var bossSpawn = s.Boss.GetComponent<XoDichBoss>();
        bossSpawn.boxBos = s.BoxBos;
        // The chained assignment points all seven fields at the same transform.
        bossSpawn.certerO = bossSpawn.enemyTranf = bossSpawn.vitri06 = bossSpawn.posboss19 = bossSpawn.posboss21 =
            bossSpawn.posbossSmIII = bossSpawn.posBos12 = s.CenterO.transform;

        s.EnemyPrefab = Host.Prefab("Enemy", typeof(BoxCollider), typeof(Rigidbody), typeof(movithang), typeof(bosCtrSup), typeof(ememy));
        var smoke = s.EnemyPrefab.GetComponent<bosCtrSup>();
        smoke.objRendMateri = s.EnemyPrefab;
        // Both the MeshRenderer and objRendMateri refer to the enemy prefab itself, and the two
        // materials are new and empty.
        s.EnemyPrefab.AddComponent<MeshRenderer>();
        smoke.material = new[] { new Material(), new Material() };
        smoke.roiChay = Host.Prefab("Smoke");
        s.EnemyPrefab.tag = "Dich";
        s.EnemyPrefab.GetComponent<BoxCollider>().isTrigger = true;
        s.EnemyPrefab.GetComponent<BoxCollider>().size = new Vector3(4, 4, 4);
        s.EnemyPrefab.GetComponent<Rigidbody>().useGravity = false;
        var enemy = s.EnemyPrefab.GetComponent<ememy>();
        enemy.HpEmemy = 3; enemy.vangEmy = 5; enemy.SpeelEmemy = 5; enemy.sleepLook = 1;
        // The same Explosion prefab is reused for every boss below.
        enemy.prefabNo = enemy.prefabNoTemp = Host.Prefab("Explosion");
        // The bosses the map calls by number, loaded from Resources as the game's boss prefabs are.
        for (int i = 0; i <= 28; i++)
        {
            var b = Host.Prefab("Boss" + i, typeof(BoxCollider), typeof(Rigidbody), typeof(Ai_followZ), typeof(ememy));
            b.tag = "BossDich";
            b.GetComponent<BoxCollider>().isTrigger = true;
            b.GetComponent<BoxCollider>().size = new Vector3(8, 8, 8);
            b.GetComponent<Rigidbody>().useGravity = false;
            var keepAhead = b.GetComponent<Ai_followZ>();
            keepAhead.ememyPos = new Vector3(0, 10, 50);
            keepAhead.tocDoFollowZ = 2;
            var boss = b.GetComponent<ememy>();
            boss.IsBoss = true; boss.MaBoss = i; boss.HpEmemy = 60; boss.SpeelEmemy = 0; boss.vangEmy = 50;
            boss.prefabNo = boss.prefabNoTemp = enemy.prefabNo;
            boss.CauDonDich = Host.Prefab("Sweeper");
            Resources.Register("DichPrefab/LoadBoss", WireAll(b));
        }
        var spawner = Make("Spawner", s.ODich.transform, typeof(XoDich)).GetComponent<XoDich>();
        // All five spawn slots use one enemy prefab.
        spawner.XuatEmemy = spawner.XuatEmemy2 = spawner.XuatEmemy3 = spawner.XuatEmemy4 = spawner.XuatEmemy5 = s.EnemyPrefab;
        spawner.enemyTranf = s.CenterO.transform;
        spawner.enmyRate = 2;

        // These roots are switched on at the end. The two prefabs are wired but left out, so the
        // activation pass never touches them.
        var roots = new[] { s.Manager, weapons, s.Score.chopImgGold, s.Manager.GetComponent<FbHolder>().UIFbUserName, s.Sound, s.ParInfoGold, stick,
            s.Camera, s.BgUp, s.Boss, s.ODich, s.BoxBos, menu.currenMenu.gameObject, menu.iconBtn.gameObject, weaponButtons, billing, s.Player };
        // Wiring has to come first, because the sliders, toggle, graphs and particle systems read
        // below are filled only by Wire.
        foreach (var root in new[] { s.EnemyPrefab, s.LaserPrefab }.Concat(roots)) WireAll(root);
        s.Score.GraphiEnergy.maxValue = 300;
        s.Score.GaphiHpEmemy.maxValue = 100;
        var sound = s.Sound.GetComponent<AudioManager>();
        sound.sli_volMusi.minValue = sound.sli_volEf.minValue = 0.0001f;
        sound.sli_volMusi.onValueChanged.AddListener(sound.setMusic);
        sound.sli_volEf.onValueChanged.AddListener(sound.setEfx);
        sound.myToggle.onValueChanged.AddListener(sound.SetMute);
        var fx = s.ParInfoGold.GetComponent<ParticleSceen>();
        // Stopped so neither effect plays until ActiveParticle or ActiveNotGold starts it.
        fx.parBuy.Stop();
        fx.parNotGold.Stop();
        // Switches on each root and its direct children only. Deeper objects keep their own flag,
        // so the guns under the planes stay as Make left them.
        foreach (var root in roots)
        {
            root.SetActive(true);
            foreach (Transform child in root.transform) child.gameObject.SetActive(true);
        }
        // Every gun starts off, and which weapon shows is left to the game code.
        foreach (var plane in s.Planes)
            foreach (Transform weapon in plane.transform) weapon.gameObject.SetActive(false);
        s.Pilot.objProtect.SetActive(false);
        // These five objects, filled by Wire, start hidden.
        foreach (var panel in new[] { s.Score.onOffImagOver, s.Score.onoffConti, s.Score.WinMapHere, s.Score.fireWorks, s.Tiles.ShowWaining }) panel.SetActive(false);
        return s;
    }
}
