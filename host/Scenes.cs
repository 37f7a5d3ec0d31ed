// The engine's data for this game, built in code in place of the engine's scene and prefab files:
// the boot objects, the MainMenu and GamePlay scenes and the prefabs that the scripts load, with
// only the objects, components and values that the scripts look up. Art is left out.
using System;
using System.Linq;
using AdvancedNightVision;
using BehaviorDesigner.Runtime;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The object names and tags set here are what the scripts and tests look things up by, so renaming
/// one breaks that lookup.
/// </summary>
public static class Scenes
{
    // Registers the scenes and prefabs, creates the boot objects and loads MainMenu.
    public static void Start()
    {
        // Scenes are numbered in the order they are registered here, so MainMenu is 0 and GamePlay
        // is 1. LoadLevel(1) on Play and LoadLevel(0) on Home depend on this order.
        Application.RegisterScene(Constants.MainMenu, MainMenu);
        Application.RegisterScene(Constants.GamePlay, GamePlay);
        // Each registration is a builder, so every Load or Instantiate makes a new copy instead of
        // sharing one object.
        Resources.Register(Constants.PlayerUIImage, PlayerCard);
        Resources.Register(Constants.CubUIImage, () => Make("Cub1"));
        Resources.Register(Constants.RevivePopup, () => MakeButton("Revive", null, () => GameManager.Instance.ResetGamePlay()).gameObject);
        Resources.Register(Constants.LoadingUi, () => Make("Loading", "LoadingUi"));
        Resources.Register(Constants.InAppPurchaseSuccessfull, PurchasePopup);
        Resources.Register(Constants.QuestComplete, () => Make("Quest Complete"));

        // The sound manager lives on a boot object. Its Awake keeps it across scene loads, so
        // GamePlay reuses these sources.
        GameObject sound = Make("SoundManager");
        SoundManager soundManager = sound.AddComponent<SoundManager>();
        soundManager.BGSoundSource = sound.AddComponent<AudioSource>();
        soundManager.AnimalSoundSource = sound.AddComponent<AudioSource>();
        soundManager.MenuBGSound = new AudioClip { name = "MenuBG" };
        // These clip names must match the strings passed to playAnimalSound. A name with no clip
        // plays nothing.
        soundManager.AnimalSounds = new[] { new AudioClip { name = "Water" }, new AudioClip { name = "Attack" } };
        Make("GameManager").AddComponent<GameManager>();
        // This only queues the load. The one frame run next builds MainMenu before Start returns.
        Application.LoadLevelAsync(Constants.MainMenu);
        Engine.Run(Engine.FrameTime);
    }

    private static void MainMenu()
    {
        MakeButton("Play", null, () => GameManager.Instance.LoadLevel(1));
    }

    private static void GamePlay()
    {
        GameObject hud = Make("InGameHud", "InGameHud");
        Make("PlayerStatsArea", parent: hud);
        GameObject top = Make("TopStats", parent: hud);
        PlayerSelectionSystem selection = top.AddComponent<PlayerSelectionSystem>();
        GameObject hungerBar = Make("HungerBar", parent: top);
        hungerBar.AddComponent<Animator>().enabled = false;
        hungerBar.AddComponent<CanvasGroup>();
        selection.Speed = MakeImage("Speed", top);
        selection.Health = MakeImage("Health", top);
        selection.Hunger = MakeImage("Hunger", hungerBar);
        selection.Thirst = MakeImage("Thirst", top);
        MakeText("Text", Make("Level", parent: hud));

        // Each entry becomes the name of a button object, and UIReferenceManager finds buttons by
        // that name.
        string[] names = { Constants.EatButton, Constants.AttackButton, Constants.SprintButton, Constants.DrinkButton,
            Constants.SleepButton, Constants.MateButton, Constants.SneakButton, Constants.PeeButton, Constants.RoarButton,
            Constants.ElectricAttackButton, Constants.PowerAttackButton, Constants.BloodSplash, Constants.NightVision,
            Constants.ClawSplash, Constants.DenStats, Constants.JoinClan };
        // These buttons start inactive. Area triggers show them later.
        string[] hidden = { Constants.EatButton, Constants.DrinkButton, Constants.SleepButton, Constants.MateButton,
            Constants.SneakButton, Constants.PeeButton, Constants.DenStats, Constants.JoinClan };
        UIReferenceManager ui = Make("UIReferenceManager").AddComponent<UIReferenceManager>();
        ui.Hud = hud;
        // No click action is attached here. Only NightVision and Sleep get one, further down.
        ui.Buttons = names.Select(n => MakeButton(n, hud, null)).ToArray();
        foreach (Button b in ui.Buttons)
            b.gameObject.SetActive(!hidden.Contains(b.name));
        MakeButton("Home", hud, () => GameManager.Instance.LoadLevel(0));

        GameObject camera = Make("Main Camera", "MainCamera");
        camera.AddComponent<Camera>();
        camera.transform.rotation = new Quaternion(0.1f, 0.3f, 0.05f, 0.9474f);
        EffectReferance effects = Make("Effects").AddComponent<EffectReferance>();
        // Both effects start inactive and are switched on by name.
        effects.Effects = new[] { Make(Constants.DustEffect, active: false), Make(Constants.LeavesFalling, active: false) };
        effects.NightVision = Make("NightVision", parent: camera);
        // Night vision starts off, so the first press of its button turns it on.
        effects.NightVision.AddComponent<DemoAdvancedNightVision>().enabled = false;
        ui.Buttons.First(b => b.name == Constants.NightVision).onClick.AddListener(() => EffectReferance.Instance.ActiveNightVision());
        ui.Buttons.First(b => b.name == Constants.SleepButton).onClick.AddListener(() => GameManager.Instance.Start_TimeTravel());

        UniStormMobileWeatherSystem_C weather = Make("UniStorm", "UniStorm").AddComponent<UniStormMobileWeatherSystem_C>();
        // realStartTime holds the hour (20). startTime holds the same hour as a fraction of a day:
        // 20/24 ≈ 0.833.
        weather.realStartTime = 20;
        weather.startTime = 20 / 24f;
        Make("NameLabel").AddComponent<CameraFacingBillboard>().transform.position = new Vector3(0, 2, 0);

        // Only the "Player" tag makes an animal player-controlled. The others get AI.
        Animal(Constants.Main_Lion_Names[0], "Player", false, false);
        Animal(Constants.Lion_Names[2], "PlayerPartner", true, false);
        Animal("Cub", "Untagged", false, true);

        // Den 0 is the player's own den. The tests expect it to read "Owned" and Den 1 to read
        // "Not Owned".
        for (int number = 0; number < 2; number++)
        {
            DenScript den = Area("Den" + number, "DenArea").AddComponent<DenScript>();
            den.DenNumber = number;
            den.OwnDen = number == 0;
            den.StatsText = MakeText("Stats", den.gameObject);
        }
        Area("Water", "Water").AddComponent<AudioSource>();
        Area("Carcass", "Dead");
        Area("Clan", "JoinClan");
        Area("SneakArea", "SneakArea");
        Area("Graveyard", "Graveyard");
        Area("JumpPosition", "JumpPosition");
        Area("ElectricAttackPickup", "ElectricAttack");
        Area("PowerAttackPickup", "PowerAttack");
        // The enemy's health bar is a child of the Hyena area. Its three points are the ones lit
        // by SetReferanceHealth.
        HealthSystem bar = Make("HealthBar", parent: Area("Hyena", "Enemy")).AddComponent<HealthSystem>();
        bar.HealthBarFillImage = MakeImage("Fill", bar.gameObject);
        bar.Points = new[] { MakeImage("Point1", bar.gameObject), MakeImage("Point2", bar.gameObject), MakeImage("Point3", bar.gameObject) };
    }

