namespace CS02
{
    /// <summary>
    /// 送信コマンドWS用列挙
    /// </summary>
    public enum Probe_WS_Send_Enum
    {
        /// <summary>
        /// Counts 4 + 4 + 4 + 3 + 3 + 4 = 22 = ENUM_MAX. General inputs 3 and 4 have no conversion
        /// factor. Order matches Probe_RS_Recv_Enum and the WS_ fields of CalibStruct.
        /// </summary>
        CALENDAR_YEAR,				// カレンダー年
        CALENDAR_MONTH,				// カレンダー月
        CALENDAR_DAY,				// カレンダー日
        DUST_METER_NUMBER,			// 粉塵計号機番号

        GENERAL_INPUT_1_GAIN,		// 汎用入力１　GAIN
        GENERAL_INPUT_1_OFFSET,		// 汎用入力１　OFFSET
        GENERAL_INPUT_1_CONVERSION_FACTOR,	// 汎用入力１換算係数
        GENERAL_INPUT_1_UNIT_SETTING,	// 汎用入力１単位表示設定

        GENERAL_INPUT_2_GAIN,		// 汎用入力２　GAIN
        GENERAL_INPUT_2_OFFSET,		// 汎用入力２　OFFSET
        GENERAL_INPUT_2_CONVERSION_FACTOR,	// 汎用入力２換算係数
        GENERAL_INPUT_2_UNIT_SETTING,	// 汎用入力２単位表示設定

        GENERAL_INPUT_3_GAIN,		// 汎用入力３　GAIN
        GENERAL_INPUT_3_OFFSET,		// 汎用入力３　OFFSET
        GENERAL_INPUT_3_UNIT_SETTING,	// 汎用入力３単位表示設定

        GENERAL_INPUT_4_GAIN,		// 汎用入力４　GAIN
        GENERAL_INPUT_4_OFFSET,		// 汎用入力４　OFFSET
        GENERAL_INPUT_4_UNIT_SETTING,	// 汎用入力４単位表示設定

        DUST_METER_GAIN,			// 粉塵計GAIN
        DUST_METER_OFFSET,			// 粉塵計OFFSET
        DUST_METER_CONVERSION_FACTOR,	// 粉塵計換算係数
        DUST_METER_UNIT_SETTING,	// 粉塵計単位表示設定

        ENUM_MAX
    };
}
