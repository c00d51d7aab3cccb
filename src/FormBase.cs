/*
 * Hosts the whole session out of sight: it fills the shared static state in Msr, Normal and Calib,
 * opens three serial links and runs all polling from one 500 ms UI timer. Load builds the tables,
 * reads or creates the settings files and work directories, then shows FormNo2 and moves behind
 * it. The first Activated event opens the ports and starts the timer. Background DataReceived
 * handlers cut incoming bytes into CR-LF lines and queue them on RecvQue1 or RecvQue3 under locks.
 * Each tick drains those queues into Msr.Now and the calibration fields, sends the next sensor and
 * AT commands, recomputes PMV and PPD, then discards the tick's debug text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.IO.Ports;
using OpenNETCF.WindowsCE.Notification;
using System.IO;



namespace CS02
{
    // 画面表示時の遷移

    public class FormBase : Form
    {
        /// <summary>
        /// Container that owns the three SerialPort instances created in InitializeComponent, so
        /// Dispose releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// UI-thread timer with a 500 ms interval that drives all polling; it is enabled only once,
        /// from the first Activated event.
        /// </summary>
        private System.Windows.Forms.Timer BaseTimer1;
        /// <summary>
        /// Link to the sensor board. Timer1_SerialPortCmdSend writes commands here, and
        /// serialPort1_DataReceived turns the replies into lines on Msr.RecvQue1.
        /// </summary>
        public SerialPort serialPort1;
        /// <summary>
        /// Used only as the relay partner of serialPort3 while Msr.WifiThrueEnable is true; it gets
        /// its port name in SerialPortInit, not in InitializeComponent.
        /// </summary>
        public SerialPort serialPort2;
        /// <summary>
        /// Receives the AT command sequence from WifiSendMgt; its replies become lines on
        /// Msr.RecvQue3, or are relayed raw to serialPort2.
        /// </summary>
        private SerialPort serialPort3;

        // シリアルポートからの受信データ、シリアルポートに送信するために使用
        private List<byte> ListSdtata1 = new List<byte>();
        /// <summary>
        /// Partial-line buffer for serialPort3, with ListSdtata1 doing the same for serialPort1.
        /// Both persist across DataReceived events, so a line split over several events is joined
        /// before framing.
        /// </summary>
        private List<byte> ListSdtata3 = new List<byte>();
        private List<byte> ListSdtata2 = new List<byte>();

        /// <summary>
        /// Set by the first Activated event. It stops port and timer setup from running again when
        /// the form is reactivated, and makes BaseTimer1_Tick do nothing before setup is done.
        /// </summary>
        private Boolean FormLoadCompleted = false;

        //---------------------------------------------------------------
        // コンストラクタ
        public FormBase()
        {
            // Creates the timer and ports and wires their events; the ports stay closed until
            // SerialPortInit runs.
            InitializeComponent();
        }
 
 		//---------------------------------------------------------------
 		//
 		// このフォームがロードされた時の処理
 		//
 		//---------------------------------------------------------------
        private void FormBase_Load(object sender, EventArgs e)
        {
            // ログロゴコピー
            string StrFile1;
            string StrFile2;
            // The logo is copied from the Windows folder only when the storage card has no copy,
            // so an existing card copy is kept.
            StrFile2 = "\\Storage_Card\\InvLogo.bmp";
            StrFile1 = "\\Windows\\InvLogo.bmp";
            if(!File.Exists(StrFile2)){
                // File.Copy throws if the source file is missing, and nothing in this handler
                // catches it.
                File.Copy(StrFile1,StrFile2);
            }

			//
			// 内部変数初期化
			//
            MsrVarInit();
            
            // 作業ディレクトリの作成
            WorkDirMake();

			//
			// オープニング画面へ
			//
            Form objForm = new FormNo2();
            // FormNo2 becomes the visible screen. This form is pushed behind it but stays alive,
            // because its timer and serial handlers keep running for the whole session.
            objForm.Show();
			this.SendToBack();
        }
        
        /// <summary>
        /// Creates each storage-card directory that does not yet exist and leaves existing ones
        /// alone, so repeated starts are harmless. It returns false at the first Create failure.
        /// </summary>
        private bool WorkDirMake()
        {
			string[] StrArray = {"\\Storage_Card\\IaqBLdInfo"	// ビル情報
            					,"\\Storage_Card\\IaqOp"		// 運用情報
            					,"\\Storage_Card\\IaqBLdLegal"	// 法定情報
            					,"\\Storage_Card\\IaqBLdRepeat"	// 繰り返し情報（空調稼働、テナント在室）
            					,"\\Storage_Card\\IaqWork"		// データ記録
            					};
        	foreach(string StrDirPath in StrArray){
				DirectoryInfo objDirInfo = new DirectoryInfo(StrDirPath);
				if(!objDirInfo.Exists){
					try{
						objDirInfo.Create();
					}catch(System.Exception){
						// Once one directory fails, the remaining entries in the list are not
						// attempted.
						return false;
					}
				}
			}
            return true;
        }
        
        //---------------------------------------------------------------
        //
        // 起動後の全Load時メソッドが呼ばれたあとの処理
        // 
        //---------------------------------------------------------------
        private void FormBase_Activated(object sender, EventArgs e)
        {
            // Activated can fire each time the form regains focus, so only the first call
            // continues.
            if (true == FormLoadCompleted)
            {
                return;
            }
            // The flag is set before the ports open, so a failure inside SerialPortInit is not
            // retried on a later activation.
            FormLoadCompleted = true;
            
            // シリアルポート関連の初期化
            SerialPortInit();
            
            // Timerを動作させる
            BaseTimer1.Enabled = true;

        }
        
        //---------------------------------------------------------------
        //
        // MSR内部変数初期化
        //
        //---------------------------------------------------------------
        
        private void MsrVarInit()
        {
        	// サイクル監視
            // 現在値
            Array.Resize<double>(ref Msr.Now, (int)MsrItemEnum.ENUM_MAX);
            // 99999.0 is the "no reading" sentinel. The tick computes PMV only when the radiation
            // temperature lies strictly between -99999 and 99999, so every item starts invalid
            // until a real reply overwrites it.
            for (int i = 0; i < (int)MsrItemEnum.ENUM_MAX; i++)
            {
                // Msr.Now is also written by the reply parsers during the tick, and every access
                // in this form goes through Msr.NowLock.
                lock (Msr.NowLock)
                {
                    Msr.Now[i] = 99999.0;
                }
            }
            Array.Resize<double>(ref Msr.Disp, (int)MsrItemEnum.ENUM_MAX);
            for (int i = 0; i < (int)MsrItemEnum.ENUM_MAX; i++)
            {
                Msr.Disp[i] = 99999.0;
            }
            
            // ベースライン（比較）
            Array.Resize<double>(ref Msr.Acc, (int)MsrItemEnum.ENUM_MAX);
			
			// 機器名称（上下範囲付き）
            Array.Resize<string>(ref Msr.Bl2.EquipName, (int)EquipItemEnum.ENUM_MAX);
            // EquipName, UpperLimit and LowerLimit have the EquipItemEnum length, the same as
            // DataFormat, Descript and Units below, so one index addresses one instrument item in
            // all of them.
            Array.Resize<double>(ref Msr.Bl2.UpperLimit, (int)EquipItemEnum.ENUM_MAX);
            Array.Resize<double>(ref Msr.Bl2.LowerLimit, (int)EquipItemEnum.ENUM_MAX);
            
            // シミュレーション値
            MsrVarInitSim();
            
			// 状態遷移
            Msr.Status = 0;
            // FormCycleClass開始パルス
            Msr.StartInstruction = false;
            
            // データ記録/波形記録/集計
            Array.Resize<int>(ref Msr.Opb.Weather, 3);
            // 記録対象No（気象）
            
            Array.Resize<int>(ref Msr.AirEnv.OnOff, (int)MsrItemEnum.ENUM_MAX);
            // 記録対象No（空環）
            
            Array.Resize<string>(ref Msr.Opb.Person, 3);
            // 記録対象No（PMV人体条件）
            
            Array.Resize<int>(ref Msr.Opb.FloorHistory, 900);
            // 記録対象No（床上温度）
            
            Array.Resize<double>(ref Msr.Opm.ConfirmData, 12);
            // ConfirmData, UserInputData and UserInputFlag all have the same 12 slots, so a
            // confirmed value, a user value and its flag share an index.
            Array.Resize<double>(ref Msr.Opm.UserInputData, 12);
            Array.Resize<int>(ref Msr.Opm.UserInputFlag, 12);
            // 記録対象No（運用管理）
            
            Array.Resize<string>(ref Msr.WeatherStr, 16);
            // 天気記号テーブル
            Msr.WeatherStr[0]  = "晴れ";
            // Lookup from weather code 0–15 to display text; code 15 maps to a blank of four
            // spaces.
            Msr.WeatherStr[1]  = "曇り";
            Msr.WeatherStr[2]  = "雨";
            Msr.WeatherStr[3]  = "雪";
            Msr.WeatherStr[4]  = "台風接近";
            Msr.WeatherStr[5]  = "晴れのち曇り";
            Msr.WeatherStr[6]  = "曇りのち晴れ";
            Msr.WeatherStr[7]  = "雨のち曇り";
            Msr.WeatherStr[8]  = "曇りのち雨";
            Msr.WeatherStr[9]  = "晴れのち雨";
            Msr.WeatherStr[10] = "雨のち晴れ";
            Msr.WeatherStr[11] = "晴れ時々曇り";
            Msr.WeatherStr[12] = "曇り時々晴れ";
            Msr.WeatherStr[13] = "曇り時々雨";
            Msr.WeatherStr[14] = "雨時々曇り";
            Msr.WeatherStr[15] = "    ";
            
            Array.Resize<string>(ref Msr.DataFormat, (int)EquipItemEnum.ENUM_MAX);
            // These are .NET custom numeric format strings per item: "0.0" renders 22.46 as
            // "22.5", "0.000" keeps three decimals, and "0" rounds to a whole number.
            Msr.DataFormat[0]  = "0.0";
            Msr.DataFormat[1]  = "0.0";
            Msr.DataFormat[2]  = "0.00";
            Msr.DataFormat[3]  = "0";
            Msr.DataFormat[4]  = "0.0";
            Msr.DataFormat[5]  = "0.000";
            Msr.DataFormat[6]  = "0.0";
            Msr.DataFormat[7]  = "0.0";
            Msr.DataFormat[8]  = "0.0";
            Msr.DataFormat[9]  = "0.0";
            Msr.DataFormat[10] = "0.0";
            Msr.DataFormat[11] = "0.0";
            Msr.DataFormat[12] = "0.00";
            Msr.DataFormat[13] = "0.0";
            // データフォーマット

            Array.Resize<string>(ref Msr.Descript, (int)EquipItemEnum.ENUM_MAX);
            // Descript and Units run parallel to DataFormat; index 3, for example, pairs the CO2
            // name with "ppm" and format "0".
            Msr.Descript[0]  = "温度";
            Msr.Descript[1]  = "湿度";
            Msr.Descript[2]  = "風速";
            Msr.Descript[3]  = "ＣＯ２";
            Msr.Descript[4]  = "ＣＯ";
            Msr.Descript[5]  = "粉じん";
            Msr.Descript[6]  = "照度";
            Msr.Descript[7]  = "騒音";
            Msr.Descript[8]  = "輻射温度";
            Msr.Descript[9]  = "床上温度";
            Msr.Descript[10] = "PMV";
            Msr.Descript[11] = "PPD";
            Msr.Descript[12] = "ホルムアルデヒド";
            Msr.Descript[13] = "塩素";
            // 名称
            
            Array.Resize<string>(ref Msr.Units, (int)EquipItemEnum.ENUM_MAX);
            Msr.Units[0] = "℃";
            Msr.Units[1] = "%RH";
            Msr.Units[2] = "m/sec";
            Msr.Units[3] = "ppm";
            Msr.Units[4] = "ppm";
            Msr.Units[5] = "mg/m3";
            Msr.Units[6] = "lx";
            Msr.Units[7] = "dB";
            Msr.Units[8] = "℃";
            Msr.Units[9] = "℃";
            Msr.Units[10]= "pmv";
            Msr.Units[11]= "ppd";
            Msr.Units[12]= "ppm";
            Msr.Units[13]= "ppm";
			// 単位
			
			// 測定値用
            Array.Resize<string>(ref Msr.BatteryBmpNameList, (int)BatteryEnum.ENUM_MAX);
            // Names are stored in reverse, so index 0 holds the highest-numbered icon and index 6
            // the lowest. Each index lines up with the same index of BatteryChkLevel below.
            Msr.BatteryBmpNameList[6] = "icon_battery_00.bmp";
            Msr.BatteryBmpNameList[5] = "icon_battery_01.bmp";
            Msr.BatteryBmpNameList[4] = "icon_battery_02.bmp";
            Msr.BatteryBmpNameList[3] = "icon_battery_03.bmp";
            Msr.BatteryBmpNameList[2] = "icon_battery_04.bmp";
            Msr.BatteryBmpNameList[1] = "icon_battery_05.bmp";
            Msr.BatteryBmpNameList[0] = "icon_battery_06.bmp";
            Array.Resize<IntPtr>(ref Msr.hBatteryBmp, (int)BatteryEnum.ENUM_MAX);
            // Each icon is loaded from the Windows folder and turned into a GDI bitmap handle kept
            // in Msr.hBatteryBmp. Every slot up to BatteryEnum.ENUM_MAX must therefore hold a file
            // name.
            for (int i = 0; i < (int)BatteryEnum.ENUM_MAX; i++)
            {
                try
                {
                    // BITMAPファイルを開く
                    Bitmap bmp = new Bitmap("\\Windows\\" + Msr.BatteryBmpNameList[i]);
                    
                    // BITMAPファイルのハンドルを取得
                    Msr.hBatteryBmp[i] = bmp.GetHbitmap();
                }
                catch (System.Exception)
                {
                    // A missing or unreadable icon shows a dialog and reboots the unit. The return
                    // skips the rest of initialisation, including the work files and calibration
                    // defaults.
                    FormMbox1 objFormMbox1 = new FormMbox1("本体のファイルが不足です！（電池アイコン）");
					objFormMbox1.ShowDialog();
					Screen1Class Obj1 = new Screen1Class();
					Obj1.Reboot();
					return;
                }
            }
            
            // 電池レベル
            Array.Resize<int>(ref Msr.BatteryChkLevel, (int)BatteryEnum.ENUM_MAX);
            // Thresholds fall as the index rises: 80, 60, 45, 30, 15 and 0 for indices 1–6, with
            // -1 at index 0, matching the reversed icon order above.
            Msr.BatteryChkLevel[6] = 0;
            Msr.BatteryChkLevel[5] = 15;
            Msr.BatteryChkLevel[4] = 30;
            Msr.BatteryChkLevel[3] = 45;
            Msr.BatteryChkLevel[2] = 60;
            Msr.BatteryChkLevel[1] = 80;
            Msr.BatteryChkLevel[0] = -1;
            
			// 本体
            WorkFileClass WorkFileObj = new WorkFileClass();
            // When the settings file exists it is read back. Otherwise defaults are set and
            // written at once, so the next start takes the read path.
            if(true == WorkFileObj.Regist1FilePresenceChk()){
				WorkFileObj.Regist1FileRead();
            }else{
				WorkFileObj.Regist1Init();
				WorkFileObj.Regist1FileWrite();
            }

			// 校正
            if(true == WorkFileObj.CalibRemFilePresenceChk()){
				WorkFileObj.CalibRemFileRead();
            }else{
				WorkFileObj.CalibRemInit();
				WorkFileObj.CalibRemFileWrite();
            }
            
            // 通常動作モード/setup2としての測定値
            Array.Resize<double>(ref Normal.AvrVal, (int)MsrItemEnum.ENUM_MAX);
            Array.Resize<double>(ref Normal.MaxVal, (int)MsrItemEnum.ENUM_MAX);
            Array.Resize<double>(ref Normal.MinVal, (int)MsrItemEnum.ENUM_MAX);
            // Normal.Status and Msr.Status start at 0. Timer1_SenserMgtSend therefore takes its
            // calibration or round-robin branch until a screen sets one of them to 1.
            Normal.Status = 0;
            // Rx630動作状態
            Msr.Rx630CurrentIdNum = "000";

			//
			// 校正情報
			//
            Array.Resize<double>(ref Msr.Calib.RC, (int)Probe_RC_Recv_Enum.ENUM_MAX);
            // RC and RM hold what the probe reported, and WC and WM what will be written back. The
            // write builders copy the read table index by index up to the write length, so RC must
            // be at least as long as WC, and RM as WM.
            Array.Resize<double>(ref Msr.Calib.RM, (int)Probe_RM_Recv_Enum.ENUM_MAX);
            Array.Resize<double>(ref Msr.Calib.WC, (int)Probe_WC_Send_Enum.ENUM_MAX);
            Array.Resize<double>(ref Msr.Calib.WM, (int)Probe_WM_Send_Enum.ENUM_MAX);
			// SendSq 0 means poll with a read, 1 means a write is requested, and 2 means the write
			// has been sent. RecvSts 1 means an answer is awaited; it then becomes 2 for an OK
			// answer or 3 for an error.
			Msr.Calib.WC_SendSq = 0;
			Msr.Calib.WC_RecvSts = 0;
			Msr.Calib.WM_SendSq = 0;
			Msr.Calib.WM_RecvSts = 0;
			Msr.Calib.WS_SendSq = 0;
			Msr.Calib.WS_RecvSts = 0;
			// These lock objects must exist before the timer starts in FormBase_Activated, because
			// the send and receive paths lock on them from the first tick.
			Msr.Calib.WC_RecvLock = new object();
			Msr.Calib.WM_RecvLock = new object();
			Msr.Calib.WA_RecvLock = new object();
			Msr.Calib.WS_RecvLock = new object();
			//
			//
			Msr.Calib.CO_Standard = 35.0;	// デフォルト校正ガス標準値はＣＯ＝35ppm
			Msr.Calib.CO2_Standard = 1000.0;// デフォルト校正ガス標準値はＣＯ２＝1,000ppm
			// Zero and span defaults for CO and CO2 with their AlreadyFlag markers cleared. The
			// receive gain and offset stay at zero until an RC or RM reply fills them.
			Msr.Calib.CO_ZeroCalib = 0.001;
			Msr.Calib.CO2_ZeroCalib = 400.0;
			Msr.Calib.CO_SpanCalib = 0.001;
			Msr.Calib.CO2_SpanCalib = 400.0;
			Msr.Calib.CO_ZeroCalibAlreadyFlag = 0;
			Msr.Calib.CO2_ZeroCalibAlreadyFlag = 0;
			Msr.Calib.CO_SpanCalibAlreadyFlag = 0;
			Msr.Calib.CO2_SpanCalibAlreadyFlag = 0;
			Msr.Calib.CO_Send_Gain = 0.0;
			Msr.Calib.CO_Send_Offset = 0.0;
			Msr.Calib.CO2_Send_Gain = 0.0;
			Msr.Calib.CO2_Send_Offset = 0.0;
			Msr.Calib.CO_Recv_Gain = 0.0;
			Msr.Calib.CO_Recv_Offset = 0.0;
			Msr.Calib.CO2_Recv_Gain = 0.0;
			Msr.Calib.CO2_Recv_Offset = 0.0;
			//
			Msr.Calib.RS_CalendarYear = "99";
			// RS_* fields hold placeholders until the first valid RS reply is parsed in
			// Rx630RecvCmdRS; 99999.0 again marks numbers not yet received.
			Msr.Calib.RS_CalendarMonth = "12";
			Msr.Calib.RS_CalendarDay = "31";
			Msr.Calib.RS_DustMeterNumber = "P123456789";
			Msr.Calib.RS_GeneralInput1Gain = 99999.0;
			Msr.Calib.RS_GeneralInput1Offset = 99999.0;
			Msr.Calib.RS_GeneralInput1ConversionFactor = 99999.0;
			Msr.Calib.RS_GeneralInput1UnitSetting = "dB";
			Msr.Calib.RS_GeneralInput2Gain = 99999.0;
			Msr.Calib.RS_GeneralInput2Offset = 99999.0;
			Msr.Calib.RS_GeneralInput2ConversionFactor = 99999.0;
			Msr.Calib.RS_GeneralInput2UnitSetting = "Lux";
			Msr.Calib.RS_GeneralInput3Gain = 99999.0;
			Msr.Calib.RS_GeneralInput3Offset = 99999.0;
			Msr.Calib.RS_GeneralInput3UnitSetting = "C";
			Msr.Calib.RS_GeneralInput4Gain = 99999.0;
			Msr.Calib.RS_GeneralInput4Offset = 99999.0;
			Msr.Calib.RS_GeneralInput4UnitSetting = "C";
			Msr.Calib.RS_DustMeterGain = 99999.0;
			Msr.Calib.RS_DustMeterOffset = 99999.0;
			Msr.Calib.RS_DustMeterConversionFactor = 99999.0;
			Msr.Calib.RS_DustMeterUnitSetting = "MG";
			
			// 精密級対応
            // ＬＥＤ
            Msr.led.SetLedStatus(0,Led.LedState.Off);	// ＰＯＷＥＲ
            // LEDs 0, 1 and 3 are switched off at start; LED 2 is left as it is.
            Msr.led.SetLedStatus(1,Led.LedState.Off);	// ＳＴＡＴＵＳ
            Msr.led.SetLedStatus(3,Led.LedState.Off);	// ＮＴＣ
        }
        
        //---------------------------------------------------------------
        //
        // シミュレーション値初期化
        // 
        //---------------------------------------------------------------
        private void MsrVarInitSim()
        {
            // Baseline values that Timer1_Sim scales by a shared random factor when
            // Msr.Regist1.DataResource is 1. Only indices 0–11 are assigned here.
            Array.Resize<double>(ref Msr.Sim,(int)MsrItemEnum.ENUM_MAX);
            Msr.Sim[0]  =  22.5;// 温度
			Msr.Sim[1]  =  55.0;// 湿度
			Msr.Sim[2]  =   0.25;// 風速
			Msr.Sim[3]  = 450.0;// CO2
			Msr.Sim[4]  =   0.043;// CO
			Msr.Sim[5]  =   0.05;// 粉塵
			Msr.Sim[6]  = 1500.0;// 照度
			Msr.Sim[7]  =  25.0;// 騒音
			Msr.Sim[8]  =  21.5;// MRT
			Msr.Sim[9]  =  23.5;// 床上
			// Timer1_Sim copies only indices below MsrItemEnum.PMV into Msr.Now, and the tick
			// derives PMV and PPD itself.
			Msr.Sim[10] =   1.0;
			Msr.Sim[11] =  50.0;
        }
		//---------------------------------------------------------------
		//
		// 定期動作用タイマ
		// 
		//---------------------------------------------------------------
		private void BaseTimer1_Tick(object sender, EventArgs e){
			// Ticks that arrive before setup in the first Activated event has finished do nothing.
			if(false == FormLoadCompleted){return;}
			
			// 無線装置/センサ装置の通信制御
			if(0 == Msr.Regist1.DataResource){
				// DataResource 0 selects the hardware path (sensor polling plus the AT link) and 1
				// the simulation path. Any other value skips data acquisition, but PMV and PPD are
				// still computed.
				Timer1_SerialPort();
			}
			if(1 == Msr.Regist1.DataResource){
				Timer1_Sim();
			}
			
			// 測定
			double NowDatum;
            // PMV and PPD are derived inside the same lock as their inputs, so no parser can
            // change them halfway through. Only the radiation temperature is range-checked; the
            // other inputs are used as they stand.
            lock (Msr.NowLock)
			{
				NowDatum = Msr.Now[(int)MsrItemEnum.RADIATION_TEMPERATURE];
				if(-99999.0<NowDatum && NowDatum<99999.0 && !double.IsNaN(NowDatum))
				{
					// Clothing and metabolic values come from Msr.CalibRem, and wind speed is
					// taken as the air velocity.
					Msr.Now[(int)MsrItemEnum.PMV]=Get_MeasureData_PMV(Msr.Now[(int)MsrItemEnum.TEMPERATURE],Msr.Now[(int)MsrItemEnum.RADIATION_TEMPERATURE],Msr.Now[(int)MsrItemEnum.INDSPEED],Msr.Now[(int)MsrItemEnum.HUMIDITY], Msr.CalibRem.Clo, Msr.CalibRem.Met);
					// PPD = 100 − 95·exp(−0.03353·PMV⁴ − 0.2179·PMV²), which is symmetric in PMV:
					// PMV 0 gives 5, and PMV ±1 gives about 26.1.
					Msr.Now[(int)MsrItemEnum.PPD]=Get_MeasureData_PPD(Msr.Now[(int)MsrItemEnum.PMV]);
				}
			}
	        
	        // デバッグ用出力Ｑの内容を出力する
	        DebugPrint_SerialPort2();
		}
        //---------------------------------------------------------------
        private void Timer1_Sim(){
			// One factor per tick multiplies every simulated item, so all readings move together.
			// NextDouble lies in [0,1), giving a factor in [0.8,1.2). For example, 0.75 becomes
			// 0.25, then 0.1, then 1.1, which turns the 22.5 temperature baseline into 24.75.
			Random rnd = new Random();
			double Temp;
			Temp = rnd.NextDouble();
			Temp -= 0.50;
			Temp *= 0.4;
			Temp += 1.0;
			
			// Only items with an index below MsrItemEnum.PMV are simulated; the tick then computes
			// PMV and PPD from them.
			for(int i=0;i<(int)MsrItemEnum.PMV;i++)
			{
                lock (Msr.NowLock)
				{
					Msr.Now[i]=Msr.Sim[i]*Temp;
				}
			}
			
			// 無線装置通信制御
			Timer1_WifiMgt();
        }
        //---------------------------------------------------------------
        //
        // シリアルポート関連の初期化
        // 
        //---------------------------------------------------------------
        private void SerialPortInit()
        {
            // 受信キュー
            Msr.RecvQue1.Clear();
            // The queues are emptied before the ports open, so nothing left over from earlier is
            // handled as a reply.
            Msr.DebugSendQue.Clear();
            Msr.RecvQue3.Clear();
            
          	// Port names are assigned again here, and serialPort2 gets its only name here.
          	// Exceptions from Open are not caught, so a port that fails to open ends
          	// FormBase_Activated before the timer is enabled.
          	serialPort1.PortName = "COM3";
          	serialPort2.PortName = "COM1";
          	serialPort3.PortName = "COM2";
            // Once a port is open, its DataReceived handler can fire at any time on a background
            // thread.
            serialPort1.Open();
     		serialPort2.Open();
     		serialPort3.Open();
        }
        
        //---------------------------------------------------------------
        //
        // シリアルポートを介したハードウェアとの通信
        // 
        //---------------------------------------------------------------
        private bool Timer1_SerialPort()
        {
            // センサ
            Timer1_SenserMgt();
            
            // 無線装置通信制御
            Timer1_WifiMgt();
            
            return true;
        }
        
        //---------------------------------------------------------------
        //
        // 無線装置通信制御
        // 
        //---------------------------------------------------------------
        private bool Timer1_WifiMgt()
        {
            // 無線装置電文受信
            WifiRecvMgt();
            
            // 無線装置電文送信
            WifiSendMgt();
            
            return true;
        }
        //---------------------------------------------------------------
        //
        // 無線装置受信管理
        // 
        //---------------------------------------------------------------
        private bool WifiRecvMgt()
        {
            // Drains every line that serialPort3_DataReceived has queued so far. Only the dequeue
            // is locked, because the receive handler enqueues from another thread.
            while (0 < Msr.RecvQue3.Count)
            {
                string TmpStr1 = null;
                string Str1;
                string Str2;
                lock    (Msr.WifiRecvLock             ) {
                Str2 = (string)Msr.RecvQue3.Dequeue();
  				}
                // CR and LF are stripped here because serialPort3_DataReceived keeps any that
                // appear inside a line. Lines that end up empty are dropped.
                Str1 = Str2.Replace("\n","").Replace("\r","");
				if(0 < Str1.Length)
				{
	                TmpStr1 =        "WiFi受信文字列[";
	                // ANSI escape sequences: ESC[30m (black text) and ESC[46m (cyan background)
	                // highlight the payload, and ESC[39m/ESC[49m restore the default colours.
	                TmpStr1 += '\u001b' + "[30m" + '\u001b' + "[46m";	// 反転表示
	                TmpStr1 += Str1;
	                TmpStr1 += '\u001b' + "[39m" + '\u001b' + "[49m" + ']';
	                TmpStr1 += "\r\n";
                	Msr.DebugSendQue.Enqueue(TmpStr1);
				}
            }
            return true;
        }



        /// <summary>
        /// Sends one AT command per call, chosen by Msr.WifiSendCmdCnt, then advances the counter;
        /// at one call per tick the sequence spans about thirteen ticks. A count with no case (10,
        /// or anything above 12) sends nothing but still advances.
        /// </summary>
        private bool WifiSendMgt()
        {
        	string SendStr1 = null;
        	switch(Msr.WifiSendCmdCnt){
        	case 0:
				SendStr1 = "AT+RESET";
				break;
        	case 1:
				SendStr1 = "AT&F";
				break;
        	case 2:
				SendStr1 = "AT+NSET=192.168.3.125,255.255.255.0,192.168.3.1";
				break;
        	case 3:
				// Cases 3, 8 and 9 join a fixed prefix with Msr.Regist1.SerialNumber, so these
				// commands differ per unit.
				SendStr1 = "AT+WPAPSK=";
				SendStr1 += "BelvoliaAP";
				SendStr1 += Msr.Regist1.SerialNumber;
				SendStr1 += ",WPA_PSK_PLACEHOLDER";
				break;
        	case 4:
				SendStr1 = "AT+WSEC=8";
				break;
        	case 5:
				SendStr1 = "AT+WAUTH=0";
				break;
        	case 6:
				SendStr1 = "AT+WM=2";
				break;
        	case 7:
				SendStr1 = "AT+DHCPSRVR=1";
				break;
        	case 8:
				SendStr1 = "AT+WA=";
				SendStr1 += "BelvoliaAP";
				SendStr1 += Msr.Regist1.SerialNumber;
				SendStr1 += ",,10";
				break;
        	case 9:
				SendStr1 = "AT+DNS=1,www.";
				SendStr1 += "BelvoliaAP";
				SendStr1 += Msr.Regist1.SerialNumber;
				SendStr1 += ".com";
				break;
        	case 11:
				SendStr1 = "AT+BDATA=1";
				break;
        	case 12:
				SendStr1 = "AT+NSTCP=8010";
				break;
        		default:
        			break;
        	}
        	// Only a selected command is logged and written. CRLF is appended after the log text
        	// is built, so the log shows the bare command.
        	if(null != SendStr1){

                string TmpStr1 =        "WiFi送信文字列[";
                TmpStr1 += '\u001b' + "[30m" + '\u001b' + "[45m";
                TmpStr1 += SendStr1;
                TmpStr1 += '\u001b' + "[39m" + '\u001b' + "[49m" + ']';
                TmpStr1 += "\r\n";
				Msr.DebugSendQue.Enqueue(TmpStr1);
				
				SendStr1 += "\r\n";
                try
                {
					serialPort3.Write(SendStr1);
                }
                catch(System.Exception){
					// A failed write returns before the counter increments, so the same command is
					// sent again on the next tick.
					return false;
                }
			}
			Msr.WifiSendCmdCnt ++;
			
			return true;
        }

       	//---------------------------------------------------------------
        //
        // センサデータ受信管理（チェックだけ）
        // 
        //---------------------------------------------------------------
        private bool SenserRecvChk()
        {
        	// Looks at the head of RecvQue1 without removing it and decides whether
        	// Timer1_SenserMgtRecv can process a complete message now. Heads that can never be
        	// processed are discarded, so the queue cannot stall on them.
        	Boolean objRetVal = false;

			// 受信キューにデータが存在しない場合
            if (Msr.RecvQue1.Count < 1){
                // An empty queue logs a message and ends the receive loop for this tick.
                Msr.DebugSendQue.Enqueue("センサ制御ボード:受信無\r\n");
               	return false;
            }
            
            string RcvStr = null;
                
            lock (Msr.Rx630RecvLock)
            {
                // Peek leaves the line queued; Timer1_SenserMgtRecv removes it only after this
                // check passes.
                RcvStr = (string)Msr.RecvQue1.Peek();
            }

			// ２文字に満たない場合はエラー（宙に浮いてしまう）
			if(2 > RcvStr.Length){
				// A head shorter than two characters has no command code, so it is removed and the
				// loop stops until the next tick.
				Msr.DebugSendQue.Enqueue("センサ制御ボード:想定外受信[" + RcvStr + "]\r\n");
                lock (Msr.Rx630RecvLock)
                {
					RcvStr = (string)Msr.RecvQue1.Dequeue();
				}
               	return false;
			}

			// 受信処理開始
			string CmdStr;
			// The command code is the first two characters, for example "MD" from "MD001,0".
			CmdStr  = RcvStr.Substring(0,2);
			
			string TmpStr1;
            TmpStr1 =        "センサ制御ボード:受信バッファ[";
            TmpStr1 += Msr.RecvQue1.Count.ToString();
            TmpStr1 += "]行[";
            TmpStr1 += CmdStr;
            TmpStr1 += "]";
            TmpStr1 += "\r\n";
			Msr.DebugSendQue.Enqueue(TmpStr1);
			
			switch (CmdStr)
			{
				// 行数が 2行以上ならＯＫの場合
				case ("MD"):
				case ("RA"):
				case ("RC"):
				case ("RM"):
				case ("RS"):
					// Read replies arrive as a header line followed by a data line, so the pair is
					// handled only when both are queued. With just the header present this returns
					// false and waits for the next tick.
					if(2 <= Msr.RecvQue1.Count){
						objRetVal = true;
					}
					break;
					
				// 行数が 1行以上ならＯＫの場合
				case ("WC"):
				case ("WM"):
				case ("WS"):
					// A write answer carries everything in its header line, so one queued line is
					// enough.
					objRetVal = true;
					break;
					
				// 想定外コマンドの場合は、削除し、次へ
				default:
	                // An unknown code is removed, and the false result ends this tick's loop; any
	                // lines behind it are examined on the next tick.
	                lock (Msr.Rx630RecvLock)
	                {
	                	RcvStr = (string)Msr.RecvQue1.Dequeue();
					}
					break;
			}
			
			return objRetVal;
        }
        
		//---------------------------------------------------------------
        //
        // センサデータ受信管理（ループ）
        // 
        //---------------------------------------------------------------
        private bool Timer1_SenserMgt()
        {
            // All complete messages are handled first and then one send step runs, so each tick
            // reacts to replies before it issues the next command.
            while(true == SenserRecvChk()){
            	Timer1_SenserMgtRecv();
            }
            Timer1_SenserMgtSend();

            return true;
        }
        
		//---------------------------------------------------------------
        //
        // センサデータ受信管理（受信）
        // 
        //---------------------------------------------------------------
        private bool Timer1_SenserMgtRecv()
        {
            // Removes the header line that SenserRecvChk approved. Its comma fields are the
            // command plus a three-character ID, then the answer code; "RC002,0", for example,
            // gives command "RC", ID "002" and answer "0".
            string RcvStr = null;
            lock (Msr.Rx630RecvLock)
            {
                RcvStr = (string)Msr.RecvQue1.Dequeue();
            }
                
            string TmpStr1;
            TmpStr1 =        "センサ制御ボード受信文字列[";
            TmpStr1 += '\u001b' + "[30m" + '\u001b' + "[42m";	// 反転表示
            TmpStr1 += RcvStr;
            TmpStr1 += '\u001b' + "[39m" + '\u001b' + "[49m" + ']';
            TmpStr1 += "\r\n";
			Msr.DebugSendQue.Enqueue(TmpStr1);

			// 各行に分割する
            string[] ArrayStr1 = RcvStr.Split(',');
            
			// 要素数の判定
			// 先頭、末尾の文字をチェックする
			if(5 > ArrayStr1[0].Length){
				// A first field shorter than five characters cannot hold both the code and the
				// three-character ID.
				Msr.DebugSendQue.Enqueue("コマンド文字数 不足\r\n");
				return false;
			}
			
			// アンサーの底上げ
			if(2 > ArrayStr1.Length){
				// Returning here leaves the data line of a read reply in the queue, where
				// SenserRecvChk treats it as the next head.
				Msr.DebugSendQue.Enqueue("アンサー 不足\r\n");
				return false;
			}
			
			// 先頭コマンドを抽出する
			string RcvCmd;
			string RcvIdNum;
			RcvCmd   = ArrayStr1[0].Substring(0,2);
			// The ID is the last three characters of the first field, so "MD003" gives "003",
			// which selects the parser branch used later.
			RcvIdNum = ArrayStr1[0].Substring(ArrayStr1[0].Length-3,3);
            TmpStr1  = "センサ制御ボード受信コマンド文字列[";
            TmpStr1 += RcvCmd;
            TmpStr1 += "][";
            TmpStr1 += RcvIdNum;
            TmpStr1 += "]\r\n";
			Msr.DebugSendQue.Enqueue(TmpStr1);
			switch(RcvCmd){
				case "MD":
				case "RA":
				case "RC":
				case "RM":
				case "RS":
	                // ＯＫのアンサーか判定する。
	                if (ArrayStr1[1] != "0"){
						Msr.DebugSendQue.Enqueue("コマンドアンサー エラー\r\n");
						return false;
					}
					break;
				case "WC":
					Msr.DebugSendQue.Enqueue("CO2 書き込みアンサー 受信[" + RcvCmd + "]\r\n");
					// Only an answer that Timer1_SenserMgtSend marked as awaited (RecvSts 1)
					// changes the status, to 2 for "0" or 3 otherwise; any other answer is logged
					// and ignored. Write answers have no data line, so these cases return before
					// the dequeue below.
					if(1 == Msr.Calib.WC_RecvSts){
						if(ArrayStr1[1] != "0"){
							Msr.DebugSendQue.Enqueue("コマンドアンサー エラー\r\n");
							Msr.Calib.WC_RecvSts = 3;
							return false;
						}else{
							Msr.DebugSendQue.Enqueue("コマンドアンサー 正常\r\n");
							Msr.Calib.WC_RecvSts = 2;
						}
					}
					return true;
				case "WM":
					Msr.DebugSendQue.Enqueue("CO 書き込みアンサー 受信[" + RcvCmd + "]\r\n");
					if(1 == Msr.Calib.WM_RecvSts){
						if(ArrayStr1[1] != "0"){
							Msr.DebugSendQue.Enqueue("コマンドアンサー エラー\r\n");
							Msr.Calib.WM_RecvSts = 3;
							return false;
						}else{
							Msr.DebugSendQue.Enqueue("コマンドアンサー 正常\r\n");
							Msr.Calib.WM_RecvSts = 2;
						}
					}
					return true;
				case "WS":	// センサ校正
					Msr.DebugSendQue.Enqueue("WS 書き込みアンサー 受信[" + RcvCmd + "]\r\n");
					if(1 == Msr.Calib.WS_RecvSts){
						if(ArrayStr1[1] != "0"){
							Msr.DebugSendQue.Enqueue("コマンドアンサー エラー\r\n");
							Msr.Calib.WS_RecvSts = 3;
							return false;
						}else{
							Msr.DebugSendQue.Enqueue("コマンドアンサー 正常\r\n");
							Msr.Calib.WS_RecvSts = 2;
						}
					}
					return true;
				default:
					Msr.DebugSendQue.Enqueue("想定外コマンド 受信[" + RcvCmd + "]\r\n");
					return false;
			}
			// この行にて、先頭行に格納されているコマンドを確定している
			
			string RcvDataStr;
            lock (Msr.Rx630RecvLock)
            {
				// This is the second line of the pair; SenserRecvChk has already confirmed that it
				// is queued.
				RcvDataStr = (string)Msr.RecvQue1.Dequeue();
			}

            if (RcvCmd == "MD"){
            	Msr.DebugSendQue.Enqueue("データ読み出しコマンド受信\r\n");
                Rx630RecvCmdMD(RcvDataStr,RcvIdNum);
            }else if(RcvCmd == "RA"){		// 大気圧
            	Msr.DebugSendQue.Enqueue("大気圧読み出し コマンド 受信\r\n");
                Rx630RecvCmdRA(RcvDataStr);
            }else if(RcvCmd == "RC"){
            	Msr.DebugSendQue.Enqueue("CO2読み出し コマンド 受信\r\n");
                // The RC, RM and RS parsers run under the same locks that the WC, WM and WS send
                // builders take. A read table is therefore not replaced while a write message is
                // being built from it.
                lock (Msr.Calib.WC_RecvLock)
                {
                	Rx630RecvCmdRC(RcvDataStr,RcvIdNum);
            	}
            }else if(RcvCmd == "RM"){
            	Msr.DebugSendQue.Enqueue("CO読み出し コマンド 受信\r\n");
                lock (Msr.Calib.WM_RecvLock)
                {
                	Rx630RecvCmdRM(RcvDataStr,RcvIdNum);
            	}
            }else if(RcvCmd == "RS"){
            	Msr.DebugSendQue.Enqueue("汎用センサ読み出し RS コマンド 受信\r\n");
				Msr.DebugSendQue.Enqueue(RcvDataStr + "\r\n");
                lock (Msr.Calib.WS_RecvLock)
                {
                	Rx630RecvCmdRS(RcvDataStr,RcvIdNum);
                }
			}
			
			return true;
        }
        
		//---------------------------------------------------------------
        //
        // センサデータ受信管理（送信）
        // 
        //---------------------------------------------------------------
        private bool Timer1_SenserMgtSend()
        {
        	// ＮＯＲＭＡＬ＆セットアップ２動作時は読み出し動作のみ
        	if(	1 == Normal.Status ||
				1 == Msr.Status)
			{
				// In normal or setup-2 mode, all three measurement IDs are polled every tick with
				// 100 ms pauses between them. The pauses block the UI thread for about 200 ms of
				// each 500 ms tick.
				Msr.Rx630SendCmd = (int)Msr.Rx630SendCmdClass.ReadMeasureData;
				Timer1_SerialPortCmdSend(Msr.Rx630SendCmd,"001");
                System.Threading.Thread.Sleep(100);
				Msr.Rx630SendCmd = (int)Msr.Rx630SendCmdClass.ReadMeasureData;
				Timer1_SerialPortCmdSend(Msr.Rx630SendCmd,"002");
                System.Threading.Thread.Sleep(100);
				Msr.Rx630SendCmd = (int)Msr.Rx630SendCmdClass.ReadMeasureData;
				Timer1_SerialPortCmdSend(Msr.Rx630SendCmd,"003");
			}
        	// 校正動作時
			else if(
				1 == Calib.Status)
			{
				// During calibration only ID 002 is polled, once per tick.
				Msr.Rx630SendCmd = (int)Msr.Rx630SendCmdClass.ReadMeasureData;
				Timer1_SerialPortCmdSend(Msr.Rx630SendCmd,"002");
			}
        	else{
				// Otherwise one command is sent per tick in a nine-step cycle, about 4.5 s at the
				// 500 ms interval. A count of 13, for example, gives 13 % 9 = 4, the CO2
				// calibration step.
				int mod = Msr.Rx630SendCmdCnt % 9;
				switch(mod){
				case 0:	// 大気圧
					Msr.Rx630SendCmd = (int)Msr.Rx630SendCmdClass.ReadAtmosphericPressure;	//"RA000;"
					Timer1_SerialPortCmdSend(Msr.Rx630SendCmd,"000");
					break;
				case 1:
					Msr.Rx630SendCmd = (int)Msr.Rx630SendCmdClass.ReadMeasureData;	//"MD001;"
					Timer1_SerialPortCmdSend(Msr.Rx630SendCmd,"001");
					break;
				case 2:
					Msr.Rx630SendCmd = (int)Msr.Rx630SendCmdClass.ReadMeasureData;	//"MD002;"
					Timer1_SerialPortCmdSend(Msr.Rx630SendCmd,"002");
					break;
				case 3:
					Msr.Rx630SendCmd = (int)Msr.Rx630SendCmdClass.ReadMeasureData;	//"MD003;"
					Timer1_SerialPortCmdSend(Msr.Rx630SendCmd,"003");
					break;
				case 4:
					// SendSq 0 polls the CO2 calibration table. SendSq 1 sends the write once,
					// moves SendSq to 2 and marks the answer as awaited. At 2 this step sends
					// nothing until SendSq is changed elsewhere.
					if(0 == Msr.Calib.WC_SendSq)
					{
						Msr.Rx630SendCmd = (int)Msr.Rx630SendCmdClass.ReadCalibWC;	//"RC002;"
						Timer1_SerialPortCmdSend(Msr.Rx630SendCmd,"002");
					}
					else if(1 == Msr.Calib.WC_SendSq)
					{
						Msr.Rx630SendCmd = (int)Msr.Rx630SendCmdClass.WriteCalibWC;
						Timer1_SerialPortCmdSend(Msr.Rx630SendCmd,"002");
						Msr.Calib.WC_SendSq = 2;
						Msr.Calib.WC_RecvSts = 1;
					}
					break;
				case 5:
					// The same read/write/idle handshake, applied to the CO table.
					if(0 == Msr.Calib.WM_SendSq)
					{
						Msr.Rx630SendCmd = (int)Msr.Rx630SendCmdClass.ReadCalibWM;	//"RM002;"
						Timer1_SerialPortCmdSend(Msr.Rx630SendCmd,"002");
					}
					else if(1 == Msr.Calib.WM_SendSq)
					{
						Msr.Rx630SendCmd = (int)Msr.Rx630SendCmdClass.WriteCalibWM;
						Timer1_SerialPortCmdSend(Msr.Rx630SendCmd,"002");
						Msr.Calib.WM_SendSq = 2;
						Msr.Calib.WM_RecvSts = 1;
					}
					break;
				case 6:
					// Steps 6 and 7 write the atmospheric pressure to IDs 002 and 001 on every
					// cycle.
					Msr.Rx630SendCmd = (int)Msr.Rx630SendCmdClass.WriteAtmosphericPressure;	//"WA002"
					Timer1_SerialPortCmdSend(Msr.Rx630SendCmd,"002");
					break;
				case 7:
					Msr.Rx630SendCmd = (int)Msr.Rx630SendCmdClass.WriteAtmosphericPressure;	//"WA001"
					Timer1_SerialPortCmdSend(Msr.Rx630SendCmd,"001");
					break;
				case 8:	// 汎用ＩＯ、粉塵センサ
					// The same handshake for the general-input and dust table on ID 003.
					if(0 == Msr.Calib.WS_SendSq)
					{
						Msr.Rx630SendCmd = (int)Msr.Rx630SendCmdClass.ReadCalibWS;	//"RS003;"
						Timer1_SerialPortCmdSend(Msr.Rx630SendCmd,"003");
					}
					else if(1 == Msr.Calib.WS_SendSq)
					{
						Msr.Rx630SendCmd = (int)Msr.Rx630SendCmdClass.WriteCalibWS;
						Timer1_SerialPortCmdSend(Msr.Rx630SendCmd,"003");
						Msr.Calib.WS_SendSq = 2;
						Msr.Calib.WS_RecvSts = 1;
					}
					break;
				}
				
				// The counter advances only in round-robin mode, so the cycle resumes where it
				// stopped once normal or calibration mode ends.
				Msr.Rx630SendCmdCnt++;
			}
			return true;
        }
        
        //---------------------------------------------------------------
        //
        // デバッグ用出力キューを読み捨てる
        // 
        //---------------------------------------------------------------
        private bool DebugPrint_SerialPort2()
        {
            // Every queued debug message is thrown away at the end of each tick, so the queue
            // never holds more than one tick's output; nothing is written to serialPort2 here.
            while (0 < Msr.DebugSendQue.Count)
            {
                Msr.DebugSendQue.Dequeue();
            }
            return true;
        }

        
        
        //---------------------------------------------------------------
        //
        // センサへ送信
        // 
        //---------------------------------------------------------------
        private bool Timer1_SerialPortCmdSend(int SendCmd,string IdNumStr)
        {
            // Builds the two-letter command, the three-character ID and a closing ";", then adds
            // CRLF and writes to serialPort1; "MD" with "002" goes out as "MD002;" plus CRLF.
            string SendStr1 = null;

            switch (SendCmd){
            	case (int)Msr.Rx630SendCmdClass.ReadMeasureData:	// 測定値
            		SendStr1 = "MD";
            		SendStr1 += IdNumStr;
            		SendStr1 += ";";
        			break;
            	case (int)Msr.Rx630SendCmdClass.ReadInfomation:
            		SendStr1 = "RI";
            		// The info request always uses ID "999" and ignores IdNumStr.
            		SendStr1 += "999";
            		SendStr1 += ";";
        			break;
            	case (int)Msr.Rx630SendCmdClass.ReadAtmosphericPressure:
            		SendStr1 = "RA";
            		SendStr1 += IdNumStr;
            		SendStr1 += ";";
        			break;

            	case (int)Msr.Rx630SendCmdClass.WriteAtmosphericPressure:
            		SendStr1 = "WA";
            		SendStr1 += IdNumStr;
					lock (Msr.Calib.WA_RecvLock) {
            			// The pressure write takes its fields from Rx630SendCmdWA and gets no
            			// trailing ";".
            			Rx630SendCmdWA(ref SendStr1);
					}
        			break;

            	case (int)Msr.Rx630SendCmdClass.ReadCalibWC:		// ＣＯ２校正用
            		SendStr1 = "RC";
            		SendStr1 += IdNumStr;
            		SendStr1 += ";";
        			break;
            	case (int)Msr.Rx630SendCmdClass.ReadCalibWM:		// ＣＯ校正用
            		SendStr1 = "RM";
            		SendStr1 += IdNumStr;
            		SendStr1 += ";";
        			break;
            	case (int)Msr.Rx630SendCmdClass.WriteCalibWC:		// ＣＯ２校正用
            		SendStr1 = "WC";
            		SendStr1 += IdNumStr;
					lock (Msr.Calib.WC_RecvLock) {
						// If the builder fails, nothing is sent and false is returned.
						if	(false == Rx630SendCmdWC(ref SendStr1))
						{
							return false;
						}
            		}
            		SendStr1 += ";";
        			break;
            	case (int)Msr.Rx630SendCmdClass.WriteCalibWM:		// ＣＯ校正用
            		SendStr1 = "WM";
            		SendStr1 += IdNumStr;
					lock (Msr.Calib.WM_RecvLock) {
						if	(false == Rx630SendCmdWM(ref SendStr1))
						{
							return false;
						}
            		}
            		SendStr1 += ";";
        			break;
            	case (int)Msr.Rx630SendCmdClass.ReadPulseRatio:
            		SendStr1 = "RQ";
            		SendStr1 += IdNumStr;
            		SendStr1 += ";";
        			break;
        
            	case (int)Msr.Rx630SendCmdClass.ReadCalibWS:		// 汎用センサ校正情報の読み出し
            		SendStr1 = "RS";
            		SendStr1 += IdNumStr;
            		SendStr1 += ";";
        			break;
            	case (int)Msr.Rx630SendCmdClass.WriteCalibWS:		// 汎用センサ校正情報の書き込み
            		SendStr1 = "WS";
            		SendStr1 += IdNumStr;
					lock (Msr.Calib.WS_RecvLock) {
						// The general-input write is also logged in full, after the closing ";" is
						// added.
						Rx630SendCmdWS(ref SendStr1);
            		}
            		SendStr1 += ";";
            		Msr.DebugSendQue.Enqueue("WS-Send[" + SendStr1 + "]\r\n");
        			break;
				default:
            		// An unknown command leaves SendStr1 null, so nothing is written and true is
            		// returned.
            		SendStr1 = null;
            		break;
            	
		    }
		    
		    // 送信データがある場合
		    if (null != SendStr1)
		    {
                string TmpStr1;
                TmpStr1 =        "センサ制御ボード送信文字列[";
                TmpStr1 += '\u001b' + "[30m" + '\u001b' + "[43m";
                TmpStr1 += SendStr1;
                TmpStr1 += '\u001b' + "[39m" + '\u001b' + "[49m" + ']';
                TmpStr1 += "\r\n";
			    Msr.DebugSendQue.Enqueue(TmpStr1);

			    // CRLF ends the message on the wire. It is added after the log text is built, so
			    // the log shows the bare message.
			    SendStr1 += "\r\n";
			    try
			    {
				    serialPort1.Write(SendStr1);
			    }
			    catch
			    {
				    // Write failures, such as a closed port, are swallowed and reported only
				    // through the false result.
				    return false;
			    }
		    }

            return true;
        }

        /// <summary>
        /// Takes the first comma-separated field of the data line as the atmospheric pressure; an
        /// unparseable field leaves Msr.AirPressureNow at its previous value.
        /// </summary>
        private void Rx630RecvCmdRA(string s)
		{
			string TmpStr1 = "大気圧文字列[" + s + "]\r\n";
			Msr.DebugSendQue.Enqueue(TmpStr1);
			
        	string[] ArrayStr1 = s.Split(',');
			string TmpStr2 = "大気圧[" + ArrayStr1[0] + "]\r\n";
			Msr.DebugSendQue.Enqueue(TmpStr2);
			
			try
			{
				Msr.AirPressureNow = Double.Parse(ArrayStr1[0]);
			}
			catch (System.FormatException)
        	{
			}
			
		}
		/// <summary>
		/// Appends ",", the pressure and a flag, both formatted with CONST.AIR_PRESSURE_STR_FORMAT.
		/// When Msr.CalibRem.AirPressureFlag is 0, CONST.AIR_PRESSURE_SECURE is sent with flag 0;
		/// otherwise Msr.CalibRem.AirPressure is sent with flag 2. For example, "WA001" becomes
		/// "WA001,&lt;pressure&gt;,0".
		/// </summary>
		private void Rx630SendCmdWA(ref string SendStr)
		{
			SendStr += ",";
			// The three characters after the two-letter code are the ID, "001" or "002" here.
			if(SendStr.Substring(2, 3) == "001"){
				if(0 == Msr.CalibRem.AirPressureFlag){
					SendStr += CONST.AIR_PRESSURE_SECURE.ToString(CONST.AIR_PRESSURE_STR_FORMAT);
					SendStr += ",0";
				}else{
					SendStr += Msr.CalibRem.AirPressure.ToString(CONST.AIR_PRESSURE_STR_FORMAT);
					SendStr += ",2";
				}
			}else{
				if(0 == Msr.CalibRem.AirPressureFlag){
					SendStr += CONST.AIR_PRESSURE_SECURE.ToString(CONST.AIR_PRESSURE_STR_FORMAT);
					SendStr += ",0";
				}else{
					SendStr += Msr.CalibRem.AirPressure.ToString(CONST.AIR_PRESSURE_STR_FORMAT);
					SendStr += ",2";
				}
			}
		}
		
		/// <summary>
		/// Removes ";" and stores the first comma field as the current ID string. Split always
		/// returns at least one element, so an empty line stores an empty ID.
		/// </summary>
		private void Rx630RecvCmdRI(string s)
		{
			string TmpInfomation = s.Replace(";","");
			string[] ArrayStr1 = TmpInfomation.Split(',');
			string TmpStr = "通信ID[" + ArrayStr1[0] + "]\r\n";
			Msr.DebugSendQue.Enqueue(TmpStr);
			try
			{
				Msr.Rx630CurrentIdNum = ArrayStr1[0];
			}
			catch (System.FormatException){;}
		}

		//---------------------------------------------------------------
		//
		// 測定値（MD）受信データの解析
		// 先頭：ステータス、次：データ数、以降：データ
		//
		//---------------------------------------------------------------
		private void Rx630RecvCmdMD(string s,string IdStr)
		{
			// Parses a data line of status, count and values. "0,3,0.12,23.4,45.6" gives status 0
			// and count 3, and 3 + 2 matches the five fields, so 0.12, 23.4 and 45.6 are used. A
			// non-zero status, a count below 1 or a mismatched field count drops the whole line
			// and keeps the previous readings.
			int RcvSts = -1;
			int RcvNum = -1;
			// Semicolons are removed first so that a trailing ";" cannot spoil the last value.
			string TmpData = s.Replace(";","");
			string[] ArrayStr1 = TmpData.Split(',');
			
			try
			{
				RcvSts = int.Parse(ArrayStr1[0]);
				RcvNum = int.Parse(ArrayStr1[1]);
			}
			catch (System.FormatException)
			{
				return;
			}
			catch (System.IndexOutOfRangeException)
			{
				return;
			}
			if(0 != RcvSts){
				return;
			}
			if(1 > RcvNum){
				return;
			}
			if(RcvNum + 2 != ArrayStr1.Length){
				return;
			}
			
			// ID001：風速、温度、湿度
			if(IdStr == "001"){
				string TmpStr1 = null;
				for(int i = 0; i < RcvNum; i++){
					double Val;
					try{
						Val = double.Parse(ArrayStr1[i + 2]);
					}catch (System.FormatException){
						// An unparseable value is stored as the 99999 sentinel for that item
						// alone; the other values in the line are still used.
						Val = 99999.0;
					}catch (System.IndexOutOfRangeException){
						lock (Msr.NowLock)
						{
							Msr.Now[(int)MsrItemEnum.INDSPEED] = 99999.0;
						}
						return;
					}
					switch(i){
						case 0:	// 風速
							lock (Msr.NowLock)
							{
								Msr.Now[(int)MsrItemEnum.INDSPEED] = Val;
							}
							TmpStr1 = "風速[" + Val.ToString() + "]\r\n";
							Msr.DebugSendQue.Enqueue(TmpStr1);
							break;
						case 1:	// 温度
							TmpStr1 = "温度[" + Val.ToString() + "]\r\n";
							Msr.DebugSendQue.Enqueue(TmpStr1);
							break;
						case 2:	// 湿度
							TmpStr1 = "湿度[" + Val.ToString() + "]\r\n";
							Msr.DebugSendQue.Enqueue(TmpStr1);
							break;
					}
				}
			}
			
			// ID002：温度、湿度、ＣＯ、ＣＯ２
			if(IdStr == "002"){
				string TmpStr2 = null;
				for(int i = 0; i < RcvNum; i++){
					double Val;
					try{
						Val = double.Parse(ArrayStr1[i + 2]);
					}catch (System.FormatException){
						Val = 99999.0;
					}catch (System.IndexOutOfRangeException){
						lock (Msr.NowLock)
						{
							Msr.Now[(int)MsrItemEnum.TEMPERATURE] = 99999.0;
							Msr.Now[(int)MsrItemEnum.HUMIDITY] = 99999.0;
							Msr.Now[(int)MsrItemEnum.CO_GASS] = 99999.0;
							Msr.Now[(int)MsrItemEnum.CO2_GASS] = 99999.0;
						}
						return;
					}
					switch(i){
						case 0:	// 温度
							lock (Msr.NowLock)
							{
								Msr.Now[(int)MsrItemEnum.TEMPERATURE] = Val;
							}
							TmpStr2 += "温度[" + Val.ToString() + "]\r\n";
							break;
						case 1:	// 湿度
							lock (Msr.NowLock)
							{
								Msr.Now[(int)MsrItemEnum.HUMIDITY] = Val;
							}
							TmpStr2 += "湿度[" + Val.ToString() + "]\r\n";
							break;
						case 2:	// ＣＯ
							lock (Msr.NowLock)
							{
								Msr.Now[(int)MsrItemEnum.CO_GASS] = Val;
							}
							TmpStr2 += "ＣＯ[" + Val.ToString() + "]\r\n";
							break;
						case 3:	// ＣＯ２
							lock (Msr.NowLock)
							{
								Msr.Now[(int)MsrItemEnum.CO2_GASS] = Val;
							}
							TmpStr2 += "ＣＯ２[" + Val.ToString() + "]\r\n";
							break;
					}
				}
				// All ID 002 values go out as one combined debug message.
				Msr.DebugSendQue.Enqueue(TmpStr2);
			}
			
			// ID003：外部入力１～４、粉じん
			if(IdStr == "003"){
				string TmpStr3 = null;
				for(int i = 0; i < RcvNum; i++){
					double Val;
					double Conv;
					try{
						Val = double.Parse(ArrayStr1[i + 2]);
					}catch (System.FormatException){
						Val = 99999.0;
					}catch (System.IndexOutOfRangeException){
						lock (Msr.NowLock)
						{
							Msr.Now[(int)MsrItemEnum.NOISE] = 99999.0;
							Msr.Now[(int)MsrItemEnum.ILLUMINATION] = 99999.0;
							Msr.Now[(int)MsrItemEnum.RADIATION_TEMPERATURE] = 99999.0;
							Msr.Now[(int)MsrItemEnum.FLOOR_TEMPERATURE] = 99999.0;
							Msr.Now[(int)MsrItemEnum.DUST] = 99999.0;
						}
						return;
					}
					switch(i){
						case 0:	// 外部入力１（騒音）
							// Inputs 1–4 are scaled linearly with the gain and offset in
							// Msr.Regist1.ExternalDeviceInputSetting: gain 0.1, offset 30 and raw
							// 250 give 55. A 99999 sentinel from a failed parse is scaled the same
							// way.
							Conv = Msr.Regist1.ExternalDeviceInputSetting[(int)ExternalDeviceEnum.NOISE].Gain * Val + Msr.Regist1.ExternalDeviceInputSetting[(int)ExternalDeviceEnum.NOISE].Offset;
							lock (Msr.NowLock)
							{
								Msr.Now[(int)MsrItemEnum.NOISE] = Conv;
							}
							TmpStr3 = "DATA1[" + Val.ToString() + "][" + Conv.ToString() + "]\r\n";
							Msr.DebugSendQue.Enqueue(TmpStr3);
							break;
						case 1:	// 外部入力２（照度）
							Conv = Msr.Regist1.ExternalDeviceInputSetting[(int)ExternalDeviceEnum.ILLUMINATION].Gain * Val + Msr.Regist1.ExternalDeviceInputSetting[(int)ExternalDeviceEnum.ILLUMINATION].Offset;
							lock (Msr.NowLock)
							{
								Msr.Now[(int)MsrItemEnum.ILLUMINATION] = Conv;
							}
							TmpStr3 = "DATA2[" + Val.ToString() + "][" + Conv.ToString() + "]\r\n";
							Msr.DebugSendQue.Enqueue(TmpStr3);
							break;
						case 2:	// 外部入力３（輻射温度）
							Conv = Msr.Regist1.ExternalDeviceInputSetting[(int)ExternalDeviceEnum.RADIATION_TEMPERATURE].Gain * Val + Msr.Regist1.ExternalDeviceInputSetting[(int)ExternalDeviceEnum.RADIATION_TEMPERATURE].Offset;
							lock (Msr.NowLock)
							{
								Msr.Now[(int)MsrItemEnum.RADIATION_TEMPERATURE] = Conv;
							}
							TmpStr3 = "DATA3[" + Val.ToString() + "][" + Conv.ToString() + "]\r\n";
							Msr.DebugSendQue.Enqueue(TmpStr3);
							break;
						case 3:	// 外部入力４（床上温度）
							Conv = Msr.Regist1.ExternalDeviceInputSetting[(int)ExternalDeviceEnum.FLOOR_TEMPERATURE].Gain * Val + Msr.Regist1.ExternalDeviceInputSetting[(int)ExternalDeviceEnum.FLOOR_TEMPERATURE].Offset;
							lock (Msr.NowLock)
							{
								Msr.Now[(int)MsrItemEnum.FLOOR_TEMPERATURE] = Conv;
							}
							TmpStr3 = "DATA4[" + Val.ToString() + "][" + Conv.ToString() + "]\r\n";
							Msr.DebugSendQue.Enqueue(TmpStr3);
							break;
						case 4:	// 粉じん
							// Dust is the raw value times Msr.Regist1.Kval, with negative results
							// clamped to 0.0.
							Conv = Val * Msr.Regist1.Kval;
							if(0.0 > Conv){
								Conv = 0.0;
							}
							lock (Msr.NowLock)
							{
								Msr.Now[(int)MsrItemEnum.DUST] = Conv;
							}
							TmpStr3 = "DATA5[" + Val.ToString() + "][" + Conv.ToString() + "]\r\n";
							Msr.DebugSendQue.Enqueue(TmpStr3);
							break;
					}
				}
			}
		}

		//---------------------------------------------------------------
		//
		// ＣＯ２校正情報の書き込み電文作成
		//
		//---------------------------------------------------------------
		private bool Rx630SendCmdWC(ref string SendStr)
		{
			// Starts from the table last read by Rx630RecvCmdRC, so unchanged factors are written
			// back as read, then replaces the gain and offset with CO2_Send_Gain and
			// CO2_Send_Offset.
			for(int i = 0; i < (int)Probe_WC_Send_Enum.ENUM_MAX; i++){
				Msr.Calib.WC[i] = Msr.Calib.RC[i];
			}
			Msr.Calib.WC[(int)Probe_WC_Send_Enum.FACTOR_A_GAIN] = Msr.Calib.CO2_Send_Gain;
			Msr.Calib.WC[(int)Probe_WC_Send_Enum.FACTOR_B_OFFSET] = Msr.Calib.CO2_Send_Offset;
			
			for(int i = 0; i < (int)Probe_WC_Send_Enum.ENUM_MAX; i++){
				string ValStr = null;
				try{
					ValStr = Msr.Calib.WC[i].ToString();
				}catch (System.Exception){
					// If formatting throws, the message is cleared and the caller sends nothing.
					SendStr = null;
					return false;
				}
				// Each value is preceded by a separator: ";" before the gain, offset and
				// TEMPERATURE_FACTOR_A entries, which start new groups, and "," before all others.
				// Timer1_SerialPortCmdSend adds the closing ";".
				if((int)Probe_WC_Send_Enum.FACTOR_A_GAIN == i || (int)Probe_WC_Send_Enum.FACTOR_B_OFFSET == i || (int)Probe_WC_Send_Enum.TEMPERATURE_FACTOR_A == i){
					SendStr += ";";
				}else{
					SendStr += ",";
				}
				SendStr += ValStr;
			}
			return true;
		}

		//---------------------------------------------------------------
		//
		// ＣＯ校正情報の書き込み電文作成
		//
		//---------------------------------------------------------------
		private bool Rx630SendCmdWM(ref string SendStr)
		{
			// The same copy-then-override as Rx630SendCmdWC, using the RM table and the CO send
			// gain and offset.
			for(int i = 0; i < (int)Probe_WM_Send_Enum.ENUM_MAX; i++){
				Msr.Calib.WM[i] = Msr.Calib.RM[i];
			}
			Msr.Calib.WM[(int)Probe_WM_Send_Enum.FACTOR_A_GAIN] = Msr.Calib.CO_Send_Gain;
			Msr.Calib.WM[(int)Probe_WM_Send_Enum.FACTOR_B_OFFSET] = Msr.Calib.CO_Send_Offset;
			
			for(int i = 0; i < (int)Probe_WM_Send_Enum.ENUM_MAX; i++){
				string ValStr = null;
				try{
					ValStr = Msr.Calib.WM[i].ToString();
				}catch (System.Exception){
					SendStr = null;
					return false;
				}
				// In the CO table, group breaks fall before the gain, offset and
				// TEMPERATURE_FACTOR_A_MINUS40 entries.
				if((int)Probe_WM_Send_Enum.FACTOR_A_GAIN == i || (int)Probe_WM_Send_Enum.FACTOR_B_OFFSET == i || (int)Probe_WM_Send_Enum.TEMPERATURE_FACTOR_A_MINUS40 == i){
					SendStr += ";";
				}else{
					SendStr += ",";
				}
				SendStr += ValStr;
			}
			return true;
		}

		//---------------------------------------------------------------
		//
		// ＣＯ２校正情報の受信データ解析
		//
		//---------------------------------------------------------------
		private void Rx630RecvCmdRC(string s,string IdStr)
		{
			// Only answers for ID 002 are accepted. Semicolons become commas so that group and
			// field separators split alike.
			if(IdStr != "002"){
				return;
			}
			string RcvDataStr2 = s.Replace(";" , ",");
			string[] ArrayStr1 = RcvDataStr2.Split(',');
			// The field count must equal Probe_RC_Recv_Enum.ENUM_MAX; otherwise the stored table
			// is kept as it was.
			if(ArrayStr1.Length != (int)Probe_RC_Recv_Enum.ENUM_MAX){
				return;
			}
			for(int i = 0; i < (int)Probe_RC_Recv_Enum.ENUM_MAX; i++){
				double Val;
				try{
					Val = double.Parse(ArrayStr1[i]);
				}catch (System.FormatException){
					// A non-numeric field becomes 99999 in the table; Rx630SendCmdWC later writes
					// it back unless it is the gain or offset.
					Val = 99999.0;
				}
				Msr.Calib.RC[i] = Val;
			}
			// The gain and offset are also copied to CO2_Recv_Gain and CO2_Recv_Offset.
			Msr.Calib.CO2_Recv_Gain = Msr.Calib.RC[(int)Probe_RC_Recv_Enum.FACTOR_A_GAIN];
			Msr.Calib.CO2_Recv_Offset = Msr.Calib.RC[(int)Probe_RC_Recv_Enum.FACTOR_B_OFFSET];
		}

		//---------------------------------------------------------------
		//
		// ＣＯ校正情報の受信データ解析
		//
		//---------------------------------------------------------------
		private void Rx630RecvCmdRM(string s,string IdStr)
		{
			// CO counterpart of Rx630RecvCmdRC, with the same ID, count and parse rules, filling
			// Msr.Calib.RM and the CO receive gain and offset.
			if(IdStr != "002"){
				return;
			}
			string RcvDataStr2 = s.Replace(";" , ",");
			string[] ArrayStr1 = RcvDataStr2.Split(',');
			if(ArrayStr1.Length != (int)Probe_RM_Recv_Enum.ENUM_MAX){
				return;
			}
			for(int i = 0; i < (int)Probe_RM_Recv_Enum.ENUM_MAX; i++){
				double Val;
				try{
					Val = double.Parse(ArrayStr1[i]);
				}catch (System.FormatException){
					Val = 99999.0;
				}
				Msr.Calib.RM[i] = Val;
			}
			Msr.Calib.CO_Recv_Gain = Msr.Calib.RM[(int)Probe_RM_Recv_Enum.FACTOR_A_GAIN];
			Msr.Calib.CO_Recv_Offset = Msr.Calib.RM[(int)Probe_RM_Recv_Enum.FACTOR_B_OFFSET];
		}

		
//  RS028,+99,+99,99;P123456789;+0850.00,-001.00,+01.00,dB;+0850.00,-001.00,+01.00,Lux,+0540.00,+0010.00,0,degC,+0485.00,-000.50,0,degC,+0000.00,+0000.00,+00.00,mg/m3;
		//送受信データ要素数 22
		//	 年	月	日	器ＩＤ		アナ１：ゲイン	オフセット	係数	単位
		//	アナ２：ゲイン	オフセット	係数	単位
		//	アナ３：ゲイン	オフセット	単位
		//	アナ４：ゲイン	オフセット	単位
		//	ダスト：ゲイン	オフセット	係数	単位
		private void Rx630RecvCmdRS(string RecvLine,string IdStr)
		{
        	// Only answers for ID 003 are parsed; separators are unified as in the RC and RM
        	// parsers.
        	if(IdStr != "003"){
				return;
			}
			string RcvDataStr2 = RecvLine.Replace(";" , ",");
			string[] ArrayStr1 = RcvDataStr2.Split(',');
			int i = 0;
			// Every field is logged with its index before the count check, so a malformed line
			// still shows up in the debug output.
			foreach(string TmpStr in ArrayStr1){
				Msr.DebugSendQue.Enqueue(i.ToString() + ":" + TmpStr + "\r\n");
				i++;
			}
        	// The line must split into exactly Probe_RS_Recv_Enum.ENUM_MAX fields, or nothing is
        	// stored.
        	if(ArrayStr1.Length != (int)Probe_RS_Recv_Enum.ENUM_MAX){
				return;
			}
			
			Double TmpDbl = 99999.0;
			string DataStr = RcvDataStr2;
			// Each field takes two passes. The first switch picks either the raw text (dates, ID,
			// units) or a parsed number (gains, offsets, factors, 99999 if unparseable). The
			// second switch writes that value to the matching RS_ field, so each index uses the
			// value prepared for it in the same iteration.
			for(	int i2 = 0; i2 < (int)Probe_RS_Recv_Enum.ENUM_MAX; i2++){
				switch(i2){
					case (int)Probe_RS_Recv_Enum.CALENDAR_YEAR:	// 年
					case (int)Probe_RS_Recv_Enum.CALENDAR_MONTH:	// 月
					case (int)Probe_RS_Recv_Enum.CALENDAR_DAY:	// 日
					case (int)Probe_RS_Recv_Enum.DUST_METER_NUMBER:	// 器ＩＤ
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_1_UNIT_SETTING:	// アナ１・単位
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_2_UNIT_SETTING:	// アナ２・単位
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_3_UNIT_SETTING:	// アナ３・単位
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_4_UNIT_SETTING:	// アナ４・単位
					case (int)Probe_RS_Recv_Enum.DUST_METER_UNIT_SETTING:	// ダスト・単位
						DataStr = ArrayStr1[i2];
						break;
					
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_1_GAIN:	// アナ１・ゲイン
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_1_OFFSET:	// アナ１・オフセット
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_1_CONVERSION_FACTOR:	// アナ１・係数
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_2_GAIN:	// アナ２・ゲイン
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_2_OFFSET:	// アナ２・オフセット
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_2_CONVERSION_FACTOR:	// アナ２・係数
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_3_GAIN:	// アナ３・ゲイン
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_3_OFFSET:	// アナ３・オフセット
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_4_GAIN:	// アナ４・ゲイン
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_4_OFFSET:	// アナ４・オフセット
					case (int)Probe_RS_Recv_Enum.DUST_METER_GAIN:	// ダスト・ゲイン
					case (int)Probe_RS_Recv_Enum.DUST_METER_OFFSET:	// ダスト・オフセット
					case (int)Probe_RS_Recv_Enum.DUST_METER_CONVERSION_FACTOR:	// ダスト・係数
						try{
							TmpDbl = double.Parse(ArrayStr1[i2]);
						}catch (System.FormatException){
							TmpDbl = 99999.0;
						}
						break;
					}
				
				switch(i2){
					case (int)Probe_RS_Recv_Enum.CALENDAR_YEAR:	// 年
						Msr.Calib.RS_CalendarYear = DataStr;
						break;
					case (int)Probe_RS_Recv_Enum.CALENDAR_MONTH:	// 月
						Msr.Calib.RS_CalendarMonth = DataStr;
						break;
					case (int)Probe_RS_Recv_Enum.CALENDAR_DAY:	// 日
						Msr.Calib.RS_CalendarDay = DataStr;
						break;
					case (int)Probe_RS_Recv_Enum.DUST_METER_NUMBER:	// 器ＩＤ
						Msr.Calib.RS_DustMeterNumber = DataStr;
						break;
					
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_1_GAIN:	// アナ１・ゲイン
						Msr.Calib.RS_GeneralInput1Gain = TmpDbl;
						break;
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_1_OFFSET:	// アナ１・オフセット
						Msr.Calib.RS_GeneralInput1Offset = TmpDbl;
						break;
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_1_CONVERSION_FACTOR:	// アナ１・係数
						Msr.Calib.RS_GeneralInput1ConversionFactor = TmpDbl;
						break;
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_1_UNIT_SETTING:	// アナ１・単位
						Msr.Calib.RS_GeneralInput1UnitSetting = DataStr;
						break;
						
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_2_GAIN:	// アナ２・ゲイン
						Msr.Calib.RS_GeneralInput2Gain = TmpDbl;
						break;
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_2_OFFSET:	// アナ２・オフセット
						Msr.Calib.RS_GeneralInput2Offset = TmpDbl;
						break;
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_2_CONVERSION_FACTOR:	// アナ２・係数
						Msr.Calib.RS_GeneralInput2ConversionFactor = TmpDbl;
						break;
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_2_UNIT_SETTING:	// アナ２・単位
						Msr.Calib.RS_GeneralInput2UnitSetting = DataStr;
						break;
						
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_3_GAIN:	// アナ３・ゲイン
						Msr.Calib.RS_GeneralInput3Gain = TmpDbl;
						break;
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_3_OFFSET:	// アナ３・オフセット
						Msr.Calib.RS_GeneralInput3Offset = TmpDbl;
						break;
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_3_UNIT_SETTING:	// アナ３・単位
						Msr.Calib.RS_GeneralInput3UnitSetting = DataStr;
						break;
						
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_4_GAIN:	// アナ４・ゲイン
						Msr.Calib.RS_GeneralInput4Gain = TmpDbl;
						break;
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_4_OFFSET:	// アナ４・オフセット
						Msr.Calib.RS_GeneralInput4Offset = TmpDbl;
						break;
					case (int)Probe_RS_Recv_Enum.GENERAL_INPUT_4_UNIT_SETTING:	// アナ４・単位
						Msr.Calib.RS_GeneralInput4UnitSetting = DataStr;
						break;
						
					case (int)Probe_RS_Recv_Enum.DUST_METER_GAIN:	// ダスト・ゲイン
						Msr.Calib.RS_DustMeterGain = TmpDbl;
						break;
					case (int)Probe_RS_Recv_Enum.DUST_METER_OFFSET:	// ダスト・オフセット
						Msr.Calib.RS_DustMeterOffset = TmpDbl;
						break;
					case (int)Probe_RS_Recv_Enum.DUST_METER_CONVERSION_FACTOR:	// ダスト・係数
						Msr.Calib.RS_DustMeterConversionFactor = TmpDbl;
						break;
					case (int)Probe_RS_Recv_Enum.DUST_METER_UNIT_SETTING:	// ダスト・単位
						Msr.Calib.RS_DustMeterUnitSetting = DataStr;
						break;
				}
			}
		}

		/// <summary>
		/// Builds the general-input and dust write from the last RS values, so every field except
		/// the dust offset is written back as it was read.
		/// </summary>
		private void Rx630SendCmdWS(ref string SendStr)
		{
			
			// 年月日
			Msr.Calib.WS_CalendarYear = Msr.Calib.RS_CalendarYear;
			Msr.Calib.WS_CalendarMonth = Msr.Calib.RS_CalendarMonth;
			Msr.Calib.WS_CalendarDay = Msr.Calib.RS_CalendarDay;
			
			// 粉じん測定器ＩＤ
			Msr.Calib.WS_DustMeterNumber = Msr.Calib.RS_DustMeterNumber;
			
			// 汎用入力１～４
			Msr.Calib.WS_GeneralInput1Gain = Msr.Calib.RS_GeneralInput1Gain;
			Msr.Calib.WS_GeneralInput1Offset = Msr.Calib.RS_GeneralInput1Offset;
			Msr.Calib.WS_GeneralInput1ConversionFactor = Msr.Calib.RS_GeneralInput1ConversionFactor;
			Msr.Calib.WS_GeneralInput1UnitSetting = Msr.Calib.RS_GeneralInput1UnitSetting;
			Msr.Calib.WS_GeneralInput2Gain = Msr.Calib.RS_GeneralInput2Gain;
			Msr.Calib.WS_GeneralInput2Offset = Msr.Calib.RS_GeneralInput2Offset;
			Msr.Calib.WS_GeneralInput2ConversionFactor = Msr.Calib.RS_GeneralInput2ConversionFactor;
			Msr.Calib.WS_GeneralInput2UnitSetting = Msr.Calib.RS_GeneralInput2UnitSetting;
			Msr.Calib.WS_GeneralInput3Gain = Msr.Calib.RS_GeneralInput3Gain;
			Msr.Calib.WS_GeneralInput3Offset = Msr.Calib.RS_GeneralInput3Offset;
			Msr.Calib.WS_GeneralInput3UnitSetting = Msr.Calib.RS_GeneralInput3UnitSetting;
			Msr.Calib.WS_GeneralInput4Gain = Msr.Calib.RS_GeneralInput4Gain;
			Msr.Calib.WS_GeneralInput4Offset = Msr.Calib.RS_GeneralInput4Offset;
			Msr.Calib.WS_GeneralInput4UnitSetting = Msr.Calib.RS_GeneralInput4UnitSetting;
			
			// 粉塵計
			Msr.Calib.WS_DustMeterGain = Msr.Calib.RS_DustMeterGain;
			double D;
			lock (Msr.NowLock)
			{
				// The dust offset is shifted by the current dust reading times 1000: an RS offset
				// of 0.5 with a reading of 0.02 gives 0.5 − 20 = −19.5. The lock holds the reading
				// steady while it is used.
				D = Msr.Calib.RS_DustMeterOffset;
				D -= Msr.Now[(int)MsrItemEnum.DUST] * 1000.0;
				Msr.Calib.WS_DustMeterOffset = D;
			}
			Msr.Calib.WS_DustMeterConversionFactor = Msr.Calib.RS_DustMeterConversionFactor;
			Msr.Calib.WS_DustMeterUnitSetting = Msr.Calib.RS_DustMeterUnitSetting;

			// "F6" writes six decimals, so 850 becomes "850.000000".
			string Fm = "F6";
			string DivStr = ",";
			// The layout follows what Rx630RecvCmdRS reads: commas inside a group and ";" between
			// the date, ID, input 1–4 and dust groups. The caller appends the final ";".
			SendStr += DivStr;
			
			SendStr += Msr.Calib.WS_CalendarYear + DivStr;
			SendStr += Msr.Calib.WS_CalendarMonth + DivStr;
			SendStr += Msr.Calib.WS_CalendarDay + ";";
			
			SendStr += Msr.Calib.WS_DustMeterNumber + ";";
			
			SendStr += Msr.Calib.WS_GeneralInput1Gain.ToString(Fm) + DivStr;
			SendStr += Msr.Calib.WS_GeneralInput1Offset.ToString(Fm) + DivStr;
			SendStr += Msr.Calib.WS_GeneralInput1ConversionFactor.ToString(Fm) + DivStr;
			SendStr += Msr.Calib.WS_GeneralInput1UnitSetting + ";";
			
			SendStr += Msr.Calib.WS_GeneralInput2Gain.ToString(Fm) + DivStr;
			SendStr += Msr.Calib.WS_GeneralInput2Offset.ToString(Fm) + DivStr;
			SendStr += Msr.Calib.WS_GeneralInput2ConversionFactor.ToString(Fm) + DivStr;
			SendStr += Msr.Calib.WS_GeneralInput2UnitSetting + ";";
			
			SendStr += Msr.Calib.WS_GeneralInput3Gain.ToString(Fm) + DivStr;
			SendStr += Msr.Calib.WS_GeneralInput3Offset.ToString(Fm) + DivStr;
			SendStr += Msr.Calib.WS_GeneralInput3UnitSetting + ";";
			
			SendStr += Msr.Calib.WS_GeneralInput4Gain.ToString(Fm) + DivStr;
			SendStr += Msr.Calib.WS_GeneralInput4Offset.ToString(Fm) + DivStr;
			SendStr += Msr.Calib.WS_GeneralInput4UnitSetting + ";";
			
			SendStr += Msr.Calib.WS_DustMeterGain.ToString(Fm) + DivStr;
			SendStr += Msr.Calib.WS_DustMeterOffset.ToString(Fm) + DivStr;
			SendStr += Msr.Calib.WS_DustMeterConversionFactor.ToString(Fm) + DivStr;
			SendStr += Msr.Calib.WS_DustMeterUnitSetting;
		}
		
		//---------------------------------------------------------------
        private void serialPort1_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {

        }

        /// <summary>
        /// Registered pin-change handler with an empty body, so these events are ignored.
        /// </summary>
        private void serialPort1_PinChanged(object sender, SerialPinChangedEventArgs e)
        {

        }

        /// <summary>
        /// Runs on the SerialPort event thread, not the UI thread. Bytes collect in ListSdtata1
        /// across events until a CR (13) followed by LF (10) ends a line, so a reply split over
        /// several events is joined before it is queued.
        /// </summary>
        private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // 今回受信したデータを格納する物理領域
            byte[] buffer1 = new byte[serialPort1.BytesToRead];

            // バッファに読み込む
            int ret = serialPort1.Read(buffer1, 0, buffer1.Length);

            // 今回受信したデータをキューイングする
			for(int i=0; i<buffer1.Length; i++){
				// 今回のデータを保存
				ListSdtata1.Add(buffer1[i]);
				
				// 最後の２バイトが、１３と１０か
				if(	2 <= ListSdtata1.Count &&
					ListSdtata1[ListSdtata1.Count - 2] == 13 && 
					ListSdtata1[ListSdtata1.Count - 1] == 10){
					// リスト → 文字列に変換する
					string RcvStr = null;
					// Each byte is cast straight to a char, which maps single-byte ASCII
					// unchanged. The final CR LF is excluded, and stray CR or LF bytes inside the
					// line are skipped.
					for(int n=0; n<ListSdtata1.Count-2; n++)
					{
						byte RcvByte = ListSdtata1[n];
						if(RcvByte!=13 && RcvByte!=10){
							RcvStr += Convert.ToString((char)RcvByte);
						}
					}
					
					// A line that was only CR LF leaves RcvStr null and is not queued.
					if(null != RcvStr){
						// 「;」の位置を調べ、末尾の１文字を削除する
						int SemiPos = RcvStr.IndexOf(";");
						// The loop walks the semicolons until one sits at the last position. When
						// it stops on such a semicolon the final character is dropped, so
						// "MD001,0;" is queued as "MD001,0"; a semicolon elsewhere leaves the line
						// whole.
						for(; -1 != SemiPos && 0 != RcvStr.IndexOf(";", SemiPos) && -1 != RcvStr.IndexOf(";", SemiPos); SemiPos = RcvStr.IndexOf(";", SemiPos + 1)){
							if(SemiPos + 1 == RcvStr.Length){
								break;
							}
						}
						if(-1 != SemiPos){
							RcvStr = RcvStr.Substring(0, RcvStr.Length - 1);
						}
	                    // The enqueue under Rx630RecvLock pairs with the locked Peek and Dequeue
	                    // on the timer side.
	                    lock (Msr.Rx630RecvLock)
	                    {
							Msr.RecvQue1.Enqueue(RcvStr);
	                    }
					}
					// 今回のデータをクリア
					ListSdtata1.Clear();
				}
			}
        }

        //---------------------------------------------------------------
        private void serialPort3_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // 今回受信したデータを格納する物理領域
            byte[] buffer1 = new byte[serialPort3.BytesToRead];

            // バッファに読み込む
            int ret = serialPort3.Read(buffer1, 0, buffer1.Length);

			// スルー動作時
			if(true == Msr.WifiThrueEnable){
				// In relay mode, raw bytes go straight to serialPort2 without line framing, and
				// write errors are ignored. ListSdtata3 is untouched, so a partial line from
				// before relay mode stays buffered.
				try
				{
					serialPort2.Write(buffer1, 0, buffer1.Length);
				}
				catch
				{
					;
				}
				return;
			}

            // 今回受信したデータをキューイングする
			for(int i=0; i<buffer1.Length; i++){
				// 今回のデータを保存
				ListSdtata3.Add(buffer1[i]);
				
				// 最後の２バイトが、１３と１０か
				if(	2 <= ListSdtata3.Count &&
					ListSdtata3[ListSdtata3.Count - 2] == 13 && 
					ListSdtata3[ListSdtata3.Count - 1] == 10){
					// リスト → 文字列に変換する
					string RcvStr = null;
					// Unlike the serialPort1 handler, this keeps CR or LF bytes inside the line
					// and trims no ";". WifiRecvMgt removes the CR and LF later.
					for(int n=0; n<ListSdtata3.Count-2; n++)
					{
						RcvStr += Convert.ToString((char)ListSdtata3[n]);
					}
					
					if(null != RcvStr){
                        // Msr.WifiRecvLock pairs with the locked Dequeue in WifiRecvMgt.
                        lock (Msr.WifiRecvLock) {
	                        Msr.RecvQue3.Enqueue(RcvStr);
                        }
					}
					// 今回のデータをクリア
					ListSdtata3.Clear();
				}
			}
        }
        
		//---------------------------------------------------------------
        private void serialPort3_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {

        }

        /// <summary>
        /// Registered pin-change handler with an empty body, so these events are ignored.
        /// </summary>
        private void serialPort3_PinChanged(object sender, SerialPinChangedEventArgs e)
        {

        }

        //---------------------------------------------------------------
        private void serialPort2_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
			// スルー動作時以外では動かしてないので注意
			if(true != Msr.WifiThrueEnable){
				// Outside relay mode the bytes are not read, so they stay in the port's input
				// buffer.
				return;
			}

            // 今回受信したデータを格納する物理領域
            byte[] buffer1 = new byte[serialPort2.BytesToRead];

            // バッファに読み込む
            int ret2 = serialPort2.Read(buffer1, 0, buffer1.Length);
			
			try
			{
				// Bytes received on serialPort2 are written unchanged to serialPort3, and write
				// failures are ignored.
				serialPort3.Write(buffer1, 0, buffer1.Length);
			}
			catch
			{
				;
			}
        }
        
		//---------------------------------------------------------------
		private double Get_MeasureData_PPD(double PMV)
		{
			
			// PMV から PPD を求める
		    double PPD = 100-95*Math.Exp(-0.03353*PMV*PMV*PMV*PMV-0.2179* PMV*PMV);
		    
		    // 呼出元へ値を渡す
			return	PPD;
		}
		
		//---------------------------------------------------------------
		private double Get_MeasureData_PMV(double In_Ta,double In_Tr,double In_Vel,double In_RH, double In_CLO, double In_MET)
		{
			// If any of the four measured inputs equals -888, the method returns 10 before the
			// heat-balance model runs.
			if( In_Ta==-888 || In_Tr==-888 || In_Vel==-888 || In_RH==-888)
			{
				return 10;
			}
			
			double Wk = 0.0;//外部仕事
			// Water vapour pressure in pascals from relative humidity. At 22.5 °C the exponential
			// is about 2.725, so 55 %RH gives roughly 1499.
			double Pa = In_RH*10*Math.Exp(16.6536-4030.183/(In_Ta+235)); //水蒸気圧
			double PMV;
			// Metabolic rate in W/m² from met units (1 met = 58.15). External work is fixed at
			// zero, so MW equals M.
			double M  = In_MET * 58.15; //代謝量
			double W  = Wk * 58.15;
			double MW = M - W;
			// Clothing insulation in m²K/W from clo units (1 clo = 0.155).
			double Icl = 0.155*In_CLO; //着衣量
			double FacL;
			// Clothing area factor: 1 + 1.29·Icl up to 0.078 m²K/W and 1.05 + 0.645·Icl above it,
			// so 1 clo (0.155) gives about 1.15.
			if(Icl<0.078)
			{
				FacL=1+1.29*Icl;
			}
			else
			{
				FacL=1.05+0.645*Icl;
			}
			
			double Hcf, Taa, Tra, Tcl, Tcla, P1, P2, P3, P4, P5, Xn, Xf;
			int ibreak = 0;
			// Forced-convection coefficient from air speed; the temperatures below are converted
			// to kelvin by adding 273.
			Hcf  = 12.1*Math.Sqrt(In_Vel);
			Taa  = In_Ta+273;
			Tra  = In_Tr+273;
			// 着衣表面温度の初期値
			Tcla = Taa+(35.5-In_Ta)/(3.5*(6.45*Icl+0.1));
			P1 = Icl*FacL;
			P2 = P1*3.96;
			P3 = P1*100;
			P4 = P1*Taa;
			// P1–P5 hold the constant parts of the clothing-surface heat balance, so each
			// iteration only recomputes the convective and radiative terms.
			P5 = 308.7-0.028*MW+P2*(Tra/100)*(Tra/100)*(Tra/100)*(Tra/100);
			Xn = Tcla/100;
			Xf = Xn;
			
			// 着衣表面温度を繰り返し計算で求める
			double Hcn, Hc;
			do
			{
				// Xf is averaged with the last estimate to damp oscillation. The convection
				// coefficient is the larger of the forced value and the natural value,
				// 2.38·|Tcl−Ta|^0.25.
				Xf = (Xf+Xn)/2;
				Hcn = Math.Sqrt(Math.Abs(100*Xf-Taa));
				Hcn = Math.Sqrt(Hcn);
				Hcn = 2.38*Hcn;
				if(Hcf>Hcn)
				{
					Hc = Hcf;
				}
				else
				{
					Hc = Hcn;
				}
				Xn = (P5+P4*Hc-P2*(Xf*Xf*Xf*Xf))/(100+P3*Hc);
				ibreak++;
				// If the estimate has not settled to within 0.00015 after 150 iterations, the
				// method returns -999 instead of a PMV.
				if(ibreak>150)
				{
					return -999;
				}
			} while(Math.Abs(Xn-Xf)>=0.00015);
			// Converged clothing surface temperature, converted back to °C.
			Tcl = 100*Xn-273;
			
			// 熱損失
			double Hl1 = 0.00305*(5733-6.99*MW-Pa);
			double Hl2;
			if(MW>58.15)
			{
				Hl2 = 0.42*(MW-58.15);
			}
			else
			{
				Hl2 = 0;
			}
			double Hl3 = 0.000017*M*(5867-Pa);
			double Hl4 = 0.0014*M*(34-In_Ta);
			double Hl5 = 3.96*FacL*(Xn*Xn*Xn*Xn-(Tra/100)*(Tra/100)*(Tra/100)*(Tra/100));
			double Hl6 = FacL*Hc*(Tcl-In_Ta);
			double Ts  = 0.303*Math.Exp(-0.036*M)+0.028;
			PMV = Ts*(MW-Hl1-Hl2-Hl3-Hl4-Hl5-Hl6);
			return	PMV;
		}


        /// <summary>
        /// 
        /// 使用中のリソースをすべてクリーンアップします
        /// 
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposeが呼ばれた時 disposing は true、
            // デストラクタから呼ばれた時 disposing は false
            if (disposing)
            {
                if (components != null)
                {
                    // Disposing the container disposes the three serial ports added to it in
                    // InitializeComponent; the timer was created outside the container.
                    components.Dispose();
                }
            }
            // base.Dispose は必ず呼んでください
            base.Dispose(disposing);
        }

        //---------------------------------------------------------------
        //
        // 画面部品の初期化
        //
        //---------------------------------------------------------------
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBase));
            this.BaseTimer1 = new System.Windows.Forms.Timer();
            this.serialPort1 = new SerialPort(this.components);
            this.serialPort2 = new SerialPort(this.components);
            this.serialPort3 = new SerialPort(this.components);
            this.SuspendLayout();
            //
            // BaseTimer1
            //
            this.BaseTimer1.Interval = 500;
            this.BaseTimer1.Tick += new EventHandler(this.BaseTimer1_Tick);
            //
            // serialPort1
            //
            this.serialPort1.BaudRate = 115200;
            this.serialPort1.PortName = "COM3";
            this.serialPort1.ReadTimeout = 0;
            this.serialPort1.DataReceived += new SerialDataReceivedEventHandler(this.serialPort1_DataReceived);
            this.serialPort1.PinChanged += new SerialPinChangedEventHandler(this.serialPort1_PinChanged);
            this.serialPort1.ErrorReceived += new SerialErrorReceivedEventHandler(this.serialPort1_ErrorReceived);
            //
            // serialPort2
            //
            this.serialPort2.BaudRate = 115200;
            this.serialPort2.ReadTimeout = 0;
            this.serialPort2.DataReceived += new SerialDataReceivedEventHandler(this.serialPort2_DataReceived);
            //
            // serialPort3
            //
            this.serialPort3.PortName = "COM2";
            this.serialPort3.DataReceived += new SerialDataReceivedEventHandler(this.serialPort3_DataReceived);
            this.serialPort3.PinChanged += new SerialPinChangedEventHandler(this.serialPort3_PinChanged);
            this.serialPort3.ErrorReceived += new SerialErrorReceivedEventHandler(this.serialPort3_ErrorReceived);
            //
            // FormBase
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.BackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormBase";
            this.Load += new EventHandler(this.FormBase_Load);
            this.Activated += new EventHandler(this.FormBase_Activated);
            this.ResumeLayout(false);
        }
	}
}
