/*
 * Holds the program's fixed values: storage roots, folder names and file extensions for building,
 * measurement, reference, repeat and work files, minimum and maximum pairs for each measured
 * quantity, date-time format strings, string delimiters, ID strings and two-letter command codes
 * for the RX630 device, and logging switches. The persistence classes in Logfile.cs build every
 * path from SD_OP_DIR_NAME, the OP_* extensions, AIR_ENV_ON_OFF_FILE and WORK_EXTENSION. Values
 * declared const are copied into each calling assembly at compile time, so changing one means
 * rebuilding everything that uses it; the static readonly flags at the end are read at run time
 * instead.
 */
namespace CS02
{
    /**
     * 定数を管理する
     */
    static class CONST
    {
        #region 固定値の定義------------------------------------------------
        public const double PI = 3.14159; //円周率

        public const string COMPANY_NAME = "サンプル計測（株）";	//	会社名

        public const int LND_TIMEUP_SEC = 60;

        /// <summary>
        /// Device roots start with a backslash and have no drive letter, so paths built on them are
        /// absolute paths on the device's single-root file system.
        /// </summary>
        public const string SD_DEVICE_NAME = "\\Storage_Card"; //SDカード設定
        public const string USB_DEVICE_NAME = "\\ハード ディスク"; //SDカード設定
        public const string Mount_DEVICE_NAME = "\\Mounted_Volume"; //SDカード設定

        /// <summary>
        /// Concatenation of two constants is itself a compile-time constant: this evaluates to
        /// "\\Storage_Card\\IaqBLdInfo" and follows SD_DEVICE_NAME if that root is changed.
        /// </summary>
        public const string SD_BUIL_INFO_DIR_NAME = SD_DEVICE_NAME + "\\IaqBLdInfo"; //ビル情報フォルダ
        /// <summary>
        /// Ends in a backslash, so callers append only the file name; the USB reference and repeat
        /// folders below use the same root and ending.
        /// </summary>
        public const string USB_BUIL_INFO_DIR_NAME = USB_DEVICE_NAME + "\\";//USB用にUSB＋”＼”に変更
        public const string BUIL_INFO_EXTENSION = "bl2"; //ビル情報拡張子

        public const int FLOOR_VOL_MAX = 300;

        public const string OP_BUIL_EXTENSION = "opb";	//	測定情報（ビル毎）拡張子
        public const string OP_EACH_EXTENSION = "ope";	//	測定情報（フロア毎）拡張子
        public const string OP_MSR_EXTENSION = "opm";	//	測定情報（回毎）拡張子

        /// <summary>
        /// Written as a literal rather than built from SD_DEVICE_NAME, so changing the SD root
        /// above does not move this folder or the other literal "\\Storage_Card" paths.
        /// </summary>
        public const string SD_OP_DIR_NAME = "\\Storage_Card\\IaqOp";
        public const string RESOURCE_DIR_NAME = "\\Windows";

        /// <summary>
        /// Each quantity has a MINIMUM and MAXIMUM pair, and the minimum is always below the
        /// maximum; the unsuffixed pair spans -99999 to 99999.
        /// </summary>
        public const double REFERENCE_RANGE_MAXIMUM = 99999.0;
        public const double REFERENCE_RANGE_MINIMUM = -99999.0;
        public const double REFERENCE_RANGE_MAXIMUM_Temp = 50.0;
        public const double REFERENCE_RANGE_MINIMUM_Temp = -20.0;
        public const double REFERENCE_RANGE_MAXIMUM_Hum = 100.0;
        public const double REFERENCE_RANGE_MINIMUM_Hum = 0.0;
        public const double REFERENCE_RANGE_MAXIMUM_Dust = 10;
        public const double REFERENCE_RANGE_MINIMUM_Dust = 0;
        public const double REFERENCE_RANGE_MAXIMUM_Air = 10;
        public const double REFERENCE_RANGE_MINIMUM_Air = 0;
        public const double REFERENCE_RANGE_MAXIMUM_CO = 500.0;
        public const double REFERENCE_RANGE_MINIMUM_CO = 0.0;
        public const double REFERENCE_RANGE_MAXIMUM_CO2 = 5000;
        public const double REFERENCE_RANGE_MINIMUM_CO2 = 0.0;
        public const double REFERENCE_RANGE_MAXIMUM_Floor = 100;
        public const double REFERENCE_RANGE_MINIMUM_Floor = -20;
        public const double REFERENCE_RANGE_MAXIMUM_Rad = 100;
        public const double REFERENCE_RANGE_MINIMUM_Rad = -20;
        public const double REFERENCE_RANGE_MAXIMUM_Lux = 100000;
        public const double REFERENCE_RANGE_MINIMUM_Lux = 0;
        public const double REFERENCE_RANGE_MAXIMUM_Form = 2;
        public const double REFERENCE_RANGE_MINIMUM_Form = 0;
        public const double REFERENCE_RANGE_MAXIMUM_Chor = 1000;
        public const double REFERENCE_RANGE_MINIMUM_Chor = 0;
        public const double REFERENCE_RANGE_MAXIMUM_Sound = 150;
        public const double REFERENCE_RANGE_MINIMUM_Sound = 0;
        public const double REFERENCE_RANGE_MAXIMUM_PMV = 3;
        public const double REFERENCE_RANGE_MINIMUM_PMV = -3;
        public const double REFERENCE_RANGE_MAXIMUM_PPD = 100;
        public const double REFERENCE_RANGE_MINIMUM_PPD = 0;

