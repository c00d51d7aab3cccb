using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CS02;
using Xunit;

/// <summary>
/// The header every screen shares, on the main menu the start opens: battery through the I2C
/// stand-in's variables, key lock-out and backlight, driven by its own 0.5 s tick.
/// </summary>
public class Screen1ClassTests : IDisposable
{
    readonly FormNo2 menu;
    readonly Screen1Class header;

    public Screen1ClassTests()
    {
        Device.Start();
        menu = Ui.Open<FormNo2>();
        header = Ui.Get<Screen1Class>(menu, "Screen1");
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("CS02_BATTERY_PERCENT", null);
        Environment.SetEnvironmentVariable("CS02_AC_ADAPTER", null);
    }

    static void Battery(int percent, bool ac = false)
    {
        Environment.SetEnvironmentVariable("CS02_BATTERY_PERCENT", percent.ToString());
        Environment.SetEnvironmentVariable("CS02_AC_ADAPTER", ac ? "1" : "0");
    }

    void Tick(Screen1Class s = null)
    {
        Ui.Call(s ?? header, "OnTick_FormsTimer", null, EventArgs.Empty);
    }

    /// <summary>Ticks at a battery level; gives the ticks (from 1) at which the warning showed.</summary>
    List<int> WarningsAt(int percent, int ticks)
    {
        Battery(percent);
        List<int> at = new List<int>();
        for (int i = 1; i <= ticks; i++)
        {
            List<string> shown = Dialogs.Answer(() => Tick());
            if (shown.Count > 0)
            {
                Assert.Equal(new[] { "電池の残量が少なくなっています\n充電してください" }, shown);
                at.Add(i);
            }
        }
        return at;
    }

    [Theory]
    [InlineData(80, false, 1)]
    [InlineData(79, false, 2)]
    [InlineData(50, true, 0)]      // AC adapter: the charging icon
    [InlineData(101, false, -1)]   // out of range: text and icon as they were
    public void BatteryShowsPercentAndIcon(int percent, bool ac, int icon)
    {
        // icons told apart by width (the device's are all alike here)
        for (int i = 0; i < 7; i++) Msr.hBatteryBmp[i] = new Bitmap(i + 2, 1).GetHbitmap();
        Battery(percent, ac);

        Tick();

        Assert.Equal(icon < 0 ? "80%" : percent + "%", Ui.Get<Label>(header, "BattTxt").Text);
        Assert.Equal(icon + 2, Ui.Get<PictureBox>(header, "BattBmp").Image.Width);
        Assert.Equal(ac, Msr.AcAdapterDetectionFlag);
    }

    [Fact]
    public void LowBatteryWarnsOnceAndAgainAtEachLevel()
    {
        Assert.Equal(new[] { 21 }, WarningsAt(15, 40));
        Assert.Equal(new[] { 21 }, WarningsAt(10, 40));
        Assert.Equal(new[] { 21 }, WarningsAt(7, 40));
        Assert.Equal(new[] { 21 }, WarningsAt(5, 40));
        Assert.Equal(new[] { 21 }, WarningsAt(3, 40));
        Assert.Empty(WarningsAt(4, 40));

        // charged past 16% the warning is armed again; the adapter disarms the count
        Assert.Empty(WarningsAt(17, 1));
        Assert.Empty(WarningsAt(15, 20));
        Battery(15, true);
        Tick();
        Assert.Equal(new[] { 21 }, WarningsAt(15, 21));
    }

    [Fact]
    public void KeysWaitASecondAfterAScreenOpens()
    {
        Ui.Tap(menu, "pictureBox1_Click");
        FormNo3 next = Ui.Open<FormNo3>();
        Screen1Class s = Ui.Get<Screen1Class>(next, "Screen1");
        Assert.False(Msr.KeyPushEnable);

        // a tap while keys are locked does nothing
        Device.Run(() => Ui.Call(next, "BackJump_Click", null, EventArgs.Empty));
        Assert.False(next.IsDisposed);

        Msr.ButtonDisableTime = DateTime.Now.AddSeconds(-0.8);
        Tick(s);
        Assert.False(Msr.KeyPushEnable);
        Msr.ButtonDisableTime = DateTime.Now.AddSeconds(-1.0);
        Tick(s);
        Assert.True(Msr.KeyPushEnable);
        Assert.Equal(Color.White, Ui.Get<Label>(s, "Line1").ForeColor);

        Device.Run(() => Ui.Call(next, "BackJump_Click", null, EventArgs.Empty));
        Assert.True(next.IsDisposed);
    }

    [Fact]
    public void BacklightCoverComesAfterTheIdleTime()
    {
        Button cover = Ui.Get<Button>(header, "BackLightOff");
        Msr.CalibRem.BackLiteOffTime = 1;
        Action idle = () => { for (int i = 0; i < 119; i++) Tick(); };

        idle();
        Assert.False(cover.Visible);
        Tick();
        Assert.True(cover.Visible);

        // a tap on the cover lifts it and starts the time again
        Ui.Call(header, "BackLightOff_Click", null, EventArgs.Empty);
        Assert.False(cover.Visible);
        idle();
        // a key, or a message shown, starts it again too
        header.KeyClickSound();
        idle();
        Msr.FormMboxDispFlag = true;
        Tick();
        Msr.FormMboxDispFlag = false;
        idle();
        Assert.False(cover.Visible);
        Tick();
        Assert.True(cover.Visible);

        // 0: never
        Ui.Call(header, "BackLightOff_Click", null, EventArgs.Empty);
        Msr.CalibRem.BackLiteOffTime = 0;
        Ui.Set(header, "BackLightOffCnt", 100000);
        Tick();
        Assert.False(cover.Visible);
    }
}
