/*
 * Checks continuous measurement on FormNo15, which is opened from the menu and driven by calling
 * its timer handler once per second of measuring. Every interval, the tests expect an average,
 * maximum and minimum of each of the 12 items to be appended to a CSV in IaqBLdRepeat named by
 * Normal.SaveFileName. The internal RepeatFileClass is created by reflection so that the tests can
 * also check its number formatting at the limit values and its line reading directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CS02;
using Xunit;

public class ContinuousMeasurementTests
{
    const string Dir = Device.Card + "/IaqBLdRepeat";

    static string[] Lines(string name)
    {
        // The split is on CRLF only, so a file ending in CRLF yields an empty last entry.
        return Device.Read(Dir + "/" + name).Split(new[] { "\r\n" }, StringSplitOptions.None);
    }

    // RepeatFileClass is internal to the program
    static object RepeatFile()
    {
        return Activator.CreateInstance(typeof(FormBase).Assembly.GetType("CS02.RepeatFileClass"));
    }

    [Fact]
    public void OneMinuteIntervalWritesAverageMaximumAndMinimumThenStops()
    {
        Device.Start();
        Ui.Tap(Ui.Open<FormNo2>(), "pictureBox2_Click");
        FormNo15 f = Ui.Open<FormNo15>();
        Assert.Equal(1m, Ui.Get<NumericUpDown>(f, "numericUpDown1").Value);   // Regist1 "60" s
        // Two hours appear in Regist1 as 7200 seconds.
        Ui.Get<NumericUpDown>(f, "numericUpDown2").Value = 2;

        Ui.Tap(f, "StartBtn_Click");
        Ui.Get<Timer>(f, "timer1").Enabled = false;    // only the ticks below
        Assert.Equal(1, Normal.Status);
        Assert.Matches(@"^\d{14}$", Normal.SaveFileName);
        string name = Normal.SaveFileName + ".csv";
        string regist1 = Device.Read(Device.Card + "/IaqWork/Regist1.xml");
        Assert.Contains("<IntervalTimeSetting>60</IntervalTimeSetting>", regist1);
        Assert.Contains("<MsrTimeSetting>7200</MsrTimeSetting>", regist1);

        // item i reads 10(i+1), +1, +2 in turn: average +1, maximum +2, minimum +0
        for (int t = 0; t < 60; t++)
        {
            lock (Msr.NowLock)
            {
                // t % 3 cycles 0, 1, 2 twenty times over the minute. For item 0 the values are 10,
                // 11 and 12, so the average is 11, the maximum 12 and the minimum 10.
                for (int i = 0; i < 12; i++) Msr.Now[i] = 10 * (i + 1) + t % 3;
            }
            Device.Run(() => Ui.Call(f, "timer1_Tick", null, EventArgs.Empty));
            // After 59 ticks only the seven header lines and the empty tail exist; the sixtieth
            // tick writes the minute.
            if (t == 58) Assert.Equal(8, Lines(name).Length);   // header only
        }

        string[] lines = Lines(name);
        Assert.Equal(new[] {
            "00:01:00,02:00:00,0",
            "1,1,1,1,1,1",
            "1,1,1,1,1,1",
            "℃,,,%RH,,,m/sec,,,ppm,,,ppm,,,mg/m3",
        }, lines.Take(4));
        Assert.StartsWith("温度平均,温度最大,温度最小,湿度平均,", lines[5]);
        Assert.EndsWith(",PPD平均,PPD最大,PPD最小", lines[6]);
        Assert.Equal(Normal.TimeVal.ToString("yyyy/MM/dd HH:mm:ss"), lines[7]);
        Assert.True((DateTime.Now - Normal.TimeVal).TotalMinutes < 1);
        // Six items go on each line as average,maximum,minimum, each item with its own number of
        // decimals: one, none, two or three here.
        Assert.Equal("11.0,12.0,10.0,21.0,22.0,20.0,31.00,32.00,30.00,41,42,40,51.0,52.0,50.0,61.000,62.000,60.000", lines[8]);
        Assert.Equal("71.0,72.0,70.0,81.0,82.0,80.0,91.0,92.0,90.0,101.0,102.0,100.0,111.0,112.0,110.0,121.0,122.0,120.0", lines[9]);
        Assert.Equal("", lines[10]);
        // The file holds seven header lines, the time, two data lines and the empty tail.
        Assert.Equal(11, lines.Length);
        Assert.Equal(1, Normal.Status);

        Ui.Tap(f, "StopBtn_Click");
        Assert.Equal(0, Normal.Status);
    }

    [Fact]
    public void MeasuringEndsByItselfAtTheTotalTime()
    {
        Device.Start();
        Ui.Tap(Ui.Open<FormNo2>(), "pictureBox2_Click");
        FormNo15 f = Ui.Open<FormNo15>();
        Ui.Tap(f, "StartBtn_Click");
        Ui.Get<Timer>(f, "timer1").Enabled = false;    // only the ticks below
        string name = Normal.SaveFileName + ".csv";
        Assert.Equal(3600, Normal.TotalTime);          // 1 h, the default
        Assert.False(Ui.Get<Button>(f, "StartBtn").Enabled);

        // 3600 ticks make sixty one-minute intervals, and measuring must still be running one tick
        // before the end.
        for (int t = 1; t <= 3600; t++)
        {
            Ui.Call(f, "timer1_Tick", null, EventArgs.Empty);
            if (t == 3599) Assert.Equal(1, Normal.Status);
        }

        // the last minute is recorded, then measuring ends: the header, three lines a minute
        int length = 7 + 60 * 3 + 1;
        Assert.Equal(0, Normal.Status);
        Assert.Equal(60, Normal.TimesCnt);
        Assert.True(Ui.Get<Button>(f, "StartBtn").Enabled);
        Assert.Equal(length, Lines(name).Length);
        // A tick after the end appends nothing.
        Ui.Call(f, "timer1_Tick", null, EventArgs.Empty);
        Assert.Equal(length, Lines(name).Length);
    }

    [Fact]
    public void ItemAtEitherLimitIsWrittenAsDashes()
    {
        Device.Start();
        for (int i = 0; i < 12; i++)
        {
            Normal.AvrVal[i] = 1; Normal.MaxVal[i] = 2; Normal.MinVal[i] = 0;
        }
        // A value exactly at ±99999 turns all three fields of its item into "----". A value of
        // ±99998.9 is written as it is.
        Normal.MaxVal[0] = 99999.0;        // temperature: upper limit
        Normal.MaxVal[1] = 99998.9;        // humidity: just inside
        Normal.MaxVal[6] = -99999.0;       // illuminance: lower limit
        Normal.MaxVal[7] = -99998.9;       // noise: just inside
        Normal.TimeVal = new DateTime(2024, 5, 6, 7, 8, 9);
        object file = RepeatFile();

        // FileCreate writes the header, and FileAppend writes the time and the two data lines from
        // Normal.
        Assert.True((bool)Ui.Call(file, "FileCreate", "x.csv"));
        Assert.True((bool)Ui.Call(file, "FileAppend", "x.csv"));

        string[] lines = Lines("x.csv");
        Assert.Equal("2024/05/06 07:08:09", lines[7]);
        Assert.StartsWith("----,----,----,1.0,99998.9,0.0,1.00,2.00,0.00,", lines[8]);
        Assert.StartsWith("----,----,----,1.0,-99998.9,0.0,1.0,2.0,0.0,", lines[9]);
    }

    [Fact]
    public void FileReadGivesTheLinesOfACrLfFile()
    {
        Device.Start();
        object file = RepeatFile();
        // The endings are mixed on purpose: a bare \n stays inside an entry, an empty line is kept
        // and the final CRLF adds no entry.
        File.WriteAllText(Dir + "/r.csv", "温度平均,x\r\na\nb\r\n\r\nc\r\n", System.Text.Encoding.GetEncoding("shift_jis"));

        Assert.True((bool)Ui.Call(file, "FileRead", "r.csv"));
        Assert.Equal(new[] { "温度平均,x", "a\nb", "", "c" }, Normal.ReadFileStr);

        // A missing file returns false and leaves ReadFileStr as it was.
        Assert.False((bool)Ui.Call(file, "FileRead", "none.csv"));
        Assert.Equal(4, Normal.ReadFileStr.Length);
    }
}
