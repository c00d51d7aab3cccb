/*
 * Static fields shared by the measurement screens and RepeatFileClass: FileCreate reads
 * IntervalSetting and TotalTime as seconds, FileAppend reads TimeVal and the AvrVal, MaxVal and
 * MinVal arrays, and FileRead fills ReadFileStr.
 */
using System;
namespace CS02
{
    public static class Normal
    {
       static public int Status;                                   				// 受信結果
        static public int SecSetting;
        static public int IntervalSetting;
        static public int TotalTime;
        static public string SaveFileName;                                    // 保存ファイル名(拡張子除く)
        static public int TimesCnt;
        static public int SecCnt;
        static public int IntervalCnt;
        static public bool DoingFlag;                                         // エンドレス測定中はTrue:          
        static public DateTime TimeVal;                                   	// 計測時刻
        /// <summary>
        /// These three arrays are null until allocated and are indexed by MsrItemEnum; FileAppend
        /// reads indices 0 to 11 of each.
        /// </summary>
        static public double[] AvrVal;                                    	// 指数平均値
        static public double[] MaxVal;                                    	// 指数最大値
        static public double[] MinVal;                                    	// 指数最小値
         static public string[] ReadFileStr;        			    // *.bl2ファイルを読みて保存した文字列配列    [load file]
        // Ver05 新規追加 --- start
        // 粉塵計の１０分値計測を市販品に合うように修正する
        static public DateTime BookTime;    // 粉塵計センサーの前回分期時刻
        // Ver05 新規追加 ---  end
    }
}
