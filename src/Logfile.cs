/*
 * Persists four shared records from the static Msr class as Shift-JIS XML files in
 * CONST.SD_OP_DIR_NAME, with one class per record: the building record Msr.Opb (.opb), the floor
 * record Msr.Ope (.ope), the measurement record Msr.Opm (.opm) and the building's on/off item
 * settings Msr.AirEnv (_AIR_ENV_ON_OFF.xml). Every file name starts with Msr.BuilNameList[index],
 * so that list must be filled and the index in range before any call. Reads replace the Msr field
 * with the deserialized object, and writes serialize whatever the field holds now. When a file is
 * missing, the Opb and AirEnv reads create defaults and write them, the Ope read sets the floor
 * name and writes, and the Opm read just returns false. Serializer and delete exceptions become a
 * false return, but folder creation and path building sit outside the try blocks, so their
 * exceptions reach the caller.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Text;
using System.IO;

namespace CS02
{
    /// <summary>
    /// Reads, creates, writes and deletes the building record file named from the building name,
    /// e.g. "B1" gives "\\Storage_Card\\IaqOp\\B1.opb".
    /// </summary>
    public class OpbFileClass
    {
        public bool FileRead(int ListNo)
        {
            bool ret = true;

            //ファルダ確認
            DirectoryInfo info_dir = new DirectoryInfo(CONST.SD_OP_DIR_NAME);
            // Each method here creates the folder when it is absent before touching the file, so a
            // first run on an empty card works.
            if (info_dir.Exists == false)
            {
                info_dir.Create();
            }

            //ファイル確認
            string full_path = CONST.SD_OP_DIR_NAME + "\\" + Msr.BuilNameList[ListNo] + "." + CONST.OP_BUIL_EXTENSION;
            FileInfo fileInfo = new FileInfo(full_path);
            if (fileInfo.Exists)
            {
                //設定ファイルが存在する場合、読み込みを行う
                try
                {
                    XmlSerializer ser = new XmlSerializer(typeof(opb_Struct));
                    using (StreamReader sreader = new StreamReader(full_path, Encoding.GetEncoding("shift_jis")))
                    {
                        // Msr.Opb is assigned only after Deserialize returns, so on a parse
                        // failure the previous record stays in place and the method returns false.
                        Msr.Opb = (opb_Struct)ser.Deserialize(sreader);
                    }
                }
                catch (Exception)
                {
                    return (false);
                }
            }
            else
            {
                //設定ファイルが存在しない場合にファイル新規作成
                ret = FileCreate(ListNo);
            }

            return (ret);
        }

        /// <summary>
        /// Resets fields on the existing Msr.Opb object, so it and its Weather, Person and
        /// FloorHistory arrays must already be allocated, with Person at least as long as Weather.
        /// </summary>
        public bool FileCreate(int ListNo)
        {
            Msr.Opb.BuilName = Msr.BuilNameList[ListNo];
            Msr.Opb.MeasurementCnt = 0;
            Msr.Opb.TimesNum = 0;
            for (int i = 0; i < Msr.Opb.Weather.Length; i++)
            {
                Msr.Opb.Weather[i] = (int)WeatherEnum.MISSING;
                Msr.Opb.Person[i] = null;
            }
            Msr.Opb.StartTime = DateTime.Now;
            // Clears a fixed 900 entries, so FloorHistory must hold at least 900.
            for (int i = 0; i < 900; i++)
            {
                Msr.Opb.FloorHistory[i] = 0;
            }
            // The freshly reset record is saved at once, so a later FileRead finds the file and
            // loads these defaults.
            bool ret = FileWrite(ListNo);
            return (ret);
        }

        /// <summary>
        /// Even as a pure existence check it creates the folder when missing.
        /// </summary>
        public bool FileExistsChk(int ListNo)
        {
            //ファルダ確認
            DirectoryInfo info_dir = new DirectoryInfo(CONST.SD_OP_DIR_NAME);
            if (info_dir.Exists == false)
            {
                info_dir.Create();
            }

            //ファイル確認
            String full_path = CONST.SD_OP_DIR_NAME + "\\" + Msr.BuilNameList[ListNo] + "." + CONST.OP_BUIL_EXTENSION;
            FileInfo fileInfo = new FileInfo(full_path);
            if (fileInfo.Exists)
            {
                //設定ファイルが存在する場合
                return (true);
            }
            else
            {
                //設定ファイルが存在しない場合
                return (false);
            }
        }

        #region 書き込みメソッド
        public bool FileWrite(int ListNo)
        {
            //ファルダ確認
            DirectoryInfo info_dir = new DirectoryInfo(CONST.SD_OP_DIR_NAME);
            if (info_dir.Exists == false)
            {
                info_dir.Create();
            }

            //ファイル確認
            string full_path = CONST.SD_OP_DIR_NAME + "\\" + Msr.BuilNameList[ListNo] + "." + CONST.OP_BUIL_EXTENSION;

            //設定ファイルの作成・更新
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(opb_Struct));
                // The false append flag makes StreamWriter truncate and overwrite any existing
                // file instead of adding to it.
                using (StreamWriter swriter = new StreamWriter(full_path, false, Encoding.GetEncoding("shift_jis")))
                {
                    ser.Serialize(swriter, Msr.Opb);
                }
            }
            catch (Exception)
            {
                return (false);
            }

            return (true);
        }

        public bool FileDelete(int ListNo)
        {
            //ファイル確認
            string file_path = CONST.SD_OP_DIR_NAME + "\\" + Msr.BuilNameList[ListNo] + "." + CONST.OP_BUIL_EXTENSION;
            try
            {
                // File.Delete raises no exception for a missing file, so deleting a record that
                // was never written still returns true.
                File.Delete(file_path);
            }
            catch (Exception)
            {
                return (false);
            }

            return (true);
        }
        #endregion
    }

    /// <summary>
    /// Handles one file per building and floor, named from the building name plus the floor index
    /// padded to three digits.
    /// </summary>
    public class OpeFileClass
    {
        public bool FileRead(int BuilListNo, int FloorListNo)
        {
            //ファルダ確認
            DirectoryInfo info_dir = new DirectoryInfo(CONST.SD_OP_DIR_NAME);
            if (info_dir.Exists == false)
            {
                info_dir.Create();
            }

            //ファイル確認
            string full_path = CONST.SD_OP_DIR_NAME + "\\";
            full_path += Msr.BuilNameList[BuilListNo];
            // Format "000" pads to three digits: building "B1", floor 5 gives
            // "\\Storage_Card\\IaqOp\\B1005.ope"; floor 1000 would give four digits.
            full_path += FloorListNo.ToString("000");
            full_path += "." + CONST.OP_EACH_EXTENSION;
            FileInfo fileInfo = new FileInfo(full_path);
            if (fileInfo.Exists)
            {
                //設定ファイルが存在する場合、読み込みを行う
                try
                {
                    XmlSerializer ser = new XmlSerializer(typeof(ope_Struct));
                    using (StreamReader sreader = new StreamReader(full_path, Encoding.GetEncoding("shift_jis")))
                    {
                        Msr.Ope = (ope_Struct)ser.Deserialize(sreader);
                    }
                }
                catch (Exception)
                {
                    return (false);
                }
            }
            else
            {
                // Only FloorName is set here, taken from Msr.Bl2 at the same floor index; every
                // other field of Msr.Ope is written as it currently stands. This branch returns
                // true whatever the write returns.
                Msr.Ope.FloorName = Msr.Bl2.FloorName[FloorListNo];
                FileWrite(BuilListNo, FloorListNo);
            }

            return (true);
        }

        #region 書き込みメソッド
        public bool FileWrite(int BuilListNo, int FloorListNo)
        {
            //ファルダ確認
            DirectoryInfo info_dir = new DirectoryInfo(CONST.SD_OP_DIR_NAME);
            if (info_dir.Exists == false)
            {
                info_dir.Create();
            }

            //ファイル確認
            string full_path = CONST.SD_OP_DIR_NAME + "\\";
            full_path += Msr.BuilNameList[BuilListNo];
            full_path += FloorListNo.ToString("000");
            full_path += "." + CONST.OP_EACH_EXTENSION;

            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(ope_Struct));
                using (StreamWriter swriter = new StreamWriter(full_path, false, Encoding.GetEncoding("shift_jis")))
                {
                    ser.Serialize(swriter, Msr.Ope);
                }
            }
            catch (Exception)
            {
                return (false);
            }

            return (true);
        }

        /// <summary>
        /// Removes every floor file of one building; the directory is not created here, and
        /// Directory.GetFileSystemEntries throws DirectoryNotFoundException when it is missing.
        /// </summary>
        public bool FileAllDelete(int BuilListNo)
        {
            //ファイル確認
            string file_path = CONST.SD_OP_DIR_NAME;
            string file_name = Msr.BuilNameList[BuilListNo];
            // Each '?' matches one character, so "B1???.ope" matches the three-digit floor names
            // written by FileWrite, such as "B1005.ope".
            file_name = file_name + "???" + "." + CONST.OP_EACH_EXTENSION;
            string[] files = Directory.GetFileSystemEntries(file_path, file_name);

            foreach (string file in files)
            {
                try
                {
                    File.Delete(file);
                }
                catch
                {
                    // Stops at the first file that cannot be deleted and returns false; files
                    // deleted before it stay deleted and later ones are left alone.
                    return (false);
                }
            }

            return (true);
        }
        #endregion
    }

    /// <summary>
    /// Handles one file per building, floor and measurement number; unlike the other read methods,
    /// a missing file is never created here.
    /// </summary>
    public class OpmFileClass
    {
        public bool FileRead(int BuilListNo, int FloorListNo, int TimesNum)
        {
            //ファルダ確認
            DirectoryInfo info_dir = new DirectoryInfo(CONST.SD_OP_DIR_NAME);
            if (info_dir.Exists == false)
            {
                info_dir.Create();
            }

            //ファイル確認
            string full_path = CONST.SD_OP_DIR_NAME + "\\";
            full_path += Msr.BuilNameList[BuilListNo];
            full_path += FloorListNo.ToString("000");
            // Format "0" adds no padding: floor 5, times 2 gives "B10052.opm", and times 12 gives
            // "B100512.opm".
            full_path += TimesNum.ToString("0");
            full_path += "." + CONST.OP_MSR_EXTENSION;
            FileInfo fileInfo = new FileInfo(full_path);
            if (fileInfo.Exists)
            {
                //設定ファイルが存在する場合、読み込みを行う
                try
                {
                    XmlSerializer ser = new XmlSerializer(typeof(opm_Struct));
                    using (StreamReader sreader = new StreamReader(full_path, Encoding.GetEncoding("shift_jis")))
                    {
                        Msr.Opm = (opm_Struct)ser.Deserialize(sreader);
                    }
                }
                catch (Exception)
                {
                    return (false);
                }
            }
            else
            {
                // A missing file leaves Msr.Opm unchanged and reports false, the same as a parse
                // failure, so a caller cannot tell the two cases apart.
                return (false);
            }

            return (true);
        }

        #region 書き込みメソッド
        public bool FileWrite(int BuilListNo, int FloorListNo, int TimesNum)
        {
            //ファルダ確認
            DirectoryInfo info_dir = new DirectoryInfo(CONST.SD_OP_DIR_NAME);
            if (info_dir.Exists == false)
            {
                info_dir.Create();
            }

            //ファイル確認
            string full_path = CONST.SD_OP_DIR_NAME + "\\";
            full_path += Msr.BuilNameList[BuilListNo];
            full_path += FloorListNo.ToString("000");
            full_path += TimesNum.ToString("0");
            full_path += "." + CONST.OP_MSR_EXTENSION;

            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(opm_Struct));
                using (StreamWriter swriter = new StreamWriter(full_path, false, Encoding.GetEncoding("shift_jis")))
                {
                    ser.Serialize(swriter, Msr.Opm);
                }
            }
            catch (Exception)
            {
                return (false);
            }

            return (true);
        }

        public bool FileAllDelete(int BuilListNo)
        {
            //ファイル確認
            string file_path = CONST.SD_OP_DIR_NAME;
            string file_name = Msr.BuilNameList[BuilListNo];
            // Four '?' stand for the three floor digits plus one times digit, e.g. "B1????.opm"
            // matches "B10052.opm".
            file_name = file_name + "????" + "." + CONST.OP_MSR_EXTENSION;
            string[] files = Directory.GetFileSystemEntries(file_path, file_name);

            foreach (string file in files)
            {
                try
                {
                    File.Delete(file);
                }
                catch
                {
                    return (false);
                }
            }

            return (true);
        }
        #endregion
    }

    /// <summary>
    /// Stores per-building on/off settings for each displayed item, named from the building name
    /// plus AIR_ENV_ON_OFF_FILE and WORK_EXTENSION.
    /// </summary>
    public class AirEnvOnOffFileClass
    {
        public bool FileRead(int ListNo)
        {
            bool ret = true;

            //ファルダ確認
            DirectoryInfo info_dir = new DirectoryInfo(CONST.SD_OP_DIR_NAME);
            if (info_dir.Exists == false)
            {
                info_dir.Create();
            }

            //ファイル確認
            string full_path = CONST.SD_OP_DIR_NAME + "\\";
            full_path += Msr.BuilNameList[ListNo];
            // Building "B1" gives "\\Storage_Card\\IaqOp\\B1_AIR_ENV_ON_OFF.xml".
            full_path += CONST.AIR_ENV_ON_OFF_FILE;
            full_path += "." + CONST.WORK_EXTENSION;
            FileInfo fileInfo = new FileInfo(full_path);
            if (fileInfo.Exists)
            {
                //設定ファイルが存在する場合、読み込みを行う
                try
                {
                    XmlSerializer ser = new XmlSerializer(typeof(AirEnvOnOff_Struct));
                    using (StreamReader sreader = new StreamReader(full_path, Encoding.GetEncoding("shift_jis")))
                    {
                        Msr.AirEnv = (AirEnvOnOff_Struct)ser.Deserialize(sreader);
                    }
                }
                catch (Exception)
                {
                    return (false);
                }

            }
            else
            {
                //設定ファイルが存在しない場合にファイル新規作成
                ret = FileCreate(ListNo);
            }

            return (ret);
        }

		/// <summary>
		/// Writes into the existing Msr.AirEnv.OnOff array, which must be allocated and cover every
		/// Status_Code_Displayed index used. Six items start ON (CO, CO2, temperature, humidity,
		/// PM2.5, PM10) and six start OFF; any entry not named here keeps its value.
		/// </summary>
		public bool FileCreate(int ListNo)
        {
			Msr.AirEnv.OnOff[(int)Status_Code_Displayed.CO_PPM_Status] = (int)AIR_ENV_ON_OFF.ON;
			Msr.AirEnv.OnOff[(int)Status_Code_Displayed.CO2_PPM_Status] = (int)AIR_ENV_ON_OFF.ON;
			Msr.AirEnv.OnOff[(int)Status_Code_Displayed.Temperature_C_Status] = (int)AIR_ENV_ON_OFF.ON;
			Msr.AirEnv.OnOff[(int)Status_Code_Displayed.Humidity_Rh_Status] = (int)AIR_ENV_ON_OFF.ON;
			Msr.AirEnv.OnOff[(int)Status_Code_Displayed.PM2_5_Status] = (int)AIR_ENV_ON_OFF.ON;
			Msr.AirEnv.OnOff[(int)Status_Code_Displayed.PM10_Status] = (int)AIR_ENV_ON_OFF.ON;
			Msr.AirEnv.OnOff[(int)Status_Code_Displayed.Formaldehyde_Mg_M_3_Status] = (int)AIR_ENV_ON_OFF.OFF;
			Msr.AirEnv.OnOff[(int)Status_Code_Displayed.Light_Lm_M_2_Status] = (int)AIR_ENV_ON_OFF.OFF;
			Msr.AirEnv.OnOff[(int)Status_Code_Displayed.Noise_Dba_Status] = (int)AIR_ENV_ON_OFF.OFF;
			Msr.AirEnv.OnOff[(int)Status_Code_Displayed.Radiation_C_Status] = (int)AIR_ENV_ON_OFF.OFF;
			Msr.AirEnv.OnOff[(int)Status_Code_Displayed.PMV_Status] = (int)AIR_ENV_ON_OFF.OFF;
			Msr.AirEnv.OnOff[(int)Status_Code_Displayed.PPD_Status] = (int)AIR_ENV_ON_OFF.OFF;
            // The defaults are saved immediately, so the next FileRead loads them from disk.
            bool ret = FileWrite(ListNo);
            return (ret);
        }

        #region 書き込みメソッド
        public bool FileWrite(int ListNo)
        {
            //ファルダ確認
            DirectoryInfo info_dir = new DirectoryInfo(CONST.SD_OP_DIR_NAME);
            if (info_dir.Exists == false)
            {
                info_dir.Create();
            }

            //ファイル確認
            string full_path = CONST.SD_OP_DIR_NAME + "\\";
            full_path += Msr.BuilNameList[ListNo];
            full_path += CONST.AIR_ENV_ON_OFF_FILE;
            full_path += "." + CONST.WORK_EXTENSION;

            //設定ファイルの作成・更新
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(AirEnvOnOff_Struct));
                using (StreamWriter swriter = new StreamWriter(full_path, false, Encoding.GetEncoding("shift_jis")))
                {
                    ser.Serialize(swriter, Msr.AirEnv);
                }
            }
            catch (Exception)
            {
                return (false);
            }

            return (true);
        }
		#endregion

		
        /// <summary>
        /// As with the building record, deleting a missing file still returns true.
        /// </summary>
        public bool FileDelete(int ListNo)
        {
            //ファイル確認
            string file_path = CONST.SD_OP_DIR_NAME + "\\" + Msr.BuilNameList[ListNo] + CONST.AIR_ENV_ON_OFF_FILE + "." + CONST.WORK_EXTENSION;
            try
            {
                File.Delete(file_path);
            }
            catch (Exception)
            {
                return (false);
            }

            return (true);
        }
	}
}