        public const string SD_BUIL_LEGAL_DIR_NAME = "\\Storage_Card\\IaqBLdLegal"; //ビル基準情報フォルダ
        public const string USB_BUIL_LEGAL_DIR_NAME = USB_DEVICE_NAME + "\\";
        public const string BUIL_LEGAL_EXTENSION = "dlw"; //ビル情報拡張子

        /// <summary>
        /// These are .NET custom DateTime formats: HH is the 24-hour clock, and '/' and ':' are
        /// replaced by the current culture's date and time separators, not printed as-is.
        /// </summary>
        public const string TIME_FORMAT1 = "yyyy/MM/dd HH:mm:ss"; //時刻表示フォーマット
        public const string TIME_FORMAT2 = "yyyy/MM/dd";
        public const string TIME_FORMAT3 = "HH:mm:ss";
        public const string TIME_FORMAT4 = "yyyy/MM/dd HH:mm";

        public const string SD_BUIL_PEPEAT_DIR_NAME = "\\Storage_Card\\IaqBLdRepeat"; //ビル情報フォルダ
        public const string USB_BUIL_PEPEAT_DIR_NAME = USB_DEVICE_NAME + "\\";
        public const string BUIL_PEPEAT_EXTENSION = "csv"; //ビル情報拡張子

        public const string SD_WORK_DIR_NAME = "\\Storage_Card\\IaqWork";
        public const string REGIST1_FILE = "Regist1";
        public const string CALIB_FILE = "Calib";
        public const string DEVICE_SETTING_FILE = "MsrDeviceSetting";
        public const string WORK_EXTENSION = "xml";
        public const string AIR_ENV_ON_OFF_FILE = "_AIR_ENV_ON_OFF";

        /// <summary>
        /// DELIMITER0 is a bare carriage return while DELIMITER1 and DELIMITER4 are both CR+LF;
        /// DELIMITER2 is a char, so it can be passed straight to String.Split(params char[]).
        /// </summary>
        public const string STRING_DELIMITER0 = "\r";	//2行文字列の区切り１
        public const string STRING_DELIMITER1 = "\r\n";	//2行文字列の区切り１
        public const char STRING_DELIMITER2 = ',';	//2行文字列の区切り２
        public const string STRING_DELIMITER4 = "\r\n";	//結合文字
        //当社製測定器（WiFiのID番号） rx630
        public const string RX630_DEFAULT_ID_NUM = "000";
        /// <summary>
        /// Stored as strings, so leading zeros stay part of the value: "003" would print as 3 if
        /// held as an int.
        /// </summary>
        public const string RX630_INQUIRY_ID_NUM = "999";
        public const string RX630_WIND_ID_NUM = "001";
        public const string RX630_IAQ_ID_NUM = "002";
        public const string RX630_GP_ID_NUM = "003";


