namespace CS02
{
    /// <summary>
    /// Battery LEVEL LED_ENUM
    /// </summary>
    public enum LedEnum { ORANGE_LED, RED_LED, LCD_PWM, BUZZER1 };
    /// <summary>
    /// Battery LEVEL ENUM
    /// </summary>
    public enum BatteryEnum { LV_AC, LV5, LV4, LV3, LV2, LV1, LV0, ENUM_MAX };

    /// <summary>
    /// 表示ファイル種別
    /// </summary>
    public enum DispFileKindEnum { LAW_MSR, REPEAT_MSR };

    /// <summary>
    /// 機器項目定義
    /// </summary>
    public enum EquipItemEnum
    {
        /// <summary>
        /// Members TEMPERATURE to PPD must keep the same order and values (0 to 11) as MsrItemEnum.
        /// RepeatFileClass indexes the same arrays with both enums.
        /// </summary>
        TEMPERATURE,            // 温度
        HUMIDITY,               // 湿度
        INDSPEED,               // 気流
        /// <summary>
        /// Here CO2_GASS is 3 and CO_GASS 4, the reverse of CarbonOxideGasEnum, so values cannot be
        /// cast between the two.
        /// </summary>
        CO2_GASS,               // CO2ガス
        CO_GASS,                // COガス
        DUST,                   // 浮遊粉塵
        ILLUMINATION,           // 照度
        NOISE,                  // 騒音
        RADIATION_TEMPERATURE,	// 放射温度
        FLOOR_TEMPERATURE,	// 床下間温度
        PMV,			// ＰＭＶ
        PPD,			// ＰＰＤ
        /// <summary>
        /// Members after PPD exist only in this enum, so EquipItemEnum.ENUM_MAX is 14 while
        /// MsrItemEnum.ENUM_MAX is 12.
        /// </summary>
        HCHO_GASS,              // ＨＣＨＯ
        CL2_GASS,               // Cl2

        ENUM_MAX
    };

    /// <summary>
    /// 二酸化炭素／一酸化炭素ガス ENUM
    /// </summary>
    public enum CarbonOxideGasEnum { CO_GASS, CO2_GASS , ENUM_MAX};

    /// <summary>
    /// CAN 送信コマンド
    /// </summary>
    public enum SendCmdEnum
    {
        /// <summary>
        /// WC_COM and RA_COM are 4 and 5 here but 21 and 9 in Rx630CmdEnum, so the two command
        /// enums cannot be cast into each other.
        /// </summary>
        D_COM, DATE_TIME_COM,
        GAIN_OFFSET_COM, AIR_COM, WC_COM, RA_COM,
        SEND_CMD_MAX
    };

    /// <summary>
    /// RX-630 CAN通信コマンド
    /// </summary>
    public enum Rx630CmdEnum
    {
        MD_COM, MS_COM, MN_COM, RD_COM, RI_COM, WD_COM, WI_COM, RT_COM, RH_COM, RA_COM,
        WT_COM, WH_COM, WA_COM, RV_COM, WV_COM, RB_COM, RE_COM, WE_COM, RJ_COM, RC_COM, RM_COM,
        WC_COM, WM_COM, RQ_COM, RF_COM, WF_COM, RK_COM, RS_COM, WS_COM, CMD_MAX
    };

    /// <summary>
    /// 外部入力機器項目
    /// </summary>
    public enum ExternalDeviceEnum
    {
        /// <summary>
        /// The order differs from MsrItemEnum, where ILLUMINATION is 6 and NOISE is 7, so these
        /// values are not MsrItemEnum values.
        /// </summary>
        NOISE,                  // 騒音
        ILLUMINATION,           // 照度
        RADIATION_TEMPERATURE,  // 放射温度
        FLOOR_TEMPERATURE,      // 床下間温度

        ENUM_MAX
    };

    /// <summary>
    /// 外部入力補正値
    /// </summary>
    public struct ExternalDeviceInputSetting_Struct
    {
        public double Gain;                 // ゲイン
        public string GainFormat;           // ゲイン の表示フォーマット
        public double Offset;               // オフセット
        public string OffsetFormat;         // オフセット の表示フォーマット
        public string DisplayUnit;          // 表示単位
        public string ModelNumber;          // 型式（接続時のみ）
        public string SerialNumber;         // 号機（接続時のみ）
    }

    /// <summary>
    /// 測定・換気回数設定の保存データ
    /// </summary>
    public struct AirEnvOnOff_Struct
    {
        public int[] OnOff;        // On-Off 情報（MSR)			                       
    }

    /// <summary>
    /// 機器入力設定の保存データ
    /// </summary>
    public struct MsrDeviceSetting_Struct
    {
        /// <summary>
        /// CO_GASS+1 is 5 in both item enums, covering TEMPERATURE to CO_GASS.
        /// </summary>
        public string[] EquipName;      // 機器名称			  [CO_GASS+1]
        public double[] EquipLimitLow;  // 設備入力最小値      [CO_GASS+1]
        public double[] EquipLimitHigh; // 設備入力最大値      [CO_GASS+1]
    }
    /// <summary>
    /// 機器補正値設定の保存データ
    /// </summary>
    public struct Regist1_Struct
    {
        public string[] ManList;

