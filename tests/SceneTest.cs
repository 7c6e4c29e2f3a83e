using ChartboostSDK;
using UnityEngine;
using Xunit;

// The engine stand-in is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene with the game's statics as at launch.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.Reset();
        (GAMEStates.killedEnimies, GAMEStates.ispauseActive) = (0, false);
        (Gun.Zooming, Gun.shotsFired, Gun.roundsLeft, FPSInputController.isShot) = (false, 0, 5, false);
        (AS_Bullet.heartshot, AS_Bullet.heartshot1, AS_Bullet.heartshot2) = (0, 0, 0);
        (Chartboost.cached, Chartboost.shown, Ads_Manager.requested, Ads_Manager.shown, AdController.loaded) = (false, 0, false, 0, false);
    }

    /// <summary>What the scripts print while the action runs.</summary>
    protected static string Output(System.Action action)
    {
        var (before, output) = (System.Console.Out, new System.IO.StringWriter());
        System.Console.SetOut(output);
        try { action(); } finally { System.Console.SetOut(before); }
        return output.ToString();
    }

    protected static void Press(Camera camera, GameObject button)
    {
        Input.mousePosition = camera.WorldToScreenPoint(button.transform.position);
        Input.mouseDown = true;
        Host.Step();
    }

    protected static GameObject Make(string name, float x = 0, float y = 0, float z = 0, Transform parent = null)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y, z);
        g.transform.parent = parent;
        return g;
    }

    /// <summary>A camera at the origin looking along +z: the screen's 1000 x 1000 pixels span -5..5.</summary>
    protected static Camera Camera(string name = "uicam") => Make(name).AddComponent<Camera>();

    protected static GameObject Button(string name, float x, float y, Transform parent = null)
    {
        var button = Make(name, x, y, 5, parent);
        button.AddComponent<BoxCollider>();
        button.AddComponent<SpriteRenderer>();
        return button;
    }

    /// <summary>AddComponent for a script type chosen at run time, as a test's data names it.</summary>
    protected static dynamic Add(GameObject owner, System.Type script) =>
        typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(owner, null);

    protected static AnimationClip Clip(string name) => new() { name = name };

    /// <summary>The HUD as a level joins it: GAMEStates with its panels and texts, one kill to finish.</summary>
    protected static GAMEStates Hud()
    {
        var states = Make("HUD").AddComponent<GAMEStates>();
        GameObject Panel(string name, bool active)
        {
            var panel = Make(name, parent: states.transform);
            panel.SetActive(active);
            return panel;
        }
        (states.failed, states.pause, states.complete) = (Panel("failed", false), Panel("pause", false), Panel("complete", false));
        (states.butttons, states.buttonsss, states.loading) = (Panel("butttons", true), Panel("buttonsss", true), Panel("loading", false));
        states.totalenenmykilltext = Make("total").AddComponent<TextMesh>();
        states.killedenemiestext = Make("killed").AddComponent<TextMesh>();
        states.tootalenemykill = 1;
        return states;
    }
}
