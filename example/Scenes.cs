// Scenes 0-3 as the host builds them: plain named objects carrying the scripts, with their fields
// wired and their first states as a player first sees them. No art.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Host.Start hands Build to Engine.SceneBuilder and runs Kept once through Engine.Build, which
/// holds back Awake and OnEnable until the builder returns. So every field set here is in place
/// before any script wakes, and objects made inactive wake only when something activates them
/// later.
/// </summary>
public static class Scenes
{
    public static readonly string[] Objectives = { "Follow the trail to the thief", "Sniff out the stolen bag", "Catch the whole gang" };
    /// <summary>
    /// GameManager gets this array as levelCompletionValue, and its length sets how many levels
    /// GamePlay builds. With three entries, that gives Level1 to Level3 prefabs, Level1Area to
    /// Level3Area, and Spawn1 to Spawn3 at x 10, 20 and 30.
    /// </summary>
    public static readonly int[] Targets = { 2, 3, 4 };

    /// <summary>
    /// Transform.SetParent keeps the world position, and the position is set after it, so x, y and
    /// z are world coordinates, not offsets from the parent.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.position = new Vector3(x, y, z);
        go.SetActive(active);
        return go;
    }

    static Text MakeText(string name, GameObject parent = null, bool active = true)
    {
        return Make(name, parent, active).AddComponent<Text>();
    }

    /// <summary>The objects kept across scenes.</summary>
    public static void Kept()
    {
        // AdsManager and SoundManager call DontDestroyOnLoad in their Awake, so these objects stay
        // when Engine.LoadPendingScene drops the rest of a scene. Effects is the SoundManager
        // object's first child and carries the second AudioSource.
        Make("AdsManager").AddComponent<AdsManager>();
        var sound = Make("SoundManager", tag: "SoundManager");
        sound.AddComponent<AudioSource>();
        sound.AddComponent<SoundManager>();
        Make("Effects", sound).AddComponent<AudioSource>();
    }

    public static void Build(int scene, bool deletePrefs)
    {
        // Scene numbers other than 0 to 3 build nothing, and deletePrefs only reaches scene 0's
        // SplashManager.
        if (scene == 0) Make("Splash").AddComponent<SplashManager>().deletePrefs = deletePrefs;
        if (scene == 1) Menu();
        if (scene == 2) CutScene();
        if (scene == 3) GamePlay();
    }

    /// <summary>
    /// The menu opens on MainPanel with Loading shown on a 0.5 second timer. StorePanel,
    /// SeasonPanel, Popup, AdsPanel and both the dog and level selection canvases start inactive.
    /// </summary>
    static void Menu()
    {
        var coins = MakeText("Coins");
        var menu = Make("MenuCanvas");
        var main = Make("MainPanel", menu);
        var store = Make("StorePanel", menu, false);
        var seasons = Make("SeasonPanel", menu, false);
        Make("SeasonOne", seasons).AddComponent<Button>();
        var seasonTwo = Make("SeasonTwo", seasons);
        seasonTwo.AddComponent<Button>();
        var seasonLock = Make("Lock", seasonTwo);
        // The same Lock object is also given to MainMenuManager as LOCK, so both scripts hold one
        // lock.
        seasonTwo.AddComponent<SeasonTwoLock>().lockObject = seasonLock;
        var popup = Make("Popup", menu, false);
        var loading = Make("Loading", menu);
        loading.AddComponent<LoadingTimer>().timer = 0.5f;
        var adsPanel = Make("AdsPanel", menu, false);

        var managers = Make("MenuManager");
        managers.AddComponent<PrefsManager>();
        var mainMenu = managers.AddComponent<MainMenuManager>();
        mainMenu.seasonPanel = seasons;
        mainMenu.Loading = loading;
        mainMenu.popup = popup;
        mainMenu.LOCK = seasonLock;
        mainMenu.SeasonTwo = seasonTwo;

        var picker = Make("DogSelectionCanvas", null, false);
        var levels = Make("LevelSelectionCanvas", null, false);
        var dogs = Make("DogSelection").AddComponent<DogSelectionManager>();
        dogs.selectedDogArray = new GameObject[4];
        dogs.selectedDogPanel = new GameObject[4];
        // Only the first dog and its panel start active, and each panel gets its own Lock child.
        // Host.Find takes the first match in tree order, so the name Lock finds SeasonTwo's lock;
        // a dog's lock needs its path, such as DogSelectionCanvas/Panel1/Lock.
        for (int i = 0; i < 4; i++)
        {
            dogs.selectedDogArray[i] = Make("Dog" + i, picker, i == 0);
            dogs.selectedDogPanel[i] = Make("Panel" + i, picker, i == 0);
            Make("Lock", dogs.selectedDogPanel[i]);
        }
        dogs.nextBtn = Make("Next", picker);
        dogs.backBtn = Make("Back", picker);
        dogs.Play = Make("Play", picker);
        dogs.Play.AddComponent<Button>();
        dogs.lockSprite = Make("LockSprite", picker);
        dogs.coinText = coins;
        dogs.dogSelectionCanvas = picker;
        dogs.menuCanvas = menu;
        dogs.levelSelectionCanvas = levels;
        dogs.LOADING = Make("LOADING", levels, false);
        dogs.adsPanel = adsPanel;
        dogs.adsSuccessful = Make("Success", adsPanel, false);
        dogs.adsFail = Make("Fail", adsPanel, false);
        dogs.noAdsButton = Make("NoAds", main);

        var storeEnabling = Make("Store").AddComponent<StoreEnabling>();
        storeEnabling.storePanel = store;
        storeEnabling.mainPanel = main;
        storeEnabling.seasonPanel = seasons;
        storeEnabling.levelSelectionPanel = levels;
        Make("LevelSelection").AddComponent<LevelSelectionManager>();
    }

    /// <summary>
    /// The Collider and GroundChecking sit on the Character child, with the parachute under it.
    /// CinematicCam carries a Collider so that a host trigger naming it as the other object passes
    /// a collider, not null.
    /// </summary>
    static void CutScene()
    {
        var player = Make("Player");
        player.AddComponent<Animator>();
        player.AddComponent<Rigidbody>();
        var character = Make("Character", player);
        character.AddComponent<Collider>();
        var parachute = Make("Parachute", character);
        parachute.AddComponent<MeshRenderer>();
        var ground = character.AddComponent<GroundChecking>();
        ground.parentObj = player;
        ground.parachute = parachute;
        ground.cutText = MakeText("Caption");
        ground.s = "Somewhere above the city, a dog is on duty.";
        MakeText("CutSceneText").gameObject.AddComponent<ShowCutSceneText>();
        Make("CinematicCam", tag: "CinematicCam").AddComponent<Collider>();
        var positions = Make("Positions");
        var start = positions.AddComponent<InstantiatePlayerPosition>();
        start.player = player;
        start.pos = new[] { Make("Position0", positions), Make("Position1", positions, x: -5), Make("Position2", positions, x: 5) };
    }

    static void GamePlay()
    {
        // The HUD is tagged UIManager, and everything under it except the Coins and Timer texts
        // starts inactive.
        var hud = Make("HUD", tag: "UIManager");
        var ui = hud.AddComponent<UIManager>();
        ui.ObjectiveText = Objectives;
        ui.ObjectivePanel = Make("ObjectivePanel", hud, false);
        ui.objectiveText = MakeText("Objective", ui.ObjectivePanel);
        ui.coinsText = MakeText("Coins", hud);
        ui.timerText = MakeText("Timer", hud);
        ui.pauseMenu = Make("PauseMenu", hud, false);
        ui.levelCompleteMenu = Make("LevelComplete", hud, false);
        ui.levelCompleteMenu.AddComponent<LevelCompleteScript>();
        ui.levelFailMenu = Make("LevelFail", hud, false);
        ui.rateUsPanel = Make("RateUs", hud, false);
        ui.handPointer = Make("HandPointer", hud, false);
        ui.handText = Make("HandText", hud, false);
        ui.barkTutorial = Make("BarkTutorial", hud, false);
        ui.attackTutorial = Make("AttackTutorial", hud, false);
        ui.sniffTutorial = Make("SniffTutorial", hud, false);

        // The inactive Prefabs root keeps the LevelData templates asleep. Copies that
        // LevelSpawningManager instantiates from them come out as roots, so they are active.
        var prefabs = Make("Prefabs", null, false);
        var spawner = Make("Spawner", tag: "Spawner").AddComponent<LevelSpawningManager>();
        var player = Make("Player", null, false);
        player.AddComponent<Animator>();
        player.AddComponent<PlayerAnimationController>();
        var game = Make("GameManager").AddComponent<GameManager>();
        game.playerObject = player;
        game.levelValue = Make("Levels").transform;
        game.levelCompletionValue = Targets;
        game.playerSpawnPoints = new GameObject[Targets.Length];
        spawner.levels = new LevelData[Targets.Length];
        for (int i = 0; i < Targets.Length; i++)
        {
            spawner.levels[i] = Make("Level" + (i + 1), prefabs).AddComponent<LevelData>();
            Make("Level" + (i + 1) + "Area", game.levelValue.gameObject, false);
            game.playerSpawnPoints[i] = Make("Spawn" + (i + 1), x: 10 * (i + 1));
        }

        // The helicopter starts 30 units up with a Collider, so host triggers can name it. DropOff
        // at x 2 and the LandingMarker tagged CamChecker stand on the ground.
        var helicopter = Make("Helicopter", y: 30);
        helicopter.AddComponent<Collider>();
        var landing = helicopter.AddComponent<HelicopterLanding>();
        landing.player = player;
        landing.helicopterWing = Make("Rotor", helicopter);
        landing.positionObject = Make("DropOff", x: 2);
        landing.objectiveText = Make("ObjectiveHint", hud, false);
        Make("LandingMarker", tag: "CamChecker").AddComponent<Collider>();

        // The police start 10 units behind the origin, and their agent moves 5 units a second in
        // scaled time. Enemy at z 0.5 and PlayerPoint at z 10 are bare tagged markers.
        var police = Make("Police", z: -10);
        police.AddComponent<NavMeshAgent>().speed = 5;
        police.AddComponent<PoliceCatchManager>();
        Make("Enemy", tag: "Enemy", z: 0.5f);
        Make("PlayerPoint", tag: "PlayerPoint", z: 10);
    }
}
