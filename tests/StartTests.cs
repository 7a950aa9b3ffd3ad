/*
 * Tests that drive the game by text commands such as "wait" and "click", and read back scene,
 * phase, tutorial text, save fields and camera pose through the static Play, Game and Host
 * helpers. They check that Load hands over to Inside, that tutorial text appears once per save,
 * that stage 1 changes the sound corner tutorial, and where the title click leaves the camera.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void LoadGivesWayToInsideWithTheTitleTrackAtTheBgmVolume()
    {
        Game.Setup(Path.Combine(Path.GetTempPath(), "game-test-load"));
        Host.Start("Load");
        // The scene must still be Load after 0.05 s of waiting but Inside after 0.15 s in total.
        Assert.Equal("Load", Play.Field(Game.Run("wait 0.05"), "scene"));
        string line = Game.Run("wait 0.1");
        Assert.Equal("Inside", Play.Field(line, "scene"));
        Assert.Equal((700, 400), (Screen.width, Screen.height));
        new Play();
        Assert.Equal(0f, Play.Phase);
        AudioSource title = Play.Get<AudioSource>("title");
        Assert.True(title.isPlaying);
        Assert.Equal(Play.Get<BGMSetting>().BGMvol, title.volume);
    }

    [Fact]
    public void EachTutorialTextShowsOnceAlsoAfterARestart()
    {
        Play play = new Play(newSave: true);
        Assert.Equal(0.1f, Play.Phase);
        play.Do("wait 0.5");
        string typing = Play.Texts;
        // Half a second in, the text is non-empty but shorter than the full line, so it is typed
        // out over time.
        Assert.True(typing.Length > 0 && typing.Length < "Welcome. Click the title.".Length);
        play.Do("click GameStart");
        Assert.Equal(0.1f, Play.Phase);
        play.Until(0, 5);
        Assert.Equal("", Play.Texts);
        // Finishing the first tutorial records 1 in Step[0].
        Assert.Equal(1, Play.Save.Step[0]);

        play.Do("click GameStart");
        play.Until(0.9f);
        play.Do("wait 1.5");
        Assert.Equal("This is your desk.", Play.Texts);
        play.Until(1, 5);
        play.Do("click MoveToSS");
        play.Until(1.9f);
        play.Do("wait 1.5");
        Assert.Equal("Pick a stage on the board.", Play.Texts);
        play.Do("wait 1.5");
        Assert.Equal("Owned stages show an icon.", Play.Texts);
        play.Until(2, 5);

        // After a restart the phase returns to 0, and reaching the board goes straight to phase 2.
        // Step keeps the three finished tutorials marked and the fourth at 0.
        play.Restart();
        Assert.Equal(0f, Play.Phase);
        play.ToBoard();
        play.Do("wait 1");
        Assert.Equal(2f, Play.Phase);
        Assert.Equal(new[] { 1, 1, 1, 0 }, Play.Save.Step);
    }

    [Fact]
    public void TheSoundCornerTutorialSaysMoreOnceStageOneIsCleared()
    {
        Play play = new Play(newSave: true);
        play.Until(0, 5);
        play.ToDesk();
        play.Until(1, 5);
        // Marking stage 1 as cleared in the save is what adds the extra line to the sound corner
        // text.
        Play.Save.StageClear[0] = 1;
        play.Do("click MoveToSound");
        play.Until(1.31f);
        play.Do("wait 1.5");
        Assert.Equal("The sound, after stage 1. | No. 13 Hello, worl...you!", Play.Texts);
    }

    [Fact]
    public void TheTitleClickFliesTheCameraToTheDesk()
    {
        Play play = new Play();
        // Commands passed to one Do call run in order.
        play.Do("click GameStart", "wait 0.5");
        Assert.Equal(0.5f, Play.Phase);
        play.Do("wait 0.5");
        // After 1 s in total the camera, its tilt and the light have reached the desk pose, and
        // the phase reads 1.
        Assert.Equal(new Vector3(-36.45f, 1.3f, -1.1f), Play.Camera);
        Assert.Equal(Quaternion.Euler(40, 0, 0), Play.Get<Transform>("MCamera").rotation);
        Assert.Equal(Quaternion.Euler(50, 90, 0), Play.Get<Transform>("Directional Light").rotation);
        Assert.Equal(1f, Play.Phase);
    }
}
