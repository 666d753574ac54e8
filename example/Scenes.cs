/*
 * Builds each scene by creating its objects while Engine.LoadScene has Engine.building set, so
 * AddComponent and SetActive inside a builder wake nothing; Awake and OnEnable come after the
 * builder returns, and only on objects active then. Obj, Add and Objs make scene objects, while
 * Prefab takes its object out of the scene so it serves only as a template for Instantiate or,
 * with resource set, Resources.Load. Scripts and the host's commands find objects by these names.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's three scenes in code, as Unity would load them from its scene files: the
/// objects the scripts look up by name, their tags and positions, and every inspector field wired.
/// Art is a blank placeholder.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // These names are the keys that Engine.LoadScene and Application.LoadLevel use, and the
        // program's first argument must match one of them.
        Engine.AddScene("Loading", Loading);
        Engine.AddScene("Menu", Menu);
        Engine.AddScene("Game", Game);
    }

    static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y, z);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Each component gets an object of its own named after it, e.g. Add&lt;Text&gt;("Progress")
    /// makes an object "Progress" holding a Transform and a Text.
    /// </summary>
    static T Add<T>(string name, bool active = true) where T : Component, new()
    {
        return Obj(name, active: active).AddComponent<T>();
    }

    static GameObject[] Objs(string name, int count, bool active = true)
    {
        // Objs("Bow", 3) makes Bow0, Bow1 and Bow2, each given the same active flag.
        return Enumerable.Range(0, count).Select(i => Obj(name + i, active: active)).ToArray();
    }

    static GameObject Prefab(string name, bool resource = false)
    {
        var g = new GameObject(name);
        Engine.MakePrefab(g, resource);
        return g;
    }

    public static void Loading()
    {
        var loading = Add<FakeLoading>("FakeLoading");
        loading.ProgressBar = Add<Image>("ProgressBar");
        loading.Progress = Add<Text>("Progress");
        Add<GBNHZinit>("GBNHZinit").testAds = false;
    }

    public static void Menu()
    {
        Add<LANRIDORFlurry>("LANRIDORFlurry");
        Add<GBNHZshow>("GBNHZshow");
        Add<GBNHZCrosspromoShow>("GBNHZCrosspromoShow");

        var levelPanel = Obj("LevelPanel");
        var opened = new Sprite { name = "ButtonOpened" };
        var locked = new Sprite { name = "ButtonLocked" };
        // The 21-slot array is both stored on MenuManager and kept as levels for the loop, where
        // slot n - 1 holds level n.
        var levels = Add<MenuManager>("MenuManager").LevelButtons = new LevelButton[21];
        for (int n = 1; n <= 21; n++)
        {
            var button = Obj("Level" + n);
            button.AddComponent<Image>();
            button.AddComponent<Button>();
            // Level n's object carries Image, Button and LevelButton, so "click Level3 METHOD"
            // reaches LevelButton and is refused while that Button is not interactable.
            var level = levels[n - 1] = button.AddComponent<LevelButton>();
            level.LevelNumber = n;
            level.TextLevelNumber = Add<Text>("Level" + n + "Number");
            level.SpriteButtonOpened = opened;
            level.SpriteButtonLocked = locked;
            level.StarsOpened = Objs("Level" + n + "StarOpened", 3, false);
            level.StarsLocked = Objs("Level" + n + "StarLocked", 3);
        }

        var shop = Add<Shop>("Shop");
        shop.stabilisationCount = 50;
        shop.btnUpgrade = Obj("ButtonUpgrade");
        shop.barStabilisation = Add<Image>("BarStabilisation");
        shop.BowsContiener = Obj("BowsContiener");
        shop.ArrowsContiener = Obj("ArrowsContiener", active: false);
        shop.bows = Objs("Bow", 3);
        // Only Bow0 starts shown. bowPrices lines up with the bows, so Bow1 costs 200 and Bow2
        // costs 500, and boughtBows starts all false.
        shop.bows[1].SetActive(false);
        shop.bows[2].SetActive(false);
        shop.bowPrices = new[] { 0, 200, 500 };
        shop.boughtBows = new bool[3];
        shop.PriceT = Add<Text>("PriceText");
        shop.MoneyYour = Add<Text>("MoneyYour");
        shop.Money = Add<Text>("Money");
        shop.price = Obj("Price");
        shop.btnBuy = Add<Button>("ButtonBuy");
        shop.btnText = Add<Text>("ButtonBuyText");
        shop.ButtonBUY = Obj("ButtonBUY");

        var reward = Prefab("GBNHZshowReward");
        reward.AddComponent<GBNHZshowReward>().rewardType = 0;
        var rewardButton = Obj("ButtonReward");
        rewardButton.AddComponent<Button>();
        rewardButton.AddComponent<GBNHZbtnReward>().prefab = reward;

        Add<ButtonYouTube>("ButtonYouTube");
        var showHide = Add<ShowHide>("ShowHide");
        showHide.menu = new[] { levelPanel, shop.gameObject };
        showHide.btn1 = Obj("ButtonBack");
        showHide.btn2 = Obj("ButtonClose");
        Add<Resizer>("Resizer").btn = new[] { Obj("ButtonLeft", -300), Obj("ButtonRight", 300) };
    }

    public static void Game()
    {
        RenderSettings.skybox = new Material { name = "Sky" };
        Add<LANRIDORFlurry>("LANRIDORFlurry");
        Add<GBNHZshow>("GBNHZshow").showOnEnable = false;

        var cameraMain = Obj("CameraMain", 0, 2, -2);
        // CameraArrow starts inactive; TouchController's ButtonShoot switches CameraMain off and
        // this one on when an arrow is fired.
        var cameraArrow = Obj("CameraArrow", 0, 2, -2, false);
        cameraArrow.AddComponent<Camera>();
        cameraArrow.AddComponent<LookAtCamera>();

        var bottle = Prefab("Bottle0");
        // Clone copies the tag, so every bottle made from this prefab is tagged Bottle.
        bottle.tag = "Bottle";
        bottle.AddComponent<Collider>().size = new Vector3(0.4f, 0.4f, 0.4f);

        var gm = Add<GameManager>("CanvasGame");
        gm.PopupGame = Obj("PopupGame");
        gm.PopupPause = Obj("PopupPause", active: false);
        gm.PopupWin = Obj("PopupWin", active: false);
        gm.PopupLose = Obj("PopupLose", active: false);
        gm.PopupShop = Obj("PopupShop", active: false);
        gm.Bottles = new[] { bottle };
        gm.TextScores = Add<Text>("TextScores");
        gm.CameraMain = cameraMain.AddComponent<Camera>();
        gm.CameraAudioListener = cameraMain.AddComponent<AudioListener>();
        gm.ArrowCamera = cameraArrow;
        gm.TouchContoller = Obj("TouchContoller");
        gm.TouchContoller.AddComponent<TouchController>();

        var arrow = Prefab("arrow");
        var bullet = arrow.AddComponent<Bullet>();
        bullet.speed = 20;
        bullet.Offset = 60;
        // Engine.Triggers only tests pairs where at least one object has a Rigidbody. Of the
        // objects built here only the arrow has one, so every trigger involves an arrow.
        arrow.AddComponent<Rigidbody>();
        // Boxes overlap when their centres are closer than half the summed sizes on every axis: an
        // arrow (0.1) and a bottle (0.4) meet within (0.1 + 0.4) / 2 = 0.25.
        arrow.AddComponent<Collider>().size = new Vector3(0.1f, 0.1f, 0.1f);

        var gs = Add<GeneralScript>("FPSController");
        gs.Point = Prefab("PointC");
        gs.ShootPrefab = arrow;
        gs.Points = Add<Text>("Points");
        gs.ShootPoint = Add<Text>("ShootPoint");
        gs.WindSpeedMin = -0.03f;
        gs.WindSpeedMax = 0.03f;
        gs.WindSpeedText = Add<Text>("WindSpeedText");
        gs.WindSpeedText.enabled = false;
        gs.WindArrow = Obj("WindArrow", active: false);
        gs.MissionText = Add<Text>("MissionText");
        gs.Camera1 = cameraMain;
        gs.Camera2 = cameraArrow;
        gs.peoples = new GameObject[15];
        for (int i = 0; i < 15; i++)
        {
            // Fifteen inactive men stand in a row at y 1.5 and z 10, from Man0 at x 6 through
            // Man14 at x 20.
            var man = gs.peoples[i] = Obj("Man" + i, 6 + i, 1.5f, 10, false);
            man.tag = "Man";
            man.AddComponent<Animator>();
            man.AddComponent<Collider>().size = new Vector3(0.6f, 2, 0.6f);
        }
        gs.bows = Objs("Bow", 3);
        gs.BowAnimM = gs.bows.Select(b => b.AddComponent<Animator>()).ToArray();

        Obj("ForArrows", 0, 1.5f, 0).transform.eulerAngles = new Vector3(0, -90, 0);
        // Three rows of ten give 30 objects all named PlaceBottle, at x -4.5 to 4.5 in steps of 1,
        // y 1.5, 2 and 2.5, and z 10; Program.Find returns only the first.
        for (int row = 0; row < 3; row++)
            for (int column = 0; column < 10; column++)
                Obj("PlaceBottle", column - 4.5f, 1.5f + row * 0.5f, 10).AddComponent<PlaceBottle>();
        var wall = Obj("Wall", 0, 1.5f, 20);
        wall.tag = "Miss";
        // Against the arrow's 0.1 box, the wall overlaps when the arrow is within (1 + 0.1) / 2 =
        // 0.55 of z 20 and within 50.05 of its centre on x and y.
        wall.AddComponent<Collider>().size = new Vector3(100, 100, 1);
        foreach (var sound in new[] { "Screem", "Bottle", "Hit" })
            Add<AudioSource>(sound);
        // A resource prefab, so Resources.Load("ParticleBottle") returns it.
        Prefab("ParticleBottle", true).AddComponent<Destroyer>();
    }
}
