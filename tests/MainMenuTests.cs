/*
 * Checks the main menu: it resets the dress sprite, sets the camera aspect, starts the music and
 * opens two URLs. It also checks which scene loads show an interstitial and that each waits just
 * under a second before the scene changes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void MainMenuResetsTheDressPlaysMusicAndLoadsTheChosenScene()
    {
        World.Reset("1MainScene");
        World.Sprites("dress", "dress (1)");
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

        // Loading 4Bathing from here shows no interstitial, while 3So Happy shows one.
        next.OnClickNextSceneButton("4Bathing");
        Assert.Equal(0, DMAD.Instance.interstitials);
        next.OnClickNextSceneButton("3So Happy");
        Assert.Equal(1, DMAD.Instance.interstitials);
        // The scene switch happens between 0.85 and 0.95 seconds after the click. The dress object
        // is gone afterwards but bg6 still plays.
        Host.Run(0.85f);
        Assert.Equal("1MainScene", SceneManager.GetActiveScene().name);
        Host.Run(0.1f);
        Assert.Equal("3So Happy", SceneManager.GetActiveScene().name);
        Assert.Null(GameObject.Find("dress"));
        Assert.True(World.Playing("bg6"));
    }
}
