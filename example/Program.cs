// The start: plays the host's part for the opening scene "1MainScene" (the objects a scene load would
// build, with the game's real scripts on them), runs frames, presses play and prints what the scripts did.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static void Main()
    {
        Host.Reset("1MainScene");
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        new GameObject("dress").AddComponent<SpriteRenderer>().sprite = new Sprite { name = "school dress" };
        new GameObject("dress (1)").AddComponent<SpriteRenderer>().sprite = new Sprite { name = "pink dress" };
        var bg6 = new GameObject("bg6");
        bg6.SetActive(false);
        AudioSource music = bg6.AddComponent<AudioSource>();
        bg6.AddComponent<BgSoundController>().bgsound = music;
        bg6.SetActive(true);
        var menu = new GameObject("menu");
        menu.AddComponent<MainScene>();
        NextSceneScript play = menu.AddComponent<NextSceneScript>();

        Host.Run(1);
        Console.WriteLine("Dress shown: " + GameObject.Find("dress").GetComponent<SpriteRenderer>().sprite.name);
        Console.WriteLine("Music playing: " + music.isPlaying);

        play.OnClickNextSceneButton("3So Happy");
        Host.Run(1);
        Console.WriteLine("Active scene: " + SceneManager.GetActiveScene().name);
        Console.WriteLine("Music still playing: " + GameObject.Find("bg6").GetComponent<AudioSource>().isPlaying);
    }
}
