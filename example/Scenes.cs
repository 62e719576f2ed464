// The host's part: lays out the game's scenes in code, as Unity's editor would, and registers them
// with the engine stand-in. An object that a field points at is named after the field.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// A builder only creates objects and sets fields; Engine.Load runs Awake and Start after it
/// returns, so the scripts wake with every field below already in place.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These three are the only scenes that can be loaded; Application.LoadLevel with any other
    /// name is logged and the current scene stays.
    /// </summary>
    public static void Register()
    {
        Scene("MainMenu", MainMenu);
        Scene("LevelSelection", LevelSelection);
        Scene("GamePlay", GamePlay);
    }

    /// <summary>
    /// Each load prints the scene's name before building it; registering a name twice keeps only
    /// the later builder.
    /// </summary>
    private static void Scene(string name, Action build) => Engine.scenes[name] = () =>
    {
        Console.WriteLine("scene " + name);
        build();
    };

    public static void MainMenu()
    {
        var menu = Script<MainMenuUI>("MainMenu");
        // Set before Fill, which only fills fields that are still null, so the menu gets the
        // listener that carries an AudioSource.
        menu.aListener = Listener();
        Fill(menu);
        Ads();
    }

    public static void LevelSelection()
    {
        var selection = Script<SelectionUI>("LevelSelection");
        selection.aListener = Listener();
        // Both arrays are built here with their children, since Fill would give each item only a
        // bare object with none.
        selection.Levels = new GameObject[10];
        selection.LevelStars = new GameObject[10];
        for (var i = 0; i < 10; i++)
        {
            selection.Levels[i] = Obj("Levels" + i);
            Obj("Levels" + i + "Button", selection.Levels[i]);
            Obj("Levels" + i + "Lock", selection.Levels[i]);
            selection.LevelStars[i] = Obj("LevelStars" + i);
            // Three stars a level; StarAssignment turns on as many of the first ones as the saved
            // count, so a saved 2 shows Star0 and Star1.
            for (var j = 0; j < 3; j++)
                Obj("LevelStars" + i + "Star" + j, selection.LevelStars[i]);
        }
        Fill(selection);
        Ads();
    }

    // Ten levels of offroad and city positions, two rickshaws (0 carries passengers, 1 cargo), the
    // drive controls, a passenger stop and the first-level collider. The rickshaw is chosen by
    // SelectedBus, which no screen sets.
    public static void GamePlay()
    {
        var game = Script<TruckGamePlay>("GamePlay");
        game.CityLevels = new GameObject[10];
        game.OffroadLevels = new GameObject[10];
        game.AutoPassenger = Hidden("AutoPassenger");
        game.FreePositions = new GameObject[10];
        game.FreePositionsCity = new GameObject[10];
        game.Levels = new LevelInfoRickShaw[10];
        // Worked for i = 4: free positions at (4, 0, 0) and (4, 0, 100), offroad and city
        // positions at (40, 0, 10) and (40, 0, 110), 100 seconds, and since 4 % 3 is 1, an object
        // collection level.
        for (var i = 0; i < 10; i++)
        {
            game.CityLevels[i] = Hidden("CityLevels" + i);
            game.OffroadLevels[i] = Hidden("OffroadLevels" + i);
            game.FreePositions[i] = At("FreePositions" + i, i, 0);
            game.FreePositionsCity[i] = At("FreePositionsCity" + i, i, 100);
            // Level index 1 gets 5 seconds, every other 60 + 10i; i % 3 picks the kind: 1 object
            // collection, 2 photo and checkpoint together, 0 neither.
            game.Levels[i] = new LevelInfoRickShaw
            {
                OffroadPosition = At("OffroadPosition" + i, 10 * i, 10).transform,
                CityPosition = At("CityPosition" + i, 10 * i, 110).transform,
                LTime = i == 1 ? 5 : 60 + 10 * i,
                isObjectCollection = i % 3 == 1,
                isPhotoCaptured = i % 3 == 2,
                isCheckpoint = i % 3 == 2,
                LevelHelpText = "Level " + (i + 1) + ": pick up the passenger and drive on",
                ObjectiveText = "Level " + (i + 1)
            };
        }
        // Indexed below by the saved SelectedBus, which must therefore be 0 or 1; PlayerPrefs
        // gives 0 for a missing key.
        game.RickShaws = new[] { Rickshaw(0), Rickshaw(1) };
        // Its one item is left null here; Fill(game) at the end sets it to a new object named
        // assetsIcon0.
        game.assetsIcon = new GameObject[1];
        game.gameCompleteStars = Obj("gameCompleteStars");
        for (var i = 0; i < 3; i++)
            Obj("gameCompleteStars" + i, game.gameCompleteStars);
        game.ObjectTarget = Obj("ObjectTarget");
        game.CheckPointTarget = Obj("CheckPointTarget");
        // Each target gets a child timer object with a Text, since LevelTimer writes its countdown
        // to the Text on its own object and calls gController.TimesUp at zero.
        foreach (var target in new[] { game.ObjectTarget, game.CheckPointTarget })
        {
            var timer = Script<LevelTimer>(target.name + "Timer", target);
            timer.gController = game;
            timer.gameObject.AddComponent<UnityEngine.UI.Text>();
        }
        game.cameraSelection = Script<CameraSelection>("cameraSelection").gameObject;
        var firstLevel = Script<FirstLevelTruckCollision>("fLevelTCollider");
        firstLevel.tGP = game;
        game.fLevelTCollider = firstLevel.gameObject;
        Tagged("Terrain", "terrain");
        Tagged("Water", "water");

        game.GameDriveControlls = Obj("GameDriveControlls");
        game.Arrow = Obj("Arrow", game.GameDriveControlls);
        game.Steering = Obj("Steering", game.GameDriveControlls);
        Obj("RaceButton", game.GameDriveControlls);
        // Left carries -1 and right 1, each holding the other arrow; both get the same selected
        // rickshaw just below.
        var left = Script<ArrowControl>("LeftArrow", game.Arrow);
        var right = Script<ArrowControl>("RightArrow", game.Arrow);
        left.DestinValue = -1;
        right.DestinValue = 1;
        left.TheOtherArrow = right.gameObject;
        right.TheOtherArrow = left.gameObject;
        // One chain gives both arrows and the game the same rickshaw object.
        left.InputController = right.InputController = game.SelectedRickShaw = game.RickShaws[PlayerPrefs.GetInt("SelectedBus")];

        var helpMenu = Script<Animation>("HelpMenu");
        // A one-second clip: after each Play, the help menu's Animation reports isPlaying for one
        // second of game time, 50 frames at timeScale 1.
        helpMenu.clip = new AnimationClip { length = 1 };
        var stop = Script<PickPassengerHandler>("PassengerStop");
        stop.gController = game;
        stop.HelpMenu = helpMenu.gameObject;
        stop.Passenger = Script<Animator>("Passenger").gameObject;
        stop.MarkerArr = Obj("MarkerArr");
        for (var i = 0; i < 3; i++)
            Obj("MarkerArr" + i, stop.MarkerArr).SetActive(i < 2);
        stop.RickShawPickPosition = At("RickShawPickPosition", 50, 50);
        Fill(stop);
        var help = Script<GPHelpController>("GPHelpController");
        help.HelpMenu = helpMenu.gameObject;
        Fill(help);
        Fill(Script<GPMapController>("GPMapController"));
        Fill(Script<HelpController>("HelpController"));
        var blackOut = Script<BlackOutHandler>("BlackOut");
        blackOut.gameObject.AddComponent<BlackOutControll>();
        blackOut.Objective = Hidden("Objective");
        blackOut.Image = Hidden("Image");
        game.BlackOut = blackOut.gameObject;
        Tagged("Boundry", "Boundry");
        // Filled last, so every field set above is kept and only those still null get fresh
        // objects named after them.
        Fill(game);
        Ads();
    }

    // Objects that the game turns on itself (levels, the auto passenger, the objective) wait inactive.
    private static GameObject Hidden(string name)
    {
        var obj = Obj(name);
        obj.SetActive(false);
        return obj;
    }

    // Inactive, tagged Player, with a collider, a body, the vehicle stand-in, as child 0 its asset sets
    // (one set of four cargo items that go back to their initial position at the boundary) and a wheel.
    private static GameObject Rickshaw(int i)
    {
        var rickshaw = Tagged("RickShaws" + i, "Player");
        // Inactive, so the engine gives its behaviours no Awake, Start or Update until something
        // turns it on.
        rickshaw.SetActive(false);
        rickshaw.AddComponent<Rigidbody>();
        rickshaw.AddComponent<VehicleController>();
        // Assets is made before the wheel, which makes it child 0; the cargo objects sit under
        // AssetSet, its own child.
        var set = Obj("AssetSet" + i, Obj("Assets" + i, rickshaw));
        for (var j = 0; j < 4; j++)
            Fill(Script<SellWheatMan>("Cargo" + i + j, set));
        var wheel = Script<WheelColliderSync>("Wheel" + i, rickshaw);
        // The collider object has no parent; the wheel reaches it only through its field. With
        // compression 0, GetWorldPose puts the wheel 0.3 down along its up: at the origin,
        // unrotated, (0, -0.3, 0).
        var collider = Script<WheelCollider>("TyreWheelColliderGameObject" + i);
        collider.rpm = 60;
        collider.suspensionDistance = 0.3f;
        wheel.TyreWheelColliderGameObject = collider.gameObject;
        return rickshaw;
    }

    /// <summary>
    /// Places a new root object on the ground plane: y is always 0.
    /// </summary>
    private static GameObject At(string name, float x, float z)
    {
        var obj = Obj(name);
        obj.transform.position = new Vector3(x, 0, z);
        return obj;
    }

    // An object with a collider and a tag, for triggers.
    private static GameObject Tagged(string name, string tag)
    {
        var obj = Obj(name);
        obj.tag = tag;
        obj.AddComponent<Collider>();
        return obj;
    }

    // The ad object, in every scene.
    private static void Ads()
    {
        var ads = Obj("AdInitializer");
        ads.AddComponent<AdInitializerJS>();
        ads.AddComponent<AdCallingTestJS>();
        ads.AddComponent<AdInitializer>();
    }

    // The scene's listener, with the AudioSource whose volume mutes the game.
    private static AudioListener Listener()
    {
        var listener = Script<AudioListener>("aListener");
        listener.gameObject.AddComponent<AudioSource>();
        return listener;
    }

    public static GameObject Obj(string name, GameObject parent = null)
    {
        var obj = new GameObject(name);
        // A null or destroyed parent converts to false, so the object becomes a root.
        obj.transform.parent = parent ? parent.transform : null;
        return obj;
    }

    public static T Script<T>(string name, GameObject parent = null) where T : Component => Obj(name, parent).AddComponent<T>();

    // Sets each public field of the component that holds no object yet (array items too): a new
    // object named after the field (and index), with the component that the field asks for, itself
    // filled; a blank clip for a clip. Fields hidden from the inspector are the scripts' own.
    public static void Fill(Component component)
    {
        foreach (var field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.IsDefined(typeof(HideInInspector)))
                continue;
            // An existing array is filled item by item and keeps its length; a null array field
            // goes to the else branch, where Create returns null for an array type, so it stays
            // null.
            if (field.GetValue(component) is Array items)
            {
                for (var i = 0; i < items.Length; i++)
                    items.SetValue(items.GetValue(i) ?? Create(field.FieldType.GetElementType(), field.Name + i), i);
            }
            else if (field.GetValue(component) == null)
                field.SetValue(component, Create(field.FieldType, field.Name));
        }
    }

    private static object Create(Type type, string name)
    {
        // Clips are not components, so they are created without an object.
        if (type == typeof(AudioClip) || type == typeof(AnimationClip))
            return Activator.CreateInstance(type);
        // Strings and other non-engine types get null, so such fields stay unset; value-type
        // fields never reach here, as their value is never null.
        if (!typeof(UnityEngine.Object).IsAssignableFrom(type))
            return null;
        var obj = Obj(name);
        if (type == typeof(GameObject))
            return obj;
        if (type == typeof(Transform))
            return obj.transform;
        var component = obj.AddComponent(type);
        // Filled in turn, so its own null fields get objects too, building a tree of new root
        // objects.
        Fill(component);
        return component;
    }

    // The object of that name, active or not; an active one first.
    public static GameObject Find(string name) =>
        Engine.objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();

    public static string Show(GameObject obj)
    {
        var lines = obj.name + (obj.activeInHierarchy ? " (active)" : " (inactive)");
        // GetComponents(typeof(Component)) includes the Transform, so its position and rotation
        // are listed too.
        foreach (var component in obj.GetComponents(typeof(Component)))
            lines += "\n  " + component.GetType().Name + ": " + string.Join("; ",
                component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + Format(f.GetValue(component))));
        for (var i = 0; i < obj.transform.GetChildCount(); i++)
            lines += "\n  child " + Format(obj.transform.GetChild(i).gameObject);
        return lines;
    }

    /// <summary>
    /// Case order matters: GameObject and Component come before the general engine Object, and
    /// string before IEnumerable, which it also is. A destroyed object shows as missing; dictionary
    /// entries are printed with ToString, not Format.
    /// </summary>
    private static string Format(object value) => value switch
    {
        null => "null",
        GameObject obj => obj ? obj.name + (obj.activeInHierarchy ? " (on)" : " (off)") : "missing",
        Component component => component ? Format(component.gameObject) : "missing",
        UnityEngine.Object obj => obj.GetType().Name,
        string text => "\"" + text + "\"",
        IDictionary map => "{" + string.Join(", ", map.Keys.Cast<object>().Select(k => k + ": " + map[k])) + "}",
        IEnumerable items => "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]",
        _ => value.ToString()
    };
}
