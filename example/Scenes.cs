// The host's part: lays out the game's scenes in code, as Unity's editor would, and registers them
// with the engine stand-in. An object that a field points at is named after the field.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        Scene("MainMenu", MainMenu);
        Scene("LevelSelection", LevelSelection);
    }

    private static void Scene(string name, Action build) => Engine.scenes[name] = () =>
    {
        Console.WriteLine("scene " + name);
        build();
    };

    public static void MainMenu()
    {
        var menu = Script<MainMenuUI>("MainMenu");
        menu.aListener = Listener();
        Fill(menu);
        Ads();
    }

    public static void LevelSelection()
    {
        var selection = Script<SelectionUI>("LevelSelection");
        selection.aListener = Listener();
        selection.Levels = new GameObject[10];
        selection.LevelStars = new GameObject[10];
        for (var i = 0; i < 10; i++)
        {
            selection.Levels[i] = Obj("Levels" + i);
            Obj("Levels" + i + "Button", selection.Levels[i]);
            Obj("Levels" + i + "Lock", selection.Levels[i]);
            selection.LevelStars[i] = Obj("LevelStars" + i);
            for (var j = 0; j < 3; j++)
                Obj("LevelStars" + i + "Star" + j, selection.LevelStars[i]);
        }
        Fill(selection);
        Ads();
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
        if (type == typeof(AudioClip) || type == typeof(AnimationClip))
            return Activator.CreateInstance(type);
        if (!typeof(UnityEngine.Object).IsAssignableFrom(type))
            return null;
        var obj = Obj(name);
        if (type == typeof(GameObject))
            return obj;
        if (type == typeof(Transform))
            return obj.transform;
        var component = obj.AddComponent(type);
        Fill(component);
        return component;
    }

    // The object of that name, active or not; an active one first.
    public static GameObject Find(string name) =>
        Engine.objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();

    public static string Show(GameObject obj)
    {
        var lines = obj.name + (obj.activeInHierarchy ? " (active)" : " (inactive)");
        foreach (var component in obj.GetComponents(typeof(Component)))
            lines += "\n  " + component.GetType().Name + ": " + string.Join("; ",
                component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + Format(f.GetValue(component))));
        for (var i = 0; i < obj.transform.GetChildCount(); i++)
            lines += "\n  child " + Format(obj.transform.GetChild(i).gameObject);
        return lines;
    }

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
