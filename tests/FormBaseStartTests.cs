/*
 * Checks that the first Device.Start lays out the card folders, the logo bitmap and the main menu,
 * and writes default Regist1.xml and Calib.xml. It also checks that a later Device.Restart loads
 * edited files rather than rewriting them.
 */
using System.IO;
using System.Linq;
using CS02;
using Xunit;

public class FormBaseStartTests
{
    [Fact]
    public void StartMakesTheCardFoldersAndWritesDefaultSettings()
    {
        Device.Start();

        foreach (string dir in new[] { "IaqBLdInfo", "IaqOp", "IaqBLdLegal", "IaqBLdRepeat", "IaqWork" })
        {
            Assert.True(Directory.Exists(Device.Card + "/" + dir), dir);
        }
        Assert.True(File.Exists(Device.Card + "/InvLogo.bmp"));
        Assert.NotNull(Ui.Open<FormNo2>());

        string regist1 = Device.Read(Device.Card + "/IaqWork/Regist1.xml");
        Assert.Contains("<DataResource>0</DataResource>", regist1);
        Assert.Contains("<KeyClickSoundEnable>0</KeyClickSoundEnable>", regist1);
        // There are four external inputs, each starting at gain 1.0, and OnOffSetting holds twelve
        // entries, all 1.
        Assert.Equal(4, Msr.Regist1.ExternalDeviceInputSetting.Length);
        Assert.Equal(1.0, Msr.Regist1.ExternalDeviceInputSetting[(int)ExternalDeviceEnum.NOISE].Gain);
        Assert.Equal(Enumerable.Repeat(1, 12), Msr.Regist1.OnOffSetting);
        string calib = Device.Read(Device.Card + "/IaqWork/Calib.xml");
        Assert.Contains("<AirPressure>1013</AirPressure>", calib);
        Assert.Contains("<BackLiteOffTime>5</BackLiteOffTime>", calib);
        Assert.Contains("<Met>1</Met>", calib);
        Assert.Contains("<Clo>0.5</Clo>", calib);
    }

    [Fact]
    public void SecondStartReadsTheEditedSettingsBack()
    {
        Device.Start();
        string regist1 = Device.Card + "/IaqWork/Regist1.xml";
        string calib = Device.Card + "/IaqWork/Calib.xml";
        // Both files are edited on disk in Shift_JIS, so the values asserted after Device.Restart
        // can only have come from reading these files.
        File.WriteAllText(regist1, Device.Read(regist1).Replace("<DataResource>0<", "<DataResource>1<"), System.Text.Encoding.GetEncoding("shift_jis"));
        File.WriteAllText(calib, Device.Read(calib).Replace("<Met>1<", "<Met>2.5<"), System.Text.Encoding.GetEncoding("shift_jis"));

        Device.Restart();

        Assert.Equal(1, Msr.Regist1.DataResource);
        Assert.Equal(2.5, Msr.CalibRem.Met);
        // The file still holds the edited value, so a restart with the files present reads them
        // and does not write the defaults over them.
        Assert.Contains("<DataResource>1</DataResource>", Device.Read(regist1));
    }
}
