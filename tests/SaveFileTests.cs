using System.IO;
using Xunit;

public class SaveFileTests
{
    /// <summary>
    /// Reads from a fresh stream over the written bytes.
    /// </summary>
    static DataSave.StageData ReadBack(byte[] bytes) => DataSave.StageData.Read(new MemoryStream(bytes));

    [Fact]
    public void WhatIsWrittenIsReadBack()
    {
        DataSave.StageData data = new DataSave.StageData { BGM = 0.25f, SE = 0.75f };
        // One non-default entry in each array, so a mix-up between arrays fails the test.
        data.StageHave[3] = 1;
        data.StageClear[1] = 0.5f;
        data.Step[2] = 1;
        MemoryStream stream = new MemoryStream();
        data.Write(stream);

        DataSave.StageData back = ReadBack(stream.ToArray());

        Assert.Equal(data.StageHave, back.StageHave);
        Assert.Equal(data.StageClear, back.StageClear);
        Assert.Equal(data.Step, back.Step);
        Assert.Equal(0.25f, back.BGM);
        Assert.Equal(0.75f, back.SE);
    }

    [Fact]
    public void AnotherHeaderOrACountPastTheBoundReadsAsNoSave()
    {
        MemoryStream other = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(other);
        writer.Write("OtherData");
        writer.Write(0);
        Assert.Null(ReadBack(other.ToArray()));

        MemoryStream tooMany = new MemoryStream();
        writer = new BinaryWriter(tooMany);
        writer.Write("StageData");
        // A count of 1025 must read as no save at all.
        writer.Write(1025);
        Assert.Null(ReadBack(tooMany.ToArray()));
    }
}
