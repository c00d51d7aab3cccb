using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CS02;

// The program's state is static (Msr, Normal, Calib) and its files sit at fixed paths.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the tests share: the device's folders as the start script lays them, the program's start,
/// taps on handlers, and answers to the message boxes.
/// </summary>
static class Device
{
    public const string Card = "/Storage_Card";
    public const string Usb = "/ハード ディスク";
    static Exception fault;

    /// <summary>Runs an action of the program and throws what failed in it.</summary>
    public static void Run(Action action)
    {
        fault = null;
        action();
        Application.DoEvents();
        if (fault != null) throw new Exception("handler failed", fault);
    }

    static Device()
    {
        // a fault in a handler run by the message loop fails the test that caused it
        Application.ThreadException += (s, e) => fault = e.Exception;
    }

    /// <summary>An empty SD card, no USB stick, and the device's ROM bitmaps.</summary>
    public static void Lay()
    {
        Ui.CloseAll();
        if (Directory.Exists(Card)) Directory.Delete(Card, true);
        Directory.CreateDirectory(Card);
        if (Directory.Exists(Usb)) Directory.Delete(Usb, true);
        Directory.CreateDirectory("/Windows");
        Bitmap bmp = new Bitmap(1, 1);
        bmp.Save("/Windows/InvLogo.bmp", ImageFormat.Bmp);
        // GDI+ opens "\Windows\x.bmp" as a literal name in the working directory
        foreach (string name in new[] { "logo" }.Concat(Enumerable.Range(0, 7).Select(i => "icon_battery_0" + i)))
        {
            bmp.Save("\\Windows\\" + name + ".bmp", ImageFormat.Bmp);
        }
        // what a new process starts with, as the device's restart gives it
        Calib.Status = 0;
        ButteryFlg.Flg = ButteryFlg.Flg10 = ButteryFlg.Flg7 = ButteryFlg.Flg5 = ButteryFlg.Flg3 = false;
        ButteryFlg.ChatteringRemovalCnt = 0;
        Environment.SetEnvironmentVariable("CS02_BATTERY_PERCENT", null);
        Environment.SetEnvironmentVariable("CS02_AC_ADAPTER", null);
    }

    /// <summary>The program's start on a new card: FormBase's Load, which opens the main menu.</summary>
    public static FormBase Start()
    {
        Lay();
        return Restart();
    }

    /// <summary>The program's start on the card as it is.</summary>
    public static FormBase Restart()
    {
        Ui.CloseAll();
        FormBase b = new FormBase();
        Run(b.Show);
        Msr.KeyPushEnable = true;
        return b;
    }

    public static string Read(string path)
    {
        return File.ReadAllText(path, System.Text.Encoding.GetEncoding("shift_jis"));
    }
}

static class Ui
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>Taps: runs the named handler as its control's click would, keys enabled.</summary>
    public static void Tap(object form, string handler)
    {
        Msr.KeyPushEnable = true;
        Device.Run(() => Call(form, handler, null, EventArgs.Empty));
    }

    public static object Call(object target, string method, params object[] args)
    {
        Type t = target as Type ?? target.GetType();
        for (; t != null; t = t.BaseType)
        {
            MethodInfo m = t.GetMethods(Any).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            if (m != null)
            {
                try { return m.Invoke(target is Type ? null : target, args); }
                catch (TargetInvocationException e) { throw e.InnerException; }
            }
        }
        throw new MissingMethodException(target.ToString(), method);
    }

    public static T Get<T>(object target, string field)
    {
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(field, Any);
            if (f != null) return (T)f.GetValue(target);
        }
        throw new MissingFieldException(target.GetType().Name, field);
    }

    public static void Set(object target, string field, object value)
    {
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(field, Any);
            if (f != null) { f.SetValue(target, value); return; }
        }
        throw new MissingFieldException(target.GetType().Name, field);
    }

    /// <summary>The open screen of type T (the one a move showed last).</summary>
    public static T Open<T>() where T : Form
    {
        return Application.OpenForms.OfType<T>().LastOrDefault();
    }

    public static void CloseAll()
    {
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
        {
            if (!(f is FormBase)) f.Close();
        }
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
        {
            f.Close();
        }
    }
}

/// <summary>
/// Answers the message boxes that open while an action runs, in order (0 = OK/はい/確定,
/// 1 = いいえ/キャンセル; 0 once the given answers run out), and gives their texts.
/// </summary>
static class Dialogs
{
    public static List<string> Answer(Action action, params int[] answers)
    {
        List<string> shown = new List<string>();
        Queue<int> queue = new Queue<int>(answers);
        Timer timer = new Timer();
        timer.Interval = 20;
        timer.Tick += (s, e) =>
        {
            foreach (FormMbox1 box in Application.OpenForms.OfType<FormMbox1>().Where(f => f.Visible).ToList())
            {
                shown.Add(Ui.Get<Label>(box, "MsgLabel").Text);
                int answer = queue.Count > 0 ? queue.Dequeue() : 0;
                Ui.Call(box, answer == 0 ? "YesBtn_Click" : "NoBtn_Click", null, EventArgs.Empty);
            }
        };
        timer.Start();
        try
        {
            action();
        }
        finally
        {
            timer.Stop();
            timer.Dispose();
        }
        return shown;
    }
}
