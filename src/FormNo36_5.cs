/*
 * Shows the dust-meter step that asks for the sensitivity lever to be confirmed on FULL, with the
 * same layout and flow as the zero-check screen. Load creates the Screen1Class helper used for the
 * click sound, and Closing deinitialises it and drops the reference. Each tap handler returns at
 * once while Msr.KeyPushEnable is false; otherwise it opens FormNo36_6, FormNo36_4, FormNo33 or
 * FormNo2 and closes this form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace CS02
{
    public partial class FormNo36_5 : System.Windows.Forms.Form
    {
        private Screen1Class Screen1;
        public FormNo36_5()
        {
            //この呼び出しはデザイナーで必要です。
            InitializeComponent();
        }

        private void FormNo36_5_Load(object sender, EventArgs e)
        {
            Screen1 = new Screen1Class();
            Screen1.Init("粉じん計 校正", this);
        }

        private void FormNo36_5_Closing(object sender, CancelEventArgs e)
        {
            // Reached through the Close call that ends each tap handler, after the target form has
            // been shown.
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
            var Fm = new FormNo36_6();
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
            var Fm = new FormNo36_4();
            Fm.Show();
            SendToBack();
            Close();
        }
    }
}
