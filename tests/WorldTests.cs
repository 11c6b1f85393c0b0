/*
 * Checks self-running scene behaviours: traffic that halts for characters, a rotating prop, a
 * sound object that disables itself, the follow camera, and objects that appear, disappear or are
 * destroyed after set delays. Each test loads a scene, lets simulated time pass and samples
 * transforms, components or object activity. Contacts are imitated with Contact, so the car and
 * bus trigger handlers receive the other object's collider.
 */
using BansheeGz.BGSpline.Components;
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

public class WorldTests : Play
{
    [Fact]
    public void TrafficStopsForPlayersAndEnemies()
    {
        Mission("1");
        var hero = GameObject.FindGameObjectWithTag("Player");
        var enemy = Host.Find("enemy1");
        var car = Host.Find("carPath").GetComponent<BGCcCursorChangeLinear>();
        var tyre = Host.Find("tyre1").transform;
        // True only when both the car's distance along its path and its tyre's pitch changed over
        // one frame, so it catches a car that stops moving as well as tyres that stop turning.
        bool Moves()
        {
            var (distance, angle) = (car.Distance, tyre.eulerAngles.x);
            Host.Frames(1);
            return car.Distance != distance && tyre.eulerAngles.x != angle;
        }
        Assert.True(Moves());
        foreach (var other in new[] { hero, enemy })
        {
            // A hero or an enemy entering the car's trigger stops it; leaving restores a speed of
            // 5. The fire does not stop it.
            Contact("car", "OnTriggerEnter", other);
            Assert.False(Moves());
            Contact("car", "OnTriggerExit", other);
            Assert.Equal(5, car.Speed);
            Assert.True(Moves());
        }
        Contact("car", "OnTriggerEnter", Host.Find("fire"));
        Assert.True(Moves());

        var bus = Host.Find("busPath").GetComponent<BGCcCursorChangeLinear>();
        var animator = Host.Find("bus").GetComponent<Animator>();
        // The bus ignores enemies. Only the hero sets its path speed to 0 and disables its
        // animator, and leaving restores speed 1 and the animator.
        Contact("bus", "OnTriggerEnter", enemy);
        Assert.Equal((1f, true), (bus.Speed, animator.enabled));
        Contact("bus", "OnTriggerEnter", hero);
        Assert.Equal((0f, false), (bus.Speed, animator.enabled));
        Contact("bus", "OnTriggerExit", hero);
        Assert.Equal((1f, true), (bus.Speed, animator.enabled));
    }

    [Fact]
    public void PropTurnsAndButtonSoundSwitchesItselfOffOnce()
    {
        Host.Load("Character Selection");
        Host.Frames(1);
        var prop = Host.Find("prop").transform;
        Host.Frames(1);
        // After two frames in the scene the prop's yaw is 20 degrees.
        Assert.Equal(20, prop.eulerAngles.y);
        Host.Load("Main Menu");
        var sound = Host.Find("buttonSound");
        sound.SetActive(true);
        // The button sound switches itself off between 0.65 and 0.75 seconds, but only once:
        // activated again, it stays on.
        Host.Seconds(0.65f);
        Assert.True(sound.activeSelf);
        Host.Seconds(0.1f);
        Assert.False(sound.activeSelf);
        sound.SetActive(true);
        Host.Seconds(2);
        Assert.True(sound.activeSelf);
    }

    [Fact]
    public void CameraFollowsBehindTheHeroAndLooksAtIt()
    {
        Mission("1");
        var camera = Host.Find("camera").transform;
        var hero = Host.Find("spider").transform;
        // The hero at (10, 0, 20) faces +x. The camera settles 10 units behind it and 5 up, at (0,
        // 5, 20), with yaw 90 and pitch atan(5 / 10), about 26.57 degrees. After one frame it is
        // already 10 units away horizontally but still low, so the height eases in.
        hero.position = new Vector3(10, 0, 20);
        hero.eulerAngles = new Vector3(0, 90, 0);
        Host.Frames(1);
        var d = hero.position - camera.position;
        Assert.Equal(10, System.Math.Sqrt(d.x * d.x + d.z * d.z), 3);
        Assert.InRange(camera.position.y, 0.1f, 1f);
        Host.Seconds(10);
        Assert.Equal(0, camera.position.x, 2);
        Assert.Equal(5, camera.position.y, 2);
        Assert.Equal(20, camera.position.z, 2);
        Assert.Equal(90, camera.eulerAngles.y, 1);
        Assert.Equal(26.57, camera.eulerAngles.x, 1);
    }

    [Fact]
    public void TimedObjectsActOnTheirDelays()
    {
        Host.Load("Tutorial");
        Host.Frames(1);
        var hint = Host.Find("hint");
        var intro = Host.Find("intro");
        // In the tutorial the hint appears at 2 seconds, the intro disappears at about 4, and the
        // smoke is destroyed at about 6. At 120 seconds a different hint object is found and smoke
        // exists again.
        Host.Seconds(1.9f);
        Assert.False(hint.activeSelf);
        Host.Seconds(0.2f);
        Assert.True(hint.activeSelf);
        Host.Seconds(1.8f);
        Assert.True(intro.activeSelf);
        Host.Seconds(0.2f);
        Assert.False(intro.activeSelf);
        Host.Seconds(1.8f);
        Assert.NotNull(Host.Find("smoke"));
        Host.Seconds(0.2f);
        Assert.Null(Host.Find("smoke"));
        Host.Seconds(114);
        Assert.NotSame(hint, Host.Find("hint"));
        Assert.NotNull(Host.Find("smoke"));

        Mission("1");
        Host.Find("enemies").SetActive(true);
        Contact("fire", "OnTriggerEnter", Host.Find("enemy1"));
        Host.Frames(2);
        var clone = Host.Find("deathSound(Clone)");
        var child = new GameObject("echo");
        child.transform.parent = clone.transform;
        // Setting the destructor's private m_DetachChildren field makes the death sound clone
        // release its children. The clone is destroyed between 0.9 and 1.1 seconds later, while
        // "echo" survives.
        Scenes.Wire(clone.GetComponent<TimedObjectDestructor>(), "m_DetachChildren", true);
        Host.Seconds(0.9f);
        Assert.NotNull(Host.Find("deathSound(Clone)"));
        Host.Seconds(0.2f);
        Assert.Null(Host.Find("deathSound(Clone)"));
        Assert.NotNull(Host.Find("echo"));
    }
}
