/*
 * Helpers that act on the shared Msr state: one writes the same value into the first 12 user-input
 * flags of Msr.Opm, one puts the building and floor selection back to -1, and one fills Msr.Bl2's
 * device names and lower and upper limits from a built-in default table. Msr.Opm and Msr.Bl2 must
 * already exist before these are called.
 */
using System;  //Byte,Consoleの使用
using System.Collections; //ArrayListの使用
using System.IO; //BinaryWriterの使用

namespace CS02
{
    /**
     * ビジネスロジック層クラス
     */
    public class MsrClass1
    {
        public void SetUserInputFlag(int Value)
        {
            for (int i = 0; i < 12; i++)
            {
                Msr.Opm.UserInputFlag[i] = Value;
            }
        }

        public void StartInitFormNo4()
        {
            Msr.BuilCurrentNum = -1;
            Msr.FloorNum = -1;
        }

        public void InitMsrDeviceSetting()
        {
            // Rows are indexed by EquipItemEnum value, so row order must match the enum, and
            // ENUM_MAX must not exceed the table's 14 rows or Default[i, 0] throws.
            string[,] Default ={
                                                     {"Model 2100","18.0","28.0"},//温度 deg
                                                     {"Model 2100","40.0","70.0"},//湿度 Rh
                                                     {"Model 2100","-99999","0.50"},//浮遊粉塵 mg/m3
                                                     {"Model 2100","-99999","1000.0"},//CO2 ppm
                                                     {"Model 2100","-99999","6.0"  },//CO ppm
                                                     {"Model 2100","-99999","0.15"},//ホルムアルデヒド ppm
                                                     {"          ","-99999","99999"},//気流 m/s
                                                     {"          ","-99999","99999"},//照度 lux
                                                     {"          ","18.0","28.0"},//放射温度 deg
                                                     {"          ","18.0","28.0"},//床表温度 deg
                                                     {"          ","-99999","99999"},//窓面積 m2
                                                     {"          ","-99999","99999"},//窓方位 deg
                                                     {"          ","-99999","0.08"},//ビル温度差 deg
                                                     {"          ","0.1","99999"}//騒音
                                                   };
            // Array.Resize creates the array when the field is null and otherwise keeps existing
            // elements up to the new length.
            Array.Resize(ref Msr.Bl2.EquipName, (int)EquipItemEnum.ENUM_MAX); //全装置種類数
            Array.Resize(ref Msr.Bl2.LowerLimit, (int)EquipItemEnum.ENUM_MAX); //全装置種類数
            Array.Resize(ref Msr.Bl2.UpperLimit, (int)EquipItemEnum.ENUM_MAX); //全装置種類数

            //１列目が装置名,２列目が下限値,３列目が上限値
            for (int i = 0; i < (int)EquipItemEnum.ENUM_MAX; i++)
            {
                Msr.Bl2.EquipName[i] = Default[i, 0];
                // Double.Parse uses the current culture, so '.' must be that culture's decimal
                // separator; e.g. the CO2 row "-99999" and "1000.0" give LowerLimit -99999.0 and
                // UpperLimit 1000.0.
                Msr.Bl2.LowerLimit[i] = Double.Parse(Default[i, 1]);
                Msr.Bl2.UpperLimit[i] = Double.Parse(Default[i, 2]);
            }
        }
    }
}