    /// <summary>
    /// For the player, the NavMeshAgent and BehaviorTree are disabled and isActive is set. For
    /// every other animal these are reversed, with isAIActive set.
    /// </summary>
    private static void Animal(string name, string tag, bool female, bool cub)
    {
        GameObject animal = Make(name, tag);
        bool player = tag == "Player";
        animal.AddComponent<Animator>();
        // A centre height of 0.6 is the value the tests expect back after the lion leaves water.
        animal.AddComponent<CapsuleCollider>().center = new Vector3(0, 0.6f, 0.6f);
        animal.AddComponent<NavMeshAgent>().enabled = !player;
        animal.AddComponent<BehaviorTree>().enabled = !player;
        Controller controller = animal.AddComponent<Controller>();
        controller.Health = 100;
        controller.speed = 8;
        controller.damge = 2;
        controller.isFemale = female;
        controller.isActive = player;
        controller.isAIActive = !player;
        PlayerStatsSystem stats = animal.AddComponent<PlayerStatsSystem>();
        stats.isCub = cub;
        stats.isActivePlayer = player;
        // The ragdoll bones start inactive. A hit turns them on for a while.
        animal.AddComponent<PlayerCollisionSystem>().RaddollBones = Make("RaddollBones", parent: animal, active: false);
    }

    private static GameObject PlayerCard()
    {
        GameObject card = Make("Player1");
        PlayerHealthSystem health = card.AddComponent<PlayerHealthSystem>();
        health.PlayerOwnStats = new PlayerHealthSystem.InternalHealthSystem
        {
            Speed = MakeImage("Speed", card), Health = MakeImage("Health", card),
            Hunger = MakeImage("Hunger", card), Thirst = MakeImage("Thirst", card)
        };
        health.DeathTimerText = MakeText("DeathTimer", card);
        health.LionName = MakeText("LionName", card);
        card.AddComponent<Button>().onClick.AddListener(health.OnButtonPress);
        return card;
    }

    private static GameObject PurchasePopup()
    {
        GameObject popup = Make("InappPurchase Successfully");
        popup.AddComponent<PopUp>().PopUpText = MakeText("Text", popup);
        return popup;
    }

    /// <summary>
    /// The object is parented before its active flag is set. With no parent it is a root object.
    /// </summary>
    private static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, bool active = true)
    {
        GameObject g = new GameObject(name) { tag = tag };
        g.transform.SetParent(parent == null ? null : parent.transform);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Areas are told apart by tag. The Collider marks them as trigger areas.
    /// </summary>
    private static GameObject Area(string name, string tag)
    {
        GameObject area = Make(name, tag);
        area.AddComponent<Collider>();
        return area;
    }

    private static Image MakeImage(string name, GameObject parent) { return Make(name, parent: parent).AddComponent<Image>(); }
    private static Text MakeText(string name, GameObject parent) { return Make(name, parent: parent).AddComponent<Text>(); }

    private static Button MakeButton(string name, GameObject parent, Action onClick)
    {
        Button button = Make(name, parent: parent).AddComponent<Button>();
        // A null action adds no listener, so the button does nothing until one is attached.
        if (onClick != null)
            button.onClick.AddListener(onClick);
        return button;
    }
}
