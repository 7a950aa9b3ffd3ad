using System.Linq;
using UnityEngine;
using Xunit;

public class MechanicsTests
{
    static string Have(Play play) => string.Concat(play.Stored().StageHave);

    [Fact]
    public void RainFadesWithTheDistanceToItsPointAndClearsWithinThree()
    {
        Play play = Play.In(18);
        Renderer rain = Play.Get<Renderer>("Rain");
        Assert.Equal(0f, rain.material.color.a);
        play.Do("orbit -27 399", "zoom 153", "button ClearButton");
        Assert.InRange(rain.material.color.a, 0.1f, 0.9f);
        Assert.Equal(3f, Play.Phase);
        play.Do("zoom 127");
        Assert.True(rain.material.color.a > 0.9f);
        play.Clear();
        Assert.Equal(1f, play.Stored().StageClear[17]);
    }

    [Fact]
    public void LastLeafsVerticalWindowMovesWithTheDistance()
    {
        Play play = Play.In(19);
        play.Do("orbit 1080 325", "zoom 190", "button ClearButton");
        Assert.Equal(3f, Play.Phase);
        play.Do("zoom 153");
        play.Clear();
        Assert.Equal((1f, 1), (play.Stored().StageClear[18], play.Stored().StageHave[19]));
    }

    [Fact]
    public void CreationBringsUpTheCubesStageAndClearsAtAnyView()
    {
        Play play = Play.In(22);
        Assert.Equal(1, Play.Get<StageClearP>().Ready);
        play.Do("button Hint", "wait 0.5");
        Assert.Equal("Hint 22.2.", Play.Texts);
        play.Do("wait 1", "click Cube-15,121,0");
        Assert.Equal((2, 4), (Play.Get<StageClearP>().Ready, Play.Get<StageSelect>().StageNum));
        Assert.True(Host.Find("StageCity").activeSelf);
        play.Do("wait 2");
        Assert.Equal(3, Play.Get<StageClearP>().Ready);
        Assert.False(Host.Find("StageCreation").activeSelf);
        Assert.Equal(40, Host.Find("Door22").transform.position.y);
        Assert.Equal(3f, Play.Phase);
        Assert.Equal("Clear text 30.", play.Clear());
        Assert.Equal("G22", Play.Field(play.Line, "medals"));
        Assert.Equal((1f, 1), (play.Stored().StageClear[21], play.Stored().StageHave[27]));

        play.Do("wait 0.1");
        Assert.False(Host.Find("StageCity").activeSelf);
        play.Enter(22);
        Assert.Equal(121, Host.Find("Cube-15,121,0").transform.position.y);
        play.Do("wait 1", "click Cube0,121,15", "wait 2");
        Assert.Equal(2, Play.Get<StageSelect>().StageNum);
        Assert.Equal("Clear text 30.", play.Clear());
        Assert.Equal(("G22", 0f), (Play.Field(play.Line, "medals"), play.Stored().StageClear[1]));

        play.Enter(22);
        play.Do("wait 1", "click Cube-15,121,0", "wait 2");
        play.Back();
        play.Enter(1);
        play.Do("button ClearButton");
        Assert.Equal(3f, Play.Phase);
    }

    static readonly float[][] RockedViews = { new[] { 332f, 32, 80 }, new[] { 255f, 0, 49 }, new[] { 320f, 48, 80 }, new[] { 52f, 2, 80 }, new[] { 177f, 26, 80 } };

    static int RocksUp() => Host.Objects.Count(o => o.tag == "Rocked" && o.activeSelf);

    [Fact]
    public void RockedDropsAGroupAtEachOfFiveViewsThenClears()
    {
        Play play = Play.In(23);
        play.View(0, 26, 80);
        play.Do("button ClearButton");
        Assert.Equal(3f, Play.Phase);
        int[] up = { 22, 17, 12, 7, 2 };
        for (int i = 0; i < 5; i++)
        {
            play.View(RockedViews[i][0], RockedViews[i][1], RockedViews[i][2]);
            play.Do("button ClearButton", "wait 2.6");
            Assert.Equal(i + 1, Play.Get<StageClearP>().Rocked);
            Assert.Equal(up[i], RocksUp());
        }
        play.Do("wait 3");
        Assert.Equal(0, RocksUp());
        play.View(0, 26, 80);
        Assert.Equal("Clear text 26.", play.Clear());
        play.Do("wait 0.1");
        Assert.Equal(27, RocksUp());
        Assert.Equal(new Vector3(0, 58, 9), Host.Find("Rocked1").transform.position);

        Play.Save.StageClear[26] = 1;
        play.Enter(23);
        foreach (float[] view in RockedViews)
        {
            play.View(view[0], view[1], view[2]);
            play.Do("button ClearButton");
        }
        play.Do("wait 4.6");
        play.View(0, 26, 80);
        Assert.Equal("Clear text 27.", play.Clear());
        Assert.Equal(1, play.Stored().StageHave[21]);
    }

