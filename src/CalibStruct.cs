using System;

namespace CS02
{
    /// <summary>
    /// Value type: a copy shares the same lock objects and buffer arrays as the original, so
    /// locking through a copy still guards the same data. Locks and arrays are null until assigned.
    /// </summary>
    public struct CalibStruct
    {

        // WC (Write Command)
        public int WC_SendSq;	            // WC送信シーケンス 
        /// <summary>
        /// Status and sequence values are plain ints; reads and writes of them take no lock here.
        /// </summary>
        public int WC_RecvSts;              // WC受信Status

        // WM (Write Measured data)
        public int WM_SendSq;	            // WM送信シーケンス 
        public int WM_RecvSts;              // WM受信Status

        // WS (Write ■)
        public int WS_SendSq;	            // WS送信シーケンス 
        public int WS_RecvSts;              // WS受信Status

        // 受信データ保護用ロック変数
        public object WC_RecvLock;
        public object WM_RecvLock;
        public object WA_RecvLock;
        public object WS_RecvLock;

        // ------------------
        //　CO2・CO・ 校正用変数
        // ------------------
        public double CO_ZERO_Max;          // CO ゼロ点限界値 Max
        public double CO_ZERO_Min;          // CO ゼロ点限界値 Min
        public double CO2_ZERO_Max;         // CO2 ゼロ点限界値 Max
        public double CO2_ZERO_Min;         // CO2 ゼロ点限界値 Min

        public double CO_ZeroCalib;             // COゼロ校正値
        public double CO2_ZeroCalib;            // CO2ゼロ校正値
        public double CO_SpanCalib;             // COスパン校正値
        public double CO2_SpanCalib;            // CO2スパン校正値

        public double CO_Standard;              // ゼロ校正、スパン校正であらためて報告した標準ガス値
        public double CO2_Standard;             // ゼロ校正、スパン校正であらためて報告した標準ガス値

        public int CO_ZeroCalibAlreadyFlag;	// COゼロ校正実施FLAG
        public int CO2_ZeroCalibAlreadyFlag;	// CO2ゼロ校正実施FLAG
        public int CO_SpanCalibAlreadyFlag;	// COスパン校正実施FLAG
        public int CO2_SpanCalibAlreadyFlag;	// CO2スパン校正実施FLAG

        /// <summary>
        /// Counterparts of the CO_Recv_/CO2_Recv_ fields below, kept as separate fields so sent and
        /// received values do not overwrite each other.
        /// </summary>
        public double CO_Send_Gain;             // WCで送ったCO GAIN
        public double CO_Send_Offset;           // WCで送ったCO OFFSET
        public double CO2_Send_Gain;            // WCで送ったCO2 GAIN
        public double CO2_Send_Offset;          // WCで送ったCO2 OFFSET

        public double CO_Recv_Gain;             // RCで受けたCO GAIN
        public double CO_Recv_Offset;           // RCで受けたCO OFFSET
        public double CO2_Recv_Gain;            // RCで受けたCO2 GAIN
        public double CO2_Recv_Offset;          // RCで受けたCO2 OFFSET

        // ----------------------
        //　通信データバッファー
        // ----------------------
        // 受信用
        public double[] RC;                     // RCで受けた
        public double[] RM;                     // RMで受けた
        public int[] RQ;                        // RQで受けた

        // 送信用
        public double[] WC;                     // WCで送る
        public double[] WM;                     // WMで送る

        // WSで送る
        // 受信用
        public String RS_CalendarYear;           // カレンダー年
        public String RS_CalendarMonth;          // カレンダー月
        public String RS_CalendarDay;            // カレンダー日
        public String RS_DustMeterNumber;                            // 粉塵計号機番号

        /// <summary>
        /// The RS_ fields follow Probe_RS_Recv_Enum order. Inputs 3 and 4 have no conversion
        /// factor, and calendar parts and unit settings are strings, not numbers.
        /// </summary>
        public double RS_GeneralInput1Gain;              // 汎用入力１　GAIN
        public double RS_GeneralInput1Offset;            // 汎用入力１　OFFSET
        public double RS_GeneralInput1ConversionFactor;                    // 汎用入力１換算係数
        public String RS_GeneralInput1UnitSetting;              // 汎用入力１単位表示設定

        public double RS_GeneralInput2Gain;              // 汎用入力２　GAIN
        public double RS_GeneralInput2Offset;            // 汎用入力２　OFFSET
        public double RS_GeneralInput2ConversionFactor;                    // 汎用入力２換算係数
        public String RS_GeneralInput2UnitSetting;              // 汎用入力２単位表示設定

        public double RS_GeneralInput3Gain;              // 汎用入力３　GAIN
        public double RS_GeneralInput3Offset;            // 汎用入力３　OFFSET
        public String RS_GeneralInput3UnitSetting;              // 汎用入力３単位表示設定

        public double RS_GeneralInput4Gain;              // 汎用入力４　GAIN
        public double RS_GeneralInput4Offset;            // 汎用入力４　OFFSET
        public String RS_GeneralInput4UnitSetting;              // 汎用入力４単位表示設定

        public double RS_DustMeterGain;                      // 粉塵計GAIN
        public double RS_DustMeterOffset;                    // 粉塵計OFFSET
        public double RS_DustMeterConversionFactor;                          // 粉塵計換算係数
        public String RS_DustMeterUnitSetting;                    // 粉塵計単位表示設定

        // 送信用
        public String WS_CalendarYear;           // カレンダー年
        public String WS_CalendarMonth;          // カレンダー月
        public String WS_CalendarDay;            // カレンダー日
        public String WS_DustMeterNumber;                            // 粉塵計号機番号

        /// <summary>
        /// Mirror of the RS_ fields one for one, in Probe_WS_Send_Enum order.
        /// </summary>
        public double WS_GeneralInput1Gain;              // 汎用入力１　GAIN
        public double WS_GeneralInput1Offset;            // 汎用入力１　OFFSET
        public double WS_GeneralInput1ConversionFactor;                    // 汎用入力１換算係数
        public String WS_GeneralInput1UnitSetting;              // 汎用入力１単位表示設定

        public double WS_GeneralInput2Gain;              // 汎用入力２　GAIN
        public double WS_GeneralInput2Offset;            // 汎用入力２　OFFSET
        public double WS_GeneralInput2ConversionFactor;                    // 汎用入力２換算係数
        public String WS_GeneralInput2UnitSetting;              // 汎用入力２単位表示設定

        public double WS_GeneralInput3Gain;              // 汎用入力３　GAIN
        public double WS_GeneralInput3Offset;            // 汎用入力３　OFFSET
        public String WS_GeneralInput3UnitSetting;              // 汎用入力３単位表示設定

        public double WS_GeneralInput4Gain;              // 汎用入力４　GAIN
        public double WS_GeneralInput4Offset;            // 汎用入力４　OFFSET
        public String WS_GeneralInput4UnitSetting;              // 汎用入力４単位表示設定

        public double WS_DustMeterGain;                      // 粉塵計GAIN
        public double WS_DustMeterOffset;                    // 粉塵計OFFSET
        public double WS_DustMeterConversionFactor;                          // 粉塵計換算係数
        public String WS_DustMeterUnitSetting;                    // 粉塵計単位表示設定
    }
}
