using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageTests
{
    /// <summary>
    /// Orbit to stage 1's clear view. It needs "zoom 79" as well.
    /// </summary>
    const string StageOneView = "orbit 1125 245";

    [Fact]
    public void TheBoardStartsOwnedStagesOnly()
    {
        // Owns stages 1, 4, 6 and 25.
        Play play = new Play(false, 4, 6, 25);
        play.ToBoard();
        Assert.Equal(new Vector3(-31.36f, 2.75f, 0), Play.Camera);
        // Stage 5's cell. It isn't owned, so the phase stays 2.
        play.Do("click StageSelect 450 350");
        Assert.Equal(2f, Play.Phase);

        play.Do("click StageSelect 350 350");
        // During the move the line reports both tracks. After 1.7 s only the stage's track
        // remains.
        Assert.Equal((2.5f, 4, "society+title"), (Play.Phase, Play.Get<StageSelect>().StageNum, Play.Field(play.Line, "music")));
        play.Do("wait 1.7");
        Assert.Equal(new Vector3(0, 130, 0), Play.Camera);
        // Looks straight down from 130 on stage 4.
        Assert.Equal(Quaternion.Euler(90, 0, 0), Play.Get<Transform>("MCamera").rotation);
        Assert.True(Host.Find("StageCity").activeInHierarchy);
        Assert.Equal("society", Play.Field(play.Line, "music"));
        play.Enter(4);
        play.Back();

        play.Enter(6);
        // Stage 6 plays through the orthographic camera.
        Assert.True(Host.Find("Ocamera").activeSelf);
        Assert.False(Host.Find("MCamera").activeSelf);
        play.Back();
        play.Enter(25);
        Assert.Equal(new Vector3(0, 146, 0), Play.Camera);
        play.Back();

        play.Do("click StageSelect 350 350 150 350");
        play.Until(1, 1);
        // The same desk position the title click flies to.
        Assert.Equal(new Vector3(-36.45f, 1.3f, -1.1f), Play.Camera);
    }

    [Fact]
    public void TheIntroRisesTheDoorTypesAndClosesWithClicks()
    {
        Play play = new Play(false, 4);
        play.ToBoard();
        play.Do("click StageSelect 350 350", "wait 2");
        float door = Host.Find("Door4").transform.position.y;
        // 2 s in, the door is still rising.
        Assert.InRange(door, 41, 90);
        play.Do("wait 1.5");
        Assert.Equal(91, Host.Find("Door4").transform.position.y);
        play.Do("wait 0.5");
        Assert.NotEqual("", Play.Texts);
        Assert.NotEqual("Stage 4: City.", Play.Texts);
        // The first tap finishes the typing at once. The second tap closes the intro and reaches
        // phase 3.
        play.Do("tap", "wait 0.1");
        Assert.Equal("Stage 4: City.", Play.Texts);
        play.Do("tap");
        play.Until(3, 1);
        Assert.Equal("", Play.Texts);

        play.Back();
        // Stage 1's cell. Its tutorial has four pages, each closed with a tap.
        play.Do("click StageSelect 50 350", "wait 4");
        foreach (string page in new[] { "Stage 1: Tutorial.", "Tutorial page 2.", "Tutorial page 3.", "Tutorial page 4." })
        {
            Assert.Equal(2.5f, Play.Phase);
            play.Do("wait 1");
            Assert.Equal(page, Play.Texts);
            play.Do("tap", "wait 0.3");
        }
        play.Until(3, 1);
    }

    [Fact]
    public void LookingAroundOrbitsAndZoomsInPhaseThreeOnly()
    {
        Play play = new Play();
        play.ToBoard();
        play.Do("orbit 100 0");
        // On the board, orbiting leaves the angle at 0.
        Assert.Equal(0f, Play.Get<CameraMoving>().HorizontalAngle);
        Assert.True(Host.Find("ForInvisible").activeSelf);
        play.Enter(1);
        Assert.True(Host.Find("BackButton").activeSelf && Host.Find("ClearButton").activeSelf && Host.Find("Hint").activeSelf && Host.Find("Gauge").activeSelf);
        Assert.False(Host.Find("ForInvisible").activeSelf);

        CameraMoving camera = Play.Get<CameraMoving>();
        play.Do("orbit -40 0", "orbit 0 -200");
        // The horizontal angle wraps: -40 turns it 8 degrees, to 352. The vertical angle stops at
        // 89.999.
        Assert.Equal((352f, 89.999f), (camera.HorizontalAngle, camera.VerticalAngle));
        // A 100 px drag with the right button turns it 5 degrees, from 352 to 357. The third frame
        // releases the button.
        Host.Frame(350, 200, null, 0, KeyCode.Mouse1);
        Host.Frame(450, 200, null, 0, KeyCode.Mouse1);
        Host.Frame(450, 200, null, 0);
        Assert.Equal(357f, camera.HorizontalAngle);
        play.Do("orbit 0 600");
        // 0 is the lower end of the vertical angle.
        Assert.Equal(0f, camera.VerticalAngle);
        Assert.Equal(91f, Play.Camera.y, 3);

        play.Do("zoom 79");
        Assert.Equal(70f, camera.CDistance, 1);
        Assert.Equal(-127f, Host.Find("Magnifier").transform.localPosition.y);
        play.Do("zoom 30");
        // 80 is the upper end of the distance.
        Assert.Equal((80f, -164f), (camera.CDistance, Host.Find("Magnifier").transform.localPosition.y));
        play.Do("scroll 3");
        // One scroll step changes the distance by 1, so 80 becomes 77. Scrolling -10 stops at 80.
        Assert.Equal(77f, camera.CDistance);
        play.Do("scroll -10");
        Assert.Equal(80f, camera.CDistance);

        play.Do("button Hint", "orbit 100 0");
        // While the hint is up, orbiting is ignored.
        Assert.Equal(357f, camera.HorizontalAngle);
    }

    [Fact]
    public void HintsCycleFallBackFromAStarAndHideThemselves()
    {
        Play play = new Play(false, 2);
        play.ToBoard();
        play.Enter(1);
        // Three hints, then back to the first. Each press shows a hint and the next one hides it.
        foreach (string hint in new[] { "Hint 1.1.", "Hint 1.2.", "Hint 1.3.", "Hint 1.1." })
        {
            play.Do("button Hint", "wait 0.5");
            Assert.Equal(hint, Play.Texts);
            play.Do("button Hint", "wait 1");
            Assert.Equal("", Play.Texts);
        }
        play.Back();
        play.Enter(2);
        // Even with textCycle at 2, stage 2 shows its first hint.
        Play.Get<Hint>().textCycle = 2;
        play.Do("button Hint", "wait 0.5");
        Assert.Equal("Hint 2.1.", Play.Texts);
    }

    [Fact]
    public void ClearAtTheViewGivesOneGoldMedalAndTheNextStage()
    {
        Play play = new Play();
        play.ToBoard();
        play.Enter(1);
        // Away from the view, neither space nor the button clears.
        play.Do("key space", "button ClearButton");
        Assert.Equal(3f, Play.Phase);
        play.Do(StageOneView, "zoom 79", "key space");
        Assert.Equal(2.9f, Play.Phase);
        Assert.True(Play.Get<AudioSource>("ShutterP").isPlaying);
        Assert.True(Play.Get<Image>("Flesh").color.a > 0.9f);
        play.Do("wait 2.5");
        Assert.Equal("Clear text 0.", Play.Texts);
        play.Do("tap");
        Assert.Equal("G1", Play.Field(play.Line, "medals"));
        play.Until(2, 5);
        Assert.Equal(new Vector3(-31.36f, 2.75f, 0), Play.Camera);
        // Gold is stored as 1, and stage 2 (index 1) becomes owned.
        Assert.Equal((1f, 1), (play.Stored().StageClear[0], play.Stored().StageHave[1]));

        play.Enter(1);
        play.Do(StageOneView, "zoom 79");
        play.Clear();
        // Clearing again adds no second G1.
        Assert.Equal("G1", Play.Field(play.Line, "medals"));
    }

    [Fact]
    public void BackReturnsToTheBoardAndTheStageCanStartAgain()
    {
        Play play = new Play(false, 9);
        play.ToBoard();
        play.Enter(1);
        play.Do("button BackButton");
        // Back passes through 2.7 on its way to 2.
        Assert.Equal(2.7f, Play.Phase);
        play.Until(2, 3);
        play.Do("wait 0.1");
        Assert.Equal(new Vector3(-31.36f, 2.75f, 0), Play.Camera);
        Assert.False(Host.Find("StageTutorial").activeSelf);
        // The door is down at 40 again.
        Assert.Equal(40, Host.Find("Door1").transform.position.y);
        play.Enter(1);

        play.Back();
        play.Enter(9);
        play.Back();
        // Leaving an orthographic stage switches back to the perspective camera.
        Assert.True(Host.Find("MCamera").activeSelf);
        Assert.False(Host.Find("Ocamera").activeSelf);
        Assert.Equal(new Vector3(-31.36f, 2.75f, 0), Play.Camera);
    }
}
