/*
 * Runs a timed, repeated measurement. Every second the timer copies the shared Msr.Now values
 * under Msr.NowLock, shows them, and folds them into a per-item sum, max and min for the current
 * interval. When an interval fills, the averages and extremes go into Normal, and RepeatFileClass
 * appends a row to a CSV named from the start time. The run stops at the set total time, on a
 * write failure, on 停止, or when the screen closes. Run state lives in the shared Normal object
 * (Status 1 means running), so StartBtn must reset its counters before enabling the timer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CS02
{
    /// <summary>
    /// 連続測定
    /// </summary>
    public class FormNo15 : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox MenuJump;
        private System.Windows.Forms.PictureBox BackJump;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label StateLabel;
        private System.Windows.Forms.Label TimeLabel;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.NumericUpDown numericUpDown2;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.Button StopBtn;
        private System.Windows.Forms.Button StartBtn;
        private System.Windows.Forms.Timer timer1;
        private Screen1Class Screen1;
        /// <summary>
        /// Compared literally in StateDisp(); only this idle text skips the file name and the time
        /// line.
        /// </summary>
        private string StateStr = "待機中";
        private double[] SumVal = new double[(int)MsrItemEnum.ENUM_MAX];    // 間隔内の合計
        private double[] MaxWk = new double[(int)MsrItemEnum.ENUM_MAX];     // 間隔内の最大
        private double[] MinWk = new double[(int)MsrItemEnum.ENUM_MAX];     // 間隔内の最小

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNo15));
            this.MenuJump = new System.Windows.Forms.PictureBox();
            this.BackJump = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.StateLabel = new System.Windows.Forms.Label();
            this.TimeLabel = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.listView1 = new System.Windows.Forms.ListView();
            this.StopBtn = new System.Windows.Forms.Button();
            this.StartBtn = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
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
            this.label1.Location = new System.Drawing.Point(20, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(130, 40);
            this.label1.Text = "測定間隔";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Font = new System.Drawing.Font("ＭＳ ゴシック", 20F, System.Drawing.FontStyle.Bold);
            this.numericUpDown1.Location = new System.Drawing.Point(150, 5);
            this.numericUpDown1.Maximum = new decimal(60);
            this.numericUpDown1.Minimum = new decimal(1);
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.ReadOnly = true;
            this.numericUpDown1.Size = new System.Drawing.Size(90, 40);
            this.numericUpDown1.TabIndex = 0;
            this.numericUpDown1.Value = new decimal(1);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("ＭＳ ゴシック", 20F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(245, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 40);
            this.label2.Text = "分";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("ＭＳ ゴシック", 20F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Location = new System.Drawing.Point(320, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(130, 40);
            this.label3.Text = "測定時間";
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.Font = new System.Drawing.Font("ＭＳ ゴシック", 20F, System.Drawing.FontStyle.Bold);
            this.numericUpDown2.Location = new System.Drawing.Point(450, 5);
            this.numericUpDown2.Maximum = new decimal(99);
            this.numericUpDown2.Minimum = new decimal(0);
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.ReadOnly = true;
            this.numericUpDown2.Size = new System.Drawing.Size(90, 40);
            this.numericUpDown2.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("ＭＳ ゴシック", 20F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Blue;
            this.label4.Location = new System.Drawing.Point(545, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(245, 40);
            this.label4.Text = "時間（0:連続）";
            // 
            // StateLabel
            // 
            this.StateLabel.Font = new System.Drawing.Font("ＭＳ ゴシック", 16F, System.Drawing.FontStyle.Bold);
            this.StateLabel.ForeColor = System.Drawing.Color.Black;
            this.StateLabel.Location = new System.Drawing.Point(20, 48);
            this.StateLabel.Name = "StateLabel";
            this.StateLabel.Size = new System.Drawing.Size(760, 32);
            // 
            // TimeLabel
            // 
            this.TimeLabel.Font = new System.Drawing.Font("ＭＳ ゴシック", 16F, System.Drawing.FontStyle.Bold);
            this.TimeLabel.ForeColor = System.Drawing.Color.Black;
            this.TimeLabel.Location = new System.Drawing.Point(20, 78);
            this.TimeLabel.Name = "TimeLabel";
            this.TimeLabel.Size = new System.Drawing.Size(760, 32);
            // 
            // listView1
            // 
            this.listView1.BackColor = System.Drawing.Color.White;
            this.listView1.Columns.Add("項目", 160, System.Windows.Forms.HorizontalAlignment.Left);
            this.listView1.Columns.Add("現在", 120, System.Windows.Forms.HorizontalAlignment.Right);
            this.listView1.Columns.Add("平均", 120, System.Windows.Forms.HorizontalAlignment.Right);
            this.listView1.Columns.Add("最大", 120, System.Windows.Forms.HorizontalAlignment.Right);
            this.listView1.Columns.Add("最小", 120, System.Windows.Forms.HorizontalAlignment.Right);
            this.listView1.Columns.Add("単位", 120, System.Windows.Forms.HorizontalAlignment.Left);
            this.listView1.Font = new System.Drawing.Font("ＭＳ ゴシック", 10F, System.Drawing.FontStyle.Bold);
            this.listView1.ForeColor = System.Drawing.Color.Black;
            this.listView1.Location = new System.Drawing.Point(3, 110);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(788, 262);
            this.listView1.TabIndex = 2;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(235, 241, 255);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.numericUpDown1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.numericUpDown2);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.StateLabel);
            this.panel1.Controls.Add(this.TimeLabel);
            this.panel1.Controls.Add(this.listView1);
            this.panel1.Location = new System.Drawing.Point(3, 54);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(794, 375);
            // 
            // StopBtn
            // 
            this.StopBtn.BackColor = System.Drawing.Color.Red;
            this.StopBtn.Font = new System.Drawing.Font("ＭＳ ゴシック", 16F, System.Drawing.FontStyle.Bold);
            this.StopBtn.ForeColor = System.Drawing.Color.White;
            this.StopBtn.Location = new System.Drawing.Point(80, 432);
            this.StopBtn.Name = "StopBtn";
            this.StopBtn.Size = new System.Drawing.Size(109, 46);
            this.StopBtn.TabIndex = 3;
            this.StopBtn.Text = "停止";
            this.StopBtn.Click += new System.EventHandler(this.StopBtn_Click);
            // 
            // StartBtn
            // 
            this.StartBtn.BackColor = System.Drawing.Color.LimeGreen;
            this.StartBtn.Font = new System.Drawing.Font("ＭＳ ゴシック", 16F, System.Drawing.FontStyle.Bold);
            this.StartBtn.ForeColor = System.Drawing.Color.White;
            this.StartBtn.Location = new System.Drawing.Point(615, 432);
            this.StartBtn.Name = "StartBtn";
            this.StartBtn.Size = new System.Drawing.Size(109, 46);
            this.StartBtn.TabIndex = 4;
            this.StartBtn.Text = "開始";
            this.StartBtn.Click += new System.EventHandler(this.StartBtn_Click);
            // 
            // FormNo15
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(0, 18, 59);
            this.ClientSize = new System.Drawing.Size(800, 480);
            this.ControlBox = false;
            this.Controls.Add(this.StartBtn);
            this.Controls.Add(this.StopBtn);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.MenuJump);
            this.Controls.Add(this.BackJump);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 20F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormNo15";
            this.Text = "FormNo15";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormNo15_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormNo15_Closing);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public FormNo15()
        {
            InitializeComponent();
        }

        private void FormNo15_Load(object sender, EventArgs e)
        {
            Screen1 = new Screen1Class();
            Screen1.Init("連続測定", this);

            // 設定（秒）を分・時間で表示
            numericUpDown1.Value = SettingGet(Msr.Regist1.IntervalTimeSetting, 60, numericUpDown1);
            // For example, an IntervalTimeSetting of "300" shows as 5 and a MsrTimeSetting of
            // "7200" shows as 2.
            numericUpDown2.Value = SettingGet(Msr.Regist1.MsrTimeSetting, 3600, numericUpDown2);

            for (int i = 0; i < (int)MsrItemEnum.ENUM_MAX; i++)
            {
                // Row i matches item index i, and the timer writes SubItems 1 to 4 by that index,
                // so the rows must stay in enum order.
                listView1.Items.Add(new ListViewItem(new string[] { Msr.Descript[i], "----", "----", "----", "----", Msr.Units[i] }));
            }
            // StateStr is still 待機中 here, so only the state text shows and the time line stays
            // empty.
            StateDisp();
        }

        private void FormNo15_Closing(object sender, CancelEventArgs e)
        {
            // 画面を離れると測定終了
            timer1.Enabled = false;
            // Clearing Status also makes any tick that is already queued return early.
            Normal.Status = 0;

            Screen1.DeInit();
            Screen1 = null;
            GC.Collect();
        }

        //【開始】
        private void StartBtn_Click(object sender, EventArgs e)
        {
            if (Msr.KeyPushEnable == false)
                return;
            Screen1.KeyClickSound();

            // While a run is active, a second press must not reset the counters or create another
            // file.
            if (1 == Normal.Status)
                return;

            // 設定保存（秒）
            Normal.IntervalSetting = (int)numericUpDown1.Value * 60;
            // Minutes and hours become seconds, for example 5 min gives 300 and 2 h gives 7200.
            // They are saved back as strings so the next Load restores them.
            Normal.TotalTime = (int)numericUpDown2.Value * 3600;
            Msr.Regist1.IntervalTimeSetting = Normal.IntervalSetting.ToString();
            Msr.Regist1.MsrTimeSetting = Normal.TotalTime.ToString();
            WorkFileClass WorkFileObj = new WorkFileClass();
            WorkFileObj.Regist1FileWrite();

            // ０時間はエンドレス
            Normal.DoingFlag = (0 == Normal.TotalTime);
            // The start time to the second, in yyyyMMddHHmmss form, names the CSV that every
            // append in this run uses.
            Normal.SaveFileName = DateTime.Now.ToString("yyyyMMddHHmmss");

            RepeatFileClass RepeatFile = new RepeatFileClass();
            if (false == RepeatFile.FileCreate(Normal.SaveFileName + ".csv"))
            {
                FormMbox1 frmMbox1 = new FormMbox1("データファイルを作成できませんでした!!");
                frmMbox1.ShowDialog();
                Screen1.KeyClickSound();
                // On failure Status stays 0 and the timer stays off, so the screen remains idle.
                return;
            }

            Normal.SecCnt = 0;
            Normal.IntervalCnt = 0;
            Normal.TimesCnt = 0;
            // The counters are reset before Status becomes 1 and the timer starts, because Tick
            // reads them from its first call.
            Normal.Status = 1;
            // Locks both settings and 開始 while running; 停止 stays enabled.
            MsrControlEnable(false);
            timer1.Enabled = true;
            StateDisp("測定中");
        }

        //【停止】
        private void StopBtn_Click(object sender, EventArgs e)
        {
            if (Msr.KeyPushEnable == false)
                return;
            Screen1.KeyClickSound();

            // Ignored when idle, so 停止 cannot overwrite 終了 or 書込み失敗.
            if (1 != Normal.Status)
                return;
            MsrStop("停止");
        }

        // １秒毎のサンプリング
        private void timer1_Tick(object sender, EventArgs e)
        {
            // A tick arriving after a stop does nothing.
            if (1 != Normal.Status)
                return;

            double[] Val = new double[(int)MsrItemEnum.ENUM_MAX];
            // All items are copied under the lock, so one tick works on a single consistent
            // snapshot of Msr.Now.
            lock (Msr.NowLock)
            {
                for (int i = 0; i < (int)MsrItemEnum.ENUM_MAX; i++)
                {
                    Val[i] = Msr.Now[i];
                }
            }
            for (int i = 0; i < (int)MsrItemEnum.ENUM_MAX; i++)
            {
                // The first second of each interval restarts the sum and seeds max and min with
                // its own value.
                if (0 == Normal.IntervalCnt)
                {
                    SumVal[i] = 0.0;
                    MaxWk[i] = Val[i];
                    MinWk[i] = Val[i];
                }
                SumVal[i] += Val[i];
                if (MaxWk[i] < Val[i]) MaxWk[i] = Val[i];
                if (MinWk[i] > Val[i]) MinWk[i] = Val[i];
                // Passing the value as its own max shows "----" for an out-of-range current
                // reading.
                listView1.Items[i].SubItems[1].Text = ValStr(Val[i], Val[i], i);
            }
            // IntervalCnt counts seconds within this interval; SecCnt counts the whole run.
            Normal.IntervalCnt++;
            Normal.SecCnt++;

            // 測定間隔毎に記録
            if (Normal.IntervalCnt >= Normal.IntervalSetting)
            {
                for (int i = 0; i < (int)MsrItemEnum.ENUM_MAX; i++)
                {
                    // Counting one sample per second from 0, IntervalCnt equals IntervalSetting
                    // here, so 60 samples summing to 1230 give 20.5.
                    Normal.AvrVal[i] = SumVal[i] / Normal.IntervalCnt;
                    Normal.MaxVal[i] = MaxWk[i];
                    Normal.MinVal[i] = MinWk[i];
                }
                Normal.TimeVal = DateTime.Now;
                // Reset only after the averages are taken, so the next tick reseeds the max and
                // min.
                Normal.IntervalCnt = 0;

                RepeatFileClass RepeatFile = new RepeatFileClass();
                // Called after Normal's averages, extremes and TimeVal hold this interval's
                // values.
                if (false == RepeatFile.FileAppend(Normal.SaveFileName + ".csv"))
                {
                    MsrStop("書込み失敗");
                    return;
                }
                // Counted only after a successful append, so 記録 shows the number of rows actually
                // written.
                Normal.TimesCnt++;
                for (int i = 0; i < (int)MsrItemEnum.ENUM_MAX; i++)
                {
                    // Every column uses the interval's max for the range test, so the whole row
                    // shows "----" when that max is out of range.
                    listView1.Items[i].SubItems[2].Text = ValStr(Normal.AvrVal[i], Normal.MaxVal[i], i);
                    listView1.Items[i].SubItems[3].Text = ValStr(Normal.MaxVal[i], Normal.MaxVal[i], i);
                    listView1.Items[i].SubItems[4].Text = ValStr(Normal.MinVal[i], Normal.MaxVal[i], i);
                }
            }

            // 測定時間で終了
            if (false == Normal.DoingFlag && Normal.SecCnt >= Normal.TotalTime)
            {
                // With TotalTime 7200 the run ends on the 7200th tick; if that tick also ends an
                // interval, its row was already written above.
                MsrStop("終了");
                return;
            }
            StateDisp();
        }

        // 測定終了
        private void MsrStop(string State)
        {
            // Shared by 停止, the time limit and a write failure; the state text shows which of them
            // ended the run.
            timer1.Enabled = false;
            Normal.Status = 0;
            MsrControlEnable(true);
            StateDisp(State);
        }

        private void MsrControlEnable(bool Enable)
        {
            numericUpDown1.Enabled = Enable;
            numericUpDown2.Enabled = Enable;
            StartBtn.Enabled = Enable;
        }

        // 状態表示
        private void StateDisp(string State)
        {
            StateStr = State;
            StateDisp();
        }

        private void StateDisp()
        {
            StateLabel.Text = StateStr;
            TimeLabel.Text = "";
            if (StateStr == "待機中")
                return;
            StateLabel.Text += "　" + Normal.SaveFileName + ".csv";

            // TimeSpan prints whole seconds as hh:mm:ss, so 3725 s gives 01:02:05.
            string s = "経過 " + TimeSpan.FromSeconds(Normal.SecCnt).ToString() + " / ";
            s += Normal.DoingFlag ? "連続" : TimeSpan.FromSeconds(Normal.TotalTime).ToString();
            s += "　記録 " + Normal.TimesCnt.ToString() + "回";
            if (Normal.TimesCnt > 0)
            {
                s += "　最新 " + Normal.TimeVal.ToString("HH:mm:ss");
            }
            TimeLabel.Text = s;
        }

        // 表示値（最大値が±99999なら"----"：FileAppendと同じ）
        private string ValStr(double Val, double ValMax, int Num)
        {
            // The bounds are inclusive, so a max of exactly 99999 or -99999 also gives "----".
            if (ValMax <= -99999.0 || ValMax >= 99999.0)
            {
                return "----";
            }
            // Msr.DataFormat[Num] supplies the numeric format string for item Num.
            return Val.ToString(Msr.DataFormat[Num]);
        }

        // 設定（秒の文字列）を単位換算して範囲内に
        private decimal SettingGet(string Setting, int Unit, NumericUpDown Target)
        {
            int Sec;
            if (false == int.TryParse(Setting, out Sec))
            {
                // An unparsable setting counts as 0 seconds and is then clamped like any other
                // value.
                Sec = 0;
            }
            // Integer division truncates before the conversion. "90" with Unit 60 gives 1, and
            // "30" gives 0, which the interval's minimum of 1 then raises to 1.
            decimal Val = Sec / Unit;
            if (Val < Target.Minimum) Val = Target.Minimum;
            if (Val > Target.Maximum) Val = Target.Maximum;
            return Val;
        }

        //【メニューボタン】
        private void MenuJump_Click(object sender, EventArgs e)
        {
            if (Msr.KeyPushEnable == false)
                return;
            Screen1.KeyClickSound();

            // Closing this form runs FormNo15_Closing, which also stops any run in progress.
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

            // Goes to FormNo2, the same screen as the menu icon.
            Form f = new FormNo2();
            f.Show();
            this.SendToBack();
            Close();
        }
    }
}
