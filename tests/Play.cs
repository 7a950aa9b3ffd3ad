using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scene as a player would, on a save folder of its own.
public class Play
{
    /// <summary>
    /// Each Play gets its own save folder, so tests never read another test's save.
    /// </summary>
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    public string Line;

    // A new save, or one whose tutorials are all seen and that owns the stages given.
    public Play(bool newSave = false, params int[] owned)
    {
        // Runs before the save is written, since the save goes into this same folder.
        Game.Setup(Folder);
        if (!newSave)
        {
            DataSave.StageData data = new DataSave.StageData { BGM = 0.5f, SE = 0.5f, Step = new[] { 1, 1, 1, 1 } };
            // Stage 1 is always owned. Stages are 1-based and StageHave is 0-based, so stage 4
            // sets index 3.
            data.StageHave[0] = 1;
            foreach (int stage in owned) data.StageHave[stage - 1] = 1;
            // Written before Restart so that Load reads it.
            using (FileStream file = File.Create(Path.Combine(Folder, "playerInfo.dat"))) data.Write(file);
        }
        Restart();
    }

    public void Restart()
    {
        // A fresh writer, so the Exception check in Do sees only this run's output.
        Host.Out = new StringWriter();
        Host.Start("Load");
        // Load gives way to Inside between 0.05 and 0.15 seconds, so 0.2 is past it.
        Do("wait 0.2");
    }

    public string Do(params string[] commands)
    {
        // Only the last command's line is kept. The check below runs once, after the whole batch.
        foreach (string command in commands) Line = Game.Run(command);
        Assert.DoesNotContain("Exception", Host.Out.ToString());
        return Line;
    }

    public DataSave.StageData Stored()
    {
        using (FileStream file = File.OpenRead(Path.Combine(Folder, "playerInfo.dat"))) return DataSave.StageData.Read(file);
    }

    /// <summary>
    /// Takes the first matching object that has a T. First throws when none does.
    /// </summary>
    public static T Get<T>(string name = null) =>
        Host.Objects.Where(o => name == null || o.name == name).Select(o => o.GetComponent<T>()).First(c => c != null);

    public static float Phase => Get<PhaseChecking>().Phase;
    public static DataSave Save => Get<DataSave>();
    public static Vector3 Camera => Get<Transform>("MCamera").position;
    public static string Texts => Play.Field(Game.State(), "text");

    /// <summary>
    /// The key needs a space before it. For " medals=S2,G2", start is 0 + 6 + 2 = 8, the 'S'. A
    /// quoted value ends at the next quote and a bare one at the next space.
    /// </summary>
    public static string Field(string line, string key)
    {
        int start = line.IndexOf(" " + key + "=") + key.Length + 2;
        return line[start] == '"' ? line.Substring(start + 1, line.IndexOf('"', start + 1) - start - 1) : line.Substring(start).Split(' ')[0];
    }

    // Waits, a frame at a time, until the phase is reached (at most the seconds given).
    public void Until(float phase, float seconds = 10)
    {
        // 60 frames of 0.017 s per second, so the default allows 600 frames.
        for (int i = 0; i < seconds * 60 && Phase != phase; i++) Do("wait 0.017");
        Assert.Equal(phase, Phase);
    }

    public void ToDesk() { Do("click GameStart"); Until(1); }
    public void ToBoard() { ToDesk(); Do("click MoveToSS"); Until(2); }

    // A save that owns the stage, then the board, then the stage, ready to play (phase 3).
    public static Play In(int stage, params int[] owned)
    {
        Play play = new Play(false, owned.Append(stage).ToArray());
        play.ToBoard();
        play.Enter(stage);
        return play;
    }

    // From the board: presses on the stage's cell and closes its intro with clicks.
    public void Enter(int stage)
    {
        // 7 cells a row, 100 px apart. Stage 4 is at (350, 350), stage 9 at (150, 250), stage 25
        // at (350, 50).
        Do($"click StageSelect {(stage - 1) % 7 * 100 + 50} {350 - (stage - 1) / 7 * 100}");
        Until(2.5f, 1);
        // Taps every 0.5 s, for at most 20 s, until the intro's pages are through.
        for (int i = 0; i < 40 && Phase != 3; i++) Do("wait 0.5", "tap");
        Assert.Equal(3f, Phase);
        Do("wait 0.1");
    }

    // Sets the camera's angles and distance (the size, for the orthographic camera) as an orbit would.
    public void View(float horizontal, float vertical, float distance)
    {
        // Orthographic stages turn on Ocamera, whose size stands in for the distance.
        if (Host.Find("Ocamera").activeSelf)
        {
            CameraMovingO ortho = Get<CameraMovingO>();
            (ortho.HorizontalAngle, ortho.VerticalAngle, ortho.Ocamera.orthographicSize) = (horizontal, vertical, distance);
        }
        else
        {
            CameraMoving camera = Get<CameraMoving>();
            (camera.HorizontalAngle, camera.VerticalAngle, camera.CDistance) = (horizontal, vertical, distance);
        }
        Do("wait 0.1");
    }

    public void Back()
    {
        Do("button BackButton");
        Until(2, 3);
        Do("wait 0.1");
    }

    // Presses Clear, reads the clear text, closes it and waits until the board is back.
    public string Clear(string press = "button ClearButton")
    {
        Do(press);
        // 2.9 right after the press means the clear was taken.
        Assert.Equal(2.9f, Phase);
        // Gives the clear text 2.5 s to type in before it is read.
        Do("wait 2.5");
        string text = Texts;
        for (int i = 0; i < 10 && Phase == 2.9f; i++) Do("tap", "wait 0.5");
        Until(2, 5);
        return text;
    }
}
