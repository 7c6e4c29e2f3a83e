/*
 * Scene tests for the hunting scripts: the guns with their zoom, reload and switching, the thermal
 * view, bullets that count heart shots, grazing and fleeing deer, a charging bear, the kill
 * scripts that count hits, and bomb drops. Each test builds its objects with the SceneTest
 * helpers, drives frames with Host.Step and Host.Run, then checks animation clips, enabled flags,
 * panel visibility and static counters. Deer, Bear and Shot build the shared fixtures: bullets fly
 * along +z and strike the colliders placed on that axis at their own x.
 */
using System;
using UnityEngine;
using Xunit;

public class HuntTests : SceneTest
{
    /// <summary>A grazing deer at z whose pasture lies 10 further along z; the ReachedPoint lies far along -x.</summary>
    static EnemyAI Deer(float z, float x = 0)
    {
        // Each call adds its own ReachedPoint, so a test that makes two deer has two objects with
        // that tag.
        Make("ReachedPoint", -50, 0, z).tag = "ReachedPoint";
        var deer = Make("Deer", x, 0, z);
        deer.AddComponent<Animation>();
        deer.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
        var ai = deer.AddComponent<EnemyAI>();
        (ai.walk, ai.run, ai.idle, ai.target2) = (Clip("walk"), Clip("run"), Clip("idle"), Make("pasture", x, 0, z + 10).transform);
        (ai.moveSpeed, ai.rotationSpeed, ai.maxdistance) = (4, 5, 2);
        return ai;
    }

    /// <summary>A bear at z, with a Player at the origin.</summary>
    static bearAIL5 Bear(float z, GAMEStates states = null)
    {
        // Each call makes a new Player at the origin, which the bear closes in on from its z in
        // the predator test.
        Make("Player").tag = "Player";
        var bear = Make("BEAR", 0, 0, z);
        bear.AddComponent<Animation>();
        bear.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
        bear.AddComponent<Rigidbody>();
        var ai = bear.AddComponent<bearAIL5>();
        (ai.idle, ai.run, ai.bloodscreen, ai.states) = (Clip("idle"), Clip("run"), Make("blood"), states);
        (ai.moveSpeed, ai.rotationSpeed, ai.maxdistance) = (10, 5, 3);
        // The blood screen starts hidden so the predator test can see the attack reveal it.
        ai.bloodscreen.SetActive(false);
        return ai;
    }

