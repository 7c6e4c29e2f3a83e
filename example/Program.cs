// The start: does the part of Unity's player for one level. It sets the build list, fills Level1 in
// code with the game's scripts (art is blank), loads it and plays the taps given on the command
// line: a button collider's name, or fire, zoom and gunchange as the on-screen gun buttons call them.
using System;
using System.Linq;
using UnityEngine;

Application.levels.AddRange(new[] { "MenuScene", "Level1" });
// Range(2, 9) yields 2 through 10, so "Level 2" to "Level 10" take build indices 2 to 10 after
// MenuScene 0 and Level1 1, with Level20 at 11 and LevelsScene at 12. Only Level1 has a builder,
// so loading any other index leaves the scene empty.
Application.levels.AddRange(Enumerable.Range(2, 9).Select(n => "Level " + n));
Application.levels.AddRange(new[] { "Level20", "LevelsScene" });

// The Level1 builder fills these and the tap loop and Report read them. Each load of Level1 runs
// the builder again and points them at the new objects.
Camera uicam = null;
GAMEStates states = null;
switchgun weapon = null;
Application.builders["Level1"] = () =>
{
    // The HUD, seen by the UI camera far above the field.
    uicam = Make("uicam", 0, 100, -10).AddComponent<Camera>();
    var hud = Make("HUD", 0, 100, 0);
    states = hud.AddComponent<GAMEStates>();
    var buttons = hud.AddComponent<ButtonsRaycasting>();
    var timer = hud.AddComponent<timerscript>();
    int slot = 0;
    // slot is shared by every panel, so all buttons fill one grid five wide, 2 units apart. Slot 0
    // (pause) sits at (-4, 103), slot 4 (resume) at (4, 103), and slot 5 (restart) wraps to (-4,
    // 101). No two buttons share a point, so each tap aims at one button.
    GameObject Panel(string name, bool active, params string[] names)
    {
        var panel = Make(name, 0, 100, 0, hud.transform);
        // An inactive panel hides its buttons too, because activeInHierarchy checks the parent.
        // GameObject.Find then cannot reach them, so a "resume" tap before pausing prints that it
        // is not on screen.
        panel.SetActive(active);
        foreach (var button in names.Select(n => Make(n, -4 + slot % 5 * 2, 103 - slot++ / 5 * 2, 0, panel.transform)))
        {
            button.AddComponent<BoxCollider>();
            button.AddComponent<SpriteRenderer>();
        }
        return panel;
    }
    states.butttons = Panel("butttons", true, "pause", "BombRelease", "Reload", "Thermal");
    states.buttonsss = Panel("buttonsss", true);
    states.pause = Panel("pause", false, "resume", "restart", "menu");
    states.complete = Panel("complete", false, "next");
    states.failed = Panel("failed", false, "back");
    states.loading = Panel("loading", false);
    states.totalenenmykilltext = Make("target", 0, 100, 0, states.buttonsss.transform).AddComponent<TextMesh>();
    states.killedenemiestext = Make("kills", 0, 100, 0, states.buttonsss.transform).AddComponent<TextMesh>();
    // There is one deer, so one kill reaches the target.
    states.tootalenemykill = 1;
    timer.timetext = Make("time", 0, 100, 0, states.buttonsss.transform).AddComponent<TextMesh>();
    timer.time = 120;

    // The field: the player with the gun and its camera, one grazing deer, where it flees to, the ground.
    Make("Player").tag = "Player";
    Make("ReachedPoint", 0, 0, 60).tag = "ReachedPoint";
    Make("Terrain", 0, 0, 80).AddComponent<BoxCollider>().size = new Vector3(100, 100, 1);
    var mainCamera = Make("Main Camera");
    mainCamera.tag = "MainCamera";
    var gunObject = Make("Gun");
    var gun = gunObject.AddComponent<Gun>();
    gun.cam = mainCamera.AddComponent<Camera>();
    var bullet = Make("Bullet");
    bullet.tag = "Bullet";
    bullet.transform.localScale = Vector3.one * 0.2f;
    bullet.AddComponent<BoxCollider>();
    gun.bullet = bullet.AddComponent<Rigidbody>();
    bullet.AddComponent<AS_Bullet>();
    bullet.AddComponent<Oncollissionbullet>().blast = Host.Prefab(Make("Blast"));
    bullet.AddComponent<faildmissiononcollide>().states = states;
    // Prefab takes the bullet and its children out of the scene, so only clones made by Gun.Shoot
    // run. gun.bullet holds the Rigidbody, so Instantiate hands back the clone's Rigidbody.
    Host.Prefab(bullet);
    var handdle = gunObject.AddComponent<GunHanddle>();
    // With one gun, SwitchGun computes (0 + 1) % 1, which stays 0, so the gun in hand never
    // changes.
    handdle.Guns = new[] { gun };
    weapon = gunObject.AddComponent<switchgun>();
    weapon.gunHanddle = handdle;
    var controls = gunObject.AddComponent<gunc>();
    controls.uicam = uicam;
    controls.cammove = Make("cammove", 0, 100, 0, hud.transform);
    controls.cammove.AddComponent<TweenScale>().enabled = false;
    (controls.blindscreen, controls.Heart1, controls.Heart2, controls.Heart3) = (Make("blindscreen"), Make("Heart1"), Make("Heart2"), Make("Heart3"));
    // While inactive these get no Start or Update, and Find skips them.
    foreach (var hidden in new[] { controls.cammove, controls.blindscreen, controls.Heart1, controls.Heart2, controls.Heart3 }) hidden.SetActive(false);

    var deer = Make("Deer", 0, 0, 20);
    deer.AddComponent<Animation>();
    deer.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
    // Make sets the position before the parent, and the parent setter keeps the world pose. The
    // heart therefore stays at world (0.7, 0.5, 20), which is local (0.7, 0.5, 0) under the deer.
    // Its "Heart1" tag is what AS_Bullet counts in heartshot1.
    var heart = Make("heart", 0.7f, 0.5f, 20, deer.transform);
    heart.tag = "Heart1";
    heart.transform.localScale = Vector3.one * 0.4f;
    heart.AddComponent<BoxCollider>();
    (controls.changetxcher1, controls.changetxcher2, controls.changetxcher3) = (deer.transform, Make("tree").transform, Make("bush").transform);
    foreach (var tinted in new[] { deer, controls.changetxcher2.gameObject, controls.changetxcher3.gameObject }) tinted.AddComponent<Renderer>();
    var ai = deer.AddComponent<EnemyAI>();
    (ai.walk, ai.run, ai.gethit, ai.idle) = (Clip("walk"), Clip("run"), Clip("getHit"), Clip("idle"));
    (ai.target2, ai.moveSpeed, ai.rotationSpeed, ai.maxdistance) = (Make("pasture", 0, 0, 40).transform, 4, 5, 2);
    var kill = deer.AddComponent<oncllisn1>();
    (kill.die, kill.idle, kill.walk, kill.uicam) = (Clip("die"), ai.idle, ai.walk, uicam);

    // Bombs, dropped from the HUD's BombRelease button: they stun the deer for a few seconds.
    var launcher = Make("bomber", 0, 5, 0);
    launcher.AddComponent<AudioSource>();
    var drop = launcher.AddComponent<bomb>();
    drop.bullet = Host.Prefab(Make("Bomb")).AddComponent<Rigidbody>();
    drop.fire = new AudioClip { name = "blast" };
    (buttons.uicam, buttons.bombb, buttons.animal, buttons.totalbamb, buttons.idle, buttons.walk) = (uicam, launcher, deer, 3, ai.idle, ai.walk);
    kill.bombb = launcher;
};

