using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the scene's part: builds the named objects that the scripts look up.</summary>
static class World
{
    /// <summary>A fresh world with a main camera and a fresh GameManager.</summary>
    public static void Reset(string scene = "Start")
    {
        Host.Reset(scene);
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Make("Main Camera").tag = "MainCamera";
        GameObject.Find("Main Camera").AddComponent<Camera>();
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

    public static AudioSource Sound(string name) => Make(name).AddComponent<AudioSource>();

    public static Sprite[] Sprites(string name, int count) => Array.ConvertAll(new Sprite[count], _ => new Sprite { name = name });

    /// <summary>Adds a script with its fields set before Awake, as a scene load does.</summary>
    public static T Script<T>(GameObject go, Action<T> set = null) where T : Component
    {
        go.SetActive(false);
        T script = go.AddComponent<T>();
        set?.Invoke(script);
        go.SetActive(true);
        return script;
    }

    public static string SpriteOf(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>().sprite?.name;
}
