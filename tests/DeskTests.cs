using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DeskTests
{
    static Play AtTheSoundCorner()
    {
        Play play = new Play();
        play.ToDesk();
        play.Do("click MoveToSound");
        play.Until(1.3f);
        play.Do("wait 0.1");
        return play;
    }

    [Fact]
    public void TheSoundCornerSetsTheVolumesAndMoveBackSavesThem()
    {
        Play play = AtTheSoundCorner();
        Assert.Equal(new Vector3(-36.63f, 0.867f, -0.154f), Play.Camera);
        Assert.Equal("No. 13 Hello, worl...you!", Play.Get<Text>("MusicBox").text);

        play.Do("drag BGMSetting 700");
        Assert.Equal(1f, Play.Get<BGMSetting>().BGMvol);
        play.Do("drag BGMSetting 420");
        Assert.Equal(0.5f, Play.Get<BGMSetting>().BGMvol, 2);
        Assert.Equal(Play.Get<BGMSetting>().BGMvol, Play.Get<AudioSource>("title").volume);
        play.Do("drag SESetting 100");
        Assert.Equal(0f, Play.Get<SESetting>().SEvol);
        Assert.Equal(0f, Play.Get<AudioSource>("ShutterO").volume);
        Assert.True(Play.Get<AudioSource>("ShutterP").isPlaying);

        play.Do("click MoveBack");
        play.Until(1);
        Assert.Equal(new Vector3(-36.45f, 1.3f, -1.1f), Play.Camera);
        Assert.Equal((0.5f, 0f), (float.Round(play.Stored().BGM, 2), play.Stored().SE));
        play.Do("drag BGMSetting 700", "drag SESetting 700", "click MusicNumberUp", "wait 0.1");
        Assert.Equal((0.5f, 0f), (float.Round(Play.Get<BGMSetting>().BGMvol, 2), Play.Get<SESetting>().SEvol));
        Assert.Equal("title", Play.Field(play.Line, "music"));
    }

    [Fact]
    public void TheMusicBoxStepsWrapsAndFadesTheOldTrackOut()
    {
        Play play = AtTheSoundCorner();
        play.Do("click MusicNumberUp", "wait 0.2");
        Assert.Equal("No. 1 When we started", Play.Get<Text>("MusicBox").text);
        Assert.Equal("start+title", Play.Field(play.Line, "music"));
        Assert.True(Play.Get<AudioSource>("title").volume < 0.5f);
        play.Do("wait 0.6");
        Assert.Equal("start", Play.Field(play.Line, "music"));
        play.Do("click MusicNumberDown", "click MusicNumberDown", "wait 0.8");
        Assert.Equal("No. 12 HOPE IS IN OUR INSIDE", Play.Get<Text>("MusicBox").text);
        Assert.Equal("hope", Play.Field(play.Line, "music"));
        play.Do("click MusicNumberUp", "click MusicNumberDown", "click MoveBack", "wait 0.8");
        Assert.Equal("hope", Play.Field(play.Line, "music"));
        Assert.Equal(Play.Get<BGMSetting>().BGMvol, Play.Get<AudioSource>("hope").volume);
    }

    [Fact]
    public void EscapeShowsTheEndNoticeThatFadesAndEscapeAgainQuits()
    {
        Play play = new Play();
        play.Do("key Escape");
        Assert.Equal((1f, 1f), (Play.Get<Image>("EndText").color.a, Play.Get<Text>("End").color.a));
        play.Do("wait 0.5");
        Assert.True(Play.Get<Text>("End").color.a < 1);
        play.Do("wait 1");
        Assert.True(Play.Get<Image>("EndText").color.a <= 0);
        Assert.False(Host.QuitRequested);
        play.Do("key Escape", "key Escape");
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void TheProgressKeysClearOwnAndSave()
    {
        Play play = new Play(false, 2);
        Play.Save.StageClear[0] = 1;
        play.Do("key 1");
        Assert.All(play.Stored().StageClear, c => Assert.Equal(0f, c));
        play.Do("key 3");
        Assert.All(play.Stored().StageHave, h => Assert.Equal(1, h));
        play.Do("key 2");
        Assert.Equal("1" + new string('0', 27), string.Concat(play.Stored().StageHave));
        Play.Save.StageHave[0] = 0;
        play.Do("key 5");
        Assert.Equal(1, play.Stored().StageHave[0]);
        Assert.Equal(2f, Play.Get<SICamera>().phase);
    }

    [Fact]
    public void SavedProgressComesBackWithMedalsAndIcons()
    {
        Play play = new Play(false, 2, 6);
        Play.Save.StageClear[0] = 1;
        Play.Save.StageClear[1] = 0.5f;
        Play.Save.SaveData();
        play.Restart();
        Assert.Equal("G1,S2", Play.Field(play.Line, "medals"));
        Assert.Equal(new Vector3(-27.55f, 4.68f, 3.6f), Host.Find("Medal(Clone)").transform.position);
        Assert.Equal(new[] { -27.45f, -27.45f, -27.33f, -27.45f }, new[] { 1, 2, 3, 6 }.Select(n => Host.Find("Icon" + n).transform.position.x));

        play.ToDesk();
        Play.Save.StageHave[2] = 1;
        play.Do("wait 0.3");
        Assert.True(Host.Find("Icon3").transform.position.x < -27.33f);
        Assert.Equal(1, play.Stored().StageHave[2]);
        play.Until(2, 1);
        Assert.Equal(-27.45f, Host.Find("Icon3").transform.position.x);
    }
}
