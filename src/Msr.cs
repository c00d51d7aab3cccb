/*
 * Holds process-wide state as public static fields shared by forms, worker threads and the file
 * classes: measured value arrays, building and floor lists with the current selection, the records
 * loaded from disk, battery status, receive queues with their lock objects, and exit flags for the
 * CO and CO2 reader threads. Reference fields stay null until other code assigns them, so Msr.Opb,
 * Ope, Opm, AirEnv and Bl2's arrays must be set up before the Logfile.cs classes or MsrClass1
 * touch them.
 */
using System;
using System.Collections;
using OpenNETCF.WindowsCE.Notification;

namespace CS02
{
    public static class Msr
    {
        public static double[] Now;//LEDと生値表示用データ A値
        public static double[] Disp;//測定表示用データ B値
        public static double[] Acc;//計算等用データ C値
        public static double[] Sim;//シミュレーション用

        public static string[] BuilNameList;
        public static int[] RepeatNum;

        public static string[] FloorNameList;
        public static Bl2FileStruct Bl2;

        public static object NowLock = new object();

        public static int Status;//ステータス
        public static bool StartInstruction;
        /// <summary>
        /// -1 means nothing selected; MsrClass1.StartInitFormNo4 puts BuilCurrentNum and FloorNum
        /// back to -1.
        /// </summary>
        public static int BuilVol = -1;
        public static int BuilCurrentNum = -1;
        public static int FloorVol = -1;
        public static int FloorNum = -1;
        public static string Bl2Fname = null;
        public static int FileNameVol = -1;

        public static int LndTimer;

        public static string[] DataFormat;
        public static string[] Descript;
        public static string[] Units;
        public static string[] WeatherStr;

        public static opb_Struct Opb;
        public static ope_Struct Ope;
        public static opm_Struct Opm;

        public static string[] FileNameList;

        public static int BatteryCapacity = 100;     //バッテリー残量
        public static bool AcAdapterDetectionFlag = false; //ACアダプタ接続状態
        public static string[] BatteryBmpNameList;
        public static IntPtr[] hBatteryBmp;           //バッテリー
        public static int[] BatteryChkLevel;

        public static bool KeyPushEnable = false;

        public static Regist1_Struct Regist1;
        public static CalibRemStruct CalibRem;
        public static CalibStruct Calib;

        public static object DebugSendLock = new object();
        /// <summary>
        /// System.Collections.Queue is not thread-safe by itself, so access from more than one
        /// thread has to hold a shared lock around Enqueue and Dequeue.
        /// </summary>
        public static Queue DebugSendQue = new Queue();
        public static Queue RecvQue1 = new Queue();
        public static string Rx630CurrentIdNum;
        public static int Rx630SendCmdCnt = 0;
        public static int Rx630SendCmd;
        public static object Rx630RecvLock = new object();
        /// <summary>
        /// Set once, when Msr's static fields are first initialized, not when the program starts.
        /// </summary>
        public static DateTime ButtonDisableTime = DateTime.Now;
        public static double AirPressureNow;

        public static Queue RecvQue3 = new Queue();
        public static object WifiRecvLock = new object();
        public static int WifiSendCmdCnt = 0;
        public static bool WifiThrueEnable = true;

		public static bool FormMboxDispFlag = false;

        public static int TmpCnt1 = 0;

        public static Led led = new Led();
        public static AirEnvOnOff_Struct AirEnv;

		/// <summary>
		/// Each thread exit flag has its own lock object declared beside it.
		/// </summary>
		public static bool COReadExitFlag = false;  //COスレッド終了フラグ
		public static Object LockCOReadExitFlag = new Object();
		public static bool CO2ReadExitFlag = false; //CO2スレッド終了フラグ
		public static Object LockCO2ReadExitFlag = new Object();

        /// <summary>
        /// センサ制御ボード送信コマンド（ReadMeasureData = 0 : MD）
        /// </summary>
        public enum Rx630SendCmdClass
        {
            /// <summary>
            /// Members take the implicit values 0 to 10 in this order, so inserting a member shifts
            /// every later value and any int already stored from them.
            /// </summary>
            ReadMeasureData,            // MD 測定値
            ReadInfomation,             // RI ID番号
            ReadAtmosphericPressure,    // RA 大気圧
            WriteAtmosphericPressure,   // WA 大気圧
            ReadCalibWC,                // RC CO2校正情報
            WriteCalibWC,               // WC CO2校正情報
            ReadCalibWM,                // RM CO校正情報
            WriteCalibWM,               // WM CO校正情報
            ReadPulseRatio,             // RQ パーティクル数補正係数
            ReadCalibWS,                // RS 汎用センサ校正情報
            WriteCalibWS                // WS 汎用センサ校正情報
        }
    }

    /// <summary>
    /// Program.MsrInitMgt clears Flg at startup before the main form runs; the other fields keep
    /// their initial values.
    /// </summary>
    public static class ButteryFlg
    {
        public static bool Flg = false;
        public static int ChatteringRemovalCnt = 0;

        public static bool Flg10 = false;
        public static bool Flg7 = false;
        public static bool Flg5 = false;
        public static bool Flg3 = false;
    }
}