// LoadLevel only marks Level1 as pending. The Step after it clears the scene and runs the builder,
// so weapon and uicam are set before the first tap.
Application.LoadLevel("Level1");
Host.Step();
// With no command-line taps, the run fires twice.
foreach (var tap in args.Length > 0 ? args : new[] { "fire", "fire" })
{
    if (tap == "fire") weapon.fire();
    else if (tap == "zoom") weapon.zoom();
    else if (tap == "gunchange") weapon.gunchange();
    else if (GameObject.Find(tap) is { } button) Host.Tap(uicam, button);
    else Console.WriteLine(tap + " is not on screen");
    // 0.5 s at 0.02 s a step rounds to 25 frames, and each frame's deltaTime is scaled by
    // Time.timeScale.
    Host.Run(0.5f);
    Report("after " + tap);
}
// 2 s makes 100 more frames for anything still in flight.
Host.Run(2);
Report("at the end");

void Report(string when)
{
    // The implicit bool drops null and destroyed panels, as after loading another level.
    // activeSelf ignores a hidden parent.
    var panels = new[] { states.failed, states.pause, states.complete, states.butttons, states.buttonsss, states.loading };
    // killedEnimies is static, so it carries across reloads. opl reads 0 until something sets it.
    Console.WriteLine($"{when}: kills {GAMEStates.killedEnimies} of {states.tootalenemykill}, panels shown: " +
        $"{string.Join(" ", panels.Where(p => p && p.activeSelf).Select(p => p.name))}; level {Application.loadedLevelName}, opl {PlayerPrefs.GetInt("opl")}");
}

// The arguments give a world position, because the parent is set after it and the parent setter
// keeps the world pose.
static GameObject Make(string name, float x = 0, float y = 0, float z = 0, Transform parent = null)
{
    var g = new GameObject(name);
    g.transform.position = new Vector3(x, y, z);
    g.transform.parent = parent;
    return g;
}

// Only the name is set. Animation.CrossFade and IsPlaying match by name.
static AnimationClip Clip(string name) => new() { name = name };
