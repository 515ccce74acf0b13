/*
 * Checks the ReadAndWrite loaders against a temp folder: a missing or unparsable file gives 0 from
 * LoadFile, -1 from LoadManual and about the current time from LoadTime. Files written by
 * CreateFile with "35" or a DateTime string read back as those values.
 */
using System;
using System.IO;
using Xunit;

public class ReadAndWriteTests
{
    [Fact]
    public void LoadersFallBackOnMissingOrBadFilesAndReadGoodOnes()
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        ReadAndWrite raw = new ReadAndWrite();
        Assert.Equal(0f, raw.LoadFile(dir, "none.txt"));
        Assert.Equal(-1, raw.LoadManual(dir, "none.txt"));
        Assert.True((DateTime.Now - raw.LoadTime(dir, "none.txt")).TotalSeconds < 5);

        raw.CreateFile(dir, "bad.txt", "abc");
        Assert.Equal(0f, raw.LoadFile(dir, "bad.txt"));
        Assert.Equal(-1, raw.LoadManual(dir, "bad.txt"));
        Assert.True((DateTime.Now - raw.LoadTime(dir, "bad.txt")).TotalSeconds < 5);

        DateTime then = DateTime.Now.AddHours(-3);
        raw.CreateFile(dir, "good.txt", "35");
        raw.CreateFile(dir, "time.txt", then.ToString());
        Assert.Equal(35f, raw.LoadFile(dir, "good.txt"));
        Assert.Equal(35, raw.LoadManual(dir, "good.txt"));
        Assert.Equal(then.ToString(), raw.LoadTime(dir, "time.txt").ToString());
    }
}
