using System;
namespace CS02
{
    /// <summary>
    /// In a default-initialized instance each DateTime is DateTime.MinValue and each number is
    /// zero.
    /// </summary>
    public struct CalibRemStruct
    {
        public double AirPressure;         	// 設定1.気圧
        public int AirPressureFlag;         	// 設定1.気圧 FLAG
        public int AirPressureWindFlag;         // 設定1.気圧換気 FLAG
        public int BackLiteOffTime;         	// 設定2.バックライトOFF
        public double Clo;                      // 設定5.CLO
        public double Met;                      // 設定5.MET
        public DateTime DustMakeDay; 			// 設定2.粉塵計  (2010.2.26)
        public DateTime LatestCarbonOxideGasMakeDay;	// 設定2.本体CO2,CO検量線日付 (2010.2.26)
        public DateTime CO_ZeroMakeDay;			// 設定5.本体CO ゼロ校正日付  (2010.2.26)
        public DateTime CO2_ZeroMakeDay;		// 設定5.本体CO2 ゼロ校正日付 (2010.2.26) 
        public DateTime CO_SpanMakeDay;			// 設定5.本体CO スパン校正日付  (2010.2.26)
        public DateTime CO2_SpanMakeDay;		// 設定5.本体CO2スパン校正日付 (2010.2.26) 
    }
}