    [Fact]
    public void HorizonFollowsTheCamerasPlaceAndClearsAtItsLevelView()
    {
        Play play = Play.In(24);
        Renderer horizon = Play.Get<Renderer>("Horizon");
        foreach (float[] view in new[] { new[] { 90f, 60, 80 }, new[] { 90f, 0, 80 } })
        {
            play.View(view[0], view[1], view[2]);
            Vector3 camera = Play.Camera;
            Assert.Equal(8.8f - (120 - System.Math.Abs(camera.x) - System.Math.Abs(camera.y - 100)) / 10, horizon.material.color.a, 3);
        }
        play.View(0, 10, 50);
        play.Clear();
        Assert.Equal(1f, play.Stored().StageClear[23]);
    }

    [Fact]
    public void TheInGameCameraTakesAPictureThenClearsAtTheSecondView()
    {
        Play play = Play.In(25);
        Assert.Equal(107f, Play.Get<Transform>("LookTarget").position.y);
        Mirror mirror = Play.Get<Mirror>();
        int renders = 0;
        for (int i = 0; i < 8; i++) renders += play.Do("wait 0.017") != null && mirror.a == 0 ? 1 : 0;
        Assert.Equal(2, renders);

        play.Do("click RollBack");
        Assert.Equal(2f, Play.Get<SICamera>().phase);
        Assert.True(Host.Find("ICamera").activeSelf);
        play.View(318, 0, 15);
        play.Do("wait 1.5", "button ClearButton", "wait 0.1");
        Assert.Equal(3f, Play.Get<SICamera>().phase);
        Assert.Equal(3f, Play.Phase);
        Assert.True(Play.Get<UnityEngine.UI.Image>("Flesh").color.a > 0);
        Vector3 standing = Host.Find("ICameraDM").transform.position;
        Assert.Equal(Play.Camera, standing);
        play.View(318, 5, 28);
        Assert.Equal(standing, Host.Find("ICameraDM").transform.position);
        play.Do("wait 1.5");
        Assert.Equal("Clear text 23.", play.Clear());
        Assert.Equal("1" + new string('0', 16) + "1000001110", Have(play).Substring(0, 27));

        play.Enter(25);
        play.Do("click RollBack", "wait 1.6");
        play.View(318, 0, 15);
        play.Do("button ClearButton", "wait 0.1", "wait 1.5", "click RollBack", "wait 0.1");
        Assert.Equal(1f, Play.Get<SICamera>().phase);
        Assert.False(Host.Find("ICamera").activeSelf || Host.Find("ICameraDM").activeSelf);
    }

    [Fact]
    public void NatureClearsOnlyWhileTheCameraIsInsideItsTrigger()
    {
        Play play = Play.In(26);
        play.View(0, 18.4f, 45);
        play.Do("button ClearButton");
        Assert.Equal(3f, Play.Phase);
        Play.Save.StageClear[17] = Play.Save.StageClear[23] = 1;
        play.View(0, 18.4f, 31.5f);
        play.Clear();
        Assert.Equal((1, 1), (play.Stored().StageHave[22], play.Stored().StageHave[26]));
    }

    [Fact]
    public void LastClearsAtItsViewAndOwnsNothing()
    {
        Play play = Play.In(28);
        play.View(0, 45, 70);
        Assert.Equal("Clear text 31.", play.Clear());
        Assert.Equal("1" + new string('0', 26) + "1", Have(play));
    }

    [Fact]
    public void SeventeenOwnsNineteenWhichOwnsTwentyWhichOwnsTwentyOne()
    {
        Play play = Play.In(17);
        play.View(125, 49, 70);
        play.Clear();
        Assert.Equal("101", Have(play).Substring(16, 3));
        play.Enter(19);
        play.View(216, 25, 50);
        play.Clear();
        play.Enter(20);
        play.View(0, 45, 22);
        play.Clear();
        Assert.Equal("101110", Have(play).Substring(16, 6));
        play.Enter(17);
        play.View(125, 49, 70);
        play.Clear();
        Assert.Equal("101110", Have(play).Substring(16, 6));
    }
}
