using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the game's two levels from its own classes, as Unity's scene loading would: objects are
/// placed, their components added and their inspector fields set, and Awake runs once the level
/// is built. Missing art
/// (textures, fonts, clips) is a blank placeholder.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterLevel("Splash", Splash);
        Engine.RegisterLevel("Game", Game);
    }

    public static void Splash()
    {
        GameObject splash = new GameObject("Splash");
        splash.AddComponent<SplashLogo>().Logo = new Texture2D(500, 211);
        SplashLoading loading = splash.AddComponent<SplashLoading>();
        loading.Delay = 3;
        loading.Style = new GUIStyle();
        loading.Rect = new Rect(540, 600, 200, 40);
        loading.SceneToLoad = "Game";
    }

    public static void Game()
    {
        // The parking game, away from the walking world.
        GameObject startingPosition = Make("StartingPosition", new Vector3(200, 0, 0));
        GameObject car = Make("Car", new Vector3(200, 0, 0));
        car.AddComponent<Rigidbody>();
        car.AddComponent<BoxCollider>().size = new Vector3(2, 1.5f, 4);
        CarControl carControl = car.AddComponent<CarControl>();
        car.AddComponent<Player>();
        PlayerHealth health = car.AddComponent<PlayerHealth>();
        health.fire = Make("Fire", Vector3.zero, car);
        health.fire.SetActive(false);
        Make("Audio", Vector3.zero, car).AddComponent<AudioSource>();

        GameObject mainCamera = Make("Main Camera", new Vector3(200, 3, -3));
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<CamSmoothFollow>().target = car.transform;
        GameObject selectionCamera = Make("Vehicle Selection Camera", new Vector3(205, 2, 5));
        selectionCamera.AddComponent<Camera>();
        selectionCamera.SetActive(false);

        // The menu: one child a screen.
        GameObject menu = Make("Menu", Vector3.zero);
        menu.AddComponent<Menu>().MenuStyle = new MenuStyle
        {
            Font = new Font(), TitleSize = 48, TitleColor = new Color(1, 1, 1), SpecialSize = 36,
            SpecialColor = new Color(1, 0.8f, 0), TextSize = 24, TextColor = new Color(0.9f, 0.9f, 0.9f),
            Button = new Texture2D(200, 60), LevelButton = new Texture2D(100, 100),
            LevelButtonTap = new Texture2D(100, 100), LevelButtonDisabled = new Texture2D(100, 100),
            LevelButtonTextSize = 32, LevelButtonTextColor = new Color(0, 0, 0)
        };
        GameObject levelSelect = Make("LevelSelect", Vector3.zero, menu);
        Text(levelSelect, "Title", "Select a level", MenuAlignment.TopCenter);
        OptionsSoundToggle sound = levelSelect.AddComponent<OptionsSoundToggle>();
        sound.Text = "Sound";
        sound.Style = new GUIStyle();
        sound.Alignment = MenuAlignment.TopRight;
        MoreGamesImageMenu moreGames = Make("MoreGames", Vector3.zero, levelSelect).AddComponent<MoreGamesImageMenu>();
        moreGames.Alignment = MenuAlignment.BottomRight;
        GameObject levelTable = Make("Levels", Vector3.zero, levelSelect);
        for (int i = 1; i <= 3; ++i)
        {
            LevelGui button = Make(i.ToString(), Vector3.zero, levelTable).AddComponent<LevelGui>();
            button.Size = new Vector2(100, 100);
            button.Offset = new Vector2((i - 2) * 150, 0);
        }
        GameObject hud = Make("HUD", Vector3.zero, menu);
        GameObject pickup = Text(hud, "Pickup", "Pickup!", MenuAlignment.MiddleCenter).gameObject;
        pickup.SetActive(false);
        Text(Make("ScoreScreen", Vector3.zero, menu), "Title", "Level complete", MenuAlignment.TopCenter);
        Text(Make("FailedScreen", Vector3.zero, menu), "Title", "Level failed", MenuAlignment.TopCenter);
        GameObject complete = Make("GameCompleteScreen", Vector3.zero, menu);
        Text(complete, "Title", "Game complete", MenuAlignment.TopCenter);
        MenuText totalStars = Text(complete, "Stars", "", MenuAlignment.MiddleCenter);
        Text(Make("VehicleSelection", Vector3.zero, menu), "Title", "Choose your vehicle", MenuAlignment.TopCenter);
        menu.GetComponent<Menu>().Activate("LevelSelect");

        // The managers.
        GameObject managers = Make("Managers", Vector3.zero);
        managers.AddComponent<GameManager>();
        P_Levels levels = managers.AddComponent<P_Levels>();
        ImlLevelEditorData mapData = ScriptableObject.CreateInstance<ImlLevelEditorData>();
        for (int i = 0; i < 3; ++i)
        {
            mapData.Levels.Add(new ImlLevelEditorData.Level
            {
                LevelData = new LevelData
                {
                    StartPosition = new Vector3(200, 0, 0),
                    ParkingPosition = new Vector3(200 + i * 10, 0, 20),
                    TimeLimit = 30 + i * 15
                }
            });
        }
        SetField(levels, "_levelTableParent", levelTable.transform);
        SetField(levels, "_mapData", mapData);
        levels.startingPosition = startingPosition.transform;
        levels.mainCamera = mainCamera;
        levels.vehicleSelectionCamera = selectionCamera;
        ReferenceManager references = managers.AddComponent<ReferenceManager>();
        references.carControl = carControl;
        references.player = car;
        references.playerHealth = health;
        references.scoreSystem = managers.AddComponent<ScoreSystem>();
        managers.AddComponent<MinuteCounter>();
        managers.AddComponent<ParkingChecker>().enabled = false;
        managers.AddComponent<SteeringWheel>();
        managers.AddComponent<VehicleSelection>().vehicles = new[] { car };
        managers.AddComponent<AudioSource>();
        managers.AddComponent<SoundManager>().Click = new AudioClip { name = "click" };
        managers.AddComponent<AdManager>();
        managers.AddComponent<AnalyticsManager>();
        GameObject y8 = Make("y8", Vector3.zero);
        GameObject logo = Make("Logo", Vector3.zero);
        LinkManager links = managers.AddComponent<LinkManager>();
        links.MoreGamesURL = "https://games.example/more";
        links.LogoURL = "https://games.example/";
        links.Y8URL = "https://y8.example/";
        links.y8 = y8;
        links.BratalinLogos = new[] { logo };
        managers.AddComponent<GameTwitterManager>().WebLink = "https://games.example/play?game=parking";
        managers.AddComponent<ImageChanger>().textures = new[] { new Texture2D(200, 60), new Texture2D(200, 60), new Texture2D(200, 60) };
        managers.AddComponent<FinalScoreScreen>().Text = totalStars;
        managers.AddComponent<PickupText>().Text = pickup;
        Make("GameListener", Vector3.zero).AddComponent<IGameListener>();

        // The walking world.
        Make("Ground", new Vector3(0, -0.5f, 0)).AddComponent<BoxCollider>().size = new Vector3(200, 1, 200);
        GameObject player = Make("Player", Vector3.zero);
        player.tag = "Player";
        player.AddComponent<Animator>();
        Controller(player, 2, 0.5f);
        player.AddComponent<LocomotionPlayer>();
        player.AddComponent<JoystickToEvents>();

        GameObject followCamera = Make("Follow Camera", new Vector3(0, 3, -3));
        followCamera.AddComponent<Camera>();
        followCamera.AddComponent<cameraFollow>().target = player.transform;
        GameObject insideCamera = Make("Inside Camera", new Vector3(30, 2, 25));
        insideCamera.AddComponent<Camera>().enabled = false;
        GameObject doorway = Make("Doorway", new Vector3(10, 1, 0));
        doorway.tag = "doorway";
        BoxCollider doorTrigger = doorway.AddComponent<BoxCollider>();
        doorTrigger.size = new Vector3(2, 2, 2);
        doorTrigger.isTrigger = true;
        DoorControl door = doorway.AddComponent<DoorControl>();
        door.teleportTo = Make("DoorTarget", new Vector3(30, 0, 30)).transform;
        door.camToEnable = insideCamera.GetComponent<Camera>();
        door.camToDisable = followCamera.GetComponent<Camera>();

        GameObject horse = Make("horse", new Vector3(0, 0, 20));
        Controller(horse, 2, 1);
        HorseControl horseControl = horse.AddComponent<HorseControl>();
        Make("horseMountPoint", new Vector3(-1.5f, 0, 0), horse);
        horseControl.backBone = Make("backBone", new Vector3(0, 1.5f, 0), horse);
        horseControl.horseSaddle = Make("saddle", new Vector3(0, 1.6f, 0), horse);

        GameObject dog = Make("dog", new Vector3(5, 0, -5));
        dog.AddComponent<Animator>();
        Controller(dog, 1.2f, 0.4f);
        dog.AddComponent<DogControl>();
        Sounds(dog, "bark");

        GameObject cow = Make("cow", new Vector3(-20, 0, 10));
        cow.AddComponent<Animation>();
        Controller(cow, 1, 0.8f);
        cow.AddComponent<FSM>().iamACow = true;
        Sounds(cow, "moo");

        GameObject chest = Make("chest", new Vector3(-5, 0, 0));
        chest.AddComponent<Animation>();
        chest.AddComponent<Chest>().loot = Make("loot", new Vector3(-50, 0, -50));

        Crow crow = Make("crow", new Vector3(0, 30, 0)).AddComponent<Crow>();
        crow.target = player.transform;

        GameObject sun = Make("Sun", new Vector3(0, 100, 0));
        sun.AddComponent<Light>().intensity = 0.5f;
        sun.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
        DayNight dayNight = sun.AddComponent<DayNight>();
        dayNight._skybox = new Material();
        dayNight._waterMat = new Material();
        dayNight._Sun = sun;
        dayNight._rotationPoint = Make("SunPivot", Vector3.zero);
        dayNight.day = new Color(0.5f, 0.5f, 0.5f);
        dayNight.night = new Color(0.05f, 0.05f, 0.1f);
        dayNight.riverDay = new Color(0.2f, 0.5f, 0.6f);
        dayNight.riverNight = new Color(0.02f, 0.05f, 0.1f);
        dayNight.dayFog = new Color(0.7f, 0.7f, 0.7f);
        dayNight.nightFog = new Color(0.1f, 0.1f, 0.15f);
        dayNight._sunSpeed = 10;
        dayNight.smooth = 1;
        // The sun turns about -x, so it sets toward -z and rises from +z.
        Trigger("sunSet", new Vector3(0, 0, -100), new Vector3(20, 20, 20));
        Trigger("sunRise", new Vector3(0, 0, 100), new Vector3(20, 20, 20));

        GameObject lamps = Make("Lamps", Vector3.zero);
        lamps.AddComponent<LightControll>().sun = sun;
        for (int i = 0; i < 2; ++i)
        {
            GameObject lamp = Make("Point light", new Vector3(-10 + i * 20, 4, 10), lamps);
            lamp.AddComponent<Light>();
            lamp.AddComponent<LightFlickering>().smooth = 5;
        }

        Make("Samoflange", new Vector3(15, 2, 15)).AddComponent<Samoflange>();
        GameObject banner = Make("Banner", new Vector3(-30, 3, 30));
        banner.AddComponent<BoxCollider>();
        banner.AddComponent<Click>();
        PlatformDependent mobileControls = Make("MobileControls", Vector3.zero).AddComponent<PlatformDependent>();
        mobileControls.Platforms = new List<RuntimePlatform> { RuntimePlatform.Android, RuntimePlatform.IPhonePlayer };
        Make("Barrel", new Vector3(20, 0, -20)).AddComponent<Health>();
    }

    static GameObject Make(string name, Vector3 position, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = position;
        return go;
    }

    static MenuText Text(GameObject screen, string name, string text, MenuAlignment alignment)
    {
        MenuText label = Make(name, Vector3.zero, screen).AddComponent<MenuText>();
        label.text = text;
        label.Alignment = alignment;
        label.Size = new Vector2(600, 80);
        return label;
    }

    static void Controller(GameObject go, float height, float radius)
    {
        CharacterController controller = go.AddComponent<CharacterController>();
        controller.center = new Vector3(0, height / 2, 0);
        controller.height = height;
        controller.radius = radius;
    }

    static void Sounds(GameObject go, string name)
    {
        go.AddComponent<AudioSource>();
        AnimalSounds sounds = go.AddComponent<AnimalSounds>();
        sounds.minTime = 5;
        sounds.maxTime = 15;
        sounds.sounds = new[] { new AudioClip { name = name + "1" }, new AudioClip { name = name + "2" }, new AudioClip { name = name + "3" } };
    }

    static void Trigger(string name, Vector3 position, Vector3 size)
    {
        BoxCollider box = Make(name, position).AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = true;
    }

    /// <summary>Sets a private [SerializeField] field, as Unity's scene loading does.</summary>
    static void SetField(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
