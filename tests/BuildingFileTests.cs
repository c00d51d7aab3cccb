/*
 * Checks how building files (.bl2) under the card's IaqBLdInfo folder are written, listed and read
 * back. It also checks that opening the building screen rewrites a building's limit lines only
 * when they hold different values. The operation files under IaqOp (.opb, .ope, .opm and the
 * on/off xml) must be created with defaults when missing and left alone when unreadable. FormNo4
 * is shown and then its Activated handler is called so it scans the folder, while the internal
 * building file class is reached through Bl2File. The reads and writes act on the shared Msr
 * records rather than on return values, so each test sets the building list, the current index and
 * the records before the call it checks.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CS02;
using Xunit;

public class BuildingFileTests
{
    /// <summary>
    /// Both folder prefixes end in a slash, so a file name is simply appended.
    /// </summary>
    const string Info = Device.Card + "/IaqBLdInfo/";
    const string Op = Device.Card + "/IaqOp/";
    /// <summary>
    /// Every file is written in Shift_JIS so that the Japanese names compare equal when the tests
    /// read them back.
    /// </summary>
    static readonly Encoding Sjis = Encoding.GetEncoding("shift_jis");

    // a .bl2 as the building registration writes it: header, 2 floors, limits 0-5 and 6-11, equipment
    static void Bl2(string name, string limits0, string limits6)
    {
        File.WriteAllText(Info + name + ".bl2", "2," + name + ",100-0001,東京都千代田区1\r\n報告先,事務所,1200\r\n2\r\n"
            + "1F,7\r\n2F,0\r\n" + limits0 + "\r\n" + limits6 + "\r\ne2,e0,e1,e4,e3,e5\r\ne9,e8,e6,e12,e7,e13\r\n", Sjis);
    }

    // BuilInfoFileClass is internal to the program
    static bool Bl2File(string method, params object[] args)
    {
        // The type is looked up by full name in FormNo4's assembly, and a fresh instance is made
        // for every call. If the name stops matching, the type comes back null and CreateInstance
        // throws.
        object file = Activator.CreateInstance(typeof(FormNo4).Assembly.GetType("CS02.BuilInfoFileClass"));
        // Every method called this way must return bool, or the cast throws.
        return (bool)Ui.Call(file, method, args);
    }

    static FormNo4 OpenFormNo4()
    {
        FormNo4 f = new FormNo4();
        Device.Run(f.Show);
        // The building list is filled in the Activated handler, so the handler is called by hand
        // after showing the form, and again whenever a test changes the folder.
        Ui.Call(f, "FormNo4_Activated", null, EventArgs.Empty);
        return f;
    }

    [Fact]
    public void FormNo4ListsTheBl2BuildingsOnceTheFolderHoldsThem()
    {
        Device.Start();
        // -1 means no building is chosen, so the opened form leaves both combo boxes unselected.
        Msr.BuilCurrentNum = -1;
        FormNo4 f = OpenFormNo4();
        ComboBox buildings = Ui.Get<ComboBox>(f, "comboBox1");
        Assert.Empty(buildings.Items);

        Bl2("Aビル", "28,18,70,40,0.15,-99999,1000,-99999,6,-99999,0.1,-99999", "99999,-99999,99999,-99999,28,18,28,18,99999,-99999,99999,-99999");
        Bl2("B", "28,18,70,40,0.15,-99999,1000,-99999,6,-99999,0.1,-99999", "99999,-99999,99999,-99999,28,18,28,18,99999,-99999,99999,-99999");
        // A file without the .bl2 extension in the same folder must not become a building.
        File.WriteAllText(Info + "memo.txt", "x");
        Ui.Call(f, "FormNo4_Activated", null, EventArgs.Empty);

        // The names are sorted ordinally because only membership is checked, not the order of the
        // folder scan.
        Assert.Equal(new[] { "Aビル", "B" }, buildings.Items.Cast<string>().OrderBy(s => s, StringComparer.Ordinal).ToArray());
        Assert.Equal(-1, buildings.SelectedIndex);
        // With no building selected, the second combo box gets no entries.
        Assert.Empty(Ui.Get<ComboBox>(f, "comboBox2").Items);
    }

    [Fact]
    public void FormNo4RewritesABuildingsLimitsOnlyWhenThe2022ValuesDiffer()
    {
        Device.Start();
        // 旧ビル differs from the current limits in three places: item 0 lower 17.0 against 18, item
        // 4 upper 10.0 against 6, and item 6 upper 1500.0 against 99999. It also writes its
        // numbers with varying decimals, which the rewrite keeps.
        Bl2("旧ビル", "28.0,17.0,70.0,40.0,0.15,-99999.00,1000,-99999,10.0,-99999.0,0.100,-99999.000",
            "1500.0,-99999.0,99999.0,-99999.0,28.0,17.0,28.0,17.0,99999.0,-99999.0,99999.0,-99999.0");
        Bl2("新ビル", "28,18,70,40,0.15,-99999,1000,-99999,6,-99999,0.1,-99999", "99999,-99999,99999,-99999,28,18,28,18,99999,-99999,99999,-99999");
        // This snapshot proves that a building already on the current limits is not rewritten.
        string current = Device.Read(Info + "新ビル.bl2");
        // The listing fills BuilNameList so the test can find 旧ビル's index; the path is given in
        // backslash form.
        Bl2File("BuilInfoFileListGet", "\\Storage_Card\\IaqBLdInfo");
        int old = Array.IndexOf(Msr.BuilNameList, "旧ビル");
        Msr.BuilCurrentNum = old;
        Msr.Opb.TimesNum = 0;

        FormNo4 f = OpenFormNo4();

        ListView floors = Ui.Get<ListView>(f, "listView1");
        // A tenant count is shown padded to three digits ("7" becomes "007"), and a count of 0
        // leaves the cell empty.
        Assert.Equal(new[] { "007 1F", " 2F" }, floors.Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + " " + i.SubItems[1].Text));
        Assert.Equal(new object[] { "1/2", "2/2" }, Ui.Get<ComboBox>(f, "comboBox2").Items.Cast<object>());
        // Opening the form has rewritten the file. The header line is unchanged and only the limit
        // lines differ, each new value written with the old field's decimals: 17.0 becomes 18.0,
        // 10.0 becomes 6.0 and 1500.0 becomes 99999.0.
        string[] lines = Device.Read(Info + "旧ビル.bl2").Split(new[] { "\r\n" }, StringSplitOptions.None);
        Assert.Equal("2,旧ビル,100-0001,東京都千代田区1", lines[0]);
        Assert.Equal("28.0,18.0,70.0,40.0,0.15,-99999.00,1000,-99999,6.0,-99999.0,0.100,-99999.000", lines[5]);
        Assert.Equal("99999.0,-99999.0,99999.0,-99999.0,28.0,18.0,28.0,18.0,99999.0,-99999.0,99999.0,-99999.0", lines[6]);

        // choosing a building already on the new limits leaves its file as it is
        Msr.KeyPushEnable = true;
        // old is 0 or 1, so 1 - old picks the other building whatever order the listing gave.
        Ui.Get<ComboBox>(f, "comboBox1").SelectedIndex = 1 - old;
        Assert.Equal(1 - old, Msr.BuilCurrentNum);
        // UpperLimit[4] is the ninth field of 新ビル's first limit line, the 6 of "…,6,-99999,…".
        Assert.Equal(6.0, Msr.Bl2.UpperLimit[4]);
        Assert.Equal(current, Device.Read(Info + "新ビル.bl2"));
    }

    [Fact]
    public void BuildingInfoWrittenIsReadBackWithItsLimitsAndEquipmentInOrder()
    {
        Device.Start();
        // The delete is non-recursive, so the folder must be empty after Device.Start, and
        // FileWriteBuilInfo must recreate the folder itself.
        Directory.Delete(Info);
        Msr.Bl2.MeasureNum = 3;
        Msr.Bl2.BuilName = "本社ビル";
        Msr.Bl2.PostalCode = "530-0001";
        Msr.Bl2.Address = "大阪市北区";
        Msr.Bl2.ReportDestName = "管理課";
        Msr.Bl2.BuilApl = "事務所";
        Msr.Bl2.TotalArea = "5000";
        Msr.Bl2.FloorVol = 3;
        Msr.Bl2.FloorName = new[] { "B1", "1F", "屋上" };
        Msr.Bl2.TenantNum = new[] { 0, 12, 3 };
        // Fourteen names and limits are set, but only the limits of items 0 to 11 and the names
        // other than 10 and 11 come back.
        Msr.Bl2.EquipName = Enumerable.Range(0, 14).Select(i => "機器" + i).ToArray();
        Msr.Bl2.UpperLimit = Enumerable.Range(0, 14).Select(i => 100.0 + i).ToArray();
        Msr.Bl2.LowerLimit = Enumerable.Range(0, 14).Select(i => -1.0 - i).ToArray();
        Msr.Bl2.UpperLimit[5] = 0.125;

        Assert.True(Bl2File("FileWriteBuilInfo", "本社ビル"));

        // The fields are cleared so that every value checked afterwards can only have come from
        // the file.
        Msr.Bl2.BuilName = Msr.Bl2.Address = Msr.Bl2.TotalArea = null;
        Msr.Bl2.FloorName = new string[0];
        Msr.Bl2.EquipName = new string[14];
        Msr.Bl2.UpperLimit = new double[14];
        Msr.Bl2.LowerLimit = new double[14];
        Assert.True(Bl2File("BuilInfoFileListGet", "\\Storage_Card\\IaqBLdInfo"));
        // Each list entry is the file name without its .bl2 extension.
        Assert.Equal(new[] { "本社ビル" }, Msr.BuilNameList);
        Msr.BuilCurrentNum = 0;
        // FileReadBuilInfo takes an index into BuilNameList.
        Assert.True(Bl2File("FileReadBuilInfo", 0));

        // MeasureNum is read back into RepeatNum[0], and FloorVol also into Msr.FloorVol.
        Assert.Equal(3, Msr.RepeatNum[0]);
        Assert.Equal(new[] { "本社ビル", "530-0001", "大阪市北区", "管理課", "事務所", "5000" },
            new[] { Msr.Bl2.BuilName, Msr.Bl2.PostalCode, Msr.Bl2.Address, Msr.Bl2.ReportDestName, Msr.Bl2.BuilApl, Msr.Bl2.TotalArea });
        Assert.Equal(3, Msr.FloorVol);
        Assert.Equal(new[] { "B1", "1F", "屋上" }, Msr.Bl2.FloorName);
        Assert.Equal(new[] { 0, 12, 3 }, Msr.Bl2.TenantNum);
        for (int i = 0; i < 12; i++)
        {
            Assert.Equal(i == 5 ? 0.125 : 100.0 + i, Msr.Bl2.UpperLimit[i]);
            Assert.Equal(-1.0 - i, Msr.Bl2.LowerLimit[i]);
        }
        // entries 10 and 11 are not stored
        Assert.Equal(new[] { "機器0", "機器1", "機器2", "機器3", "機器4", "機器5", "機器6", "機器7", "機器8", "機器9", null, null, "機器12", "機器13" },
            Msr.Bl2.EquipName);

        // When the list names a building with no file, the read returns false.
        Msr.BuilNameList[0] = "無いビル";
        Assert.False(Bl2File("FileReadBuilInfo", 0));
    }

    [Fact]
    public void MissingOperationFilesAreCreatedWithDefaults()
    {
        Device.Start();
        Msr.BuilNameList = new[] { "A" };
        Msr.Bl2.FloorName = new[] { "1F", "2F" };
        // These values are non-zero so the test can see that creating the file resets them.
        Msr.Opb.TimesNum = 2;
        Msr.Opb.MeasurementCnt = 5;
        Msr.Opb.FloorHistory[7] = 4;

        // With no A.opb present, FileRead creates the file, loads its defaults and returns true.
        Assert.True(new OpbFileClass().FileRead(0));
        Assert.True(File.Exists(Op + "A.opb"));
        Assert.Equal("A", Msr.Opb.BuilName);
        Assert.Equal(0, Msr.Opb.TimesNum + Msr.Opb.MeasurementCnt + Msr.Opb.FloorHistory.Sum());
        Assert.Equal(new[] { 15, 15, 15 }, Msr.Opb.Weather);

        // Building 0 and index 1 give the file "A" + "001" + ".ope", whose floor name is the
        // second entry of FloorName.
        Assert.True(new OpeFileClass().FileRead(0, 1));
        Assert.Equal("2F", Msr.Ope.FloorName);
        Assert.True(File.Exists(Op + "A001.ope"));

        Msr.AirEnv.OnOff = new int[12];
        Assert.True(new AirEnvOnOffFileClass().FileRead(0));
        Assert.True(File.Exists(Op + "A_AIR_ENV_ON_OFF.xml"));

        // what was created is what the next read gives
        Msr.Opb.TimesNum = 1;
        Msr.Ope.FloorName = "x";
        Msr.AirEnv.OnOff = new int[12];
        Assert.True(new OpbFileClass().FileRead(0) && new OpeFileClass().FileRead(0, 1) && new AirEnvOnOffFileClass().FileRead(0));
        Assert.Equal(0, Msr.Opb.TimesNum);
        Assert.Equal("2F", Msr.Ope.FloorName);
        // The default on/off pattern has the first six items on and the last six off.
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0, 0 }, Msr.AirEnv.OnOff);

        // a round's record is never made up: it exists only once written
        Assert.False(new OpmFileClass().FileRead(0, 1, 2));
        Assert.False(File.Exists(Op + "A0012.opm"));
        Msr.Opm.OccuVol = 9;
        // A written record reads back with the value it held.
        Assert.True(new OpmFileClass().FileWrite(0, 1, 2));
        Msr.Opm.OccuVol = 0;
        Assert.True(new OpmFileClass().FileRead(0, 1, 2));
        Assert.Equal(9, Msr.Opm.OccuVol);
    }

    [Fact]
    public void UnreadableOperationFilesGiveFalseAndKeepTheRecordInMemory()
    {
        Device.Start();
        Msr.BuilNameList = new[] { "A" };
        // All four files hold the same broken text.
        foreach (string name in new[] { "A.opb", "A001.ope", "A0012.opm", "A_AIR_ENV_ON_OFF.xml" })
        {
            File.WriteAllText(Op + name, "<壊れた", Sjis);
        }
        // These in-memory values must survive the failed reads.
        Msr.Opb.TimesNum = 2;
        Msr.Ope.FloorName = "3F";
        Msr.Opm.OccuVol = 7;
        Msr.AirEnv.OnOff = Enumerable.Repeat(1, 12).ToArray();

        Assert.False(new OpbFileClass().FileRead(0));
        Assert.False(new OpeFileClass().FileRead(0, 1));
        Assert.False(new OpmFileClass().FileRead(0, 1, 2));
        Assert.False(new AirEnvOnOffFileClass().FileRead(0));

        Assert.Equal(2, Msr.Opb.TimesNum);
        Assert.Equal("3F", Msr.Ope.FloorName);
        Assert.Equal(7, Msr.Opm.OccuVol);
        Assert.Equal(Enumerable.Repeat(1, 12), Msr.AirEnv.OnOff);
        // A failed read leaves the broken file as it was and does not replace it with defaults.
        Assert.Equal("<壊れた", Device.Read(Op + "A.opb"));
    }
}
