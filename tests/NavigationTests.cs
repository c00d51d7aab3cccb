/*
 * Walks the screen graph from the main menu by invoking tap handlers, checking after each tap that
 * exactly one non-FormBase form is open and that it has the expected type. Step does a single tap
 * and check, and returns the form it found. RunOut advances a calibration screen's timer by hand
 * until the screen closes itself, then hands over to Step with no tap. Each Step takes the form
 * the previous one returned, so the order of calls is the route taken.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CS02;
using Xunit;

public class NavigationTests
{
    // 画面の遷移: 今の画面で handler をタップすると、次に開く画面
    static Form Step(Form screen, string handler, Type next)
    {
        // An empty handler skips the tap and only checks which screen is open, which is how RunOut
        // uses it.
        if (handler != "") Ui.Tap(screen, handler);
        // FormBase forms are left out, so the base form that Device.Start returns never counts
        // toward the single open screen.
        Form[] open = Application.OpenForms.Cast<Form>().Where(f => !(f is FormBase)).ToArray();
        Assert.True(open.Length == 1 && open[0].GetType() == next,
            screen.GetType().Name + "." + handler + " -> " + string.Join(",", open.Select(f => f.GetType().Name)));
        return open[0];
    }

    // 校正画面: センサの応答なしで、結果を伝えて次の画面へ進むまでタイマを進める
    static Form RunOut(Form screen, Type next)
    {
        // The form's own timer is stopped so that the loop below is the only thing ticking it.
        Ui.Get<Timer>(screen, "timer1").Enabled = false;
        // The loop runs at most 1000 ticks, stopping as soon as the screen has disposed itself on
        // moving on.
        for (int n = 0; n < 1000 && !screen.IsDisposed; n++)
        {
            Dialogs.Answer(() => Device.Run(() => Ui.Call(screen, "timer1_Tick", null, EventArgs.Empty)));
        }
        // With an empty handler nothing is tapped, so the form passed here only names the failure
        // message.
        return Step(Ui.Open<Form>(), "", next);
    }

    [Fact]
    public void TilesBackAndMenuJumpsReachEveryScreen()
    {
        Device.Start();
        Form f = Ui.Open<FormNo2>();

        f = Step(f, "pictureBox1_Click", typeof(FormNo3));
        f = Step(f, "button1_Click", typeof(FormNo4));
        f = Step(f, "BackJump_Click", typeof(FormNo3));
        f = Step(f, "button2_Click", typeof(FormNo10));
        f = Step(f, "button1_Click", typeof(FormNo11));
        f = Step(f, "BackJump_Click", typeof(FormNo10));
        f = Step(f, "BackJump_Click", typeof(FormNo3));
        f = Step(f, "BackJump_Click", typeof(FormNo2));
        f = Step(f, "pictureBox2_Click", typeof(FormNo15));
        f = Step(f, "BackJump_Click", typeof(FormNo2));
        f = Step(f, "pictureBox3_Click", typeof(FormNo19));
        f = Step(f, "button1_Click", typeof(FormNo21));
        f = Step(f, "BackJump_Click", typeof(FormNo19));
        f = Step(f, "MenuJump_Click", typeof(FormNo2));
        f = Step(f, "pictureBox4_Click", typeof(FormNo23));
        f = Step(f, "button1_Click", typeof(FormNo26));
        f = Step(f, "BackJump_Click", typeof(FormNo23));
        f = Step(f, "BackJump_Click", typeof(FormNo2));
        f = Step(f, "pictureBox5_Click", typeof(FormNo28));
        f = Step(f, "BackJump_Click", typeof(FormNo2));
        f = Step(f, "pictureBox6_Click", typeof(FormNo33));
        f = Step(f, "button3_Click", typeof(FormNo38));
        f = Step(f, "BackJump_Click", typeof(FormNo33));
        f = Step(f, "button1_Click", typeof(FormNo35_6));
        f = Step(f, "NextBtn_Click", typeof(FormNo35_8));
        f = RunOut(f, typeof(FormNo35_7));
        f = Step(f, "BackJump_Click", typeof(FormNo35_6));
        f = Step(f, "CancelBtn_Click", typeof(FormNo33));
        f = Step(f, "button2_Click", typeof(FormNo36_1));
        f = Step(f, "NextBtn_Click", typeof(FormNo36_2));
        f = Step(f, "pictureBox3_Click", typeof(FormNo36_3));
        f = RunOut(f, typeof(FormNo36_4));
        f = Step(f, "NextBtn_Click", typeof(FormNo36_5));
        f = Step(f, "BackJump_Click", typeof(FormNo36_4));
        f = Step(f, "CancelBtn_Click", typeof(FormNo33));
        f = Step(f, "button2_Click", typeof(FormNo36_1));
        f = Step(f, "NextBtn_Click", typeof(FormNo36_2));
        f = Step(f, "BackJump_Click", typeof(FormNo36_1));
        f = Step(f, "CancelBtn_Click", typeof(FormNo33));
        f = Step(f, "MenuJump_Click", typeof(FormNo2));
    }
}
