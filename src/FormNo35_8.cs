/*
 * Runs the CO or CO2 span calibration: after Load sets Calib.Status to 1 and starts timer1, each
 * 0.5-second tick samples the chosen gas's current reading until 20 samples are summed. The tick
 * then computes a new gain from the average, resets the receive status and raises the WC (CO2) or
 * WM (CO) send sequence. Later ticks poll the receive status until it succeeds, fails or times
 * out. Finish stops the timer, clears the send sequence and Calib.Status, and records the average
 * and date only on success. It then opens the next screen and closes this one; the Closing handler
 * clears the same state again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CS02
{
    /// <summary>
    /// CO/CO2 スパン校正の実行画面
    /// </summary>
    public class FormNo35_8 : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox MenuJump;
        private System.Windows.Forms.PictureBox BackJump;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Created in Load and released in the Closing handler, so the button handlers that call
        /// KeyClickSound rely on Load having run.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNo35_8));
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
            // FormNo35_8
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
            this.Name = "FormNo35_8";
            this.Text = "FormNo35_8";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormNo35_8_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormNo35_8_Closing);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        // 校正するガス（new FormNo35_8() は CO）
        private CarbonOxideGasEnum Gas = CarbonOxideGasEnum.CO_GASS;

        private const int SAMPLE_TICKS = 20;    // 平均をとる回数（0.5秒単位 = 10秒）

        private int Step = 0;                   // 0:平均中 1:書き込み応答待ち 2:終了
        private int TickCnt = 0;
        /// <summary>
        /// Sum and TickCnt grow only while Step is 0; Average keeps the final mean so Finish can
        /// record it after the write succeeds.
        /// </summary>
        private double Sum = 0.0;
        private double Average = 0.0;

        public FormNo35_8()
        {
            InitializeComponent();
        }

        /// <summary>
        /// this() runs InitializeComponent before Gas is replaced, which is harmless because Gas is
        /// first read in the Load handler.
        /// </summary>
        public FormNo35_8(CarbonOxideGasEnum Gas)
            : this()
        {
            this.Gas = Gas;
        }

        private void FormNo35_8_Load(object sender, EventArgs e)
        {
            Screen1 = new Screen1Class();
            Screen1.Init("CO/CO2 校正", this);

            label1.Text = GasName() + " スパン校正";
            label2.Text = "校正中です。しばらくお待ちください。";

            // 校正動作開始（FormBase は MD002 のみ読み出す）
            Calib.Status = 1;
            // The timer starts last, so the first tick already sees Screen1 and both labels set.
            timer1.Enabled = true;
        }

        private void FormNo35_8_Closing(object sender, CancelEventArgs e)
        {
            // 途中で画面を離れた場合も通常の読み出しに戻す
            timer1.Enabled = false;
            // Finish ends by calling Close, so this also runs after a normal finish; writing zero
            // again leaves the state unchanged.
            Calib.Status = 0;
            SendSqSet(0);

            Screen1.DeInit();
            Screen1 = null;
            GC.Collect();
        }

        private string GasName()
        {
            return (Gas == CarbonOxideGasEnum.CO2_GASS) ? "CO2" : "CO";
        }

        // 測定値の番号（MsrItemEnum の CO2、CO）
        private int NowIndex()
        {
            // Every Msr.Now, DataFormat and Units lookup in the tick goes through this index, so
            // the reading, its format and its unit always belong to the same gas.
            return (Gas == CarbonOxideGasEnum.CO2_GASS) ? (int)MsrItemEnum.CO2_GASS : (int)MsrItemEnum.CO_GASS;
        }

        /// <summary>
        /// The CO2 calibration drives the WC sequence and the CO calibration drives the WM
        /// sequence; 1 requests a write and 0 clears the request.
        /// </summary>
        private void SendSqSet(int Sq)
        {
            if (Gas == CarbonOxideGasEnum.CO2_GASS)
                Msr.Calib.WC_SendSq = Sq;
            else
                Msr.Calib.WM_SendSq = Sq;
        }

        private int RecvStsGet()
        {
            return (Gas == CarbonOxideGasEnum.CO2_GASS) ? Msr.Calib.WC_RecvSts : Msr.Calib.WM_RecvSts;
        }

        //【0.5秒タイマ】
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (Step == 0)
            {
                // 測定値の平均
                double Val;
                lock (Msr.NowLock)
                {
                    Val = Msr.Now[NowIndex()];
                }
                // One reading at or below zero, or at or above 99999, ends the calibration as a
                // failure at once, before any gain is computed or sent.
                if (!(0.0 < Val && Val < 99999.0))
                {
                    // 測定値なし、または０以下
                    Finish(false);
                    return;
                }
                Sum += Val;
                TickCnt++;
                // The countdown uses integer division: after the first sample (20 − 1) / 2 shows 9
                // seconds, and after the 19th sample it shows 0.
                label2.Text = "校正中です。しばらくお待ちください。\r\n"
                    + GasName() + " " + Val.ToString(Msr.DataFormat[NowIndex()]) + " " + Msr.Units[NowIndex()]
                    + "　残り " + ((SAMPLE_TICKS - TickCnt) / 2).ToString() + " 秒";
                if (TickCnt < SAMPLE_TICKS)
                    return;

                // 新しいGAIN = 受信GAIN × 標準ガス値 ÷ 平均値、OFFSETは受信値のまま
                Average = Sum / TickCnt;
                // Every sample is above zero and TickCnt is 20 here, so Average is never zero.
                // With a received gain of 1.0, a standard of 500 and an average of 400, the new
                // gain is 1.0 × 500 ÷ 400 = 1.25.
                if (Gas == CarbonOxideGasEnum.CO2_GASS)
                {
                    lock (Msr.Calib.WC_RecvLock)
                    {
                        Msr.Calib.CO2_Send_Gain = Msr.Calib.CO2_Recv_Gain * Msr.Calib.CO2_Standard / Average;
                        Msr.Calib.CO2_Send_Offset = Msr.Calib.CO2_Recv_Offset;
                    }
                    // The receive status is reset before SendSqSet(1), so Step 1 cannot mistake a
                    // 2 or 3 left over from an earlier write for this write's reply.
                    Msr.Calib.WC_RecvSts = 0;
                }
                else
                {
                    lock (Msr.Calib.WM_RecvLock)
                    {
                        Msr.Calib.CO_Send_Gain = Msr.Calib.CO_Recv_Gain * Msr.Calib.CO_Standard / Average;
                        Msr.Calib.CO_Send_Offset = Msr.Calib.CO_Recv_Offset;
                    }
                    Msr.Calib.WM_RecvSts = 0;
                }

                // 書き込み要求（FormBase が WC/WM を送信する）
                Calib.Status = 0;
                SendSqSet(1);
                Step = 1;
                // TickCnt is reused as the reply timeout counter in Step 1.
                TickCnt = 0;
                label2.Text = "校正値を書き込んでいます。しばらくお待ちください。";
            }
            else if (Step == 1)
            {
                // 書き込み応答待ち（2:正常 3:エラー）
                int Sts = RecvStsGet();
                int Timeout = (Gas == CarbonOxideGasEnum.CO2_GASS) ? CONST.PROBE_TIMEOUT_CO2 : CONST.PROBE_TIMEOUT_CO;
                // A status of 2 is checked first. Because of the short-circuit, TickCnt is not
                // counted up on the tick that sees status 3. The timeout constants count
                // 0.5-second ticks.
                if (2 == Sts)
                {
                    Finish(true);
                }
                else if (3 == Sts || ++TickCnt >= Timeout)
                {
                    Finish(false);
                }
            }
        }

        // 校正終了
        private void Finish(bool Ok)
        {
            // The timer stops before the modal box opens, because ShowDialog keeps processing
            // messages and could otherwise let further ticks run; Step 2 also makes any later tick
            // do nothing.
            timer1.Enabled = false;
            Step = 2;
            SendSqSet(0);
            Calib.Status = 0;

            if (Ok == false)
            {
                label2.Text = GasName() + " スパン校正に失敗しました。";
                FormMbox1 Mbox = new FormMbox1(GasName() + " スパン校正に失敗しました。");
                Mbox.ShowDialog();
            }
            else
            {
                // 校正結果と日付を記録
                DateTime MakeDay = DateTime.Now;
                // The recorded value is the measured average, not the computed gain. Both gases
                // also update the shared latest date before the file is written.
                if (Gas == CarbonOxideGasEnum.CO2_GASS)
                {
                    Msr.Calib.CO2_SpanCalib = Average;
                    Msr.Calib.CO2_SpanCalibAlreadyFlag = 1;
                    Msr.CalibRem.CO2_SpanMakeDay = MakeDay;
                }
                else
                {
                    Msr.Calib.CO_SpanCalib = Average;
                    Msr.Calib.CO_SpanCalibAlreadyFlag = 1;
                    Msr.CalibRem.CO_SpanMakeDay = MakeDay;
                }
                Msr.CalibRem.LatestCarbonOxideGasMakeDay = MakeDay;
                WorkFileClass WorkFileObj = new WorkFileClass();
                WorkFileObj.CalibRemFileWrite();

                label2.Text = GasName() + " スパン校正が完了しました。";
                FormMbox1 objFormMbox1 = new FormMbox1(GasName() + " スパン校正が完了しました。");
                objFormMbox1.ShowDialog();
            }

            // 結果によらず、CO2 の次は CO の校正へ、CO の次は設定へ
            Form f;
            // The next screen depends only on the gas and not on success.
            if (Gas == CarbonOxideGasEnum.CO2_GASS)
                f = new FormNo35_7();
            else
                f = new FormNo33();
            f.Show();
            this.SendToBack();
            Close();
        }

        //【メニューボタン】
        private void MenuJump_Click(object sender, EventArgs e)
        {
            // Taps are ignored while Msr.KeyPushEnable is false.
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

            // 準備画面へ（CO は FormNo35_7、CO2 は FormNo35_6）
            Form f;
            // Going back opens the preparation screen for the gas being calibrated.
            if (Gas == CarbonOxideGasEnum.CO2_GASS)
                f = new FormNo35_6();
            else
                f = new FormNo35_7();
            f.Show();
            this.SendToBack();
            Close();
        }
    }
}