        public ExternalDeviceInputSetting_Struct[] ExternalDeviceInputSetting; // 外部機器補正設定情報              
        public double Kval;								// 気流の係数
        public int KeyClickSoundEnable;					// キー操作音 ON-OFF ENUM}
        public int DataResource;						// データ源 ENUM
        public int TimesSetting;						// DATA BANK 設定
        public string IntervalTimeSetting;				// 自動測定入力情報 
        public string MsrTimeSetting;					// 測定時間情報
        public string SerialNumber;						// DustMeter  号機番号

        /// <summary>
        /// FileCreate reads indexes 0 to 11 (TEMPERATURE to PPD), so this array needs at least 12
        /// elements.
        /// </summary>
        public int[] OnOffSetting;		                // 設定（補正値）機器情報
    }

    /// <summary>
    /// 測定項目 構造
    /// </summary>
    public enum MsrItemEnum
    {                                          
        TEMPERATURE,                        // 温度	
        HUMIDITY,                           // 湿度	
        INDSPEED,                           // 気流	
        CO2_GASS,                           // 二酸化炭素	
        CO_GASS,                            // 一酸化炭素	
        DUST,								// 浮遊粉塵	
        ILLUMINATION,						// 照度	
        NOISE,								// 騒音	
        RADIATION_TEMPERATURE,				// 放射温度	
        FLOOR_TEMPERATURE,					// 床下間温度
        PMV,								// PMV
        PPD,								// PPD
        ENUM_MAX
    };

    /// <summary>
    /// 負荷依存OPB　天気情報
    /// </summary>
    public enum WeatherEnum
    {
        CLEAR,							// 晴
        CLOUDY,							// 曇
        RAIN,							// 雨
        SNOW,							// 雪
        TYPHOON,						// 台風
        CLEAR_CLOUDY,					// 晴時々曇
        CLOUDY_CLEAR,					// 曇時々晴
        RAIN_CLOUDY,					// 雨時々曇
        CLOUDY_RAIN,					// 曇時々雨
        CLEAR_RAIN,						// 晴時々雨
        RAIN_CLEAR,						// 雨時々晴
        CLEARCLOUDY,					// 晴のち曇
        CLOUDYCLEAR,					// 曇のち晴
        CLOUDYRAIN,       				// 曇のち雨
        RAINCLOUDY,                  	// 雨のち曇
        MISSING,						// 未記入(正常)
        ENUM_MAX
    };

    /// <summary>
    /// 負荷依存OPB
    /// </summary>
    public struct opb_Struct
    {                                          // 負荷情報
        public string BuilName;        		// ビル名	
        public string[] Person;      		// 測定者	
        public int TimesNum;         		// ビル号機	
        public int[] Weather;        		// 天気	
        public System.DateTime StartTime;
        // 添字19 を追加 2013.12.09
        // 以下　計測測定用の専用項目 --- start
        public int  MeasurementCnt;     // 繰り返し実施のカウンター 最大99できる
        public int[] FloorHistory;      // 各階毎の繰り返し回数（最大99回）
        // 以下　計測測定用の専用項目 --- end
    };

    /// <summary>
    /// 負荷依存OPE
    /// </summary>
    public struct ope_Struct
    {                                          // 階情報
        public string FloorName;       		// 階名称
    };

    /// <summary>
    /// 負荷依存OPM
    /// </summary>
    public struct opm_Struct
    {											// 指定テナント情報
        public System.DateTime MsrTime;			// (開始)測定時刻
        public int MsrHistory;          		// 測定回数（多分平常時しか使わない）
        public int OccuVol;						// 在室人数
        public int SmokerVol;					// 喫煙者人数
        // 添字19 読み込み用に追加 2013.12.09
        public double[] ConfirmData;            // 最終ページ確認用データ 0=MAX(T)、1=MIN(T)、2=AVG(H)、...
        public double[] UserInputData;          // ユーザー入力した値
        public int[] UserInputFlag;             // ユーザーがページ毎の値を入力したのか 0=未、1=入力済み
    };

    /// <summary>
    /// 測定項目の表示ON/OFF 添字（AirEnvOnOffFileClass）
    /// </summary>
    public enum Status_Code_Displayed
    {
        CO_PPM_Status,                  // ＣＯ
        CO2_PPM_Status,                 // ＣＯ２
        Temperature_C_Status,           // 温度
        Humidity_Rh_Status,             // 湿度
        PM2_5_Status,                   // ＰＭ２．５
        PM10_Status,                    // ＰＭ１０
        Formaldehyde_Mg_M_3_Status,     // ホルムアルデヒド
        Light_Lm_M_2_Status,            // 照度
        Noise_Dba_Status,               // 騒音
        Radiation_C_Status,             // 輻射温度
        PMV_Status,                     // ＰＭＶ
        PPD_Status                      // ＰＰＤ
    };

    /// <summary>
    /// 測定項目 ON/OFF（値が０の場合有効でない）
    /// </summary>
    public enum AIR_ENV_ON_OFF { OFF, ON };
}
