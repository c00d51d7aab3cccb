/*
 * Shows the dust-meter zero-check step, whose label asks for the zero-check rubber cap to be
 * fitted and the sensitivity lever set to ZERO. Load creates the Screen1Class helper that the four
 * tap handlers use for the click sound and that Closing releases. Each handler does nothing while
 * Msr.KeyPushEnable is false; otherwise it opens its target form, sends this one back and closes
 * it, which in turn runs Closing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace CS02
{
    public partial class FormNo36_2 : System.Windows.Forms.Form
    {
        private Screen1Class Screen1;
        public FormNo36_2()
        {
            //この呼び出しはデザイナーで必要です。
            InitializeComponent();
        }

        private void FormNo36_2_Load(object sender, EventArgs e)
        {
            Screen1 = new Screen1Class();
            Screen1.Init("粉じん計 校正", this);
        }

        private void FormNo36_2_Closing(object sender, CancelEventArgs e)
        {
            // Closing runs after the next form is already shown, since every handler calls Close
            // last.
            Screen1.DeInit();
            Screen1 = null;
            GC.Collect();
        }

        //No33へ移動
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // A false flag drops the tap with no sound and no screen change.
            if (Msr.KeyPushEnable == false)
                return;

            Screen1.KeyClickSound();
            var Fm = new FormNo33();
            Fm.Show();
            SendToBack();
            Close();
        }

        private void pictureBox3_Click(object sender, EventArgs e)
        {
            if (Msr.KeyPushEnable == false)
                return;

            Screen1.KeyClickSound();
            var Fm = new FormNo36_3();
            Fm.Show();
            SendToBack();
            Close();
        }

        private void MenuJump_Click(object sender, EventArgs e)
        {
            if (Msr.KeyPushEnable == false)
                return;
            Screen1.KeyClickSound();
            var Fm = new FormNo2();
            Fm.Show();
            SendToBack();
            Close();
        }

        private void BackJump_Click(object sender, EventArgs e)
        {
            if (Msr.KeyPushEnable == false)
                return;

            Screen1.KeyClickSound();
            var Fm = new FormNo36_1();
            Fm.Show();
            SendToBack();
            Close();
        }
    }
}