        //当社製測定器送信コマンド出力
        public const string RX630_CMD_MD = "MD";	            //保存しているメーカ名と型式名を取得する
        /// <summary>
        /// Every command code here is exactly two letters, so a receiver can take the first two
        /// characters of a frame as the command.
        /// </summary>
        public const string RX630_CMD_MS = "MS";	            //保存しているシリアル番号を取得する
        public const string RX630_CMD_MN = "MN";	            //本体に保存してある製品名の取得
        public const string RX630_CMD_RD = "RD";            //保存している校正日を取得する
        public const string RX630_CMD_RI = "RI";            //ID番号を取得する
        public const string RX630_CMD_WD = "WD";	            //製品校正日を変更する（yyyymmdd）"
        public const string RX630_CMD_WI = "WI";	            //ID番号を変更する（000～999）"
        public const string RX630_CMD_RT = "RT";            //保存しているセンサータイプと、測定単位を取得する（周囲温度）
        public const string RX630_CMD_RH = "RH";            //保存しているセンサータイプと、測定単位を取得する（湿度）
        public const string RX630_CMD_RA = "RA";        //保存しているセンサータイプと、測定単位を取得する（気圧）
        public const string RX630_CMD_WT = "WT";             //センサータイプ、測定単位を変更する（周囲温度)設定できない仕様
        public const string RX630_CMD_WH = "WH";             //センサータイプ、測定単位を変更する（湿度）設定できない仕様
        public const string RX630_CMD_WA = "WA";             //センサータイプ、測定単位を変更する（気圧）
        public const string RX630_CMD_RV = "RV";            //出力間隔を取得する（秒単位）
        public const string RX630_CMD_WV = "WV";            //出力間隔を変更する（秒単位：1～600  秒単位）
        public const string RX630_CMD_RB = "RB";            //自動電源ＯＦＦ時間を取得する（分単位）
        public const string RX630_CMD_RE = "RE";            //本体の操作許可状態を取得する
        public const string RX630_CMD_WE = "WE";	        //操作許可状態を変更する（0：不許可　1：許可）
        public const string RX630_CMD_RJ = "RJ";	        //濃度補正係数を取得する(周囲温度)  
        public const string RX630_CMD_RC = "RC";	        //濃度補正係数を取得する（CO2）
        public const string RX630_CMD_RM = "RM";	        //濃度補正係数を取得する（CO）
        public const string RX630_CMD_WC = "WC";	        //濃度補正係数を変更する（CO2）
        public const string RX630_CMD_WM = "WM";	        //濃度補正係数を変更する（CO）
        public const string RX630_CMD_RQ = "RQ";	        //パーティクル数補正係数を取得する
        public const string RX630_CMD_RF = "RF";	        //0.5pm設定補正係数を取得する
        public const string RX630_CMD_WF = "WF";	        //0.5pm設定補正係数を変更する
        public const string RX630_CMD_RK = "RK";	        //1.0pm設定補正係数を取得する
        public const string RX630_CMD_RS = "RS";	        //0.5pm以上測定数を取得する
        public const string RX630_CMD_WS = "WS";	        //変化判定する測定半径[mm]を変更する


        public const int BUTTON_DISABLE_TIME = 1;

        public const string VERSION_NUMBER = "1.16";
        /// <summary>
        /// Combined with OWN_EXE_DIR_NAME and a backslash, this gives
        /// "\\Storage_Card\\Iaq\\CS02.EXE".
        /// </summary>
        public const string OWN_EXE_FILE_NAME = "CS02.EXE";
        public const string OWN_EXE_DIR_NAME = "\\Storage_Card\\Iaq";


        public const double AIR_PRESSURE_SECURE = 1013.0;
        /// <summary>
        /// Custom numeric format with two fixed decimals: 1013.0 formats as "1013.00" and 1013.456
        /// rounds to "1013.46".
        /// </summary>
        public const string AIR_PRESSURE_STR_FORMAT = "0.00";


        public const int PROBE_TIMEOUT_CO2 = 200;
        public const int PROBE_TIMEOUT_CO = 200;

        /// <summary>
        /// static readonly rather than const, so these switches are read from this class at run
        /// time and are not copied into callers at compile time.
        /// </summary>
        public static readonly bool DEBUG_LOG1 = true;
        public static readonly bool DEBUG_LOG2 = false;
        public static readonly bool DEBUG_LOG3 = false;

		public static readonly bool COMMUNICATION_LOG1 = true;
		public static readonly bool COMMUNICATION_LOG2 = false;
		public static readonly bool COMMUNICATION_LOG3 = false;
        #endregion ------------------------------------------------固定値の定義
    }
}
