/*
 * Stores repeat-measurement results as comma-separated Shift_JIS text files in the fixed folder
 * \Storage_Card\IaqBLdRepeat. FileCreate makes the folder if needed and writes a fresh header;
 * FileAppend then adds one record per call, each a timestamp line followed by two value rows;
 * FileRead loads a whole file back into Normal.ReadFileStr line by line. FileCopyToUSB copies a
 * file to the \ハード ディスク folder and FileDelete removes one. Values come from the static Normal and
 * Msr state, and open, write, read, copy and delete failures are caught and reported through
 * return values.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;


namespace CS02
{
    /// <summary>
    /// Bundles building data for a .bl2 file: name, address details, floors, tenants and
    /// per-equipment limits; as a struct its arrays start null and copies of it share the same
    /// arrays.
    /// </summary>
    public struct Bl2FileStruct
    {
        public int MeasureNum;
        public string BuilName;

        public string PostalCode;
        public string Address;
        public string ReportDestName;
        public string BuilApl;
        public string TotalArea;


        public int FloorVol;                           // 階層数
        public string[] FloorName;                     // 階層名

        public int[] TenantNum;                        // テナント数

        public string[] EquipName;                     // 機器名
        public double[] LowerLimit;                    // 下限値
        public double[] UpperLimit;                    // 上限値

        public string[] ReadFileStr;                   // .bl2ファイルを読みて保存した文字列配列
    }

    /// <summary>
    /// Holds no state: every method builds its path by joining a fixed folder and the given name,
    /// so the name is used exactly as passed.
    /// </summary>
    class RepeatFileClass
    {
        /// <summary>
        /// Creates the folder if absent, opens the file in overwrite mode and writes seven header
        /// rows: timing, two on/off rows, two unit rows and two column-title rows. Returns false
        /// when opening or writing fails, otherwise true.
        /// </summary>
        public bool FileCreate(string SaveFileName)
        {                                              // check exist Directory in sd-card ...start
            DirectoryInfo Dir = new DirectoryInfo("\\Storage_Card\\IaqBLdRepeat");

            if (Dir.Exists.Equals(false))
            {
                Dir.Create();
            }
                                                       // check exist Directory in device ...end 
                                                       // ----------------------------------------------------------
                                                       //      file creation,    save  directory name
                                                       // ==========================================================
            string SaveMsrPathName = "\\Storage_Card\\IaqBLdRepeat";
            // The name is appended as given, so the caller must include any extension.
            SaveMsrPathName += "\\" + SaveFileName;


            StreamWriter SW;
            try
            {
                // false means an existing file of this name is truncated; Shift_JIS matches
                // FileRead, so the Japanese column titles read back intact.
                SW = new StreamWriter(SaveMsrPathName, false, Encoding.GetEncoding("shift_jis"));
            }
            catch (Exception ex)
            {
                /// exception handling ... start
                return (false);
                ///// exception handling ... end
            }
            // Starting from null works because string concatenation treats null as empty.
            string strLine = null;

            /// make axis string ... start
            TimeSpan interval = TimeSpan.FromSeconds((double)Normal.IntervalSetting);
            // TimeSpan.ToString gives [d.]hh:mm:ss; for example 600 seconds becomes 00:10:00 and
            // 90000 seconds becomes 1.01:00:00.
            strLine += interval.ToString();
            strLine += ",";
            interval = TimeSpan.FromSeconds((double)Normal.TotalTime);
            strLine += interval.ToString();
            strLine += ",";
            // Row 1 ends with the TimesSetting number, giving three fields: interval, total time,
            // count.
            strLine += Msr.Regist1.TimesSetting.ToString();
            strLine += "\r\n";
            // The last item ends the row with CRLF instead of a comma, so no row has a trailing
            // separator.
            for (int Item1Cnt = (int)MsrItemEnum.TEMPERATURE; Item1Cnt <= (int)MsrItemEnum.DUST; Item1Cnt++)
            {
                // OnOffSetting is indexed by MsrItemEnum; the two rows together read indices 0 to
                // 11, so the array needs at least 12 entries.
                strLine += Msr.Regist1.OnOffSetting[Item1Cnt].ToString();
                if (Item1Cnt == (int)MsrItemEnum.DUST)
                {
                    strLine += "\r\n";
                    break;
                }
                strLine += ",";
            }
            // The second flag row covers ILLUMINATION through PPD, indices 6 to 11, matching the
            // second data row FileAppend writes.
            for (int Item2Cnt = (int)MsrItemEnum.ILLUMINATION; Item2Cnt <= (int)MsrItemEnum.PPD; Item2Cnt++)
            {
                strLine += Msr.Regist1.OnOffSetting[Item2Cnt].ToString();
                if (Item2Cnt == (int)MsrItemEnum.PPD)
                {
                    strLine += "\r\n";
                    break;
                }
                strLine += ",";
            }

            // Each unit is followed by three separators so it lands in column 3×i, above the
            // average column of item i in the title and data rows; EquipItemEnum and MsrItemEnum
            // share values 0 to 11, so the indices line up.
            for (int Item1Cnt = (int)EquipItemEnum.TEMPERATURE; Item1Cnt <= (int)EquipItemEnum.DUST; Item1Cnt++)
            {
                strLine += Msr.Units[Item1Cnt];
                if (Item1Cnt == (int)EquipItemEnum.DUST)
                {
                    strLine += "\r\n";
                    break;
                }
                strLine += ",,,";
            }
            for (int Msr2Num = (int)EquipItemEnum.ILLUMINATION; Msr2Num <= (int)EquipItemEnum.PPD; Msr2Num++)
            {
                strLine += Msr.Units[Msr2Num];
                if (Msr2Num == (int)EquipItemEnum.PPD)
                {
                    strLine += "\r\n";
                    break;
                }
                strLine += ",,,";
            }

            for (int Msr1Num = (int)EquipItemEnum.TEMPERATURE; Msr1Num <= (int)EquipItemEnum.DUST; Msr1Num++)
            {
                // Each item gets three titles, its Descript text plus 平均, 最大 and 最小 (average,
                // maximum, minimum), matching the order FileAppend writes values in.
                string TargetMsr = Msr.Descript[Msr1Num];
                strLine = strLine + TargetMsr + "平均" + ",";
                strLine = strLine + TargetMsr + "最大" + ",";
                strLine = strLine + TargetMsr + "最小";
                if (Msr1Num == (int)EquipItemEnum.DUST)
                {
                    strLine += "\r\n";
                    break;
                }
                else
                {
                    strLine += ",";
                }

            }
            // The second title row, ILLUMINATION through PPD, ends the header; FileAppend records
            // follow it.
            for (int Msr2Num = (int)EquipItemEnum.ILLUMINATION; Msr2Num <= (int)EquipItemEnum.PPD; Msr2Num++)
            {
                string TargetMsr = Msr.Descript[Msr2Num];
                strLine = strLine + TargetMsr + "平均" + ",";
                strLine = strLine + TargetMsr + "最大" + ",";
                strLine = strLine + TargetMsr + "最小";
                if (Msr2Num == (int)EquipItemEnum.PPD)
                {
                    strLine += "\r\n";
                    break;
                }
                else
                {
                    strLine += ",";
                }
            }
            // make axis string ... end
            // -----------------------------------------------------------
            //        write file to SD-card
            //============================================================
            try
            {
                // Disposing the writer flushes and closes the file; if Write throws, the open has
                // already emptied the file and false is returned.
                using (SW)
                {
                    SW.Write(strLine);
                }
            }
            catch (Exception ex)
            {
                /// exception handling ... start
                return (false);
                /// exception handling ... end
            }
            return (true);
        }
        /// <summary>
        /// Adds one record: a timestamp line, then the TEMPERATURE to DUST values, then the
        /// ILLUMINATION to PPD values, each item as average,maximum,minimum. Unlike FileCreate it
        /// returns false when the folder is missing instead of making it, so the folder must
        /// already exist, as FileCreate leaves it.
        /// </summary>
        public bool FileAppend(string SaveFileName)
        {                                              // check exist Directory in sd-card ...start
            DirectoryInfo Dir = new DirectoryInfo("\\Storage_Card\\IaqBLdRepeat");

            if (Dir.Exists.Equals(false))
            {
                return (false);
            }
                                                       // check exist Directory in device ...end 
                                                       // ----------------------------------------------------------
                                                       //      file creation,    save  directory name
                                                       // ==========================================================
            string SaveMsrPathName = "\\Storage_Card\\IaqBLdRepeat";
            SaveMsrPathName += "\\" + SaveFileName;


            StreamWriter SW;
            try
            {
                // true opens for appending; a missing file is created, in which case the record
                // has no header above it.
                SW = new StreamWriter(SaveMsrPathName, true, Encoding.GetEncoding("shift_jis"));
            }
            catch (Exception ex)
            {
                /// exception handling ... start
                return (false);
                ///// exception handling ... end
            }
                                                       // ==========================================================

                                                       //Time字列
            string strLine = null;
            // 24-hour time; the / in a custom format is replaced by the current culture's date
            // separator.
            strLine += Normal.TimeVal.ToString("yyyy/MM/dd HH:mm:ss");
            strLine += "\r\n";

            string ValFormat;
            // 測定値の作成 --- start
            for (int Num = (int)MsrItemEnum.TEMPERATURE; Num <= (int)MsrItemEnum.DUST; Num++)
            {
                // Only the maximum decides validity: at or beyond ±99999 all three fields become
                // ----, so a maximum of 99999.0 prints ----,----,---- even when the average and
                // minimum are ordinary.
                double TargetValMax = Normal.MaxVal[Num];
                const double UPPER_LIMIT = 99999.0;
                const double LOWER_LIMIT = -99999.0;

                if (TargetValMax <= LOWER_LIMIT || TargetValMax >= UPPER_LIMIT)
                {
                    strLine += "----,----,----";
                }
                else
                {   // 平均最大最小
                    // Msr.DataFormat holds a numeric format string per item, applied to all three
                    // values; with "0.0", 23.46 would print as 23.5.
                    ValFormat = Msr.DataFormat[Num];
                    strLine += Normal.AvrVal[Num].ToString(ValFormat);
                    strLine += ",";
                    strLine += Normal.MaxVal[Num].ToString(ValFormat);
                    strLine += ",";
                    strLine += Normal.MinVal[Num].ToString(ValFormat);
                }

                // DUST closes the first row with CRLF, so the row has exactly 18 fields and no
                // trailing comma.
                if (Num == (int)MsrItemEnum.DUST)
                {
                    strLine += "\r\n";
                    break;
                }
                else
                {
                    strLine += ",";
                }
            }
            // The second row repeats the same rules for ILLUMINATION through PPD, indices 6 to 11
            // of the Normal arrays, which must therefore hold at least 12 values.
            for (int Num = (int)MsrItemEnum.ILLUMINATION; Num <= (int)MsrItemEnum.PPD; Num++)
            {
                double TargetValMax = Normal.MaxVal[Num];
                const double UPPER_LIMIT = 99999.0;
                const double LOWER_LIMIT = -99999.0;

                if (TargetValMax <= LOWER_LIMIT || TargetValMax >= UPPER_LIMIT)
                {
                    strLine += "----,----,----";
                }
                else
                {   // 平均最大最小
                    ValFormat = Msr.DataFormat[Num];
                    strLine += Normal.AvrVal[Num].ToString(ValFormat);
                    strLine += ",";
                    strLine += Normal.MaxVal[Num].ToString(ValFormat);
                    strLine += ",";
                    strLine += Normal.MinVal[Num].ToString(ValFormat);
                }

                if (Num == (int)MsrItemEnum.PPD)
                {
                    strLine += "\r\n";
                    break;
                }
                else
                {
                    strLine += ",";
                }
            }
            // write the SD-card ... start
            try
            {
                // Dispose flushes the record; each call opens and closes the file, so records
                // reach the card one at a time.
                using (SW)
                {
                    SW.Write(strLine);
                }
            }
            catch (Exception ex)
            {
                /// exception handling ... start
                return (false);
                ///// exception handling ... end
            }
                                                      // ==========================================================
            return (true);
        }
        /// <summary>
        /// Loads the whole file into Normal.ReadFileStr, one string per line. Returns false when
        /// the folder or file is missing or reading fails, leaving ReadFileStr unchanged in those
        /// cases.
        /// </summary>
        public bool FileRead(string ReadFileName)
        {                                              // check exist Directory in sd-card ...start
            DirectoryInfo Dir = new DirectoryInfo("\\Storage_Card\\IaqBLdRepeat");

            if (Dir.Exists.Equals(false))
            {
                return (false);
            }
                                                       // check exist Directory in device ...end 
                                                       // ----------------------------------------------------------
                                                       //      file creation,    save  directory name
                                                       // ==========================================================
            string ReadFile = "\\Storage_Card\\IaqBLdRepeat";
            ReadFile += "\\" + ReadFileName;
            FileInfo FileCheck = new FileInfo(ReadFile);
            if (FileCheck.Exists.Equals(true))
            {
                try
                {
                    string FileText;
                    using (StreamReader SR = new StreamReader(ReadFile, Encoding.GetEncoding("shift_jis")))
                    {
                        FileText = SR.ReadToEnd();
                    }
                    // Collapsing CRLF to CR lets a single separator split lines; a lone LF is not
                    // a separator and stays inside its line.
                    FileText = FileText.Replace("\r\n", "\r");

                    // Trimming CRs first drops leading and final line breaks, so A CRLF B CRLF
                    // yields two entries, not three; blank lines inside remain as empty strings,
                    // and an empty file yields one empty string.
                    Normal.ReadFileStr = FileText.Trim("\r".ToCharArray()).Split("\r".ToCharArray());
                }
                catch (Exception ex)
                {
                    /// exception handling ... start
                    return (false);
                    /// exception handling ... end
                }
            }
            else
            {
                return (false);
            }
            return (true);
        }

        /// <summary>
        /// Copies a file from the repeat folder into \ハード ディスク, overwriting any copy there. Returns
        /// 2 if that destination folder is missing, 1 if the copy fails (including a missing source
        /// file), and 0 on success.
        /// </summary>
        public int FileCopyToUSB(string FileName)
        {
            // Lets pending window messages run before the file work starts.
            Application.DoEvents();
                                                       // check exist Directory in sd-card ...start
            DirectoryInfo Dir = new DirectoryInfo("\\ハード ディスク");

            if (Dir.Exists.Equals(false))
            {
                return (2);
            }
                                                       // check exist Directory in device ...end 
                                                       // ----------------------------------------------------------
                                                       //      file creation,    save  directory name
                                                       // ==========================================================

            string ReadFile = "\\Storage_Card\\IaqBLdRepeat";
            ReadFile += "\\" + FileName;

            string CopyFile = "\\ハード ディスク";
            CopyFile += "\\" + FileName;
            try
            {
                File.Copy(ReadFile, CopyFile, true);
            }
            catch (Exception ex)
            {
                /// exception handling ... start
                return (1);
                /// exception handling ... end
            }
            // Processes window messages queued during the copy.
            Application.DoEvents();

            return (0);
        }

        /// <summary>
        /// Deletes one file from the repeat folder; returns false when the folder is missing or
        /// File.Delete throws, otherwise true.
        /// </summary>
        public bool FileDelete(string DeleteFileName)
        {                                              // check exist Directory in sd-card ...start
            DirectoryInfo Dir = new DirectoryInfo("\\Storage_Card\\IaqBLdRepeat");

            if (Dir.Exists.Equals(false))
            {
                return (false);
            }
                                                       // check exist Directory in device ...end 
                                                       // ----------------------------------------------------------
                                                       //      file creation,    save  directory name
                                                       // ==========================================================
            string DeleteFile = "\\Storage_Card\\IaqBLdRepeat";
            DeleteFile += "\\" + DeleteFileName;
            try
            {
                File.Delete(DeleteFile);
            }
            catch (Exception ex)
            {
                /// exception handling ... start
                return (false);
                /// exception handling ... end
            }
            return (true);
        }
    }
}
