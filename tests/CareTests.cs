/*
 * Integration tests for the tooth-brushing, bathing and kitchen scenes. Each test calls
 * World.Reset and lays out the named sprites, sounds and objects that the game scripts look for.
 * It then attaches the script under test and drives it with Host frames, timed runs and pointer
 * press, move and release. Outcomes are read from GameManager.Instance flags, sprite visibility,
 * playing sounds, positions and the active scene. The static drops array is shared between the
 * Bathroom builder and the bath test that inspects it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class CareTests
{
    /// <summary>
    /// Adds Drag to a named sprite at (x, y) under an optional parent and then switches its
    /// BoxCollider. Passing on as false leaves the object out of reach until the game enables the
    /// collider itself, as the washer's does after brushing.
    /// </summary>
    static GameObject Dragged(string name, float x, float y, bool on = true, GameObject parent = null)
    {
        GameObject go = World.Sprite(name, x, y, parent).gameObject;
        go.AddComponent<Drag>().GetComponent<BoxCollider>().enabled = on;
        return go;
    }

    /// <summary>
    /// Follows the whole brushing sequence. The brush is dragged to the teeth, loses its Drag after
    /// about seven seconds and returns home on release. Then the washer is sprayed until the shine
    /// plays, and the praise and the cross lead on to 4Bathing.
    /// </summary>
    [Fact]
    public void BrushingPutsThePasteOnTheWasherRinsesItAndTheTeethAreDone()
    {
        World.Reset();
        World.Sprites("dress", "brush2", "teeth-dirty");
        // The paste layer starts fully transparent, with alpha 0.
        World.Sprite("tooth-paste-layer").color = new Color(1, 1, 1, 0);
        // The cross starts at x 5 and is later expected to have slid to 2.57.
        World.Sprite("crossTeeth", 5);
        World.Sounds("brush sound", "spraysound", "well_done");
        World.Make("teeth-clean").AddComponent<BoxCollider>();
        var shine = World.Make("toothShine").AddComponent<ParticleSystem>();
        World.Make("toothShine (1)").AddComponent<ParticleSystem>();
        // The brush sits at local (0.06, 0.63) under tools at (3, -3). That gives a world point of
        // (3.06, -2.37), which is where the press below lands and where the brush must return
        // after release.
        GameObject brush = Dragged("brush", 0.06f, 0.63f, false, World.Make("tools", 3, -3));
        brush.AddComponent<toothPast>();
        GameObject washer = Dragged("washer", -3, -3, false);
        var spray = World.Make("washerParticle", 0, 0, washer);
        spray.AddComponent<ParticleSystem>();
        // The spray's collider starts disabled, like the washer's own collider.
        spray.AddComponent<BoxCollider>().enabled = false;
        spray.AddComponent<toothPast>();
        // After half a second the brush's x scale must have grown above 1.
        Host.Run(0.5f);
        Assert.True(brush.transform.localScale.x > 1);

        // Pressing on the brush and moving it to the origin, where the teeth are, starts brushing.
        // One frame later the brush2 sprite and the brush sound are expected.
        Host.Press(3.06f, -2.37f);
        Host.Move(0, 0);
        Host.Frame();
        Assert.True(World.Shown("brush2") && !World.Shown("brush") && World.Playing("brush sound"));
        // Runs of 6.9 s and then 0.2 s bracket the moment the Drag component is removed. Brushing
        // must therefore end between 6.9 and 7.1 seconds after it starts.
        Host.Run(6.9f);
        Assert.NotNull(brush.GetComponent<Drag>());
        Host.Run(0.2f);
        Assert.Null(brush.GetComponent<Drag>());
        Host.Release();
        // Two seconds after release the brush is back at x 3.06 and its sound has stopped. The
        // washer is now draggable.
        Host.Run(2);
        Assert.Equal(3.06f, brush.transform.position.x, 3);
        Assert.False(World.Playing("brush sound"));
        Assert.True(washer.GetComponent<BoxCollider>().enabled);

        Host.Press(-3, -3);
        Host.Move(0, 0);
        Assert.True(spray.GetComponent<ParticleSystem>().isPlaying && World.Playing("spraysound"));
        // Frames are stepped only until the shine starts, for at most 300 frames, so the check
        // does not depend on an exact spray duration.
        for (int frame = 0; frame < 300 && !shine.isPlaying; frame++) Host.Frame();
        // The well_done clip must not yet play while the washer is still held. It is expected only
        // after the release below.
        Assert.True(shine.isPlaying && !World.Shown("teeth-dirty") && !World.Playing("well_done"));
        Host.Release();
        Host.Run(0.5f);
        Assert.True(World.Playing("well_done") && GameManager.Instance.isTeethDone);
        // Stopping the clip by hand lets the check after two more seconds prove that the scene
        // does not start it again.
        GameObject.Find("well_done").GetComponent<AudioSource>().Stop();
        Host.Run(2);
        // The cross has slid in from x 5 to x 2.57.
        Assert.Equal(2.57f, World.At("crossTeeth").x, 3);
        Assert.False(World.Playing("well_done"));
        // The cross handler lives on the brush's toothPast. The frame after the call lets the
        // scene change to 4Bathing take effect.
        brush.GetComponent<toothPast>().OnClickCross();
        Host.Frame();
        Assert.Equal("4Bathing", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Refilled by each Bathroom call and read afterwards by the bath test.
    /// </summary>
    static GameObject[] drops = new GameObject[14];

    /// <summary>
    /// Builds the bath scene. The shower is draggable from (0, 8), and its WaterShower child hangs
    /// 1.5 below it with a collider 8 wide. Soap and towel start undraggable. A disabled
    /// Mask_Script on the soap face is set to spawn dot clones under dots between (-0.5, 2) and
    /// (0.6, -3.865).
    /// </summary>
    static void Bathroom()
    {
        World.Sprites("dress");
        World.Sounds("Shower sound", "soap rub", "fantastic you did it");
        World.Sprite("crossBath", 5);
        for (int i = 0; i < 14; i++)
        {
            // Fourteen drops lie along y 2.5, half a unit apart, from x -3.25 (i = 0) to 3.25 (i =
            // 13). Each is invisible and has a small collider the water can hit.
            drops[i] = World.Sprite("drop", i * 0.5f - 3.25f, 2.5f).gameObject;
            drops[i].tag = "drop";
            drops[i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            drops[i].AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 1);
        }
        GameObject shower = Dragged("shower", 0, 8);
        var water = World.Make("WaterShower", 0, -1.5f, shower);
        water.AddComponent<ParticleSystem>();
        water.AddComponent<BoxCollider>().size = new Vector3(8, 1, 1);
        water.AddComponent<bathingBath>();
        // The soap's collider is a flat 2 by 0.3 strip.
        GameObject soap = Dragged("soap", 4, -3, false);
        soap.GetComponent<BoxCollider>().size = new Vector3(2, 0.3f, 1);
        soap.AddComponent<bathingBath>();
        GameObject towel = Dragged("towel", 5, 0, false);
        towel.GetComponent<BoxCollider>().size = new Vector3(8, 1, 1);
        towel.AddComponent<bathingBath>();

        // The dot prefab is tagged so the test can count every clone with FindGameObjectsWithTag.
        GameObject dot = Host.Prefab("dot");
        dot.tag = "dot";
        dot.AddComponent<BoxCollider>().size = new Vector3(0.1f, 0.1f, 1);
        var face = World.Sprite("soap-on-face");
        face.enabled = false;
        face.gameObject.AddComponent<BoxCollider>().enabled = false;
        var mask = face.gameObject.AddComponent<Mask_Script>();
        (mask.Parent, mask.objToInstintiate) = (World.Make("dots"), dot);
        (mask.start_point, mask.end_point) = (World.Make("start", -0.5f, 2), World.Make("end", 0.6f, -3.865f));
        // The mask and the face collider stay off until the game shows the soap on the face.
        mask.enabled = false;
    }

    /// <summary>
    /// Runs the full bath. The shower wets every drop and the soap face fills with dots. Rubbing
    /// the soap clears the dots, rinsing sets the done flags once, and towelling makes the drops
    /// transparent before the cross loads 4Bathing with one interstitial.
    /// </summary>
    [Fact]
    public void BathFillsTheDropsSoapsRinsesAndDriesTheGirl()
    {
        World.Reset();
        Bathroom();
        Host.Run(2);
        // The press at (0, 4.44) expects the shower to have come down from y 8 during the first
        // two seconds.
        Host.Press(0, 4.44f);
        Host.Move(0, 4);
        Host.Run(1);
        // A second of water must have switched off the collider of every drop.
        Assert.All(drops, d => Assert.False(d.GetComponent<BoxCollider>().enabled));
        Host.Release();
        Host.Run(2.5f);
        Assert.True(World.Shown("soap-on-face"));
        // With the soap face shown, the mask must have spawned exactly 245 dots.
        Assert.Equal(245, GameObject.FindGameObjectsWithTag("dot").Length);

        Host.Press(4, -3);
        // The soap is swept straight down from y 2.5 to about -4.5 in 0.1 steps at x 0, which must
        // clear every dot.
        for (float y = 2.5f; y > -4.5f; y -= 0.1f) Host.Move(0, y);
        Host.Release();
        Assert.Empty(GameObject.FindGameObjectsWithTag("dot"));
        Host.Run(3);
        // Afterwards the soap has returned to x 4 and the shower rests at x -0.33, where the next
        // press picks it up.
        Assert.Equal(4, World.At("soap").x, 3);
        Assert.Equal(-0.33f, World.At("shower").x, 3);

        Host.Press(-0.33f, 4.44f);
        // Moving the shower to x 8 and holding it for 3.4 s is the rinse. It sets the bath and
        // cleaned flags, plays the praise and turns the drop colliders back on.
        Host.Move(8, 4.44f);
        Host.Run(3.4f);
        Assert.True(GameManager.Instance.isBathDone && GameManager.Instance.isGirlCleaned && World.Playing("fantastic you did it"));
        Assert.All(drops, d => Assert.True(d.GetComponent<BoxCollider>().enabled));
        GameObject.Find("fantastic you did it").GetComponent<AudioSource>().Stop();
        // The praise is stopped and one drop collider is switched off, then half a second runs.
        // Both must stay that way, which shows the rinse result fires once rather than every
        // frame.
        drops[0].GetComponent<BoxCollider>().enabled = false;
        Host.Run(0.5f);
        Assert.False(World.Playing("fantastic you did it") || drops[0].GetComponent<BoxCollider>().enabled);
        drops[0].GetComponent<BoxCollider>().enabled = true;
        Host.Release();
        Host.Run(2);

        Host.Press(5, 0);
        // The towel is dragged from (5, 0) over the drop row at y 2.5 and held for two seconds.
        // Every drop must end with alpha at or below 0.
        Host.Move(0, 2.5f);
        Host.Run(2);
        Host.Release();
        Host.Run(2);
        Assert.All(drops, d => Assert.True(d.GetComponent<SpriteRenderer>().color.a <= 0));
        // The bath cross has slid from x 5 to x 2.72.
        Assert.Equal(2.72f, World.At("crossBath").x, 3);
        GameObject.Find("soap").GetComponent<bathingBath>().OnClickCross();
        Host.Frame();
        Assert.Equal("4Bathing", SceneManager.GetActiveScene().name);
        Assert.Equal(1, DMAD.Instance.interstitials);
    }

    /// <summary>
    /// Builds the kitchen. Four draggable snacks, snack0 to snack3, sit at x -3, -1, 1 and 3 under
    /// a plate at y -4, and a mouth at (0, 2) carries the foodCollision script with a "closed"
    /// sprite. Stored counters of wall 1 and window 2 must be restored at start. Each World.Art
    /// call gives three sprites, which the asserts name as the part plus an index.
    /// </summary>
    static kitchen Kitchen()
    {
        World.Sprites("wall", "table", "shielf", "window", "dress", "mouth");
        World.Sprite("hand").enabled = false;
        World.Sprite("next", 5);
        World.Sounds("eatSound", "delicious");
        World.Make("foodScroll").AddComponent<ScrollRect>();
        World.Make("changeBtn").AddComponent<Button>();
        World.Make("Canvas");
        GameObject plate = World.Make("food", 0, -4);
        for (int i = 0; i < 4; i++) Dragged("snack" + i, 2 * i - 3, 0, true, plate).tag = "food";
        GameObject mouth = GameObject.Find("mouth");
        mouth.transform.position = new Vector3(0, 2, 0);
        mouth.AddComponent<Animator>();
        mouth.AddComponent<BoxCollider>();
        mouth.AddComponent<foodCollision>().mouthclose = new Sprite { name = "closed" };
        (GameManager.Instance.wallcount, GameManager.Instance.windowcount) = (1, 2);
        var k = World.Make("kitchen").AddComponent<kitchen>();
        (k.wall, k.window, k.table, k.shielf) = (World.Art("wall", 3), World.Art("window", 3), World.Art("table", 3), World.Art("shielf", 3));
        return k;
    }

    [Fact]
    public void KitchenRestoresDecorAndFeedsFourFoodsBeforeTheNextButton()
    {
        World.Reset();
        kitchen k = Kitchen();
        // The hand hint appears between 1.9 and 2.1 seconds.
        Host.Run(1.9f);
        Assert.Equal("wall1 window2", World.SpriteOf("wall", "window"));
        Assert.False(World.Shown("hand"));
        Host.Run(0.2f);
        Assert.True(World.Shown("hand"));
        Assert.Equal(0.2f, GameObject.Find("foodScroll").GetComponent<ScrollRect>().verticalNormalizedPosition, 1);
        // Two rounds of clicks wrap each counter over three sprites. Wall goes 1 → 2 → 0 and
        // window goes 2 → 0 → 1. Table starts unset at 0 and reaches 2.
        for (int i = 0; i < 2; i++)
        {
            k.OnClickWallBtn();
            k.OnclickWindowBtn();
            k.OnClickTableBtn();
            k.OnClickShelfBtn();
        }
        Assert.Equal("wall0 window1 table2", World.SpriteOf("wall", "window", "table"));

        // A snack dropped short of the mouth, at (-3, 0), falls back to y -4 and keeps the plate
        // as its parent.
        Host.Press(-3, -4);
        Host.Move(-3, 0);
        Host.Release();
        Assert.Equal(-4, World.At("snack0").y, 3);
        Assert.Same(GameObject.Find("food").transform, GameObject.Find("snack0").transform.parent);

        for (int i = 0; i < 4; i++)
        {
            // Before snack i is eaten, the food count is i and the next button is still at x 5.
            Assert.Equal(i, GameManager.Instance.foodtaken);
            Assert.Equal(5, World.At("next").x, 3);
            // Snack i sits at x 2i - 3. For example i = 2 gives x 1, and it is dragged to the
            // mouth at (0, 2).
            Host.Press(2 * i - 3, -4);
            Host.Move(0, 2);
            Host.Frame();
            Host.Release();
            Assert.True(GameObject.Find("mouth").GetComponent<Animator>().enabled && World.Playing("eatSound"));
            // While eating, the change button is disabled and the hand is hidden.
            Assert.False(GameObject.Find("changeBtn").GetComponent<Button>().enabled || World.Shown("hand"));
            if (i < 3)
            {
                // Grabbing the next snack, at x 2i - 1, during the eating animation must fail, so
                // that snack stays where it was.
                Host.Press(2 * i - 1, -4);
                Host.Move(0, 2);
                Host.Release();
                Assert.Equal(2 * i - 1, World.At("snack" + (i + 1)).x, 3);
            }
            // Two seconds later the eaten snack is destroyed, the mouth shows the closed sprite,
            // "delicious" plays and the change button works again.
            Host.Run(2);
            Assert.Null(GameObject.Find("snack" + i));
            Assert.Equal("closed", World.SpriteOf("mouth"));
            Assert.True(World.Playing("delicious") && GameObject.Find("changeBtn").GetComponent<Button>().enabled);
        }
        Assert.Equal(4, GameManager.Instance.foodtaken);
        Host.Run(1);
        // Within a second of the fourth snack, the next button slides from x 5 to x 2.21.
        Assert.Equal(2.21f, World.At("next").x, 3);
    }
}