    /// <summary>A bullet flying from x on the x axis along +z at 50 units/s.</summary>
    static GameObject Shot(float x = 0)
    {
        var bullet = Make("Bullet", x);
        bullet.tag = "Bullet";
        // At scale 0.2 the bullet's unit collider is 0.2 wide. It overlaps a 2-wide animal at its
        // own x, but not one standing 10 to the side.
        bullet.transform.localScale = Vector3.one * 0.2f;
        bullet.AddComponent<BoxCollider>();
        // At 50 units/s, a bullet starting at z 0 is at z 1 after one 0.02 s step, which the
        // weapon test checks.
        bullet.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 50);
        bullet.AddComponent<AS_Bullet>();
        return bullet;
    }

    /// <summary>
    /// Reads the Animation on c's object, so any component of the animal can be passed.
    /// </summary>
    static bool Playing(Component c, string clip) => c.GetComponent<Animation>().IsPlaying(clip);

    [Fact]
    public void WeaponFiresCountsZoomsStopsAfterFiveUntilReloadAndSwitches()
    {
        var uicam = Camera();
        var reload = Button("Reload", 0, 0);
        var holder = Make("guns", 0, -100);
        // Both guns fire copies of this one bullet prefab, so the test finds the fired copy as
        // Bullet(Clone).
        var prefab = Host.Prefab(Shot()).GetComponent<Rigidbody>();
        Gun MakeGun(string name)
        {
            var gun = Make(name, 0, -100, 0, holder.transform).AddComponent<Gun>();
            (gun.cam, gun.bullet) = (gun.gameObject.AddComponent<Camera>(), prefab);
            gun.gameObject.AddComponent<gunc>().uicam = uicam;
            return gun;
        }
        var handdle = holder.AddComponent<GunHanddle>();
        handdle.Guns = new[] { MakeGun("rifle"), MakeGun("shotgun") };
        var weapon = holder.AddComponent<switchgun>();
        weapon.gunHanddle = handdle;
        Host.Step();
        weapon.fire();
        var bullet = GameObject.Find("Bullet(Clone)");
        Host.Step();
        Assert.Equal(("Bullet", 1f), (bullet.tag, MathF.Round(bullet.transform.position.z, 3)));
        // One shot leaves 4 of 5 rounds and raises FPSInputController.isShot, the flag the animal
        // tests raise by hand to make the animals react.
        Assert.Equal((1, 4, true), (Gun.shotsFired, Gun.roundsLeft, FPSInputController.isShot));

        // After five shots the first gun is expected to be disabled with shotsFired at 0. Pressing
        // Reload re-enables it with roundsLeft back at 5.
        for (int n = 0; n < 4; n++) weapon.fire();
        Host.Step();
        weapon.fire();
        Assert.False(handdle.Guns[0].enabled);
        Assert.Equal(0, Gun.shotsFired);
        Press(uicam, reload);
        Assert.True(handdle.Guns[0].enabled);
        Assert.Equal((0, 5), (Gun.shotsFired, Gun.roundsLeft));

        // Zoom toggles the first gun's camera between fieldOfView 20 and 60. A zoom requested
        // while the HUD is paused leaves it at 60.
        var view = handdle.Guns[0].cam;
        weapon.zoom();
        Host.Step();
        Assert.Equal(20, view.fieldOfView);
        weapon.zoom();
        Host.Step();
        Assert.Equal(60, view.fieldOfView);
        weapon.zoom();
        Hud().ispause(true);
        Host.Step();
        Assert.Equal(60, view.fieldOfView);

        // Switching makes the second gun's object active and deactivates the first.
        weapon.gunchange();
        Assert.True(handdle.Guns[1].gameObject.activeSelf);
        Assert.False(handdle.Guns[0].gameObject.activeSelf);
    }

    [Fact]
    public void ThermalShowsTheHeartsAndTintsGreenFromTwoToTenSecondsOnce()
    {
        var uicam = Camera();
        var thermal = Button("Thermal", 0, 0);
        var view = Make("gun", 0, -100).AddComponent<gunc>();
        view.uicam = uicam;
        (view.cammove, view.blindscreen, view.Heart1, view.Heart2, view.Heart3) = (Make("cammove"), Make("blind"), Make("h1"), Make("h2"), Make("h3"));
        var tween = view.cammove.AddComponent<TweenScale>();
        var shown = new[] { view.blindscreen, view.Heart1, view.Heart2, view.Heart3 };
        // Everything the thermal view shows starts hidden, so the asserts can see the button
        // reveal it.
        foreach (var g in shown) g.SetActive(false);
        view.cammove.SetActive(false);
        var tinted = new[] { Make("a").AddComponent<Renderer>(), Make("b").AddComponent<Renderer>(), Make("c").AddComponent<Renderer>() };
        (view.changetxcher1, view.changetxcher2, view.changetxcher3) = (tinted[0].transform, tinted[1].transform, tinted[2].transform);

        // Pressing Thermal shows cammove with its tween running. By 2 s the hearts and blind
        // screen are shown, the three renderers are green, and cammove is hidden again. A second
        // press before 10 s does not bring cammove back, and by 10 s everything is hidden and
        // grey.
        Press(uicam, thermal);
        Assert.True(view.cammove.activeSelf && tween.enabled);
        Host.Run(2);
        Assert.All(shown, g => Assert.True(g.activeSelf));
        Assert.All(tinted, r => Assert.Equal(Color.green, r.materials[0].color));
        Assert.False(view.cammove.activeSelf || tween.enabled);
        Press(uicam, thermal);
        Assert.False(view.cammove.activeSelf);
        Host.Run(8);
        Assert.All(shown, g => Assert.False(g.activeSelf));
        Assert.All(tinted, r => Assert.Equal(Color.gray, r.materials[0].color));
    }

    [Fact]
    public void BulletCountsHeartShotsFailsOnHeartDearKillsThroughTheHeartAndBlastsOnTerrain()
    {
        var states = Hud();
        states.tootalenemykill = 5;
        // The deer stands at x 10, off the bullet's path at x 0, so it can die only through the
        // heart script and not by being struck.
        var deer = Deer(0, x: 10);
        GameObject Target(string name, string tag, float z)
        {
            var target = Make(name, 0, 0, z);
            target.tag = tag;
            target.AddComponent<BoxCollider>();
            return target;
        }
        var heart = Target("heart", "Heart", 5);
        var dies = heart.AddComponent<NewBehaviourScript>();
        (dies.die, dies.animteobj) = (Clip("die"), deer.gameObject);
        // Targets sit every 5 units along z. At 50 units/s the bullet meets the heart near 0.09 s
        // and Terrain (front face 29.5) near 0.59 s. So the 0.55 s run covers everything up to the
        // rock, and the extra 0.2 s reaches Terrain.
        foreach (var (name, tag, z) in new[] { ("heart1", "Heart1", 10f), ("heart2", "Heart2", 15), ("dear", "HeartDear", 20), ("rock", "Untagged", 25), ("Terrain", "Untagged", 30) })
            Target(name, tag, z);
        var bullet = Shot();
        bullet.AddComponent<Oncollissionbullet>().blast = Host.Prefab(Make("Blast"));
        bullet.AddComponent<faildmissiononcollide>().states = states;
        bullet.AddComponent<test>();

        var output = Output(() => Host.Run(0.55f));
        Assert.Contains("success", output);
        Assert.Equal((1, 1, 1), (AS_Bullet.heartshot, AS_Bullet.heartshot1, AS_Bullet.heartshot2));
        Assert.True(Playing(deer, "die"));
        Assert.False(deer.enabled || states.butttons.activeSelf);
        // The bullet outlives the heart targets and the rock. Once it reaches Terrain it is gone,
        // and a Blast copy stands at Terrain's z of 30.
        Assert.True(bullet);
        Host.Run(0.2f);
        Assert.False(bullet);
        Assert.Equal(30, MathF.Round(GameObject.Find("Blast(Clone)").transform.position.z));
    }

    [Fact]
    public void GrazingAnimalWalksAndIdlesThenFleesToTheReachedPointOnceShot()
    {
        var deer = Deer(0);
        Host.Run(1);
        Assert.Equal(1, deer.transform.position.z, 1);
        Assert.True(Playing(deer, "walk"));
        // Placed at z 9, one unit from the pasture and so inside maxdistance 2, the deer should
        // switch from walk to idle.
        deer.transform.position = new Vector3(0, 0, 9);
        Host.Step();
        Assert.True(Playing(deer, "idle"));

        // Raising the shot flag makes the deer play getHit, then run along -x toward the
        // ReachedPoint at x -50, about 4 units in 3 s.
        FPSInputController.isShot = true;
        Host.Step();
        Assert.True(Playing(deer, "getHit"));
        Host.Run(3);
        Assert.InRange(deer.transform.position.x, -4.2f, -3.8f);
        Assert.True(Playing(deer, "run"));
    }

    [Fact]
    public void PredatorRoarsChargesAttacksByItsNameAndFailsTheMission()
    {
        var states = Hud();
        var bear = Bear(10, states);
        Host.Run(1);
        Assert.True(Playing(bear, "idle"));

        // Expected timeline after the shot: roar at once; running by 2.2 s with the bear near z 8
        // (from 10); clawing as a kinematic body a second later; the blood screen and HUD buttons
        // two seconds after that; the buttons hidden after one more second; and the failed panel
        // 1.6 s later.
        FPSInputController.isShot = true;
        Host.Step();
        Assert.True(Playing(bear, "2LegsRoar"));
        Host.Run(2.2f);
        Assert.True(Playing(bear, "run"));
        Assert.InRange(bear.transform.position.z, 7.5f, 8.5f);
        Host.Run(1);
        Assert.True(Playing(bear, "2LegsClawsAttackL") && bear.GetComponent<Rigidbody>().isKinematic);
        Assert.False(bear.bloodscreen.activeSelf);
        Host.Run(2);
        Assert.True(bear.bloodscreen.activeSelf);
        Assert.True(states.butttons.activeSelf);
        Host.Run(1);
        Assert.False(states.butttons.activeSelf);
        Host.Run(1.6f);
        Assert.True(states.failed.activeSelf);
    }

    [Theory]
    [InlineData(typeof(oncllisn1))]
    [InlineData(typeof(oncllisn2))]
    public void TwoBulletHitsOnOneAnimalKillItAndCompleteTheLevel(Type script)
    {
        var states = Hud();
        // The second deer stands at x 10, on the path of Shot(10). That shot strikes only it, and
        // the two later shots from x 0 strike only the first deer.
        var (uicam, deer, other) = (Camera(), Deer(10), Deer(10, 10));
        foreach (var animal in new[] { deer, other })
        {
            var kill = Add(animal.gameObject, script);
            (kill.die, kill.uicam) = (Clip("die"), uicam);
        }
        Shot(10);
        Host.Run(0.5f);
        Shot();
        Host.Run(0.5f);
        // One strike is not enough. The second strike on the same deer kills it, while the other
        // deer, struck once, stays enabled, and the kill counter reaches 1.
        Assert.True(deer.enabled);
        Shot();
        Host.Run(0.5f);
        Assert.True(Playing(deer, "die"));
        Assert.False(deer.enabled || states.butttons.activeSelf);
        Assert.True(other.enabled);
        Assert.Equal(1, GAMEStates.killedEnimies);
    }

    [Fact]
    public void HeartShotsKillOnceWithoutAKillAndAHeartShotBeforeStartKillsAtStart()
    {
        var uicam = Camera();
        EnemyAI Hunted(Type script, float x)
        {
            var deer = Deer(10, x);
            var kill = Add(deer.gameObject, script);
            (kill.die, kill.uicam) = (Clip("die"), uicam);
            return deer;
        }
        var first = Hunted(typeof(oncllisn1), 0);
        var second = Hunted(typeof(oncllisn2), 10);
        // Each script watches its own counter: heartshot2 fells the oncllisn2 deer, heartshot1 the
        // oncllisn1 deer. Neither adds to killedEnimies.
        AS_Bullet.heartshot2 = 1;
        Host.Step();
        Assert.False(second.enabled);
        Assert.True(first.enabled);
        AS_Bullet.heartshot1 = 1;
        Host.Step();
        Assert.False(first.enabled);
        // Re-enabled by hand, the deer stays enabled, so a heart-shot counter kills only once.
        first.enabled = true;
        Host.Step();
        Assert.True(first.enabled);
        Assert.Equal(0, GAMEStates.killedEnimies);

        // With the heart-shot counters still raised, a deer made afterwards dies on its first
        // step.
        AS_Bullet.heartshot = 1;
        var late = Hunted(typeof(oncllisn2), 20);
        Host.Step();
        Assert.True(Playing(late, "die"));
        Assert.False(late.enabled);
    }

    [Fact]
    public void BearDiesOnTheSecondHitWithAKillOrOnAHeartShot()
    {
        var uicam = Camera();
        oncllisnbear Hunted(float x)
        {
            var kill = Bear(10).gameObject.AddComponent<oncllisnbear>();
            // Moved after creation, so the bear at x 10 lies on the path of Shot(10), and the bear
            // at x 0 takes the two later shots.
            kill.transform.position = new Vector3(x, 0, 10);
            (kill.die, kill.uicam) = (Clip("die"), uicam);
            return kill;
        }
        var (bear, shotThroughTheHeart) = (Hunted(0), Hunted(10));
        Shot(10);
        Host.Run(0.5f);
        Shot();
        Host.Run(0.5f);
        Assert.True(bear.GetComponent<bearAIL5>().enabled);
        Shot();
        Host.Run(0.5f);
        Assert.True(Playing(bear, "die"));
        Assert.False(bear.GetComponent<bearAIL5>().enabled);
        Assert.Equal(1, GAMEStates.killedEnimies);

        // The heart shot then fells the other bear, which has been struck only once.
        AS_Bullet.heartshot = 1;
        Host.Step();
        Assert.True(Playing(shotThroughTheHeart, "die"));
        Assert.False(shotThroughTheHeart.GetComponent<bearAIL5>().enabled);
    }

    [Theory]
    [InlineData(typeof(oncllisn))]
    [InlineData(typeof(oncllisn1))]
    [InlineData(typeof(oncllisn2))]
    [InlineData(typeof(oncllisnbear))]
    [InlineData(typeof(ButtonsRaycasting))]
    public void BombReleaseDropsABombAndStunsTheAnimalFromOneToFiveSecondsUnlessItDies(Type script)
    {
        var uicam = Camera();
        var release = Button("BombRelease", 0, 0);
        // The bear script needs a bear; every other script runs on a deer.
        Behaviour ai = script == typeof(oncllisnbear) ? Bear(10) : Deer(10);
        var launcher = Make("bomber", 0, -100);
        var sound = launcher.AddComponent<AudioSource>();
        var drop = launcher.AddComponent<bomb>();
        (drop.bullet, drop.fire) = (Host.Prefab(Make("Bomb")).AddComponent<Rigidbody>(), new AudioClip());
        // ButtonsRaycasting sits on a separate HUD object and reaches the animal through its
        // animal field. The other scripts sit on the animal itself.
        var bombs = Add(script == typeof(ButtonsRaycasting) ? Make("HUD") : ai.gameObject, script);
        (bombs.uicam, bombs.bombb, bombs.totalbamb, bombs.idle, bombs.walk) = (uicam, launcher, 1, Clip("idle"), Clip("walk"));
        if (script == typeof(ButtonsRaycasting)) bombs.animal = ai.gameObject;

        // One tap plays the fire clip, raises i to 1 and drops a Bomb copy moving at 10 along z.
        // The animal then idles, disabled, from 1 s until 5 s. With totalbamb 1, a second tap
        // drops nothing and i stays 1.
        Host.Tap(uicam, release);
        Assert.Equal((1, drop.fire), ((int)bombs.i, sound.lastPlayed));
        Assert.Equal(10, GameObject.Find("Bomb(Clone)").GetComponent<Rigidbody>().velocity.z);
        Host.Run(1);
        Assert.True(Playing(ai, "idle"));
        Assert.False(ai.enabled);
        Host.Run(4);
        Assert.True(ai.enabled);
        Host.Tap(uicam, release);
        Assert.Equal(1, (int)bombs.i);

        // Where the script kills by a heart shot, a death during another stun keeps the animal down.
        if (script == typeof(oncllisn) || script == typeof(ButtonsRaycasting)) return;
        (bombs.totalbamb, bombs.die) = (2, Clip("die"));
        // A third tap is allowed once totalbamb is 2. Raising all three heart-shot counters during
        // that stun must leave the animal playing die and disabled after the stun's end.
        Host.Tap(uicam, release);
        (AS_Bullet.heartshot, AS_Bullet.heartshot1, AS_Bullet.heartshot2) = (1, 1, 1);
        Host.Run(5);
        Assert.True(Playing(ai, "die"));
        Assert.False(ai.enabled);
    }
}
