/*
 * Tests for the small effect scripts: blinking, rotation, random particle turns, the mask dot
 * grid, inverted meshes, explosion forces, extinguishing and fire lights, and account links. Each
 * test builds a bare object with the component, steps frames and checks the visible result.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Effects;
using Xunit;

public class EffectsTests
{
    [Fact]
    public void EyesBlinkOnTheirCycleAgainAndAgain()
    {
        World.Reset();
        var lids = World.Sprite("closed");
        World.Make("face").AddComponent<closeEyes>().closeeyes = lids.gameObject;
        // Each pair is a checkpoint and whether the closed lids should show there. Frames run
        // until Time.time reaches it, and the last pairs show the cycle repeating.
        foreach (var (time, shut) in new[] { (0.5f, false), (1.1f, true), (2f, false), (3.3f, true), (5.9f, false), (6.5f, true), (7.5f, false), (8.7f, true) })
        {
            while (Time.time < time) Host.Frame();
            Assert.Equal(shut, lids.enabled);
        }
    }

    [Fact]
    public void RotationTurnsEveryFrameUntilClickedOffOrDisabled()
    {
        World.Reset();
        var wheel = World.Make("wheel").AddComponent<rotation>();
        (wheel.xRotation, wheel.zRotation) = (1, 2);
        // With 2 degrees of z per frame, a z angle of 116 to 122 after one second means roughly 60
        // frames ran. The x angle must be exactly half of z, since it turns at 1 per frame.
        Host.Run(1);
        Vector3 turned = wheel.transform.localEulerAngles;
        Assert.InRange(turned.z, 116, 122);
        Assert.Equal(turned.z / 2, turned.x);
        wheel.clickOff();
        // After clickOff the angles must not change at all over half a second.
        Host.Run(0.5f);
        Assert.Equal(turned, wheel.transform.localEulerAngles);
        wheel.clickOn();
        Host.Run(0.5f);
        // After clickOn, half a second adds 58 to 62 degrees of z.
        Assert.InRange(wheel.transform.localEulerAngles.z - turned.z, 58, 62);
        wheel.enabled = false;
        turned = wheel.transform.localEulerAngles;
        Host.Run(0.5f);
        Assert.Equal(turned, wheel.transform.localEulerAngles);
    }

    [Fact]
    public void EachEnableAddsARandomTurnOnTheChosenAxesOnly()
    {
        World.Reset();
        // The lambda sets x and z before the component runs, so the first enable already turns
        // those axes. A re-enable must give new x and z values while y stays 0.
        var spark = World.Script<randomParticleRotation>(World.Make("spark"), p => (p.x, p.z) = (true, true));
        Vector3 first = spark.transform.localEulerAngles;
        spark.gameObject.SetActive(false);
        spark.gameObject.SetActive(true);
        Vector3 second = spark.transform.localEulerAngles;
        Assert.True(first.x > 0 && first.z > 0 && second.x != first.x && second.z != first.z);
        Assert.Equal(0, second.y);
    }

    [Fact]
    public void MaskFillsTheAreaBetweenItsPointsUnderItsParent()
    {
        World.Reset();
        var mask = World.Make("mask").AddComponent<Mask_Script>();
        (mask.Parent, mask.objToInstintiate) = (World.Make("dots"), Host.Prefab("dot"));
        (mask.start_point, mask.end_point) = (World.Make("a", 0, 1), World.Make("b", 0.6f, 0.6f));
        Host.Frame();
        Transform dots = mask.Parent.transform;
        // Start (0, 1) and end (0.6, 0.6) must give twelve dots after one frame. They are checked
        // by the positions of the 4th and 12th children and by Unity's "(Clone)" naming.
        Assert.Equal(12, dots.childCount);
        Assert.Equal(0.51f, dots.GetChild(3).position.x, 3);
        Assert.Equal(0.66f, dots.GetChild(11).position.y, 3);
        Assert.Equal("dot(Clone)", dots.GetChild(0).name);
    }

    [Fact]
    public void ReverseNormalsTurnsItsOwnMeshInsideOut()
    {
        World.Reset();
        // The shared mesh has an up normal, a (1, 1, 1) normal and a zero normal, and two
        // submeshes.
        var shared = new Mesh { normals = new[] { Vector3.up, Vector3.one, Vector3.zero }, subMeshCount = 2 };
        shared.SetTriangles(new[] { 0, 1, 2 }, 0);
        shared.SetTriangles(new[] { 0, 2, 1, 1, 2, 0 }, 1);
        var sky = World.Make("sky");
        sky.AddComponent<MeshFilter>().sharedMesh = shared;
        sky.AddComponent<MeshCollider>();
        sky.AddComponent<ReverseNormals>();
        Host.Frame();
        // After one frame the MeshFilter's own mesh has negated normals and the first two indices
        // of each triangle swapped. So 0,1,2 becomes 1,0,2 and 0,2,1,1,2,0 becomes 2,0,1,2,1,0.
        Mesh mesh = sky.GetComponent<MeshFilter>().mesh;
        Assert.Equal(-1, mesh.normals[0].y);
        Assert.Equal(-1, mesh.normals[1].x);
        Assert.Equal(new[] { 1, 0, 2 }, mesh.GetTriangles(0));
        Assert.Equal(new[] { 2, 0, 1, 2, 1, 0 }, mesh.GetTriangles(1));
        // The collider must use that new mesh while the shared mesh stays untouched.
        Assert.Same(mesh, sky.GetComponent<MeshCollider>().sharedMesh);
        Assert.Equal(1, shared.normals[0].y);
        Assert.Equal(new[] { 0, 1, 2 }, shared.GetTriangles(0));
    }

    [Fact]
    public void ExplosionPushesEachBodyInItsRadiusOnceAfterAFrame()
    {
        World.Reset();
        var blast = World.Make("blast");
        // The multiplier of 0.5 is set before ExplosionPhysicsForce is added.
        blast.AddComponent<ParticleSystemMultiplier>().multiplier = 0.5f;
        var crate = World.Make("crate", 3, 0).AddComponent<Rigidbody>();
        crate.gameObject.AddComponent<BoxCollider>();
        // The lid adds a second collider to the crate's body, which must not push it twice.
        World.Make("lid", 0, 0.2f, crate.gameObject).AddComponent<BoxCollider>();
        var rock = World.Make("rock", 8, 0).AddComponent<Rigidbody>();
        rock.gameObject.AddComponent<BoxCollider>();
        blast.AddComponent<ExplosionPhysicsForce>();
        Host.Frame();
        // On the first frame nothing has been pushed yet.
        Assert.Equal(0, crate.velocity.magnitude);
        Host.Run(1);
        // The crate at distance 3 must move at 2 × (1 − 3/5) = 0.8, away from the blast and
        // upward. The rock at distance 8 stays still.
        Assert.Equal(2 * (1 - 3 / 5f), crate.velocity.magnitude, 4);
        Assert.True(crate.velocity.x > 0 && crate.velocity.y > 0);
        Assert.Equal(0, rock.velocity.magnitude);
    }

    [Fact]
    public void ExtinguishStopsTheEmissionOfEverySystemUnderIt()
    {
        World.Reset();
        var fire = World.Make("fire");
        var systems = new[] { fire.AddComponent<ParticleSystem>(), World.Make("smoke", 0, 0, fire).AddComponent<ParticleSystem>() };
        var other = World.Make("other").AddComponent<ParticleSystem>();
        fire.AddComponent<ExtinguishableParticleSystem>();
        Host.Frame();
        // Extinguish on the fire must stop emission on its own system and on the smoke child, but
        // not on the unrelated system.
        fire.GetComponent<ExtinguishableParticleSystem>().Extinguish();
        Assert.All(systems, s => Assert.False(s.emission.enabled));
        Assert.True(other.emission.enabled);
    }

    [Fact]
    public void FireLightFlickersAndWandersAboveItsParentUntilPutOut()
    {
        World.Reset();
        // The flame sits at the local origin of a torch at (5, 5).
        var flame = World.Make("flame", 0, 0, World.Make("torch", 5, 5)).AddComponent<FireLight>();
        var light = flame.GetComponent<Light>();
        var seen = new HashSet<float>();
        for (int i = 0; i < 60; i++)
        {
            Host.Frame();
            Vector3 p = flame.transform.position;
            // Each frame the flame must stay within half a unit of the torch in x and 0.5 to 1.5
            // above it, with intensity from 0 to 2.
            Assert.InRange(p.y, 5.5f, 6.5f);
            Assert.InRange(p.x, 4.5f, 5.5f);
            Assert.InRange(light.intensity, 0, 2);
            seen.Add(light.intensity);
        }
        // More than 30 different intensities over 60 frames shows it flickers rather than holding
        // a value.
        Assert.True(seen.Count > 30);
        flame.Extinguish();
        (Vector3 at, float intensity) = (flame.transform.localPosition, light.intensity);
        Host.Run(0.5f);
        // After Extinguish the light is off and both position and intensity stay frozen.
        Assert.False(light.enabled);
        Assert.Equal((at, intensity), (flame.transform.localPosition, light.intensity));
    }

    [Fact]
    public void LinksAreSetAtStartForAnAccountThatHasThem()
    {
        World.Reset();
        var studio = World.Make("studio").AddComponent<Links_Fun>();
        studio.currentAccount = Links_Fun.SelectAccount.RenreVik;
        var other = World.Make("other").AddComponent<Links_Fun>();
        other.currentAccount = Links_Fun.SelectAccount.SyraVio;
        // The links are still null before the first frame, so they are filled in at Start.
        Assert.Null(studio.more);
        Host.Frame();
        Assert.EndsWith("0000000000000000003", studio.more);
        Assert.Contains("studio-three", studio.privacy);
        Assert.Contains("StudioThree", studio.facebook);
        // An account without links leaves all three null.
        Assert.Null(other.more ?? other.privacy ?? other.facebook);
    }
}
