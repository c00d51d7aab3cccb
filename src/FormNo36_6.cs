/*
 * Runs the dust meter FULL check itself: it shows the live dust reading every half second, and on
 * 完了 it stamps and saves the dust meter calibration date, then returns to FormNo33. Load creates
 * the Screen1Class header, draws one reading at once and starts timer1. Closing stops the timer
 * before it releases the header. Back returns to FormNo36_5 and Menu goes to FormNo2, and neither
 * saves anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CS02
{
    /// <summary>
    /// 粉じん計 FULL確認の実行画面
    /// </summary>
    public class FormNo36_6 : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox MenuJump;
        private System.Windows.Forms.PictureBox BackJump;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button NextBtn;
        private System.Windows.Forms.Timer timer1;
        private Screen1Class Screen1;

        protected override void Dispose(bool disposing)
        {
            // Unlike the preparation screen, components here owns timer1, so disposing the form
            // also disposes the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNo36_6));
            this.components = new System.ComponentModel.Container();
            this.MenuJump = new System.Windows.Forms.PictureBox();
            this.BackJump = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.NextBtn = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // MenuJump
            // 
            this.MenuJump.BackColor = System.Drawing.Color.FromArgb(0, 18, 59);
            this.MenuJump.Image = ((System.Drawing.Image)(resources.GetObject("MenuJump.Image")));
            this.MenuJump.Location = new System.Drawing.Point(50, 0);
            this.MenuJump.Name = "MenuJump";
            this.MenuJump.Size = new System.Drawing.Size(50, 50);
            this.MenuJump.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.MenuJump.Click += new System.EventHandler(this.MenuJump_Click);
            // 
            // BackJump
            // 
            this.BackJump.BackColor = System.Drawing.Color.FromArgb(0, 18, 59);
            this.BackJump.Image = ((System.Drawing.Image)(resources.GetObject("BackJump.Image")));
            this.BackJump.Location = new System.Drawing.Point(0, 0);
            this.BackJump.Name = "BackJump";
            this.BackJump.Size = new System.Drawing.Size(50, 50);
            this.BackJump.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.BackJump.Click += new System.EventHandler(this.BackJump_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("ＭＳ ゴシック", 20F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(47, 85);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(388, 40);
            this.label1.Text = "粉じん計 FULL確認";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("ＭＳ ゴシック", 18F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(22, 143);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(754, 63);
            this.label2.Text = "感度チェックレバーが「FULL」側での値を確認して、『完了』をタップしてください。";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("ＭＳ ゴシック", 36F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Location = new System.Drawing.Point(22, 230);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(754, 60);
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(235, 241, 255);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Location = new System.Drawing.Point(3, 54);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(794, 375);
            // 
            // NextBtn
            // 
            this.NextBtn.BackColor = System.Drawing.Color.LimeGreen;
            this.NextBtn.Font = new System.Drawing.Font("ＭＳ ゴシック", 16F, System.Drawing.FontStyle.Bold);
            this.NextBtn.ForeColor = System.Drawing.Color.White;
            this.NextBtn.Location = new System.Drawing.Point(615, 432);
            this.NextBtn.Name = "NextBtn";
            this.NextBtn.Size = new System.Drawing.Size(109, 46);
            this.NextBtn.TabIndex = 0;
            this.NextBtn.Text = "完了";
            this.NextBtn.Click += new System.EventHandler(this.NextBtn_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FormNo36_6
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(0, 18, 59);
            this.ClientSize = new System.Drawing.Size(800, 480);
            this.ControlBox = false;
            this.Controls.Add(this.NextBtn);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.MenuJump);
            this.Controls.Add(this.BackJump);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 20F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormNo36_6";
            this.Text = "FormNo36_6";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormNo36_6_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormNo36_6_Closing);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public FormNo36_6()
        {
            InitializeComponent();
        }

        private void FormNo36_6_Load(object sender, EventArgs e)
        {
            Screen1 = new Screen1Class();
            Screen1.Init("粉じん計 校正", this);

            DispRefresh();
            timer1.Enabled = true;
        }

        private void FormNo36_6_Closing(object sender, CancelEventArgs e)
        {
            // The timer is stopped first, so no further tick updates label3 while the form is
            // being torn down.
            timer1.Enabled = false;
            Screen1.DeInit();
            Screen1 = null;
            GC.Collect();
        }

        //【0.5秒タイマ】
        private void timer1_Tick(object sender, EventArgs e)
        {
            DispRefresh();
        }

        // 粉じんの現在値表示
        private void DispRefresh()
        {
            // The reading is copied out under Msr.NowLock, the lock that every access to Msr.Now
            // on these screens takes. It is formatted outside the lock, so the lock is held only
            // for the copy.
            double Val;
            lock (Msr.NowLock)
            {
                Val = Msr.Now[(int)MsrItemEnum.DUST];
            }
            // The sentinel 99999.0 is shown as "----"; any other value is formatted with the dust
            // item's DataFormat and followed by a space and its unit.
            if (Val == 99999.0)
                label3.Text = "----";
            else
                label3.Text = Val.ToString(Msr.DataFormat[(int)MsrItemEnum.DUST]) + " " + Msr.Units[(int)MsrItemEnum.DUST];
        }

        //【完了】
        private void NextBtn_Click(object sender, EventArgs e)
        {
            if (Msr.KeyPushEnable == false)
                return;
            Screen1.KeyClickSound();

            // 粉じん計の校正日付を記録
            Msr.CalibRem.DustMakeDay = DateTime.Now;
            // The new date is placed in Msr.CalibRem first and CalibRemFileWrite is called after
            // it; leaving through Back or Menu records no date.
            WorkFileClass WorkFileObj = new WorkFileClass();
            WorkFileObj.CalibRemFileWrite();

            Form f = new FormNo33();
            f.Show();
            this.SendToBack();
            Close();
        }

        //【メニューボタン】
        private void MenuJump_Click(object sender, EventArgs e)
        {
            if (Msr.KeyPushEnable == false)
                return;
            Screen1.KeyClickSound();

            Form f = new FormNo2();
            f.Show();
            this.SendToBack();
            Close();
        }

        //【戻るボタン】
        private void BackJump_Click(object sender, EventArgs e)
        {
            if (Msr.KeyPushEnable == false)
                return;
            Screen1.KeyClickSound();

            Form f = new FormNo36_5();
            f.Show();
            this.SendToBack();
            Close();
        }
    }
}
