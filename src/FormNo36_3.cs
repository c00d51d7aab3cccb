/*
 * Runs the dust meter ZERO adjustment on a 0.5-second timer. In Step 0 it shows the live dust
 * reading for 10 ticks; it then clears WS_RecvSts and raises WS_SendSq. Step 1 waits for a status
 * of 2 (success) or 3 (error), giving up after 200 ticks. Finish reports the result and always
 * continues to FormNo36_4, and the Closing handler drops any pending write request.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CS02
{
    /// <summary>
    /// 粉じん計 ZERO調整の実行画面
    /// </summary>
    public class FormNo36_3 : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox MenuJump;
        private System.Windows.Forms.PictureBox BackJump;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Timer timer1;
        private Screen1Class Screen1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNo36_3));
            this.components = new System.ComponentModel.Container();
            this.MenuJump = new System.Windows.Forms.PictureBox();
            this.BackJump = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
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
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("ＭＳ ゴシック", 18F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(22, 143);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(754, 150);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(235, 241, 255);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new System.Drawing.Point(3, 54);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(794, 375);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FormNo36_3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(0, 18, 59);
            this.ClientSize = new System.Drawing.Size(800, 480);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.MenuJump);
            this.Controls.Add(this.BackJump);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 20F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormNo36_3";
            this.Text = "FormNo36_3";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormNo36_3_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormNo36_3_Closing);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Ten ticks of 0.5 seconds give a 5-second wait before the write request.
        /// </summary>
        private const int SETTLE_TICKS = 10;    // 安定待ち（0.5秒単位 = 5秒）
        /// <summary>
        /// 200 ticks of 0.5 seconds allow the reply 100 seconds.
        /// </summary>
        private const int WS_TIMEOUT = 200;     // WS応答待ち上限（0.5秒単位）

        /// <summary>
        /// TickCnt counts settle ticks in Step 0 and is reset to count reply ticks in Step 1.
        /// </summary>
        private int Step = 0;                   // 0:安定待ち 1:書き込み応答待ち 2:終了
        private int TickCnt = 0;

        public FormNo36_3()
        {
            InitializeComponent();
        }

        private void FormNo36_3_Load(object sender, EventArgs e)
        {
            Screen1 = new Screen1Class();
            Screen1.Init("粉じん計 校正", this);

            label1.Text = "粉じん計 ZERO調整";
            label2.Text = "ZERO調整中です。ゴムキャップを付けたまま、しばらくお待ちください。";
            timer1.Enabled = true;
        }

        private void FormNo36_3_Closing(object sender, CancelEventArgs e)
        {
            // 途中で画面を離れた場合は書き込み要求を取り消す
            timer1.Enabled = false;
            // Closing also runs after Finish, which has already cleared WS_SendSq, so clearing it
            // again does nothing more.
            Msr.Calib.WS_SendSq = 0;

            Screen1.DeInit();
            Screen1 = null;
            GC.Collect();
        }

        //【0.5秒タイマ】
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (Step == 0)
            {
                // 安定待ち
                double Val;
                lock (Msr.NowLock)
                {
                    Val = Msr.Now[(int)MsrItemEnum.DUST];
                }
                // Unlike the CO/CO2 screen, the reading is not range-checked here; the wait always
                // lasts the full 10 ticks.
                TickCnt++;
                // A reading of exactly 99999 is shown as "----" rather than formatted. The
                // countdown uses integer division, so after 3 ticks it shows (10 − 3) / 2 = 3
                // seconds.
                label2.Text = "ZERO調整中です。ゴムキャップを付けたまま、しばらくお待ちください。\r\n"
                    + "粉じん " + ((Val == 99999.0) ? "----" : Val.ToString(Msr.DataFormat[(int)MsrItemEnum.DUST])) + " " + Msr.Units[(int)MsrItemEnum.DUST]
                    + "　残り " + ((SETTLE_TICKS - TickCnt) / 2).ToString() + " 秒";
                if (TickCnt < SETTLE_TICKS)
                    return;

                // 書き込み要求（FormBase が現在値を差し引いたOFFSETを WS で送信する）
                Msr.Calib.WS_RecvSts = 0;
                // WS_RecvSts is cleared before the request is raised, so a status left from an
                // earlier write cannot end Step 1 at once.
                Msr.Calib.WS_SendSq = 1;
                Step = 1;
                TickCnt = 0;
                label2.Text = "ZERO調整値を書き込んでいます。しばらくお待ちください。";
            }
            else if (Step == 1)
            {
                // 書き込み応答待ち（2:正常 3:エラー）
                if (2 == Msr.Calib.WS_RecvSts)
                {
                    // Status 3 or the timeout both end as a failure. Because of the short-circuit,
                    // the counter is not advanced on the tick that sees status 3.
                    Finish(true);
                }
                else if (3 == Msr.Calib.WS_RecvSts || ++TickCnt >= WS_TIMEOUT)
                {
                    Finish(false);
                }
            }
        }

        // ZERO調整終了
        private void Finish(bool Ok)
        {
            // The timer stops before the modal box opens so that no tick runs while it is shown.
            timer1.Enabled = false;
            Step = 2;
            Msr.Calib.WS_SendSq = 0;

            if (Ok == false)
            {
                label2.Text = "粉じん計のZERO調整に失敗しました。";
                FormMbox1 Mbox = new FormMbox1("粉じん計のZERO調整に失敗しました。");
                Mbox.ShowDialog();
            }
            else
            {
                label2.Text = "粉じん計のZERO調整が完了しました。";
                FormMbox1 objFormMbox1 = new FormMbox1("粉じん計のZERO調整が完了しました。");
                objFormMbox1.ShowDialog();
            }

            // 結果を伝えてから FULL確認の準備へ
            Form f = new FormNo36_4();
            // FULL confirmation preparation opens whatever the ZERO result was.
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

            // Going back returns to the ZERO preparation screen.
            Form f = new FormNo36_2();
            f.Show();
            this.SendToBack();
            Close();
        }
    }
}
