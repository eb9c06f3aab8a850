/*
 * Tests for the dressing, terrace, bathroom, bedroom and pause-menu scenes, and for GameManager.
 * Builders lay out the named sprites and sounds, set GameManager state through an optional
 * callback and only then add the scene script, so its start sees that state. Tests check restored
 * decor counters, wrap-around of the decor buttons, sliding buttons, voices and scene loads.
 * Host.SceneBuilder rebuilds a scene's objects whenever a scene is loaded.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SceneTests
{
    [Fact]
    public void DressingScrollsTheOutfitsAndAChosenDressIsStored()
    {
        World.Reset();
        World.Sprites("dress", "lips", "lip_sad");
        var scroll = World.Make("Scroll View").AddComponent<ScrollRect>();
        // The stored dress must be applied on the first frame.
        GameManager.Instance.dresssprite = new Sprite { name = "party" };
        World.Make("scene").AddComponent<Dressing>();
        Host.Frame();
        Assert.Equal("party", World.SpriteOf("dress"));
        Host.Run(0.5f);
        // The scroll view rises above 0.95 within half a second and ends horizontally at 0 about
        // 2.6 seconds in.
        Assert.True(scroll.verticalNormalizedPosition > 0.95f);
        Host.Run(2.1f);
        Assert.Equal(0, scroll.horizontalNormalizedPosition);

        // The lips are hidden first so the check below proves SetSprite shows them again.
        GameObject.Find("lips").GetComponent<SpriteRenderer>().enabled = false;
        var gown = new Sprite { name = "gown" };
        GameObject.Find("dress").AddComponent<ChageSprite>().SetSprite(gown);
        Assert.Equal("gown", World.SpriteOf("dress"));
        Assert.Same(gown, GameManager.Instance.dresssprite);
        // Picking a dress stores it in GameManager, marks the girl sleepy, shows the happy lips
        // and hides the sad ones.
        Assert.True(GameManager.Instance.isSleepy && World.Shown("lips") && !World.Shown("lip_sad"));
    }

    /// <summary>
    /// The state callback runs after setTerracesprites is added and before terraceScript is, so the
    /// terrace starts from that state. The terrace has seven background sprites and six floor
    /// sprites.
    /// </summary>
    static terraceScript Terrace(Action<GameManager> state = null)
    {
        World.Sprites("girl", "Girl", "kitchen_dialog", "lips", "lips_sad", "bath_dialog", "lips_g", "lips_g_sad", "Bg", "floor", "dress");
        World.Sprite("dialogText", 3);
        World.Sprite("cross", 5);
        World.Sounds("HUngry (1)", "clean_myslf (1)", "Place_dirty (1)");
        var setup = World.Make("setup").AddComponent<setTerracesprites>();
        setup.background = new Sprite { name = "start bg" };
        setup.floor = new Sprite { name = "start floor" };
        state?.Invoke(GameManager.Instance);
        var terrace = World.Make("terrace").AddComponent<terraceScript>();
        terrace.background = World.Art("bg", 7);
        terrace.floor = World.Art("floor", 6);
        return terrace;
    }

    [Fact]
    public void TerraceStartsDirtyAndDecoratingItBringsTheCrossAndTheBathPrompt()
    {
        World.Reset();
        terraceScript terrace = Terrace();
        Host.Run(3.5f);
        Assert.True(World.Playing("Place_dirty (1)") && World.Shown("lips_g_sad") && !World.Shown("lips_g"));
        Assert.Equal("start bg start floor", World.SpriteOf("Bg", "floor"));
        // With default state the dirty voice plays, the sad lips show, the start sprites are set
        // and the dialog slides from x 3 to 0.
        Assert.Equal(0, World.At("dialogText").x, 3);

        // The counters start at -1, as the GameManager test shows, so seven clicks reach bg6 and
        // the eighth wraps to bg0. Seven floor clicks over six sprites likewise end at floor0.
        for (int i = 0; i < 7; i++) terrace.OnclickBgBtn();
        Assert.Equal("bg6", World.SpriteOf("Bg"));
        // The terrace flag is still false after only background clicks. It is set once the floor
        // has been changed too.
        Assert.False(GameManager.Instance.terrace);
        terrace.OnclickBgBtn();
        for (int i = 0; i < 7; i++) terrace.OnClickFloorBtn();
        Assert.Equal("bg0 floor0", World.SpriteOf("Bg", "floor"));
        Assert.True(GameManager.Instance.terrace);
        Host.Run(2);
        // The cross has slid from x 5 to x 2.57.
        Assert.Equal(2.57f, World.At("cross").x, 3);

        terrace.OnClickCrossBtn();
        Assert.Equal(1, DMAD.Instance.interstitials);
        // The cross shows one interstitial, plays the clean-up voice and switches to the happy
        // lips.
        Assert.True(World.Playing("clean_myslf (1)") && World.Shown("lips_g"));
    }

    /// <summary>
    /// A cleaned girl on an unfinished terrace asks for food, and an uncleaned girl on a finished
    /// terrace asks to be cleaned. In both cases stored counters of 2 and 1 restore bg2 and floor1,
    /// and the dirty voice stays silent.
    /// </summary>
    [Theory]
    [InlineData(true, false, "HUngry (1)")]
    [InlineData(false, true, "clean_myslf (1)")]
    public void TerraceOpeningFollowsTheState(bool cleaned, bool terraceDone, string voice)
    {
        World.Reset();
        Terrace(g => (g.isGirlCleaned, g.terrace, g.bgcounter, g.floorcounter) = (cleaned, terraceDone, 2, 1));
        Host.Frame();
        Assert.True(World.Playing(voice));
        Assert.False(World.Playing("Place_dirty (1)"));
        Assert.Equal("bg2 floor1", World.SpriteOf("Bg", "floor"));
    }

    /// <summary>
    /// With counters 6 and 5, the evening terrace restores bg6, floor5 and the stored dress. A
    /// sleepy girl plays feelingSleepy and slides the sleep box from 4 to 0. Otherwise the next
    /// button slides from 4 to 2.22.
    /// </summary>
    [Theory]
    [InlineData(true, "sleep_dialogbox", 0f)]
    [InlineData(false, "nextbtn", 2.22f)]
    public void EveningTerraceBringsBackTheChoicesAndFollowsSleepiness(bool sleepy, string slides, float x)
    {
        World.Reset();
        World.Sprites("Bg", "floor", "dress");
        World.Sprite("sleep_dialogbox", 4);
        World.Sprite("nextbtn", 4);
        World.Sounds("feelingSleepy");
        (GameManager.Instance.bgcounter, GameManager.Instance.floorcounter, GameManager.Instance.isSleepy) = (6, 5, sleepy);
        GameManager.Instance.dresssprite = new Sprite { name = "gown" };
        var terrace = World.Make("terrace").AddComponent<terrace2>();
        terrace.background = World.Art("bg", 7);
        terrace.floor = World.Art("floor", 6);
        Host.Run(2);
        Assert.Equal("bg6 floor5 gown", World.SpriteOf("Bg", "floor", "dress"));
        Assert.Equal(sleepy, World.Playing("feelingSleepy"));
        Assert.Equal(x, World.At(slides).x, 3);

        // From the last sprite, one click each wraps to bg0 and floor0.
        terrace.OnclickBgBtn();
        terrace.OnClickFloorBtn();
        Assert.Equal("bg0 floor0", World.SpriteOf("Bg", "floor"));
    }

    static readonly string[] BathroomParts = { "wall", "window", "floor", "rug", "tub", "basin" };

    /// <summary>
    /// Adds a Bathing script to each of room, basin and tub, with four sprites per part, and
    /// returns the one on tub. The room is parented under Bathing, and both girls start at x -6.
    /// </summary>
    static Bathing Bathroom(Action<GameManager> state = null)
    {
        World.Sprites("window", "wall", "floor", "rug", "dress", "hand (1)", "hand (2)");
        World.Sprite("girl", -6);
        World.Sprite("Girl", -6);
        World.Sprite("next", 5);
        World.Sprite("basin", -3).gameObject.AddComponent<BoxCollider>();
        World.Sprite("tub", 3).gameObject.AddComponent<BoxCollider>();
        World.Sounds("clickSound");
        World.Make("room", 0, 0, World.Make("Bathing"));
        state?.Invoke(GameManager.Instance);
        Bathing bathing = null;
        foreach (string holder in new[] { "room", "basin", "tub" })
        {
            bathing = GameObject.Find(holder).AddComponent<Bathing>();
            (bathing.wall, bathing.window, bathing.floor) = (World.Art("wall", 4), World.Art("window", 4), World.Art("floor", 4));
            (bathing.rug, bathing.tub, bathing.basin) = (World.Art("rug", 4), World.Art("tub", 4), World.Art("basin", 4));
        }
        return bathing;
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void BathroomBringsInTheGirlAndRestoresTheDecor(bool done)
    {
        World.Reset();
        // Not done brings the small girl to x 0, shows both hands and leaves next at x 5. Done
        // brings Girl in, hides the hands and slides next to 2.253. A tubcounter of 2 restores
        // tub2.
        Bathroom(g => (g.isGirlCleaned, g.isBathDone, g.isTeethDone, g.tubcounter) = (done, done, done, 2));
        Host.Run(2);
        Assert.Equal(0, World.At(done ? "Girl" : "girl").x, 3);
        Assert.Equal(!done, World.Shown("hand (1)"));
        Assert.Equal(!done, World.Shown("hand (2)"));
        Assert.Equal(done ? 2.253f : 5, World.At("next").x, 3);
        Assert.Equal("tub2", World.SpriteOf("tub"));
    }

    [Fact]
    public void BathroomButtonsWrapAndTheTubAndBasinOpenTheirScenes()
    {
        World.Reset();
        Bathing bathing = Bathroom();
        Host.Frame();
        // The counters start at 0, so round i shows sprite i % 4 of each part. The fourth round
        // wraps every part back to 0.
        for (int i = 1; i <= 4; i++)
        {
            bathing.OnclickWallBtn();
            bathing.OnclickWidowBtn();
            bathing.OnClickFloorBtn();
            bathing.OnclickRug();
            bathing.OnClickTub();
            bathing.OnClickBasin();
            Assert.All(BathroomParts, part => Assert.Equal(part + i % 4, World.SpriteOf(part)));
        }

        // With this builder the loaded bath scene still has a tub and basin, so the second click
        // finds its target after the first load.
        Host.SceneBuilder = _ => Bathroom();
        var click = GameObject.Find("clickSound").GetComponent<AudioSource>();
        World.Click("tub");
        Assert.True(click.isPlaying);
        Assert.Equal("4Bathing_bath", SceneManager.GetActiveScene().name);
        World.Click("basin");
        Assert.Equal("4Bathing_teeth", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void BedroomLampPutsTheGirlToSleepAndWakesHerAndHomeResetsTheGame()
    {
        World.Reset();
        World.Sprites("dress", "wall", "Bed", "bedUpper", "lamp", "girl", "girl_sleep", "girl_awake", "hand");
        World.Sprite("homebtn", 5);
        World.Sounds("lampOnSound", "bg6");
        // The girl's Animator and the lamp collider are the ones checked and clicked below.
        GameObject.Find("girl").AddComponent<Animator>();
        GameObject.Find("lamp").AddComponent<BoxCollider>();
        var sleep = World.Make("Status_Sleep").AddComponent<ParticleSystem>();
        var bedroom = World.Make("Bedroom");
        GameObject lightOn = World.Make("light on", 0, 0, bedroom), lightOff = World.Make("light off", 0, 0, bedroom);
        lightOff.SetActive(false);
        (GameManager.Instance.walcounter, GameManager.Instance.bedcounter) = (1, 2);
        BedRoom room = null;
        foreach (string holder in new[] { "wall", "lamp" })
        {
            room = GameObject.Find(holder).AddComponent<BedRoom>();
            (room.wall, room.bed, room.bedUpper, room.lamp) = (World.Art("wall", 3), World.Art("bed", 3), World.Art("upper", 3), World.Art("lamp", 3));
        }
        Host.Frame();
        Assert.Equal("wall1 bed2 upper2", World.SpriteOf("wall", "Bed", "bedUpper"));
        // Two wall clicks wrap 1 → 2 → 0. One bed click wraps 2 → 0 for both bed and upper. Three
        // lamp clicks go round the three lamp sprites back to lamp0.
        room.OnclickWallBtn();
        room.OnclickWallBtn();
        room.OnclickbadBtn();
        for (int i = 0; i < 3; i++) room.OnclickLampBtn();
        Assert.Equal("wall0 bed0 upper0 lamp0", World.SpriteOf("wall", "Bed", "bedUpper", "lamp"));

        // The first lamp click swaps the lights, starts the sleep particles and sound, shows the
        // sleeping sprite, stops the animator and hides the hand.
        World.Click("lamp");
        Assert.True(lightOff.activeSelf && !lightOn.activeSelf && sleep.isPlaying && World.Playing("lampOnSound"));
        Assert.Equal("girl_sleep", World.SpriteOf("girl"));
        Assert.False(GameObject.Find("girl").GetComponent<Animator>().enabled || World.Shown("hand"));
        Host.Run(2);
        // The home button has slid from x 5 to x 2.22. The second click reverses the lights and
        // wakes the girl.
        Assert.Equal(2.22f, World.At("homebtn").x, 3);
        World.Click("lamp");
        Assert.True(lightOn.activeSelf && !lightOff.activeSelf && GameObject.Find("girl").GetComponent<Animator>().enabled);
        Assert.Equal("girl_awake", World.SpriteOf("girl"));

        room.OnclickRateUs();
        Assert.Single(Host.OpenedUrls);
        GameManager.Instance.isTeethDone = true;
        // Home must clear game flags such as isTeethDone, remove the bg6 music object and show one
        // interstitial.
        room.OnclickHomeBtn();
        Host.Frame();
        Assert.False(GameManager.Instance.isTeethDone);
        Assert.Null(GameObject.Find("bg6"));
        Assert.Equal(1, DMAD.Instance.interstitials);
    }

    /// <summary>
    /// Six child buttons start with disabled colliders under a clickable PauseBtn, and each carries
    /// Pause_Menu_Get_Name. Right selects the side the menu opens toward.
    /// </summary>
    static void PauseMenu(bool right)
    {
        World.Sprites("dress");
        World.Sounds("s_btn", "bg6");
        var pause = World.Make("PauseBtn");
        pause.AddComponent<BoxCollider>();
        pause.AddComponent<Pause_Menu_Get_Name>();
        foreach (string button in new[] { "close", "home", "restart", "back", "rate", "fb" })
        {
            var b = World.Make(button, 0, 0, pause);
            b.AddComponent<BoxCollider>().enabled = false;
            b.AddComponent<Pause_Menu_Get_Name>();
        }
        World.Make("menu").AddComponent<Pause_Menu_New>().Right = right;
    }

    /// <summary>
    /// Opens the menu, waits out the fan-out and then clicks the button, waiting again for its
    /// effect.
    /// </summary>
    static void Open(string button)
    {
        World.Click("PauseBtn");
        Host.Run(0.6f);
        World.Click(button);
        Host.Run(0.6f);
    }

    [Fact]
    public void PauseMenuFansOutClosesAndRunsItsButtons()
    {
        // The builder recreates the pause menu in each loaded scene, so after a restart or back
        // there is a new PauseBtn in Room.
        World.Reset("1MainScene");
        Host.SceneBuilder = _ => PauseMenu(false);
        SceneManager.LoadScene("Room");
        Host.Frame();
        World.Click("PauseBtn");
        Host.Run(0.6f);
        Assert.True(World.Playing("s_btn"));
        // Fanned out, home sits at x 1, fb at x 1.9072 and close at y -3.81, with the colliders
        // enabled. Closing returns them to 0 and disables them.
        Assert.Equal(1, World.At("home").x, 3);
        Assert.Equal(1.9072f, World.At("fb").x, 3);
        Assert.Equal(-3.81f, World.At("close").y, 3);
        Assert.True(GameObject.Find("rate").GetComponent<BoxCollider>().enabled);
        World.Click("close");
        Host.Run(0.6f);
        Assert.Equal(0, World.At("close").y, 3);
        Assert.Equal(0, World.At("home").x, 3);
        Assert.False(GameObject.Find("rate").GetComponent<BoxCollider>().enabled);

        foreach (string reload in new[] { "restart", "back" })
        {
            GameObject before = GameObject.Find("PauseBtn");
            Open(reload);
            Assert.NotSame(before, GameObject.Find("PauseBtn"));
            Assert.Equal("Room", SceneManager.GetActiveScene().name);
        }
        Open("rate");
        World.Click("fb");
        // The rate and fb clicks open two URLs in total.
        Assert.Equal(2, Host.OpenedUrls.Count);

        var music = GameObject.Find("bg6").GetComponent<AudioSource>();
        music.Play();
        GameManager.Instance.isBathDone = true;
        // Home clears isBathDone at once, loads 1MainScene after 0.6 seconds and stops the music.
        World.Click("home");
        Assert.False(GameManager.Instance.isBathDone);
        Host.Run(0.6f);
        Assert.Equal("1MainScene", SceneManager.GetActiveScene().name);
        Assert.False(music.isPlaying);
    }

    [Fact]
    public void PauseMenuOnTheRightFansOutMirrored()
    {
        World.Reset();
        PauseMenu(true);
        World.Click("PauseBtn");
        Host.Run(0.6f);
        // On the right side the fan is mirrored, with home at x -1 and fb at x -1.9072.
        Assert.Equal(-1, World.At("home").x, 3);
        Assert.Equal(-1.9072f, World.At("fb").x, 3);
    }

    [Fact]
    public void GameManagerKeepsOneStateAndItsHomeResetsWhatTheBedroomsDoes()
    {
        World.Reset();
        World.Sprites("dress");
        GameManager state = GameManager.Instance;
        SceneManager.LoadScene("Next");
        Host.Frame();
        // The same GameManager instance survives a scene load.
        Assert.Same(state, GameManager.Instance);

        // Every public int field is set to 7 and every public bool to true before each home
        // action. Both home handlers must then leave identical values, each 0, -1 or false, with
        // bgcounter at -1.
        var fields = typeof(GameManager).GetFields().Where(f => f.FieldType == typeof(int) || f.FieldType == typeof(bool)).ToArray();
        Func<Action, object[]> reset = home =>
        {
            foreach (var f in fields) f.SetValue(state, f.FieldType == typeof(int) ? (object)7 : true);
            home();
            return fields.Select(f => f.GetValue(state)).ToArray();
        };
        object[] byManager = reset(state.OnclickHomeBtn);
        Assert.Equal(byManager, reset(World.Make("room").AddComponent<BedRoom>().OnclickHomeBtn));
        Assert.All(byManager, v => Assert.Contains(v, new object[] { 0, -1, false }));
        Assert.Equal(-1, state.bgcounter);
    }
}
