using System;
using System.Xml.Serialization;
using System.Text;
using System.IO;

namespace CS02
{
    /// <summary>
    /// 本体設定 Msr.Regist1（Regist1.xml）と校正情報 Msr.CalibRem（Calib.xml）を
    /// SD_WORK_DIR_NAME に保存・読み込みする
    /// </summary>
    public class WorkFileClass
    {
        private string Regist1FilePath()
        {
            return CONST.SD_WORK_DIR_NAME + "\\" + CONST.REGIST1_FILE + "." + CONST.WORK_EXTENSION;
        }

        private string CalibRemFilePath()
        {
            return CONST.SD_WORK_DIR_NAME + "\\" + CONST.CALIB_FILE + "." + CONST.WORK_EXTENSION;
        }

        //ファルダ確認
        private void WorkDirChk()
        {
            DirectoryInfo info_dir = new DirectoryInfo(CONST.SD_WORK_DIR_NAME);
            if (info_dir.Exists == false)
            {
                info_dir.Create();
            }
        }

        #region 本体設定
        public bool Regist1FilePresenceChk()
        {
            WorkDirChk();
            return new FileInfo(Regist1FilePath()).Exists;
        }

        public bool Regist1FileRead()
        {
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(Regist1_Struct));
                using (StreamReader sreader = new StreamReader(Regist1FilePath(), Encoding.GetEncoding("shift_jis")))
                {
                    Msr.Regist1 = (Regist1_Struct)ser.Deserialize(sreader);
                }
            }
            catch (Exception)
            {
                return (false);
            }
            return (true);
        }

        public void Regist1Init()
        {
            string[] Unit = { "dB", "lx", "℃", "℃" };        // ExternalDeviceEnum 順
            Msr.Regist1.ExternalDeviceInputSetting = new ExternalDeviceInputSetting_Struct[(int)ExternalDeviceEnum.ENUM_MAX];
            for (int i = 0; i < (int)ExternalDeviceEnum.ENUM_MAX; i++)
            {
                Msr.Regist1.ExternalDeviceInputSetting[i].Gain = 1.0;
                Msr.Regist1.ExternalDeviceInputSetting[i].GainFormat = "0.000";
                Msr.Regist1.ExternalDeviceInputSetting[i].Offset = 0.0;
                Msr.Regist1.ExternalDeviceInputSetting[i].OffsetFormat = "0.000";
                Msr.Regist1.ExternalDeviceInputSetting[i].DisplayUnit = Unit[i];
                Msr.Regist1.ExternalDeviceInputSetting[i].ModelNumber = "";
                Msr.Regist1.ExternalDeviceInputSetting[i].SerialNumber = "";
            }
            Msr.Regist1.Kval = 1.0;
            Msr.Regist1.KeyClickSoundEnable = 0;    // 0:キー操作音あり
            Msr.Regist1.DataResource = 0;           // 0:センサ制御ボード 1:シミュレーション
            Msr.Regist1.TimesSetting = 0;
            Msr.Regist1.IntervalTimeSetting = "60";  // 秒
            Msr.Regist1.MsrTimeSetting = "3600";     // 秒
            Msr.Regist1.SerialNumber = "";
            Msr.Regist1.OnOffSetting = new int[(int)MsrItemEnum.ENUM_MAX];
            for (int i = 0; i < (int)MsrItemEnum.ENUM_MAX; i++)
            {
                Msr.Regist1.OnOffSetting[i] = 1;
            }
        }

        public bool Regist1FileWrite()
        {
            WorkDirChk();
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(Regist1_Struct));
                using (StreamWriter swriter = new StreamWriter(Regist1FilePath(), false, Encoding.GetEncoding("shift_jis")))
                {
                    ser.Serialize(swriter, Msr.Regist1);
                }
            }
            catch (Exception)
            {
                return (false);
            }
            return (true);
        }
        #endregion

        #region 校正情報
        public bool CalibRemFilePresenceChk()
        {
            WorkDirChk();
            return new FileInfo(CalibRemFilePath()).Exists;
        }

        public bool CalibRemFileRead()
        {
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(CalibRemStruct));
                using (StreamReader sreader = new StreamReader(CalibRemFilePath(), Encoding.GetEncoding("shift_jis")))
                {
                    Msr.CalibRem = (CalibRemStruct)ser.Deserialize(sreader);
                }
            }
            catch (Exception)
            {
                return (false);
            }
            return (true);
        }

        public void CalibRemInit()
        {
            Msr.CalibRem = new CalibRemStruct();
            Msr.CalibRem.AirPressure = CONST.AIR_PRESSURE_SECURE;
            Msr.CalibRem.AirPressureFlag = 0;
            Msr.CalibRem.BackLiteOffTime = 5;       // 分
            Msr.CalibRem.Met = 1.0;
            Msr.CalibRem.Clo = 0.5;
        }

        public bool CalibRemFileWrite()
        {
            WorkDirChk();
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(CalibRemStruct));
                using (StreamWriter swriter = new StreamWriter(CalibRemFilePath(), false, Encoding.GetEncoding("shift_jis")))
                {
                    ser.Serialize(swriter, Msr.CalibRem);
                }
            }
            catch (Exception)
            {
                return (false);
            }
            return (true);
        }
        #endregion
    }
}
