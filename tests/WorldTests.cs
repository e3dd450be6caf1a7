/*
 * Drives the open-world scripts on the Game level: stick input to the player's animator, doorway
 * teleports, mounting and riding the horse, the following dog, the wandering cow, animal sounds,
 * chest loot, the crow, day and night lighting, the follow camera and a spinning object. Each test
 * moves the tagged Player or holds keys for whole frames, then checks positions, animator values,
 * playing animations and enabled flags. Named finds objects by exact name. PressE holds E for a
 * given number of 60 Hz frames, then releases it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
    static GameObject Player { get { return GameObject.FindWithTag("Player"); } }

    static GameObject Named(string name)
    {
        // First throws when no object has the name, so a renamed scene object fails the test at
        // once.
        return Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().First(g => g.name == name);
    }

    static void PressE(int frames)
    {
        Input.SetKey(KeyCode.E, true);
        // Run rounds seconds times 60, so frames / 60f runs exactly that many frames; for example
        // PressE(2) runs 2.
        Run(frames / 60f);
        Input.SetKey(KeyCode.E, false);
    }

    [Fact]
    public void StickInputRelativeToTheCameraDrivesTheAnimator()
    {
        Load("Game");
        Animator animator = Player.GetComponent<Animator>();
        Input.SetAxis("Vertical", 1);
        Run(0.1f);
        // Full forward stick gives a Speed of 6 with no turn. A full left stick, taken relative to
        // the camera, gives a Direction of -90, and holding Jump sets the Jump bool.
        Assert.Equal(6, animator.GetFloat("Speed"), 3);
        Assert.Equal(0, animator.GetFloat("Direction"), 3);
        Input.SetAxis("Vertical", 0);
        Input.SetAxis("Horizontal", -1);
        Input.SetButton("Jump", true);
        Run(0.1f);
        Assert.Equal(-90, animator.GetFloat("Direction"), 1);
        Assert.True(animator.GetBool("Jump"));
    }

    [Fact]
    public void EInADoorwayTeleportsAndSwitchesCameras()
    {
        Load("Game");
        DoorControl door = Find<DoorControl>();
        // One unit below the door's transform puts the player in its doorway, which sets atDoor
        // within 0.1 s.
        Player.transform.position = door.transform.position - new Vector3(0, 1, 0);
        Run(0.1f);
        Assert.True(Player.GetComponent<LocomotionPlayer>().atDoor);
        PressE(1);
        // A single frame of E moves the player straight to teleportTo and swaps the two cameras;
        // once away from the door, currentDoor is cleared.
        Assert.Equal(door.teleportTo.position, Player.transform.position);
        Assert.True(door.camToEnable.enabled);
        Assert.False(door.camToDisable.enabled);
        Run(0.1f);
        Assert.Null(Player.GetComponent<LocomotionPlayer>().currentDoor);
    }

    [Fact]
    public void EMountsAFacedHorseWhichThenTakesTheStickAndFGetsOff()
    {
        Load("Game");
        GameObject horse = Named("horse");
        HorseControl control = horse.GetComponent<HorseControl>();
        // F before the mount is done calls it off.
        Player.transform.position = horse.transform.position - new Vector3(0, 0, 2.5f);
        // Two frames of E from 2.5 units behind the horse start mounting, and holding F for 2 s
        // leaves the horse uncontrolled and the player unparented.
        PressE(2);
        Input.SetKey(KeyCode.F, true);
        Run(2);
        Input.SetKey(KeyCode.F, false);
        Assert.False(control.canControll);
        Assert.Null(Player.transform.parent);

        Player.transform.position = horse.transform.position - new Vector3(0, 0, 2.5f);
        // The identity rotation faces +z, so the horse is in front of the player, which the mount
        // needs.
        Player.transform.rotation = Quaternion.identity;
        PressE(2);
        // The player snaps to horseMountPoint at once, but the horse takes control only between
        // 1.5 and 1.7 s later, with the player parented to the backbone and OnHorse set.
        Assert.Equal(horse.transform.Find("horseMountPoint").position, Player.transform.position);
        Run(1.5f);
        Assert.False(control.canControll);
        Run(0.2f);
        Assert.True(control.canControll);
        Assert.Same(control.backBone.transform, Player.transform.parent);
        Assert.True(Player.GetComponent<Animator>().GetBool("OnHorse"));

        Input.SetAxis("Vertical", 1);
        Run(1);
        // One second of full stick brings the horse to about z 24, and the parented player keeps
        // the backbone's z.
        Assert.Equal(24, horse.transform.position.z, 1);
        Assert.Equal(control.backBone.transform.position.z, Player.transform.position.z, 1);

        Input.SetKey(KeyCode.F, true);
        Run(0.1f);
        Assert.False(control.canControll);
        Assert.Null(Player.transform.parent);
        // Getting off with F ends horse control, unparents the player and turns root motion back
        // on.
        Assert.True(Player.GetComponent<Animator>().applyRootMotion);
    }

    static float DogDistance(GameObject dog) { return (dog.transform.position - Player.transform.position).magnitude; }

    [Fact]
    public void DogFollowsByDistanceAndWaitsFarAwayUntilCalled()
    {
        Load("Game");
        GameObject dog = Named("dog");
        Animator animator = dog.GetComponent<Animator>();
        Run(0.5f);
        // At first the dog moves at Speed 3. After 3.5 s it has stopped 4 to 5 units from the
        // player. With the player moved to z 20 it runs at Speed 6.
        Assert.Equal(3, animator.GetFloat("Speed"));
        Run(3);
        Assert.InRange(DogDistance(dog), 4, 5);
        Assert.Equal(0, animator.GetFloat("Speed"));

        Player.transform.position = new Vector3(0, 0, 20);
        Run(0.5f);
        Assert.Equal(6, animator.GetFloat("Speed"));
        Player.transform.position = new Vector3(0, 0, 60);
        Run(0.1f);
        Vector3 waiting = dog.transform.position;
        Run(1);
        // With the player moved to z 60 the dog stays exactly where it is until it is called.
        Assert.Equal(waiting, dog.transform.position);

        // Facing the dog and holding E calls it, with a bark.
        Player.transform.position = waiting - new Vector3(0, 0, 2);
        Player.transform.rotation = Quaternion.identity;
        // Five frames of E while facing the dog clear idling and start the bark on its
        // AudioSource.
        PressE(5);
        Assert.False(dog.GetComponent<DogControl>().idling);
        Assert.True(dog.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void CowWandersEatsAndWalksHome()
    {
        Load("Game");
        GameObject cow = Named("cow");
        Vector3 home = cow.transform.position;
        Animation animation = cow.GetComponent<Animation>();
        Run(0.5f);
        // Within half a second the cow plays walk at speed 2 and has left its start point.
        Assert.True(animation.IsPlaying("walk"));
        Assert.Equal(2, animation["walk"].speed);
        Assert.NotEqual(home, cow.transform.position);

        // From 15 units east of home, the loop tracks the cow's closest approach to home over 20 s
        // and whether eat ever played; it must come within 1 unit.
        cow.transform.position = home + new Vector3(15, 0, 0);
        float nearest = 15;
        bool ate = false;
        for (int frame = 0; frame < 60 * 20; ++frame)
        {
            Engine.Step(1 / 60f);
            nearest = Mathf.Min(nearest, (cow.transform.position - home).magnitude);
            ate |= animation.IsPlaying("eat");
        }
        Assert.True(nearest <= 1);
        Assert.True(ate);
    }

    [Fact]
    public void AnimalSoundsPlayAnyOfTheirClips()
    {
        Load("Game");
        AnimalSounds sounds = Named("dog").GetComponent<AnimalSounds>();
        AudioSource source = sounds.GetComponent<AudioSource>();
        // The dog already plays one of its clips right after loading.
        Assert.True(source.isPlaying);
        Assert.Contains(source.clip, sounds.sounds);

        // Random is seeded with 7, so the 30 picks are the same on each run; they must cover 3
        // distinct clips, and with one clip left that clip is always chosen.
        var played = Enumerable.Range(0, 30).Select(i => { sounds.PlaySound(); return source.clip; }).Distinct();
        Assert.Equal(3, played.Count());
        sounds.sounds = sounds.sounds.Take(1).ToArray();
        sounds.PlaySound();
        Assert.Same(sounds.sounds[0], source.clip);
    }

    /// <summary>
    /// Counts objects named loot(Clone), the name Instantiate gives copies of the loot object.
    /// </summary>
    static int Loot() { return Object.FindObjectsOfType(typeof(GameObject)).Count(g => g.name == "loot(Clone)"); }

    [Fact]
    public void ChestOpensCloseUpSpawnsLootOnceAndClosesFarAway()
    {
        Load("Game");
        Chest chest = Find<Chest>();
        Player.transform.position = chest.transform.position + new Vector3(3, 0, 0);
        // From 3 units away E does nothing. At 1.5 units it opens the chest and spawns 1 to 9
        // loot. Moving out to 4 units closes it, and opening it again spawns no more.
        PressE(1);
        Assert.Equal(0, Loot());
        Player.transform.position = chest.transform.position + new Vector3(1.5f, 0, 0);
        PressE(1);
        Assert.True(chest.animation.IsPlaying("chestOpen"));
        int loot = Loot();
        Assert.InRange(loot, 1, 9);

        Player.transform.position = chest.transform.position + new Vector3(4, 0, 0);
        Run(0.1f);
        Assert.True(chest.animation.IsPlaying("chestClose"));
        Player.transform.position = chest.transform.position + new Vector3(1.5f, 0, 0);
        PressE(1);
        Assert.True(chest.animation.IsPlaying("chestOpen"));
        Assert.Equal(loot, Loot());
    }

    [Fact]
    public void CrowFliesOnAroundItsTarget()
    {
        Load("Game");
        Crow crow = Find<Crow>();
        Vector3 before = crow.transform.position;
        Engine.Step(1 / 60f);
        // One frame moves the crow 0.5 units, which is 30 units a second at 60 frames; over 30 s
        // it stays within 200 units of its target.
        Assert.Equal(0.5f, (crow.transform.position - before).magnitude, 3);
        float farthest = 0;
        for (int frame = 0; frame < 60 * 30; ++frame)
        {
            Engine.Step(1 / 60f);
            farthest = Mathf.Max(farthest, (crow.transform.position - crow.target.position).magnitude);
        }
        Assert.True(farthest < 200);
    }

    [Fact]
    public void SunsetBringsNightAndLampsAndSunriseBringsDay()
    {
        Load("Game");
        GameObject sun = Named("Sun");
        DayNight dayNight = sun.GetComponent<DayNight>();
        Light[] lamps = Named("Lamps").GetComponentsInChildren<Light>();
        Run(2.5f);
        // At 2.5 s it is still day and every lamp is off.
        Assert.All(lamps, lamp => Assert.False(lamp.enabled));

        Run(10);
        // By 12.5 s the sun, 100 units from its rotation point, has set. The lamps are on, the
        // sunlight is below 0.5, the skybox blends toward night, ambient and fog are darker than
        // by day and the water's horizon colour has some blue.
        Assert.Equal(100, (sun.transform.position - dayNight._rotationPoint.transform.position).magnitude, 2);
        Assert.True(dayNight.startTheNight);
        Assert.All(lamps, lamp => Assert.True(lamp.enabled));
        Assert.True(sun.light.intensity < 0.5f);
        Assert.True(dayNight._skybox.GetFloat("_Blend") > 0);
        Assert.True(RenderSettings.ambientLight.r < dayNight.day.r);
        Assert.True(RenderSettings.fogColor.r < dayNight.dayFog.r);
        Assert.True(dayNight._waterMat.GetColor("_horizonColor").b > 0);
        float lit = lamps[0].intensity;
        Run(0.1f);
        // Lamp intensity changes between frames but stays within 0.2 to 1.
        Assert.NotEqual(lit, lamps[0].intensity);
        Assert.InRange(lamps[0].intensity, 0.2f, 1);

        Run(18);
        // By about 30.6 s day has begun again and every lamp is off.
        Assert.True(dayNight.startTheDay);
        Assert.All(lamps, lamp => Assert.False(lamp.enabled));
    }

    [Fact]
    public void FollowCameraKeepsBehindOrAheadAndUpright()
    {
        Load("Game");
        cameraFollow follow = Named("Follow Camera").GetComponent<cameraFollow>();
        Run(2);
        // Following behind, the camera settles at (0, 3, -3) after 2 s. With followBehind and
        // smoothing off it moves to within 0.01 of (0, 3, 3), staying upright in both cases.
        Assert.Equal(new Vector3(0, 3, -3), follow.transform.position);
        Assert.True(follow.transform.up.y > 0);

        follow.smoothRotation = false;
        follow.followBehind = false;
        Run(2);
        Assert.True(Vector3.Distance(new Vector3(0, 3, 3), follow.transform.position) < 0.01f);
        Assert.True(follow.transform.up.y > 0);
    }

    [Fact]
    public void SamoflangeSpinsThirtyDegreesASecond()
    {
        Load("Game");
        Transform samoflange = Find<Samoflange>().transform;
        Vector3 up = samoflange.up;
        Run(1);
        // After 60 frames the up vector has turned 30 degrees, checked to one decimal place.
        Assert.Equal(30, Vector3.Angle(up, samoflange.up), 1);
    }
}
