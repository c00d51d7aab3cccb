/*
 * Saves settings through two screens and checks the files they write. FormNo26 stores the
 * radiation gain, offset and model number in Regist1.xml after a confirmation and range checks.
 * FormNo38 clamps Met and Clo, writes them to Calib.xml, and changes the PMV after a restart.
 */
using System;
using System.Windows.Forms;
using CS02;
using Xunit;

public class SettingsScreenTests
{
    const string Regist1 = Device.Card + "/IaqWork/Regist1.xml";
    const string Confirm = "登録内容を保存します。\nよろしいですか？";

    /// <summary>
    /// Opens a fresh FormNo26 and fills in the gain and offset text without calling Device.Start,
    /// so it relies on the card state the caller set up.
    /// </summary>
    static FormNo26 OpenFormNo26(string gain, string offset)
    {
        FormNo26 f = new FormNo26();
        Device.Run(f.Show);
        Ui.Get<TextBox>(f, "textBox1").Text = gain;
        Ui.Get<TextBox>(f, "textBox2").Text = offset;
        return f;
    }

    [Fact]
    public void FormNo26SavesTheRadiationGainAndOffsetToRegist1()
    {
        Device.Start();
        FormNo26 f = new FormNo26();
        Device.Run(f.Show);
        Assert.Equal("1.000", Ui.Get<TextBox>(f, "textBox1").Text);
        Ui.Get<TextBox>(f, "textBox1").Text = "100000";
        Ui.Get<TextBox>(f, "textBox2").Text = "-10000";
        Ui.Get<TextBox>(f, "textBox4").Text = "RT-1";

        // Answer index 0 accepts the confirmation; 100000 and -10000 sit at the edges of the
        // accepted ranges and are still saved.
        Assert.Equal(new[] { Confirm }, Dialogs.Answer(() => Ui.Tap(f, "Save_Click"), 0));

        Assert.True(f.IsDisposed);
        Assert.NotNull(Ui.Open<FormNo23>());
        // Gain is cleared in memory so that the value seen after Restart must come from
        // Regist1.xml; index 2 is the radiation input, and index 3 keeps its default.
        Msr.Regist1.ExternalDeviceInputSetting[2].Gain = 0;
        Device.Restart();
        ExternalDeviceInputSetting_Struct saved = Msr.Regist1.ExternalDeviceInputSetting[2];
        Assert.Equal(new object[] { 100000.0, -10000.0, "RT-1" }, new object[] { saved.Gain, saved.Offset, saved.ModelNumber });
        Assert.Equal(1.0, Msr.Regist1.ExternalDeviceInputSetting[3].Gain);
    }

    [Fact]
    public void FormNo26RefusesBadInputAndWritesNothing()
    {
        Device.Start();
        string before = Device.Read(Regist1);
        string gainBad = "ゲイン：入力値が誤りです!!", offsetBad = "オフセット：入力値が誤りです!!";
        foreach (string[] c in new[] {
            new[] { "-0.001", "0", gainBad }, new[] { "100000.001", "0", gainBad }, new[] { "1.5x", "0", gainBad },
            new[] { "2", "-10000.001", offsetBad }, new[] { "2", "10000.001", offsetBad }, new[] { "2", "", offsetBad } })
        {
            FormNo26 f = OpenFormNo26(c[0], c[1]);
            // The confirmation always comes first and the range error after it, and the form stays
            // open. Gain must be 0 to 100000 and offset -10000 to 10000, and text that does not
            // parse is refused.
            Assert.Equal(new[] { Confirm, c[2] }, Dialogs.Answer(() => Ui.Tap(f, "Save_Click"), 0));
            Assert.False(f.IsDisposed, c[0] + " " + c[1]);
            f.Close();
        }

        // いいえ keeps good values unsaved too
        FormNo26 g = OpenFormNo26("5", "5");
        // Declining with index 1 shows no second dialog, leaves the form open and keeps
        // Regist1.xml exactly as before.
        Assert.Equal(new[] { Confirm }, Dialogs.Answer(() => Ui.Tap(g, "Save_Click"), 1));
        Assert.False(g.IsDisposed);
        Assert.Null(Ui.Open<FormNo23>());
        Assert.Equal(before, Device.Read(Regist1));
    }

    [Fact]
    public void FormNo38ClampsMetAndCloAndThePmvUsesTheSavedValues()
    {
        FormBase b = Device.Start();
        Func<FormBase, double> pmv = fb =>
        {
            Ui.Set(fb, "FormLoadCompleted", true);
            Msr.Now[0] = 22.0; Msr.Now[1] = 50.0; Msr.Now[2] = 10.0; Msr.Now[8] = 23.0;
            Ui.Call(fb, "BaseTimer1_Tick", null, EventArgs.Empty);
            return Msr.Now[10];
        };
        double before = pmv(b);
        // Get_MeasureData_PMV takes air, radiant, air speed and humidity, then Clo and Met, so the
        // defaults 0.5 and 1.0 reproduce the tick's PMV.
        Assert.Equal((double)Ui.Call(b, "Get_MeasureData_PMV", 22.0, 23.0, 10.0, 50.0, 0.5, 1.0), before);

        FormNo38 f = new FormNo38();
        Device.Run(f.Show);
        Ui.Call(f, "FormNo38_Activated", null, EventArgs.Empty);
        NumericUpDown met = Ui.Get<NumericUpDown>(f, "numericUpDown1"), clo = Ui.Get<NumericUpDown>(f, "numericUpDown2");
        // The spin boxes count in tenths: Met 1.0 shows as 10 and Clo 0.5 as 5.
        Assert.Equal(new[] { 10m, 5m }, new[] { met.Value, clo.Value });
        Msr.KeyPushEnable = true;
        met.Value = 61;
        clo.Value = 41;
        // The values 61 and 41 are clamped to 60 and 40, and the labels then read 6.0 and 4.0.
        Assert.Equal(new[] { 60m, 40m }, new[] { met.Value, clo.Value });
        Assert.Equal("6.0 4.0 ", Ui.Get<Label>(f, "label3").Text + Ui.Get<Label>(f, "label4").Text);

        Assert.Single(Dialogs.Answer(() => Ui.Tap(f, "pictureBox2_Click")));
        Assert.NotNull(Ui.Open<FormNo33>());
        string calib = Device.Read(Device.Card + "/IaqWork/Calib.xml");
        Assert.Contains("<Met>6</Met>", calib);
        Assert.Contains("<Clo>4</Clo>", calib);

        // the next start reads them back and the PMV follows
        Msr.CalibRem.Met = 1.0;
        Msr.CalibRem.Clo = 0.5;
        b = Device.Restart();
        double after = pmv(b);
        Assert.Equal((double)Ui.Call(b, "Get_MeasureData_PMV", 22.0, 23.0, 10.0, 50.0, 4.0, 6.0), after);
        // Met 6 and Clo 4 raise the PMV by more than one above the default result.
        Assert.True(after > before + 1, before + " -> " + after);
    }
}
