/*
 * Scene tests for movement and helper scripts: an enemy spawner, side movement by touch, walkers
 * that turn at colliders, root-motion movers that jump back at a bond, a follower, scale
 * restoring, a viewport camera and a key that plays the die clip. Each test builds one object,
 * runs frames, then checks positions, counts or clips against worked numbers.
 */
using System;
using UnityEngine;
using Xunit;

public class MoverTests : SceneTest
{
    [Fact]
    public void SpawnerMakesACopyAtOnceThenOneEachDelayUpToAHundred()
    {
        var spawner = Make("spawner", 3).AddComponent<instantiate>();
        (spawner.enemyins, spawner.nextenemyinsdelay) = (Host.Prefab(Make("enemy")), 1);
        Host.Step();
        // The first copy comes at once at the spawner's x of 3, the next after the 1 s delay, and
        // the count stops at 100 despite three more seconds.
        Assert.Equal(1, spawner.num);
        Assert.Equal(3, GameObject.Find("enemy(Clone)").transform.position.x);
        Host.Run(1.1f);
        Assert.Equal(2, spawner.num);
        spawner.num = 99;
        Host.Run(3);
        Assert.Equal(100, spawner.num);
    }

    [Fact]
    public void SideMovementStepsWhileTheTouchMovesOverLeftOrRight()
    {
        var uicam = Camera();
        var (left, right) = (Button("Left", -3, 0), Button("Right", 3, 0));
        var player = Make("player", 0, -100).AddComponent<playermov>();
        (player.uicam, player.speed) = (uicam, 5);
        void Drag(GameObject button)
        {
            (Input.touches, Input.mouseHeld) = (new[] { new Touch { phase = TouchPhase.Moved } }, true);
            // Each drag holds a moved touch over the button's screen point for one frame, stepping
            // the player 0.2. One drag left and two right end at +0.2, and the plain press on
            // Right adds nothing.
            Input.mousePosition = uicam.WorldToScreenPoint(button.transform.position);
            Host.Step();
        }
        Drag(left);
        Assert.Equal(-0.2f, player.transform.position.x, 3);
        Drag(right);
        Drag(right);
        Press(uicam, right);
        Assert.Equal(0.2f, player.transform.position.x, 3);
    }

    [Fact]
    public void WalkerGoesForwardAndTurnsAroundAtABond()
    {
        var walker = Make("walker").AddComponent<ExampleClass>();
        Make("bond", 0, 1, 10).AddComponent<BoxCollider>();
        // Walks 5 units/s along z. The bond one unit up at z 10 turns it around within the next
        // second, leaving it between z 2.5 and 3.5.
        Host.Run(1);
        Assert.Equal(5, walker.transform.position.z, 1);
        Assert.Equal(1, walker.transform.forward.z, 3);
        Host.Run(1);
        Assert.Equal(-1, walker.transform.forward.z, 3);
        Assert.InRange(walker.transform.position.z, 2.5f, 3.5f);
    }

    [Theory]
    [InlineData(typeof(ExampleClass1), 180, 0, -1, 300)]
    [InlineData(typeof(Exampleclass2), -90, -1, 0, 150)]
    [InlineData(typeof(Exampleclass3), 90, 1, 0, -150)]
    public void RootMotionMoverRunsItsLaneAndJumpsBackAtABond(Type script, float yaw, int dx, int dz, float jump)
    {
        var mover = Make("mover");
        mover.transform.rotation = Quaternion.Euler(0, yaw, 0);
        mover.AddComponent<Animator>().SetFloat("speed", 2);
        Add(mover, script);
        // Each yaw faces the mover down its lane: 180 to -z, -90 to -x, 90 to +x. After 0.5 s at
        // speed 2 it is 5 along the lane. The bond 6.5 along then adds the jump on that axis: for
        // Exampleclass2, x -5.2 + 150 = 144.8.
        Host.Run(0.5f);
        var lane = new Vector3(dx, 0, dz);
        Assert.Equal(0, Vector3.Distance(lane * 5, mover.transform.position), 2);
        var bond = Make("bond", dx * 6.5f, 1, dz * 6.5f);
        bond.tag = "bond";
        bond.AddComponent<BoxCollider>();
        Host.Step();
        var expected = lane * 5.2f + new Vector3(dx * dx * jump, 0, dz * dz * jump);
        Assert.Equal(0, Vector3.Distance(expected, mover.transform.position), 2);
    }

    [Fact]
    public void FollowerFacesItsTargetAndClosesInUntilWithinMaxdistance()
    {
        var follower = Make("follower").AddComponent<ExampleClassw>();
        (follower.target, follower.rotationSpeed, follower.maxdistance) = (Make("target", 10).transform, 5, 2);
        // From x 0 toward a target at x 10, the follower is near 3 after one second. It stops
        // between 8 and 8.1, about maxdistance 2 short.
        Host.Run(1);
        Assert.Equal(3, follower.transform.position.x, 1);
        Host.Run(5);
        Assert.InRange(follower.transform.position.x, 8, 8.1f);
    }

    [Theory]
    [InlineData(typeof(camopos))]
    [InlineData(typeof(NewBehaviourScript1))]
    public void CahngescalePutsBackTheScaleFromStart(Type script)
    {
        var scaled = Make("scaled");
        scaled.transform.localScale = Vector3.one * 2;
        var restore = Add(scaled, script);
        // The scale read on the first step, 2, is what cahngescale puts back after the scale is
        // set to 5.
        Host.Step();
        scaled.transform.localScale = Vector3.one * 5;
        restore.cahngescale();
        Assert.Equal(2, scaled.transform.localScale.x);
    }

    [Fact]
    public void ViewportCameraFollowsItsCornersAsTheMainCameraSeesThem()
    {
        var main = Camera("Main Camera");
        (main.gameObject.tag, main.orthographicSize) = ("MainCamera", 500);
        var view = Make("viewport");
        var cam = view.AddComponent<Camera>();
        var port = view.AddComponent<UIViewport>();
        (port.topLeft, port.bottomRight, port.fullSize) = (Make("tl", -400, 200).transform, Make("br", 0, -200).transform, 10);
        // The corners map onto the main camera's 500 half-height. For the bottom edge, (-200 / 500
        // + 1) / 2 = 0.3. The rect height of 0.4 times fullSize 10 gives orthographicSize 4.
        Host.Step();
        Assert.Equal((0.1f, 0.3f, 0.4f, 0.4f), (MathF.Round(cam.rect.x, 4), MathF.Round(cam.rect.y, 4), MathF.Round(cam.rect.width, 4), MathF.Round(cam.rect.height, 4)));
        Assert.Equal(4, cam.orthographicSize, 3);
    }

    [Fact]
    public void DieKeyPlaysTheDieClip()
    {
        var animal = Make("animal");
        var animation = animal.AddComponent<Animation>();
        animal.AddComponent<ggg>().die = Clip("die");
        Host.Step();
        Assert.False(animation.IsPlaying("die"));
        Input.key = KeyCode.P;
        Host.Step();
        Assert.True(animation.IsPlaying("die"));
    }
}
