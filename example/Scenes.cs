// The game's scenes, built in code from the project's scripts and wired as the scene files wire
// them, for the engine stand-in's host. No art: only the objects that the scripts' fields name.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityStandardAssets.Utility;
using Invector.CharacterController;
using BansheeGz.BGSpline.Components;

public static class Scenes
{
    // In build order, which Application.loadedLevel and LoadLevel(index) use.
    public static void Register()
    {
        // Indexes follow this order: Loading 0, Main Menu 1, Character Selection 2, Level
        // Selection 3, MainLevel 4, Tutorial 5.
        Host.Register("Loading", Loading);
        Host.Register("Main Menu", MainMenu);
        Host.Register("Character Selection", CharacterSelection);
        Host.Register("Level Selection", LevelSelection);
        Host.Register("MainLevel", MainLevel);
        Host.Register("Tutorial", Tutorial);
    }

    /// <summary>
    /// The object joins the loaded scene. An inactive one gets no Awake, Start or Update for its
    /// scripts until it is shown, since the host only runs scripts on objects active in the
    /// hierarchy.
    /// </summary>
    static GameObject Make(string name, bool active = true, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Creates the object and gives it one script of type T, which is returned, so callers reach
    /// the object through its gameObject.
    /// </summary>
    static T Add<T>(string name, bool active = true, string tag = "Untagged") where T : Component, new() =>
        Make(name, active, tag).AddComponent<T>();

    // Sets a field by name, private [SerializeField] ones too, as the scene file does.
    public static void Wire(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);

    /// <summary>
    /// Buttons are interactable by default. This returns the same button turned off, so it can be
    /// wrapped round Add.
    /// </summary>
    static Button Off(Button button)
    {
        button.interactable = false;
        return button;
    }

    /// <summary>
    /// Each menu scene gets its own inactive buttonSound object carrying buttonOff.
    /// </summary>
    static GameObject ButtonSound()
    {
        var sound = Make("buttonSound", false);
        sound.AddComponent<buttonOff>();
        return sound;
    }

    static void Loading()
    {
        var loading = Add<Image>("loading");
        // Image's fillAmount starts at 1, so the bar is set empty before the loading script runs.
        loading.fillAmount = 0;
        Add<laodingScripts>("laodingScripts").loading = loading.gameObject;
    }

    static void MainMenu()
    {
        var menu = Add<MenuScript>("MenuScript");
        menu.areYouSure = Make("areYouSure", false);
        menu.buttonSound = ButtonSound();
    }

    static void CharacterSelection()
    {
        var select = Add<characterSelection>("characterSelection");
        // Only the first hero is active, matching the active camera1 below. players, cams and
        // clips share indexes 0 to 2.
        select.players = new[] { Make("spider"), Make("super", false), Make("hulk", false) };
        string[] clips = { "spiderAnim", "superAnim2", "hulkAnim" };
        select.cams = new GameObject[3];
        for (int k = 0; k < 3; k++)
        {
            select.cams[k] = Make("camera" + (k + 1), k == 0);
            // Each camera holds only its own clip; asking its Animation for any other clip name
            // gives null.
            select.cams[k].AddComponent<Animation>().AddClip(clips[k]);
        }
        select.lockImage = Make("lockImage", false);
        select.selectChar = Add<Button>("selectChar");
        select.unlockButton = Add<Button>("unlockButton", false);
        select.score = Add<Text>("score");
        select.price = Add<Text>("price");
        select.buttonSound = ButtonSound();
        // A lone object named prop carries the rotationScript, and no field refers to it.
        Add<rotationScript>("prop");
    }

    static void LevelSelection()
    {
        var select = Add<levelScript>("levelScript");
        // Ten level slots: the button named k+1 and the lock named lock(k+1) share index k.
        select.levels = new GameObject[10];
        select.lockedLevels = new GameObject[10];
        for (int k = 0; k < 10; k++)
        {
            // Level buttons are named "1" to "10" and all start not interactable. Program's
            // OpenLevels finds the open levels by these names.
            select.levels[k] = Off(Add<Button>((k + 1).ToString())).gameObject;
            select.lockedLevels[k] = Make("lock" + (k + 1));
        }
        select.loading_panel = Make("loading_panel", false);
        select.buttonSound = ButtonSound();
        // Its Awake sets EventSystem.current when the scene wakes at the end of the load, so it is
        // in place before the first frame.
        Add<EventSystem>("EventSystem");
    }

    static void MainLevel()
    {
        var stat = Add<GameStat>("GameStat");
        stat.pause_Panel = Make("pause_Panel", false);
        stat.failed_Panel = Make("failed_Panel", false);
        stat.complete_Panel = Make("complete_Panel", false);

        // level1 to level10 and level1Video to level10Video are set through Wire, which reaches
        // private fields too, each to its own inactive object.
        var levelObjects = Add<showLevelObjectsOnStart>("showLevelObjectsOnStart");
        for (int k = 1; k <= 10; k++)
        {
            Wire(levelObjects, "level" + k, Make("level" + k, false));
            Wire(levelObjects, "level" + k + "Video", Make("level" + k + "Video", false));
        }

        var finishImage = Add<Image>("finishImage");
        // Starts empty, like the loading bar, because an Image defaults to full.
        finishImage.fillAmount = 0;
        Make("finishLine", true, "finishLine").AddComponent<Collider>();
        // Each hero is inactive, tagged Player, and carries two scripts wired to the same
        // GameStat; the three heroes differ only by name.
        GameObject Hero(string name)
        {
            var hero = Make(name, false, "Player");
            hero.AddComponent<vCharacter>();
            hero.AddComponent<Animator>();
            hero.AddComponent<Collider>();
            hero.AddComponent<checkHealthForPlayer>().statScript = stat;
            var finish = hero.AddComponent<finishLineScript>();
            finish.finishImage = finishImage.gameObject;
            finish.statScript = stat;
            return hero;
        }
        var heroes = Add<showPlayerOnStart>("showPlayerOnStart");
        heroes.spider = Hero("spider");
        heroes.super = Hero("super");
        heroes.hulk = Hero("hulk");

        // The briefing, the countdown and the HUD that OK shows.
        var timeText = Add<Text>("timeText");
        timeText.enabled = false;
        var timer = Add<timerScript>("timerScript");
        // A disabled script still gets Awake while its object is active, but no Start or Update
        // until it is enabled. The timer and the briefing start this way.
        timer.enabled = false;
        timer.statScript = stat;
        timer.timeText = timeText;
        var objective = Add<objectiveScript>("objectiveScript");
        objective.enabled = false;
        objective.textComp = Add<Text>("objectiveText");
        objective.ok = Off(Add<Button>("ok"));
        objective.objectivePanel = Make("objectivePanel", false);
        // The 15 names match objectiveScript fields. Each image starts disabled and is wired to
        // the field of the same name, so renaming a field makes Wire throw.
        foreach (var hud in new[] { "healthOuter", "healthInner", "miniMapInner", "joystickOuter", "joystickInner", "pauseButton",
            "lockButton", "magicButton", "jumpButton", "attackButton", "powerInner", "powerOuter", "timer", "heart", "runButton" })
        {
            var image = Add<Image>(hud);
            image.enabled = false;
            Wire(objective, hud, image.gameObject);
        }
        objective.tpsAssets = Make("tpsAssets");
        objective.cutSceneObjectives = Make("cutSceneObjectives");
        objective.typingSound = Make("typingSound", false);
        objective.gamePlaySound = Make("gamePlaySound", false);
        objective.timeText = timeText.gameObject;
        objective.timeScr = timer;
        var cutScene = Add<onObjectiveScript>("onObjectiveScript");
        cutScene.objScr = objective;
        cutScene.tps = objective.tpsAssets;

        // The magic button object then holds both an Image and a Button.
        objective.magicButton.AddComponent<Button>();
        Add<magicScript>("magicScript").magicButton = objective.magicButton;
        var fire = Make("fire", true, "fire");
        fire.AddComponent<killEnemyByFire>();
        fire.AddComponent<Collider>();
        fire.AddComponent<Animation>().AddClip("fireAnimation");

        // Level 1's three enemies, woken together by one trigger.
        var counter = Add<enemyCounter>("enemyCounter");
        counter.statScript = stat;
        // Host.Prefab takes deathSound out of the scene's objects, so the host never runs its
        // TimedObjectDestructor. Only copies made by Instantiate enter the scene.
        var deathSound = Host.Prefab(Make("deathSound"));
        deathSound.AddComponent<TimedObjectDestructor>();
        // The parent is inactive, so the three active enemies under it are inactive in the
        // hierarchy. Their scripts do not wake, and tag lookups skip them until enemies is shown.
        var enemies = Make("enemies", false);
        for (int k = 1; k <= 3; k++)
        {
            var enemy = Make("enemy" + k, true, "Enemy");
            enemy.transform.parent = enemies.transform;
            enemy.AddComponent<vCharacter>();
            enemy.AddComponent<MapMarker>();
            enemy.AddComponent<Collider>();
            var death = enemy.AddComponent<decreaseCounter>();
            // All three enemies share one counter and one deathSound original.
            death.counterScr = counter;
            death.deathSound = deathSound;
        }
        var trigger = Add<activeEnemy>("enemyTrigger");
        trigger.enemy = enemies;
        trigger.gameObject.AddComponent<MapMarker>();

        // Both cities are prefabs, kept out of the scene and reached only through envir.
        Add<environment>("environment").envir = Host.Prefab(Make("city"));
        Add<environment1>("environment1").envir = Host.Prefab(Make("city1"));

        var follow = Add<SmoothFollow>("camera");
        // The camera follows the spider's transform. Its target and damping fields are set through
        // Wire.
        Wire(follow, "target", heroes.spider.transform);
        Wire(follow, "heightDamping", 2f);
        Wire(follow, "rotationDamping", 3f);

        // Traffic: a car on a path with its tyres, and a second vehicle with its own animator.
        var car = Add<stopCar>("car");
        car.path = Add<BGCcCursorChangeLinear>("carPath").gameObject;
        // Each tyre is parented to the car, so its position follows the car's.
        for (int k = 1; k <= 2; k++) Add<rotateTyre>("tyre" + k).transform.parent = car.transform;
        var bus = Add<stopCar1>("bus");
        bus.path = Add<BGCcCursorChangeLinear>("busPath").gameObject;
        // The bus path moves its cursor 1 unit per second of game time, against the default of 5
        // that the car's path keeps.
        bus.path.GetComponent<BGCcCursorChangeLinear>().Speed = 1;
        bus.gameObject.AddComponent<Animator>();

        var clock = Add<timeScript>("timeScript");
        // The clock gets a total of 60 and its own Text, separate from the briefing's timeText.
        clock.totalTime = 60;
        clock.timeText = Add<Text>("clockText");
    }

    static void Tutorial()
    {
        var tutorial = Add<tutorialObjective>("tutorialObjective");
        tutorial.textComp = Add<Text>("tutorialText");
        // The tutorial's panel texts are filled in here, whereas MainLevel's objective text starts
        // empty.
        tutorial.textComp.text = "Move with the joystick and press fire to cast a spell.";
        tutorial.ok = Off(Add<Button>("tutorialOk"));
        tutorial.objectivePanel = Make("tutorialPanel", false);

        var objective = Add<objectiveScript4>("objectiveScript4");
        objective.textComp = Add<Text>("objectiveText");
        objective.textComp.text = "Stop the robbers before they escape.";
        objective.ok = Off(Add<Button>("ok"));
        objective.objectivePanel = Make("objectivePanel", false);
        objective.cutSceneObjectives = Make("cutSceneObjectives");

        var magic = Add<magicTuturial>("magicTuturial");
        // The tutorial's player is built active and tagged Player, unlike MainLevel's heroes.
        magic.player = Make("player", true, "Player");
        magic.player.AddComponent<Animator>();
        magic.magicButton = Add<Button>("magicButton").gameObject;
        magic.fireSpell = Make("fire", false, "fire");
        magic.fireSpell.AddComponent<Animation>().AddClip("fireAnimation");

        var timed = Add<TimedObjectActivator>("TimedObjectActivator");
        // Four entries, due at 2, 4, 6 and 120 seconds; the ReloadLevel entry is the only one with
        // no target.
        timed.entries.entries = new[]
        {
            new TimedObjectActivator.Entry { target = Make("hint", false), action = TimedObjectActivator.Action.Activate, delay = 2 },
            new TimedObjectActivator.Entry { target = Make("intro"), action = TimedObjectActivator.Action.Deactivate, delay = 4 },
            new TimedObjectActivator.Entry { target = Make("smoke"), action = TimedObjectActivator.Action.Destroy, delay = 6 },
            new TimedObjectActivator.Entry { action = TimedObjectActivator.Action.ReloadLevel, delay = 120 },
        };
    }
}
