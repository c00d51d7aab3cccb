/*
 * Drives the CO, CO2 and dust calibration screens against a board whose answers are queued by
 * hand. Poll runs one pass of FormBase's sensor timer routine at a chosen send slot and returns
 * what was sent. Tap opens the next screen with its timer stopped, so that Tick and TickWhile
 * advance it one step at a time. A calibration takes the factors the board reported, averages
 * readings from Msr.Now over ticks and computes a new gain or offset. It sends them on a later
 * poll and waits for a ",0" answer before recording the date in Calib.xml. A failure, an error
 * answer or a timeout leaves the xml and the remembered dates unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CS02;
using Xunit;

public class CalibrationTests
{
    const string CalibXml = Device.Card + "/IaqWork/Calib.xml";
    /// <summary>
    /// This format matches the start of the date elements written to Calib.xml.
    /// </summary>
    static readonly string Today = DateTime.Today.ToString("yyyy-MM-dd");
    /// <summary>
    /// The timeout is read from CONST so that the tick count expected in the timeout test follows
    /// the program's value.
    /// </summary>
    static readonly int TimeoutCo = (int)typeof(FormBase).Assembly.GetType("CS02.CONST").GetField("PROBE_TIMEOUT_CO").GetValue(null);

    /// <summary>One pass of FormBase's sensor timer path at the given slot, with the board's
    /// answer lines queued first; gives what it sent.</summary>
    static string Poll(FormBase b, int slot, params string[] answer)
    {
        // The slot decides which command the pass sends. In these tests slot 5 carries RM, MD or
        // WM, slot 4 carries WC and slot 8 carries WS.
        Msr.Rx630SendCmdCnt = slot;
        // The queue is cleared so the result holds only this pass's output.
        Msr.DebugSendQue.Clear();
        foreach (string line in answer) Msr.RecvQue1.Enqueue(line);
        Device.Run(() => Ui.Call(b, "Timer1_SenserMgt"));
        return string.Concat(Msr.DebugSendQue.ToArray());
    }

    static T Show<T>() where T : Form, new()
    {
        T f = new T();
        Device.Run(f.Show);
        return f;
    }

    /// <summary>Taps a screen's button and gives the screen it opened, its timer left to the test.</summary>
    static T Tap<T>(Form from, string handler) where T : Form
    {
        Ui.Tap(from, handler);
        T f = Ui.Open<T>();
        // The real timer is disabled so that the screen moves only on explicit ticks.
        Ui.Get<System.Windows.Forms.Timer>(f, "timer1").Enabled = false;
        return f;
    }

    /// <summary>One tick of the screen's timer; gives the messages it showed (answered OK).</summary>
    static List<string> Tick(Form f)
    {
        return Dialogs.Answer(() => Device.Run(() => Ui.Call(f, "timer1_Tick", null, EventArgs.Empty)));
    }

    /// <summary>Ticks while the condition holds (at most 1000 times); gives the messages shown.</summary>
    static List<string> TickWhile(Form f, Func<bool> condition, Action before = null)
    {
        List<string> said = new List<string>();
        // before runs ahead of each tick, which lets a test alternate the reading from tick to
        // tick.
        for (int n = 0; condition(); n++)
        {
            // This guard turns a screen that never leaves the loop into a failure instead of a
            // hang.
            Assert.True(n < 1000, "the screen never moved on");
            if (before != null) before();
            said.AddRange(Tick(f));
        }
        return said;
    }

    [Fact]
    public void CoSpanCalibrationWritesTheNewGainThroughFormBaseAndRecordsTheDate()
    {
        FormBase b = Device.Start();
        // the CO factors the board holds (RM): gain 1.5, offset 0.5
        Poll(b, 0, "RM002,0", "0.1;1.5;0.5;" + string.Join(",", Enumerable.Repeat("2", 24)));
        FormNo35_8 f = Tap<FormNo35_8>(Show<FormNo35_7>(), "pictureBox3_Click");

        Assert.Equal(1, Calib.Status);
        // While the calibration runs, slot 5 sends MD in place of the RM request.
        string polled = Poll(b, 5);
        Assert.Contains("MD002;", polled);
        Assert.DoesNotContain("RM002", polled);

        // readings 28 and 32 ppm against the 35 ppm standard gas: 1.5 × 35 / 30
        int n = 0;
        // Alternating 28 and 32 averages to 30, so the gain becomes 1.5 × 35 / 30 = 1.75 while the
        // offset stays 0.5.
        Assert.Empty(TickWhile(f, () => Msr.Calib.WM_SendSq == 0, () => Msr.Now[4] = n++ % 2 == 0 ? 28.0 : 32.0));
        Assert.Equal(0, Calib.Status);
        Assert.Equal(1.75, Msr.Calib.CO_Send_Gain);
        Assert.Equal(0.5, Msr.Calib.CO_Send_Offset);

        // The WM line resends the reported factors with only the gain replaced; WM_RecvSts 1 marks
        // it as sent and awaiting an answer.
        Assert.Contains("WM002,0.1;1.75;0.5;2,2,", Poll(b, 5));
        Assert.Equal(1, Msr.Calib.WM_RecvSts);
        // Until the answer arrives, a tick shows nothing and the screen stays open.
        Assert.Empty(Tick(f));
        Assert.Same(f, Ui.Open<FormNo35_8>());

        // The answer is taken in at slot 6 and moves WM_RecvSts to 2.
        Poll(b, 6, "WM002,0");
        Assert.Equal(2, Msr.Calib.WM_RecvSts);
        Assert.Equal(new[] { "CO スパン校正が完了しました。" }, Tick(f));

        Assert.NotNull(Ui.Open<FormNo33>());
        Assert.Equal(0, Msr.Calib.WM_SendSq);
        Assert.Equal(1, Msr.Calib.CO_SpanCalibAlreadyFlag);
        Assert.Contains("RM002;", Poll(b, 5));
        string calib = Device.Read(CalibXml);
        Assert.Contains("<CO_SpanMakeDay>" + Today, calib);
        Assert.Contains("<LatestCarbonOxideGasMakeDay>" + Today, calib);
        // The CO2 date is untouched, as its DateTime.MinValue text shows.
        Assert.Contains("<CO2_SpanMakeDay>0001-01-01T00:00:00</CO2_SpanMakeDay>", calib);
    }

    [Fact]
    public void Co2SpanCalibrationGoesThroughWcAndOnToTheCoCalibration()
    {
        FormBase b = Device.Start();
        // the CO2 factors the board holds (RC): gain 0.8, offset 10
        Poll(b, 0, "RC002,0", "0.1,0.2,0.3,0.4,0.5,0.6;0.8;10;7,8,9");
        FormNo35_8 f = Tap<FormNo35_8>(Show<FormNo35_6>(), "NextBtn_Click");

        // CO2 readings 780 and 820 ppm against 1000 ppm: 0.8 × 1000 / 800
        Msr.Now[4] = 99999.0;
        int n = 0;
        // Alternating 780 and 820 averages to 800, so the gain becomes 0.8 × 1000 / 800 = 1, sent
        // as "1".
        Assert.Empty(TickWhile(f, () => Msr.Calib.WC_SendSq == 0, () => Msr.Now[3] = n++ % 2 == 0 ? 780.0 : 820.0));
        // The CO write has not been started.
        Assert.Equal(0, Msr.Calib.WM_SendSq);
        Assert.Contains("WC002,0.1,0.2,0.3,0.4,0.5,0.6;1;10;7,8,9;", Poll(b, 4));

        Poll(b, 5, "WC002,0");
        Assert.Equal(new[] { "CO2 スパン校正が完了しました。" }, Tick(f));

        // After CO2 succeeds, the CO preparation screen follows, while the CO flag and the CO date
        // stay unset.
        Assert.NotNull(Ui.Open<FormNo35_7>());
        Assert.Equal(1, Msr.Calib.CO2_SpanCalibAlreadyFlag);
        Assert.Equal(0, Msr.Calib.CO_SpanCalibAlreadyFlag);
        Assert.Equal(DateTime.MinValue, Msr.CalibRem.CO_SpanMakeDay);
        Assert.Contains("<CO2_SpanMakeDay>" + Today, Device.Read(CalibXml));
    }

    [Fact]
    public void NoReadingOrANonPositiveOneFailsWithoutWriting()
    {
        FormBase b = Device.Start();
        string calib = Device.Read(CalibXml);
        FormNo35_7 prep = Show<FormNo35_7>();
        // A reading of 99999 and a reading of 0 both end the CO calibration with the failure
        // message. Nothing is queued, the gain stays 0 and RM polling resumes.
        foreach (double reading in new[] { 99999.0, 0.0 })
        {
            FormNo35_8 f = Tap<FormNo35_8>(prep, "pictureBox3_Click");
            Msr.Now[4] = reading;
            Assert.Equal(new[] { "CO スパン校正に失敗しました。" }, TickWhile(f, () => Calib.Status == 1));

            Assert.Equal(0, Msr.Calib.WM_SendSq);
            Assert.Equal(0.0, Msr.Calib.CO_Send_Gain);
            Assert.Contains("RM002;", Poll(b, 5));
            // CO の後は失敗でも設定へ
            Assert.NotNull(Ui.Open<FormNo33>());
            // A new preparation screen is shown for the next pass.
            prep = Show<FormNo35_7>();
        }
        Assert.Equal(calib, Device.Read(CalibXml));
        Assert.Equal(DateTime.MinValue, Msr.CalibRem.CO_SpanMakeDay);
    }

    [Fact]
    public void AnErrorAnswerOrNoAnswerInTimeReportsFailureAndLeavesTheDates()
    {
        FormBase b = Device.Start();
        string calib = Device.Read(CalibXml);
        FormNo35_7 prep = Show<FormNo35_7>();
        foreach (bool answered in new[] { true, false })
        {
            FormNo35_8 f = Tap<FormNo35_8>(prep, "pictureBox3_Click");
            Msr.Now[4] = 30.0;
            // The screen is ticked until the write is queued.
            Assert.Empty(TickWhile(f, () => Msr.Calib.WM_SendSq == 0));
            // not sent yet: the last run's answer must not count
            Assert.Empty(Tick(f));
            Assert.Contains("WM002,", Poll(b, 5));
            // One pass answers with an error ("…,1"); the other never answers.
            if (answered) Poll(b, 6, "WM002,1");

            // ticks starts at 1 and grows once per loop. An error answer therefore ends the wait
            // on the first loop tick (2), while silence ends it at TimeoutCo.
            int ticks = 1;
            Assert.Equal(new[] { "CO スパン校正に失敗しました。" }, TickWhile(f, () => Msr.Calib.WM_SendSq != 0, () => ticks++));
            Assert.Equal(answered ? 2 : TimeoutCo, ticks);
            Assert.Equal(0, Msr.Calib.CO_SpanCalibAlreadyFlag);
            Assert.NotNull(Ui.Open<FormNo33>());
            prep = Show<FormNo35_7>();
        }
        Assert.Equal(calib, Device.Read(CalibXml));
        Assert.Equal(DateTime.MinValue, Msr.CalibRem.CO_SpanMakeDay);
        Assert.Equal(DateTime.MinValue, Msr.CalibRem.LatestCarbonOxideGasMakeDay);
    }

    [Fact]
    public void DustZeroWritesTheOffsetLessThePresentReadingThroughWs()
    {
        FormBase b = Device.Start();
        // the dust meter's factors the board holds (RS): gain 100, offset 20
        Poll(b, 0, "RS003,0", "+99,+12,31;P123456789;+0850.00,-001.00,+01.00,dB;+0850.00,-001.00,+01.00,Lux;"
            + "+0540.00,+0010.00,degC;+0485.00,-000.50,degC;+0100.00,+0020.00,+01.00,mg/m3");
        FormNo36_3 f = Tap<FormNo36_3>(Show<FormNo36_2>(), "pictureBox3_Click");

        Msr.Now[5] = 0.012;
        Assert.Empty(TickWhile(f, () => Msr.Calib.WS_SendSq == 0));
        // The write reformats every number with six decimals ("+0850.00" goes out as
        // "850.000000"). With a reading of 0.012, the offset 20 is sent as 8.
        string sent = Poll(b, 8);
        Assert.Contains("WS003,+99,+12,31;P123456789;850.000000,", sent);
        Assert.Contains(";100.000000,8.000000,1.000000,mg/m3;", sent);

        // The WS answer is taken in at slot 0.
        Poll(b, 0, "WS003,0");
        Assert.Equal(new[] { "粉じん計のZERO調整が完了しました。" }, Tick(f));
        Assert.NotNull(Ui.Open<FormNo36_4>());
        Assert.Equal(0, Msr.Calib.WS_SendSq);
    }

    [Fact]
    public void DustFullCheckShowsTheReadingAndCompleteStoresTheDate()
    {
        Device.Start();
        FormNo36_6 f = Tap<FormNo36_6>(Show<FormNo36_5>(), "pictureBox3_Click");
        Label value = Ui.Get<Label>(f, "label3");
        // The label shows "----" before the first tick, then the reading with three decimals and
        // the unit.
        Assert.Equal("----", value.Text);
        Msr.Now[5] = 0.05;
        Tick(f);
        Assert.Equal("0.050 mg/m3", value.Text);

        // Next stores the dust date and returns to FormNo33.
        Ui.Tap(f, "NextBtn_Click");
        Assert.NotNull(Ui.Open<FormNo33>());
        Assert.Contains("<DustMakeDay>" + Today, Device.Read(CalibXml));
    }
}
