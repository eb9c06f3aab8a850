using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void MainMenuResetsTheDressPlaysMusicAndLoadsTheChosenScene()
    {
        World.Reset("1MainScene");
        World.Sprite("dress");
        World.Sprite("dress (1)");
        var music = World.Make("bg6").AddComponent<AudioSource>();
        World.Script<BgSoundController>(music.gameObject, s => s.bgsound = music);
        var menu = World.Make("menu");
        var main = menu.AddComponent<MainScene>();
        var next = menu.AddComponent<NextSceneScript>();
        Host.Frame();

        Assert.Equal("dress (1)", World.SpriteOf("dress"));
        Assert.Equal(2f / 3, Camera.main.aspect, 4);
        Assert.True(music.isPlaying);
        main.OnclickRateUs();
        main.OnclickMoreGames();
        Assert.Equal(2, Host.OpenedUrls.Count);

        next.OnClickNextSceneButton("4Bathing");
        Host.Run(0.85f);
        Assert.Equal("1MainScene", SceneManager.GetActiveScene().name);
        Host.Run(0.1f);
        Assert.Equal("4Bathing", SceneManager.GetActiveScene().name);
        Assert.Null(GameObject.Find("dress"));
        Assert.True(GameObject.Find("bg6").GetComponent<AudioSource>().isPlaying);
    }
}
