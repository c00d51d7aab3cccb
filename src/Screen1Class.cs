/*
 * Builds a header strip on a given form (title, logo, date, time, battery icon and percentage) and
 * keeps it current from a 500 ms Forms timer. Init creates the controls and starts the timer, so
 * it must run before any other member that touches them. Each tick refreshes the clock and reads
 * battery charge and AC state over I2C, re-enables keys once the disable interval has passed, and
 * counts idle ticks toward switching the LCD backlight off. State is shared with other code
 * through Msr and ButteryFlg, and DeInit stops the timer.
 */
using System;
using System.Windows.Forms;

using System.Runtime.InteropServices;
using System.Drawing;
using System.Threading;

using OpenNETCF.WindowsCE.Notification;

namespace CS02
{
	public class Screen1Class
	{		
		private Label Line1;
		private PictureBox Logo1;
        private Label Date1;
        private Label Time1;
        private PictureBox BattBmp;
        private Label BattTxt;
        private System.Windows.Forms.Timer timer;
        private Button BackLightOff;

        /// <summary>
        /// Half-second ticks counted toward backlight off; BackLightOff_TimeChk raises it,
        /// BackLightOffTimeClear and KeyClickSound set it back to zero.
        /// </summary>
        private Int32 BackLightOffCnt;

        //再起動
        [DllImport("Coredll.dll")]
        extern static int KernelIoControl(int dwIoControlCode, IntPtr lpInBuf, int nInBufSize, IntPtr lpOutBuf, int nOutBufSize, ref int lpBytesReturned);

        [DllImport("Coredll.dll")]
        extern static bool DeleteObject(IntPtr hObject);

        [DllImport("I2c_Control.dll")]
        extern static int I2c_ReadData(uint Addr, uint Length , byte Code);

        [DllImport("I2c_Control.dll")]
        extern static int I2c_init(int Flg);

        //再起動
        public void Reboot()
        {
            int code = 0x0101003C;
            int bytesReturned = 0;
            // The return value and bytesReturned are not checked, and no input or output buffers
            // are passed.
            KernelIoControl(code, IntPtr.Zero, 0, IntPtr.Zero, 0, ref bytesReturned);
        }

  		/// <summary>
        /// AC Adapter接続確認
        /// </summary>
        public bool AcAdapterDetection()
        {
            byte Code = 0x11;
            uint Addr = 0x0000;
            uint length = 2;
            Int32 Voltage = 0xffff;
            Int32 dataVal;

            // The raw return value is the reading; a result of exactly 0xffff counts as AC
            // connected and any other value as not connected.
            dataVal = I2c_ReadData(Addr, length, Code);

            if (dataVal == Voltage)
            {
                Msr.AcAdapterDetectionFlag = true;
                return (true);
            }
            Msr.AcAdapterDetectionFlag = false;
            return (false);
        }

        /// <summary>
        /// バッテリー残量
        /// </summary>
        public Int32 BatteryCapacity()
        {
            byte Code = 0x0d;
            uint Addr = 0x0000;
            uint length = 2;
            Int32 Capacity;     // バッテリー残量

            // The reading is stored and returned without a range check; BatteryRefresh treats
            // anything outside 0 to 100 as invalid.
            Capacity = I2c_ReadData(Addr, length, Code);

            Msr.BatteryCapacity = Capacity;

            return (Capacity);
        }

        /// <summary>
        /// I2C初期化
        /// </summary>
        public Boolean ChgChangeSet(Int32 Flg)
        {
            Int32 dataVal;
            Boolean read_end = false;

            //３回リトライ
            for (Int32 i = 0; i < 3; i++)
            {
                dataVal = I2c_init(Flg);
                if (dataVal == 0)
                {
                    read_end = true;
                    break;
                }
                Thread.Sleep(300);  /* 失敗してる場合は待ってから再送する。 */
            }
            return (read_end);
        }

