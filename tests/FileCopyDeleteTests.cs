/*
 * Checks FormNo21's list of continuous-measurement files. The chosen file must be copied to the
 * USB folder or deleted, with the right message for each outcome. Leaving the screen must be
 * refused while the USB folder exists. OpenContinuous writes two CSV files and a stray text file,
 * activates the form and selects the continuous kind. Pick then marks a row, and each button is
 * tapped with its dialogs answered through Dialogs.Answer.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CS02;
using Xunit;

public class FileCopyDeleteTests
{
    const string Repeat = Device.Card + "/IaqBLdRepeat/";
    const string First = "20240401093000";
    const string Second = "20240402093000";

    // FormNo21 on the 連続 kind, with two continuous-measurement files on the card
    static FormNo21 OpenContinuous()
    {
        Device.Start();
        File.WriteAllText(Repeat + First + ".csv", "時刻,温度\r\n09:30,22.5\r\n");
        File.WriteAllText(Repeat + Second + ".csv", "時刻,温度\r\n09:30,23.0\r\n");
        // A file that is not a CSV must not be listed.
        File.WriteAllText(Repeat + "memo.txt", "x");
        FormNo21 f = new FormNo21();
        Device.Run(f.Show);
        Ui.Call(f, "FormNo21_Activated", null, EventArgs.Empty);
        // KeyPushEnable is set before every selection change the tests make.
        Msr.KeyPushEnable = true;
        Ui.Get<ComboBox>(f, "comboBox2").SelectedIndex = 1;
        return f;
    }

    static string[] Rows(FormNo21 f)
    {
        // Rows are shown as names without the extension and are sorted because their order is not
        // checked.
        return Ui.Get<ListView>(f, "listView1").Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(s => s).ToArray();
    }

    static void Pick(FormNo21 f, string name)
    {
        ListViewItem row = Ui.Get<ListView>(f, "listView1").Items.Cast<ListViewItem>().Single(i => i.Text == name);
        Msr.KeyPushEnable = true;
        row.Focused = true;
        row.Selected = true;
    }

    [Fact]
    public void CopyToUsbPutsTheChosenContinuousFileOnTheStick()
    {
        FormNo21 f = OpenContinuous();
        Assert.Equal(new[] { First, Second }, Rows(f));
        // A stick counts as present when the Device.Usb folder exists.
        Directory.CreateDirectory(Device.Usb);
        Pick(f, Second);

        var shown = Dialogs.Answer(() => Ui.Tap(f, "Usb_Click"));

        Assert.Equal(new[] { "USBメモリへデータファイルを転送しました!!" }, shown);
        Assert.Equal(File.ReadAllText(Repeat + Second + ".csv"), File.ReadAllText(Device.Usb + "/" + Second + ".csv"));
        Assert.False(File.Exists(Device.Usb + "/" + First + ".csv"));
        // The choice is cleared after a copy, so another copy asks for a file again.
        Assert.Equal(-1, Ui.Get<int>(f, "FileNameCurrentNum"));
        Assert.Equal(new[] { First, Second }, Rows(f));
        Directory.Delete(Device.Usb, true);
    }

    [Fact]
    public void CopyToUsbAsksForAFileThenReportsNoStickAndAFailedCopy()
    {
        FormNo21 f = OpenContinuous();

        Assert.Equal(new[] { "転送する測定ビルを選択して下さい!!" }, Dialogs.Answer(() => Ui.Tap(f, "Usb_Click")));

        Pick(f, First);
        Assert.Equal(new[] { "USBメモリが未接続です!!" }, Dialogs.Answer(() => Ui.Tap(f, "Usb_Click")));
        Assert.False(Directory.Exists(Device.Usb));

        Directory.CreateDirectory(Device.Usb);
        Pick(f, First);
        // The source is removed after it has been picked, so the copy fails, nothing reaches the
        // stick and the refreshed list drops First.
        File.Delete(Repeat + First + ".csv");
        Assert.Equal(new[] { "USBメモリ操作が失敗しました!!" }, Dialogs.Answer(() => Ui.Tap(f, "Usb_Click")));
        Assert.Empty(Directory.GetFiles(Device.Usb));
        Assert.Equal(new[] { Second }, Rows(f));
        Directory.Delete(Device.Usb, true);
    }

    [Fact]
    public void DeleteKeepsTheFileOnNoAndDeletesItOnYes()
    {
        FormNo21 f = OpenContinuous();

        Pick(f, First);
        // Answer 1 refuses the delete and answer 0 confirms it.
        var shown = Dialogs.Answer(() => Ui.Tap(f, "Trash_Click"), 1);
        Assert.Equal(new[] { First + "\n削除しますか？" }, shown);
        Assert.True(File.Exists(Repeat + First + ".csv"));

        Pick(f, First);
        shown = Dialogs.Answer(() => Ui.Tap(f, "Trash_Click"), 0);
        Assert.Equal(new[] { First + "\n削除しますか？", "データファイルを削除しました!!" }, shown);
        Assert.False(File.Exists(Repeat + First + ".csv"));
        Assert.True(File.Exists(Repeat + Second + ".csv"));
        Assert.Equal(new[] { Second }, Rows(f));
    }

    [Fact]
    public void LeavingIsBlockedWhileAStickIsIn()
    {
        FormNo21 f = OpenContinuous();
        Directory.CreateDirectory(Device.Usb);
        int menus = Application.OpenForms.OfType<FormNo2>().Count();

        // Both exits give the same message and leave the screen open.
        foreach (string jump in new[] { "MenuJump_Click", "BackJump_Click" })
        {
            Assert.Equal(new[] { "USBメモリを外して下さい!!" }, Dialogs.Answer(() => Ui.Tap(f, jump)));
        }
        Assert.False(f.IsDisposed);
        Assert.Equal(menus, Application.OpenForms.OfType<FormNo2>().Count());
        Assert.Null(Ui.Open<FormNo19>());

        Directory.Delete(Device.Usb, true);
        // Once the folder is gone, Back opens FormNo19 and Menu opens another FormNo2.
        Assert.Empty(Dialogs.Answer(() => Ui.Tap(f, "BackJump_Click")));
        Assert.True(f.IsDisposed);
        Assert.NotNull(Ui.Open<FormNo19>());

        f = new FormNo21();
        Device.Run(f.Show);
        Assert.Empty(Dialogs.Answer(() => Ui.Tap(f, "MenuJump_Click")));
        Assert.True(f.IsDisposed);
        Assert.Equal(menus + 1, Application.OpenForms.OfType<FormNo2>().Count());
    }
}
