/*
 * Feeds reply lines to FormBase's sensor path and reads back what it logs and sends. The tests
 * cover parsing of measurement and calibration replies, the order of commands sent, the states
 * that limit sending, the base timer's PMV and PPD, and simulation mode. All of this state lives
 * in static members of Msr, Normal and Calib. For that reason the constructor clears the queues
 * and the command counter, and Dispose sets the statuses back to 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CS02;
using Xunit;

/// <summary>
/// FormBase and the sensor board: replies put into Msr.RecvQue1 as the port's receive would,
/// taken by the timer's sensor path; what it sends read from Msr.DebugSendQue.
/// </summary>
public class SensorBoardTests : IDisposable
{
    readonly FormBase board;

    public SensorBoardTests()
    {
        board = Device.Start();
        Msr.RecvQue1.Clear();
        Msr.DebugSendQue.Clear();
        // Rx630SendCmdCnt picks which command the next pass sends, so 0 starts the cycle at RA000.
        Msr.Rx630SendCmdCnt = 0;
    }

    public void Dispose()
    {
        Normal.Status = 0;
        Msr.Status = 0;
        Calib.Status = 0;
    }

    /// <summary>Puts reply lines in, runs FormBase's sensor path once, gives its log without colours.</summary>
    List<string> Receive(params string[] lines)
    {
        foreach (string line in lines) Msr.RecvQue1.Enqueue(line);
        Ui.Call(board, "Timer1_SenserMgt");
        // Log lines carry ANSI colour codes such as ESC[31m; removing them lets tests match the
        // plain message text.
        List<string> log = Msr.DebugSendQue.Cast<string>().Select(s => Regex.Replace(s, "\u001b\\[\\d+m", "")).ToList();
        Msr.DebugSendQue.Clear();
        return log;
    }

    /// <summary>The command lines sent to the board in a log.</summary>
    static List<string> Sent(List<string> log)
    {
        // For a send line ending in "[MD002;]" plus CR LF, this keeps only MD002;.
        return log.Where(s => s.StartsWith("センサ制御ボード送信文字列[")).Select(s => s.Substring(s.IndexOf('[') + 1).TrimEnd('\r', '\n', ']')).ToList();
    }

    [Fact]
    public void MeasuredRepliesBecomeTheReadings()
    {
        for (int i = 0; i < 4; i++)
        {
            Msr.Regist1.ExternalDeviceInputSetting[i].Gain = i + 2;
            Msr.Regist1.ExternalDeviceInputSetting[i].Offset = -i;
        }
        Msr.Regist1.Kval = 0.5;

        // a header waits for its data line
        Receive("MD002,0");
        // The header stays queued until its data line arrives and no reading is set; 99999 is what
        // a reading holds until a reply fills it.
        Assert.Equal(1, Msr.RecvQue1.Count);
        Assert.Equal(99999.0, Msr.Now[0]);

        Receive("0,4,22.5,55.0,0.5,450", "MD001,0", "0,3,0.25,21.0,40.0", "MD003,0", "0,5,40,300,20,21,0.08", "RA000,0", "1008.5");

        Assert.Empty(Msr.RecvQue1);
        // MD002 fills temperature, humidity, CO and CO2, and dust is 0.08 times Kval 0.5 = 0.04.
        // The last four take value × gain + offset from external inputs 1, 0, 2 and 3, so
        // illuminance is 300 × 3 − 1 = 899 and floor is 21 × 5 − 3 = 102.
        Assert.Equal(new[] { 22.5, 55.0, 0.25, 450, 0.5, 0.04, 899, 80, 78, 102 }, Msr.Now.Take(10));
        Assert.Equal(1008.5, Msr.AirPressureNow);

        // a negative dust reading is shown as 0
        Receive("MD003,0", "0,5,40,300,20,21,-0.01");
        Assert.Equal(0.0, Msr.Now[5]);
    }

    [Theory]
    [InlineData("MD002,1", "0,4,30.0,60.0,1.0,900", "コマンドアンサー エラー")]    // wrong answer code
    [InlineData("M", "0,4,30.0,60.0,1.0,900", "想定外受信")]                    // line too short
    [InlineData("MD02,0", "0,4,30.0,60.0,1.0,900", "コマンド文字数 不足")]       // command and id too short
    [InlineData("MD002", "0,4,30.0,60.0,1.0,900", "アンサー 不足")]              // no answer code
    [InlineData("XX002,0", "0,4,30.0,60.0,1.0,900", null)]                      // unknown command
    [InlineData("MD002,0", "1,4,30.0,60.0,1.0,900", null)]                      // board status not 0
    [InlineData("MD002,0", "0,4,30.0,60.0,1.0", null)]                          // fewer values than counted
    public void BadRepliesLeaveTheReadingsAlone(string header, string data, string message)
    {
        List<string> log = Receive(header, data);
        // A second, empty pass lets any line still queued after the first pass be taken before the
        // queue is checked.
        log.AddRange(Receive());

        Assert.Empty(Msr.RecvQue1);
        // Indexes 0, 1, 3 and 4 are the ones an accepted MD002 reply sets.
        Assert.All(new[] { 0, 1, 3, 4 }, i => Assert.Equal(99999.0, Msr.Now[i]));
        if (message != null) Assert.Contains(log, s => s.Contains(message));
    }

    [Fact]
    public void CalibrationRepliesFillMsrCalib()
    {
        // This gives 27 values: 0, 1.2 and -0.4, then 3 through 26, so RM[26] is 26.
        string rm = "0;1.2;-0.4;" + string.Join(",", Enumerable.Range(3, 24));
        Receive("RC002,0", "x,2,3,4,5,6;1.05;-3.5;9,10,11",
                "RM002,0", rm,
                "RS003,0", "24,05,31;P987654321;+0850.00,-001.00,+01.00,dB;+0900.00,-002.00,+02.00,Lux;"
                         + "+0540.00,+0010.00,degC;+0485.00,-000.50,degC;+0100.00,+0002.00,+01.20,mg/m3");

        // The unparseable x in the RC reply becomes 99999, and CO2 gain and offset are taken from
        // RC[6] and RC[7].
        Assert.Equal(new[] { 99999.0, 2, 3, 4, 5, 6, 1.05, -3.5, 9, 10, 11 }, Msr.Calib.RC);
        Assert.Equal(1.05, Msr.Calib.CO2_Recv_Gain);
        Assert.Equal(-3.5, Msr.Calib.CO2_Recv_Offset);
        Assert.Equal(26.0, Msr.Calib.RM[26]);
        // CO gain and offset come from RM[1] and RM[2].
        Assert.Equal(1.2, Msr.Calib.CO_Recv_Gain);
        Assert.Equal(-0.4, Msr.Calib.CO_Recv_Offset);
        Assert.Equal(new object[] { "24", "05", "31", "P987654321", 850.0, -1.0, 1.0, "dB" },
            new object[] { Msr.Calib.RS_CalendarYear, Msr.Calib.RS_CalendarMonth, Msr.Calib.RS_CalendarDay, Msr.Calib.RS_DustMeterNumber,
                Msr.Calib.RS_GeneralInput1Gain, Msr.Calib.RS_GeneralInput1Offset, Msr.Calib.RS_GeneralInput1ConversionFactor, Msr.Calib.RS_GeneralInput1UnitSetting });
        Assert.Equal(new object[] { 900.0, -2.0, 2.0, "Lux", 540.0, 10.0, "degC", 485.0, -0.5, "degC", 100.0, 2.0, 1.2, "mg/m3" },
            new object[] { Msr.Calib.RS_GeneralInput2Gain, Msr.Calib.RS_GeneralInput2Offset, Msr.Calib.RS_GeneralInput2ConversionFactor, Msr.Calib.RS_GeneralInput2UnitSetting,
                Msr.Calib.RS_GeneralInput3Gain, Msr.Calib.RS_GeneralInput3Offset, Msr.Calib.RS_GeneralInput3UnitSetting,
                Msr.Calib.RS_GeneralInput4Gain, Msr.Calib.RS_GeneralInput4Offset, Msr.Calib.RS_GeneralInput4UnitSetting,
                Msr.Calib.RS_DustMeterGain, Msr.Calib.RS_DustMeterOffset, Msr.Calib.RS_DustMeterConversionFactor, Msr.Calib.RS_DustMeterUnitSetting });

        // another id, or another number of values, is not taken
        Receive("RC001,0", "1,2,3,4,5,6;7;8;9,10,11", "RM002,0", "0;9.9;9.9;3", "RS003,0", "25,01,01;X;1,2,3,dB");
        // The earlier values survive, because RC with id 001 and the short RM and RS replies are
        // not taken.
        Assert.Equal(1.05, Msr.Calib.CO2_Recv_Gain);
        Assert.Equal(1.2, Msr.Calib.CO_Recv_Gain);
        Assert.Equal("24", Msr.Calib.RS_CalendarYear);
    }

    [Fact]
    public void SendCycleAsksInTurn()
    {
        // Nine passes run with an empty queue, each sending one command and advancing
        // Rx630SendCmdCnt by one.
        List<string> sent = Enumerable.Range(0, 9).SelectMany(i => Sent(Receive())).ToList();

        Assert.Equal(new[] { "RA000;", "MD001;", "MD002;", "MD003;", "RC002;", "RM002;", "WA002,1013.00,0", "WA001,1013.00,0", "RS003;" }, sent);
        Assert.Equal(9, Msr.Rx630SendCmdCnt);

        // a set air pressure is written instead of the standard one
        Msr.CalibRem.AirPressureFlag = 1;
        Msr.CalibRem.AirPressure = 950.5;
        // Counter 6 points at the WA002 slot, so the next two passes send both air-pressure writes
        // with the set value in two decimals.
        Msr.Rx630SendCmdCnt = 6;
        Assert.Equal(new[] { "WA002,950.50,2", "WA001,950.50,2" }, Sent(Receive()).Concat(Sent(Receive())));
    }

    [Theory]
    [InlineData(1, 0, 0, "MD001;MD002;MD003;")]   // continuous measurement
    [InlineData(0, 1, 0, "MD001;MD002;MD003;")]   // setup 2
    [InlineData(0, 0, 1, "MD002;")]               // calibration
    public void BusyStatesAskForMeasurementsOnly(int normal, int msr, int calib, string expected)
    {
        Normal.Status = normal;
        Msr.Status = msr;
        Calib.Status = calib;
        // Counter 4 would otherwise send RC002; while busy, only MD commands go out and the
        // counter is not advanced.
        Msr.Rx630SendCmdCnt = 4;

        Assert.Equal(expected, string.Concat(Sent(Receive())));
        Assert.Equal(4, Msr.Rx630SendCmdCnt);
    }

    /// <summary>ISO 7730 (annex D) cases: air, radiant, air speed, RH, met, clo, PMV, PPD.</summary>
    [Theory]
    [InlineData(22.0, 22.0, 0.10, 60, 1.2, 0.5, -0.75, 17)]
    [InlineData(27.0, 27.0, 0.30, 60, 1.2, 0.5, 0.44, 9)]
    [InlineData(23.5, 23.5, 0.30, 40, 1.2, 1.0, 0.12, 5)]
    [InlineData(22.0, 99999, 0.10, 60, 1.2, 0.5, 99999, 99999)]   // no radiant temperature: none
    public void TickGivesPmvAndPpd(double ta, double tr, double vel, double rh, double met, double clo, double pmv, double ppd)
    {
        // The tick is driven by hand with FormLoadCompleted true, using Met and Clo from CalibRem
        // and the inputs in Now[0], Now[8], Now[2] and Now[1].
        Ui.Set(board, "FormLoadCompleted", true);
        Msr.CalibRem.Met = met;
        Msr.CalibRem.Clo = clo;
        Msr.Now[0] = ta;
        Msr.Now[8] = tr;
        Msr.Now[2] = vel;
        Msr.Now[1] = rh;

        Ui.Call(board, "BaseTimer1_Tick", null, EventArgs.Empty);

        // PMV lands in Now[10] within 0.01, and PPD lands in Now[11], compared after rounding; a
        // radiant value of 99999 gives 99999 for both.
        Assert.Equal(pmv, Msr.Now[10], 0.01);
        Assert.Equal(ppd, Math.Round(Msr.Now[11]));
        if (tr < 99999)
        {
            // ISO 7730: PPD = 100 - 95 exp(-0.03353 PMV^4 - 0.2179 PMV^2)
            double p = Msr.Now[10];
            Assert.Equal(100 - 95 * Math.Exp(-0.03353 * Math.Pow(p, 4) - 0.2179 * p * p), Msr.Now[11], 6);
        }
    }

    [Fact]
    public void SimulationScalesTheSimValuesAndLeavesTheBoard()
    {
        Ui.Set(board, "FormLoadCompleted", true);
        Msr.Regist1.DataResource = 1;
        Msr.RecvQue1.Enqueue("MD002,0");
        Msr.RecvQue1.Enqueue("0,4,30.0,60.0,1.0,900");

        Ui.Call(board, "BaseTimer1_Tick", null, EventArgs.Empty);

        // A single factor f between 0.8 and 1.2 scales all ten Sim values alike, so Now[i] =
        // Sim[i] × f.
        double f = Msr.Now[0] / Msr.Sim[0];
        Assert.InRange(f, 0.8, 1.2);
        Assert.All(Enumerable.Range(0, 10), i => Assert.Equal(Msr.Sim[i] * f, Msr.Now[i], 9));
        Assert.NotEqual(99999.0, Msr.Now[10]);
        // Both queued lines stay unread and the counter stays 0, so in simulation the board is
        // neither read nor polled.
        Assert.Equal(2, Msr.RecvQue1.Count);
        Assert.Equal(0, Msr.Rx630SendCmdCnt);
    }
}
