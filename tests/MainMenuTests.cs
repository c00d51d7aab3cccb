/*
 * Drives the main menu's timer by hand to show that a removed card is reported and closes every
 * form. It also builds a building-info file with no floor volume and no equipment to check the
 * default limits it stores.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CS02;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void MissingSdCardIsReportedAndEndsTheProgram()
    {
        Device.Start();
        FormNo2 menu = Ui.Open<FormNo2>();
        Action tick = () => Ui.Call(menu, "timer1_Tick", null, EventArgs.Empty);
        // The card folder is deleted inside the try, so the finally runs Device.Lay even when an
        // assertion throws.
        try
        {
            // not yet shown once: no check
            Directory.Delete(Device.Card, true);
            Assert.Empty(Dialogs.Answer(tick));
            // Once FormLoadCompleted is true the tick checks the card; with the folder back it
            // shows no dialog and the menu stays open.
            Ui.Set(menu, "FormLoadCompleted", true);
            Directory.CreateDirectory(Device.Card);
            Assert.Empty(Dialogs.Answer(tick));
            Assert.False(menu.IsDisposed);

            Directory.Delete(Device.Card, true);
            List<string> shown = Dialogs.Answer(tick);

            Assert.Equal(new[] { "SDカードが 入っていません！SDカードを入れて再起動して下さい！" }, shown);
            Assert.True(menu.IsDisposed);
            Assert.Empty(Application.OpenForms);
        }
        finally
        {
            Device.Lay();
        }
    }
}

public class MsrClass1Tests
{
    [Fact]
    public void BuildingFileWithoutEquipmentTakesTheDefaultLimits()
    {
        Device.Start();
        Msr.Bl2.BuilName = "ビルA";
        Msr.Bl2.FloorVol = 0;
        Msr.Bl2.EquipName = null;

        object file = Activator.CreateInstance(typeof(Msr).Assembly.GetType("CS02.BuilInfoFileClass"));
        Assert.Equal(true, Ui.Call(file, "FileWriteBuilInfo", "ビルA"));

        // by Msr.Descript: temperature, humidity, air speed, CO2, CO, dust, illuminance, noise,
        // radiant, floor, PMV, PPD, formaldehyde, chlorine
        const double N = 99999.0;
        // Each array follows the Descript order listed above, so temperature gets 18 to 28 and
        // humidity 40 to 70, while formaldehyde has -N below and only 0.08 above.
        Assert.Equal(new[] { 18.0, 40.0, -N, -N, -N, -N, -N, -N, 18.0, 18.0, -N, -N, -N, 0.1 }, Msr.Bl2.LowerLimit);
        Assert.Equal(new[] { 28.0, 70.0, 0.5, 1000.0, 6.0, 0.15, N, N, 28.0, 28.0, N, N, 0.08, N }, Msr.Bl2.UpperLimit);
        Assert.Contains("Model 2100,Model 2100,Model 2100,Model 2100,Model 2100,Model 2100\r\n", Device.Read(Device.Card + "/IaqBLdInfo/ビルA.bl2"));
    }
}
