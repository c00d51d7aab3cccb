/*
 * Per-gas calibration record: the reference gas value, zero and span calibration results, int
 * flags marking whether each was done, and when.
 */
using System;
namespace CS02
{
    public struct CarbonOxideGasCalibration_Struct
    {
        public double Standard;            	// 標準ガス値
        public double ZeroCalib;           	// ゼロ点校正値
        public double SpanCalib;           	// スパン点校正値
        public int ZeroCalibAlreadyFlag;    	// ゼロ点校正実施FLAG
        public int SpanCalibAlreadyFlag;    	// スパン点校正実施FLAG
        public DateTime ZeroMakeDay; 		// ゼロ点校正日時  (2010.2.26)
        public DateTime SpanMakeDay;		// スパン点校正日時 (2010.2.26)
    }
}