        public Boolean IsMobile()
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                return true;
            }
            return false;
        }
        /*---------------------------------------------------------------------------*/
        public Screen1Class()
		{
		}

        ~Screen1Class()
        {
        }

		public void Init( String Title , Form Thisform )
		{	
			// The controls below use fixed pixel positions, and the backlight button spans 800 by
			// 480 from the top-left corner.
			Thisform.WindowState = FormWindowState.Normal;

            // Title
			Line1 = new Label();
            Line1.Font = new Font("ＭＳ ゴシック", 16, FontStyle.Bold);
			Line1.Width = 530;
			Line1.Height = 36;
			Line1.Top = 15;
			Line1.Left = 115;
			Line1.Text = Title;
			Line1.TextAlign = ContentAlignment.TopLeft;
			Line1.ForeColor = Color.LightCyan;
			Line1.BackColor = Color.FromArgb(0,18,59);	
			Line1.Parent = Thisform;
            
            // Logo
			Logo1 = new PictureBox();
			Logo1.Width = 129;
			Logo1.Height = 29;
			Logo1.Top = 10;
			Logo1.Left = 661;
			Logo1.SizeMode = PictureBoxSizeMode.Normal;
			Logo1.BackColor = Color.FromArgb(0,18,59);
            // The GDI handle made by GetHbitmap is released with DeleteObject once the picture box
            // image is built, and the loaded bitmap is then disposed.
            Bitmap img = new Bitmap(@"\Windows\logo.bmp");
            IntPtr hBmp = img.GetHbitmap();
            Logo1.Image = Image.FromHbitmap(hBmp);
            DeleteObject(hBmp);
            img.Dispose();
			Logo1.Parent = Thisform;            

            // 日付
            Date1 = new Label();
            Date1.Font = new Font("ＭＳ ゴシック", 12, FontStyle.Bold);
            Date1.Width = 120;
            Date1.Height = 23;
            Date1.Top = 17;
            Date1.Left = 445;
            Date1.Text = "";
            Date1.TextAlign = ContentAlignment.TopLeft;
            Date1.ForeColor = Color.White;
            Date1.BackColor = Color.FromArgb(0, 18, 59);
            Date1.Parent = Thisform;            

            // 時刻
            Time1 = new Label();
            Time1.Font = new Font("ＭＳ ゴシック", 12, FontStyle.Bold);
            Time1.Width = 110;
            Time1.Height = 23;
            Time1.Top = 17;
            Time1.Left = 540;
            Time1.Text = "";
            Time1.TextAlign = ContentAlignment.TopLeft;
            Time1.ForeColor = Color.White;
            Time1.BackColor = Color.FromArgb(0, 18, 59);
            Time1.Parent = Thisform;

            // バッテリー電池BMP
            BattBmp = new PictureBox();
            BattBmp.Width = 31;
            BattBmp.Height = 30;
            BattBmp.Top = 7;
            BattBmp.Left = 620;
            BattBmp.SizeMode = PictureBoxSizeMode.Normal;
            BattBmp.BackColor = Color.FromArgb(0, 18, 59);
            BattBmp.Parent = Thisform;

            // バッテリー残量
            BattTxt = new Label();
            BattTxt.Font = new Font("ＭＳ ゴシック", 12, FontStyle.Bold);
            BattTxt.Width = 40;
            BattTxt.Height = 20;
            BattTxt.Top = 30;
            BattTxt.Left = 610;
            BattTxt.Text = "";
            BattTxt.TextAlign = ContentAlignment.TopRight;
            BattTxt.ForeColor = Color.White;
            BattTxt.BackColor = Color.FromArgb(0, 18, 59);
            BattTxt.Parent = Thisform;

            // バックライト消灯
            BackLightOff = new Button();
            // Hidden until the backlight goes off; it then covers the whole form so the next tap
            // lands on it and not on the controls below.
            BackLightOff.Height = 480;
            BackLightOff.Width = 800;
            BackLightOff.Top = 0;
            BackLightOff.Left = 0;
            BackLightOff.Parent = Thisform;
            BackLightOff.Visible = false;
            BackLightOff.Click += new EventHandler(BackLightOff_Click);


            // The header controls are raised above the form's other controls; BackLightOff_TimeChk
            // later raises the backlight button above all of them.
            Line1.BringToFront();
            Logo1.BringToFront();
            Date1.BringToFront();
            Time1.BringToFront();
            BattBmp.BringToFront();
            BattTxt.BringToFront();

            //  0.5秒timer変数作成
            timer = new System.Windows.Forms.Timer();
            timer.Tick += new EventHandler(this.OnTick_FormsTimer);
            // 500 ms is the unit that BackLightOff_TimeChk converts minutes into.
            timer.Interval = (500);

            // Timerを有効
            timer.Enabled = true;

            // 表示更新
            DispRefresh();

            // 無効タイミング初期化
            KeyPushFlagOff();
            Msr.led.SetLedStatus((int)LedEnum.LCD_PWM, Led.LedState.On);
        }

        // バックライトOFFまでの時間計測
        public void BackLightOff_TimeChk()
        {
            Int32 Time;

            // 0の場合は消灯しない
            if (Msr.CalibRem.BackLiteOffTime == 0) return;

            // なんらかのメッセージ表示中は、時間計測をクリア
            if (Msr.FormMboxDispFlag)
            {
                BackLightOffTimeClear();
                return;
            }

            // すでに消灯ならば抜ける
            if (BackLightOff.Visible == true)
            {
                return;
            }

            Time = Msr.CalibRem.BackLiteOffTime * 60 * 2;   // 分を0.5秒単位のカウントに変換する
            if (++BackLightOffCnt >= Time)
            {
                Msr.led.SetLedStatus((int)LedEnum.LCD_PWM, Led.LedState.Off);
                BackLightOff.Visible = true;
                BackLightOff.BringToFront();
            }
        }

        private void BackLightOff_Click(object sender, EventArgs e)
        {
            // KeyClickSound also zeroes BackLightOffCnt, so idle time starts over after the
            // backlight comes back on.
            Msr.led.SetLedStatus((int)LedEnum.LCD_PWM, Led.LedState.On);
            BackLightOff.Visible = false;
            KeyClickSound();
        }

        public void BackLightOffTimeClear()
        {
            BackLightOffCnt = 0;
        }

		/// <summary>
		/// Only the timer is stopped and the field references set to null; after this, any member
		/// that reads those fields throws NullReferenceException.
		/// </summary>
		public void DeInit()
        {
            // Timerを無効
            timer.Enabled = false;

            Line1 = null;
            Logo1 = null;
            Date1 = null;
            Time1 = null;
            BattBmp = null;
            timer = null;
            BackLightOff = null;
            BattTxt = null;
		}

        /*----------------------------------------------------------------------*/

        /// <summary>
        ///  Form共通のtimer  0.5秒ごとにメッセージ飛んでくる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTick_FormsTimer(object sender, EventArgs e)
        {
            // DispRefresh can open a modal warning, and the key and backlight checks for this tick
            // wait until it closes.
            DispRefresh();
            KeyPushFlagChk();
            BackLightOff_TimeChk();
        }


        /// <summary>
        ///  キー無効タイミング現在時刻セット
        /// </summary>
        public void KeyPushFlagOff()
        {
            // Clears key input and stamps the time; KeyPushFlagChk restores it on a later tick.
            Msr.KeyPushEnable = false;
            Msr.ButtonDisableTime = DateTime.Now;
        }

        /// <summary>
        ///  キー無効タイミングチェック
        /// </summary>
        private void KeyPushFlagChk()
        {
            TimeSpan timeSpan;

            if (Msr.KeyPushEnable)
            {
                ;
            }
            else
            {
                timeSpan = DateTime.Now - Msr.ButtonDisableTime;
                // Checked only on ticks, so keys come back up to about 0.5 s after
                // CONST.BUTTON_DISABLE_TIME has elapsed. Line1 then turns from its starting
                // LightCyan to White as a visible sign that keys are enabled.
                if(timeSpan >= TimeSpan.FromSeconds(CONST.BUTTON_DISABLE_TIME))
                {
                    Msr.KeyPushEnable = true;
                    Line1.ForeColor = Color.White;
                }
            }
        }

        /// <summary>
        ///  日付・時刻・バッテリー表示
        /// </summary>
        private void DispRefresh()
        {
            DateTimeRefresh();
            BatteryRefresh();
        }

        // 日付・時刻
        private void DateTimeRefresh()
        {
            System.DateTime nowDateTime = DateTime.Now;

            Date1.Text = nowDateTime.ToShortDateString();
            Time1.Text = nowDateTime.ToLongTimeString();
        }

        private void BatteryRefresh()
        {
            Int32 Capacity;
            
            Capacity = BatteryCapacity();

            // An invalid reading leaves the previous text and icon on screen, skips AC detection
            // and clears the warning flag and its counter.
            if((Capacity < 0) || (Capacity > 100))
            {
                ButteryFlg.Flg = false;
                ButteryFlg.ChatteringRemovalCnt = 0;
                return;
            }

            BattTxt.Text = Capacity.ToString() + "%";

            //  AC接続チェック
            if (AcAdapterDetection())
            {
                // The previous image is disposed before each new one is assigned, because a new
                // image is built on every tick.
                if (BattBmp.Image != null) BattBmp.Image.Dispose();
                BattBmp.Image = Image.FromHbitmap(Msr.hBatteryBmp[(int)BatteryEnum.LV_AC]);
                // On AC power every warning flag and the counter are cleared, so all low-battery
                // warnings are re-armed after unplugging.
                ButteryFlg.Flg = false;
                ButteryFlg.Flg10 = false;
                ButteryFlg.Flg7 = false;
                ButteryFlg.Flg5 = false;
                ButteryFlg.Flg3 = false;
                ButteryFlg.ChatteringRemovalCnt = 0;
                return;
            }

            // The first index from LV5 upward whose threshold in Msr.BatteryChkLevel the capacity
            // reaches selects the bitmap, so the result depends on the order of those thresholds;
            // if none matches, the icon stays as it was.
            for(Int32 i = (int)BatteryEnum.LV5; i < (int)BatteryEnum.ENUM_MAX; i++ )
            {
                if (Capacity >= Msr.BatteryChkLevel[i])
                {
                    if (BattBmp.Image != null) BattBmp.Image.Dispose();
                    BattBmp.Image = Image.FromHbitmap(Msr.hBatteryBmp[i]);
                    break;
                }
            }
            // Once the charge rises above 16 the warning and every milestone flag are re-armed.
            if( (ButteryFlg.Flg == true) && (Capacity > 16) )
            {
                ButteryFlg.Flg = false;
                ButteryFlg.Flg10 = false;
                ButteryFlg.Flg7 = false;
                ButteryFlg.Flg5 = false;
                ButteryFlg.Flg3 = false;
                ButteryFlg.ChatteringRemovalCnt = 0;
            }
            if (ButteryFlg.Flg10 == false)
            {
                // Reaching exactly 10, 7, 5 or 3 clears Flg so the low-battery warning can fire
                // again. For example, at a steady 10 Flg10 is set once, Flg goes false, the count
                // builds again and a second warning appears; later ticks at 10 do not clear Flg
                // again.
                if (Capacity == 10)
                {
                    ButteryFlg.Flg = false;
                    ButteryFlg.Flg10 = true;
                    ButteryFlg.Flg7 = false;
                    ButteryFlg.Flg5 = false;
                    ButteryFlg.Flg3 = false;
                }
            }
            if (ButteryFlg.Flg7 == false)
            {
                if (Capacity == 7)
                {
                    ButteryFlg.Flg = false;
                    ButteryFlg.Flg10 = false;
                    ButteryFlg.Flg7 = true;
                    ButteryFlg.Flg5 = false;
                    ButteryFlg.Flg3 = false;
                }
            }
            if (ButteryFlg.Flg5 == false)
            {
                if (Capacity == 5)
                {
                    ButteryFlg.Flg = false;
                    ButteryFlg.Flg10 = false;
                    ButteryFlg.Flg7 = false;
                    ButteryFlg.Flg5 = true;
                    ButteryFlg.Flg3 = false;
                }
            }
            if (ButteryFlg.Flg3 == false)
            {
                if (Capacity == 3)
                {
                    ButteryFlg.Flg = false;
                    ButteryFlg.Flg10 = false;
                    ButteryFlg.Flg7 = false;
                    ButteryFlg.Flg5 = false;
                    ButteryFlg.Flg3 = true;
                }
            }

            // The warning needs more than 20 ticks in a row at or below 15%, about 10.5 s, which
            // filters out brief dips: a reading above 16 starts the count again. A reading of
            // exactly 16 neither counts nor resets the counter.
            if ((ButteryFlg.Flg == false) && (Capacity <= 15))
            {
                if (ButteryFlg.ChatteringRemovalCnt < 20)
                {
                    ButteryFlg.ChatteringRemovalCnt++;
                }
                else
                {
                    // Flg is set before ShowDialog, so any further tick that runs while the dialog
                    // is open skips this branch.
                    ButteryFlg.Flg = true;
                    ButteryFlg.ChatteringRemovalCnt = 0;
                    FormMbox1 form_mbox = new FormMbox1("電池の残量が少なくなっています\n充電してください");
                    form_mbox.ShowDialog();
                    // The click sound after the dialog closes also zeroes BackLightOffCnt.
                    KeyClickSound();
                }
            }
            else if (Capacity > 16)
            {
                ButteryFlg.ChatteringRemovalCnt = 0;
            }
        }
        /// <summary>
        /// バックカラーチェンジ
        /// </summary>
        public void BackColorChange(Color col)
        {
            // The backlight button is not recoloured.
            Line1.BackColor = col;
            Logo1.BackColor = col;
            Date1.BackColor = col;
            Time1.BackColor = col;
            BattBmp.BackColor = col;
            BattTxt.BackColor = col;
        }

        /// <summary>
        /// キー・クリック音
        /// </summary>
        public void KeyClickSound()
        {
            // A value of 0 enables the sound, which is the buzzer pulsed on for about 1 ms.
            if (Msr.Regist1.KeyClickSoundEnable == 0)
            {
                Msr.led.SetLedStatus((int)LedEnum.BUZZER1, Led.LedState.On);
                Thread.Sleep(1);
                Msr.led.SetLedStatus((int)LedEnum.BUZZER1, Led.LedState.Off);
            }
            // The counter is reset even when the sound is off, so every call restarts the
            // backlight idle time.
            BackLightOffTimeClear();
        }

    }
}
