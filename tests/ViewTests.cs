/*
 * Tests that enter stages, move the view by orbit, zoom or scroll, then clear and check the stored
 * save and the medals field. StageClear is indexed by stage number minus one. The last test solves
 * a sliding block puzzle by clicking blocks and arrows, using a fixed move list.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ViewTests
{
    [Fact]
    public void BridgeGivesSilverAtItsFirstViewAndGoldAtItsSecond()
    {
        Play play = Play.In(2);
        play.Do("orbit 225 300", "zoom 79");
        play.Clear();
        // A first-view clear of stage 2 stores 0.5 in StageClear[1], sets StageHave[2] to 1 and
        // adds S2 to the medals.
        Assert.Equal((0.5f, 1), (play.Stored().StageClear[1], play.Stored().StageHave[2]));
        Assert.Equal("S2", Play.Field(play.Line, "medals"));

        // Clearing the other view after a restart raises the stored value to 1 and appends G2.
        play.Restart();
        play.ToBoard();
        play.Enter(2);
        play.Do("orbit 1110 435", "zoom 60");
        play.Clear();
        Assert.Equal(1f, play.Stored().StageClear[1]);
        Assert.Equal("S2,G2", Play.Field(play.Line, "medals"));
    }

    [Fact]
    public void OrthographicStagesZoomBySizeAndClearBackToThePerspectiveCamera()
    {
        Play play = Play.In(9, 21);
        Camera ortho = Play.Get<Camera>("Ocamera");
        Assert.Equal(22f, ortho.orthographicSize);
        // Scrolling 20 takes the size from 22 to 5, and scrolling -60 then takes it to 56.
        play.Do("scroll 20");
        Assert.Equal(5f, ortho.orthographicSize);
        play.Do("scroll -60");
        Assert.Equal(56f, ortho.orthographicSize);
        play.Do("zoom 183", "orbit 900 225");
        // The size is compared to one decimal. Here "orbit 900 225" reads back as angles 180 and
        // 45.
        Assert.Equal(30f, ortho.orthographicSize, 1);
        Assert.Equal((180f, 45f), (Play.Get<CameraMovingO>().HorizontalAngle, Play.Get<CameraMovingO>().VerticalAngle));
        play.Clear();
        Assert.Equal((1f, 1), (play.Stored().StageClear[8], play.Stored().StageHave[9]));
        // Clearing an orthographic stage reactivates MCamera and moves the camera to the board
        // position.
        Assert.True(Host.Find("MCamera").activeSelf);
        Assert.Equal(new Vector3(-31.36f, 2.75f, 0), Play.Camera);

        play.Enter(21);
        play.Do("zoom 183", "orbit 1150 350");
        // Clear returns the stage's clear text, and medals from different stages add up in one
        // field.
        Assert.Equal("Clear text 22.", play.Clear());
        Assert.Equal(1, play.Stored().StageHave[24]);
        Assert.Equal("G9,G21", Play.Field(play.Line, "medals"));
    }

    [Fact]
    public void LifeTrickGivesSilverAtEitherViewThenGoldAtTheOther()
    {
        Play play = Play.In(6);
        play.Do("orbit 450 355");
        play.Clear();
        Assert.Equal(0.77f, play.Stored().StageClear[5], 3);
        Assert.Equal("S6", Play.Field(play.Line, "medals"));
        play.Enter(6);
        play.Do("orbit 1350 315");
        play.Clear();
        Assert.Equal(1f, play.Stored().StageClear[5]);
        Assert.Equal("S6,G6", Play.Field(play.Line, "medals"));

        // With the clear value reset, the second view alone stores 0.33, not the 0.77 of the first
        // view. The amount depends on which view comes first.
        Play.Save.StageClear[5] = 0;
        play.Enter(6);
        play.Do("orbit 1350 315");
        play.Clear();
        Assert.Equal(0.33f, play.Stored().StageClear[5], 3);
    }

    /// <summary>
    /// Each entry names a block and an arrow, and Move applies them in order.
    /// </summary>
    static readonly string[] Solution =
    {
        "MovePuzzle1 ArrowY2", "MovePuzzle1 ArrowZ2", "MovePuzzle2 ArrowX2", "MovePuzzle2 ArrowZ2", "MovePuzzle3 ArrowX1",
        "MovePuzzle3 ArrowY1", "MovePuzzle4 ArrowY1", "MovePuzzle4 ArrowZ1", "MovePuzzle5 ArrowX1", "MovePuzzle5 ArrowY1",
        "MovePuzzle5 ArrowZ1", "MovePuzzle6 ArrowX2", "MovePuzzle6 ArrowY2", "MovePuzzle7 ArrowX2",
    };

    /// <summary>
    /// The block is clicked, then the arrow, then 0.3 s passes before the next step.
    /// </summary>
    static void Move(Play play, string step)
    {
        string[] parts = step.Split(' ');
        play.Do("click " + parts[0], "click " + parts[1], "wait 0.3");
    }

    [Fact]
    public void TheKeyOpensWhenAllSevenBlocksStandInPlace()
    {
        Play play = Play.In(27);
        play.Do("zoom 100", "orbit 675 275", "button ClearButton");
        // The clear button moves this stage to phase 3 instead of clearing it.
        Assert.Equal(3f, Play.Phase);

        play.Do("click MovePuzzle7");
        Assert.Equal(new Vector3(0, 127, 0), Host.Find("Arrow").transform.position);
        play.Do("click MovePuzzle7");
        Assert.Equal(300f, Host.Find("Arrow").transform.position.y);
        // Arrow Y1 moves block 7 from its start down to y 121.
        Move(play, "MovePuzzle7 ArrowY1");
        Assert.Equal(new Vector3(0, 121, 0), Host.Find("MovePuzzle7").transform.position);

        play.Do("click MovePuzzle4", "click ArrowX1", "wait 0.3", "click MovePuzzle4");
        Assert.Equal(new Vector3(15, 106, -15), Host.Find("MovePuzzle4").transform.position);
        foreach (string step in Solution) Move(play, step);
        // After the fourteen steps the status line shows locked=1. Moving block 7 along Z then
        // sets the light to 8 and opens the puzzle.
        Assert.Equal("locked=1", play.Do("wait 0.1").Split(' ').First(f => f.StartsWith("locked=")));
        Move(play, "MovePuzzle7 ArrowZ1");
        Assert.Equal(new Vector3(-15, 121, 15), Host.Find("MovePuzzle7").transform.position);
        Assert.Equal(8f, Play.Get<Light>().intensity);
        Assert.True(Play.Get<PuzzleManage>().open);
        Assert.Equal("Clear text 28.", play.Clear());
        play.Do("wait 0.1");
        // 0.1 s after clearing, block 7 sits at (0, 70, 0).
        Assert.Equal(new Vector3(0, 70, 0), Host.Find("MovePuzzle7").transform.position);

        // With StageClear[22] set to 1, the same solution ends in clear text 29 instead of 28.
        Play.Save.StageClear[22] = 1;
        play.Enter(27);
        foreach (string step in Solution.Append("MovePuzzle7 ArrowZ1")) Move(play, step);
        play.Do("zoom 100", "orbit 675 275");
        Assert.Equal("Clear text 29.", play.Clear());
    }
}
