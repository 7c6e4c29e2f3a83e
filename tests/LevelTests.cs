using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void CountdownShowsTimeLeftStandsStillWhilePausedAndFailsAtZero()
    {
        var states = Hud();
        var timer = states.gameObject.AddComponent<timerscript>();
        timer.timetext = Make("time").AddComponent<TextMesh>();
        timer.time = 125.37f;
        Host.Step(0);
        Assert.Equal("02:05:37", timer.timetext.text);

        states.ispause(true);
        Host.Run(1);
        Assert.Equal(125.37f, timer.time);

        states.ispause(false);
        timer.time = 0.05f;
        Host.Run(2);
        Assert.True(states.failed.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }
}
