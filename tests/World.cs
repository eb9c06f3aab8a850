using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the scene's part: builds the named objects that the scripts look up.</summary>
static class World
{
    /// <summary>A fresh world with a main camera, kept through scene loads, and a fresh GameManager.</summary>
    public static void Reset(string scene = "Start")
    {
        Host.Reset(scene);
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        var camera = Make("Main Camera");
        camera.tag = "MainCamera";
        UnityEngine.Object.DontDestroyOnLoad(camera.AddComponent<Camera>());
    }

    public static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent?.transform);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>An object with a SpriteRenderer showing a sprite of the same name.</summary>
    public static SpriteRenderer Sprite(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        var r = Make(name, x, y, parent).AddComponent<SpriteRenderer>();
        r.sprite = new Sprite { name = name };
        return r;
    }

    public static void Sprites(params string[] names) => Array.ForEach(names, n => Sprite(n));

    public static void Sounds(params string[] names) => Array.ForEach(names, n => Make(n).AddComponent<AudioSource>());

    /// <summary>Sprites named name0, name1, ...</summary>
    public static Sprite[] Art(string name, int count)
    {
        var art = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            art[i] = new Sprite { name = name + i };
        }
        return art;
    }

    /// <summary>Adds a script with its fields set before Awake, as a scene load does.</summary>
    public static T Script<T>(GameObject go, Action<T> set = null) where T : Component
    {
        go.SetActive(false);
        T script = go.AddComponent<T>();
        set?.Invoke(script);
        go.SetActive(true);
        return script;
    }

    /// <summary>Presses and releases the mouse on the named object.</summary>
    public static void Click(string name)
    {
        Vector3 p = GameObject.Find(name).transform.position;
        Host.Press(p.x, p.y);
        Host.Release();
    }

    /// <summary>The names of the sprites the named objects show, joined by spaces.</summary>
    public static string SpriteOf(params string[] names) => string.Join(" ", Array.ConvertAll(names, n => GameObject.Find(n).GetComponent<SpriteRenderer>().sprite?.name));

    public static bool Shown(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>().enabled;

    public static bool Playing(string name) => GameObject.Find(name).GetComponent<AudioSource>().isPlaying;

    public static Vector3 At(string name) => GameObject.Find(name).transform.position;
}
