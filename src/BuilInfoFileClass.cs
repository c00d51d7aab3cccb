/*
 * Saves, lists, reads and deletes comma-separated .bl2 building files under
 * \Storage_Card\IaqBLdInfo, moving their contents to and from the shared Msr.Bl2 record.
 * BuilInfoFileListGet fills Msr.BuilNameList and Msr.RepeatNum first. FileReadBuilInfo and
 * FileDeleteBuilInfo then take an index into that name list, while FileWriteBuilInfo takes a bare
 * name. A file holds three header lines, one line per floor, two lines of twelve upper/lower limit
 * values and two lines of six equipment names, all encoded as Shift_JIS. Reading splits each line
 * on commas and routes every field by its line and column number through FileReadBuilDiv to one
 * handler per kind of line.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.IO;


namespace CS02
{
    /// <summary>
    /// Holds no fields of its own; every method works on the state reached through Msr, so separate
    /// instances share the same data.
    /// </summary>
    class BuilInfoFileClass
    {
        #region ビル情報ファイル削除
        /// <summary>
        /// Deletes the file for entry ListNo of Msr.BuilNameList, so BuilInfoFileListGet must have
        /// filled the list first. An out-of-range ListNo throws before the try, while any failure
        /// of the delete itself is swallowed and the caller is not told.
        /// </summary>
        public void　FileDeleteBuilInfo(int ListNo)
        {
            // ファイル名を決定
            string ExecFullPath ="\\Storage_Card\\IaqBLdInfo\\" + Msr.BuilNameList[ListNo] + ".bl2";

            // ファイルを削除
              try
              {
                  System.IO.File.Delete(ExecFullPath);
              }
              catch (System.Exception)
              {
                  // エラー処理
              }
        }
        #endregion

        #region 挿入ドライブの有無チェック SdCardDrivePresenceChk
        /// <summary>
        /// Reports whether the storage card root exists; every path this class reads or writes sits
        /// beneath it.
        /// </summary>
        public bool SdCardDrivePresenceChk()
        {
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(@"\Storage_Card");
            if (di.Exists)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same existence test for the root named by the literal below; no other method in this
        /// class uses that root.
        /// </summary>
        public bool UsbDrivePresenceChk()
        {
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(@"\ハード ディスク");
            if (di.Exists)
            {
                return true;
            }
            return false;
        }
        #endregion


        #region ビル情報ファイル書き込み FileWriteBuilInfo
        /// <summary>
        /// Writes Msr.Bl2 to Fname.bl2, replacing any existing file of that name. Returns false
        /// only when the folder cannot be created; errors from opening or writing the file
        /// propagate to the caller.
        /// </summary>
        public bool FileWriteBuilInfo(string Fname)
        {
            System.IO.DirectoryInfo CardDi = new System.IO.DirectoryInfo(@"\Storage_Card\IaqBLdInfo");
            if (!CardDi.Exists)
            {
                try
                {
                    // Creates the folder on first use so that opening the StreamWriter below does
                    // not fail on a missing directory.
                    CardDi.Create();
                }
                catch(System.Exception)
                {
                    return false;
                }
            }
            string ExecFullPath = "\\Storage_Card\\IaqBLdInfo\\" + Fname + ".bl2";

            //ファイルクラスの中に書き込みデータを処理
            string FileOutData = null;

            //データの連結
            FileOutData += Msr.Bl2.MeasureNum.ToString();
            // The reader splits on every comma with no quoting, so a text field holding a comma
            // would shift every later field on its line when read back.
            FileOutData += ",";
            FileOutData += Msr.Bl2.BuilName;
            FileOutData += ",";
            FileOutData += Msr.Bl2.PostalCode;
            FileOutData += ",";
            FileOutData += Msr.Bl2.Address;
            FileOutData += "\r\n";

            FileOutData += Msr.Bl2.ReportDestName;
            FileOutData += ",";
            FileOutData += Msr.Bl2.BuilApl;
            FileOutData += ",";
            FileOutData += Msr.Bl2.TotalArea;
            FileOutData += "\r\n";

            // The floor count goes on its own line because the reader uses it to find where the
            // floor lines end; exactly FloorVol floor lines follow, so FloorName and TenantNum
            // must each hold at least FloorVol entries.
            FileOutData += Msr.Bl2.FloorVol.ToString();
            FileOutData += "\r\n";
            for (int i = 0; i < Msr.Bl2.FloorVol; i++)
            {
                FileOutData += Msr.Bl2.FloorName[i];
                FileOutData += ",";
                FileOutData += Msr.Bl2.TenantNum[i].ToString();
                FileOutData += "\r\n";
            }

            string strF = null;
            // Writes the limit pairs for indices 0 to 5 on one line, each formatted with
            // Msr.DataFormat of the same index: twelve fields ordered upper0, lower0, upper1 and
            // so on to lower5, with the line break added once i reaches 5.
            for (int i = 0; ; i++)
            {
                strF = Msr.DataFormat[i];
                FileOutData += Msr.Bl2.UpperLimit[i].ToString(strF);
                FileOutData += ",";
                FileOutData += Msr.Bl2.LowerLimit[i].ToString(strF);
                if (i < 5)
                {
                    FileOutData += ",";
                }
                else
                {
                    FileOutData += "\r\n";
                    break;
                }
            }

            // Second limits line with the same layout for indices 6 to 11;
            // FileReadBuilLineLastFrom2 maps column 2k back to index 6+k, so column 4 becomes
            // UpperLimit[8].
            for (int i = 6; ; i++)
            {
                strF = Msr.DataFormat[i];
                FileOutData += Msr.Bl2.UpperLimit[i].ToString(strF);
                FileOutData += ",";
                FileOutData += Msr.Bl2.LowerLimit[i].ToString(strF);
                if (i < 11)
                {
                    FileOutData += ",";
                }
                else
                {
                    FileOutData += "\r\n";
                    break;
                }
            }

            // When the equipment name array is missing or empty, MsrClass1.InitMsrDeviceSetting is
            // called before the indexed reads below, which reach index 13 and so need at least 14
            // entries.
            if ((Msr.Bl2.EquipName == null) || (Msr.Bl2.EquipName.Length < 1))
            {
                MsrClass1 _MsrClass1 = new MsrClass1();
                _MsrClass1.InitMsrDeviceSetting();
            }

            // Equipment names are written in the order 2,0,1,4,3,5 and then 9,8,6,12,7,13.
            // FileReadBuilLineLastFrom1 and FileReadBuilLineLast use the same column-to-index
            // maps, so a change here needs the matching change there; indices 10 and 11 are not
            // written.
            FileOutData += Msr.Bl2.EquipName[2];
            FileOutData += ",";
            FileOutData += Msr.Bl2.EquipName[0];
            FileOutData += ",";
            FileOutData += Msr.Bl2.EquipName[1];
            FileOutData += ",";
            FileOutData += Msr.Bl2.EquipName[4];
            FileOutData += ",";
            FileOutData += Msr.Bl2.EquipName[3];
            FileOutData += ",";
            FileOutData += Msr.Bl2.EquipName[5];
            FileOutData += "\r\n";

            FileOutData += Msr.Bl2.EquipName[9];
            FileOutData += ",";
            FileOutData += Msr.Bl2.EquipName[8];
            FileOutData += ",";
            FileOutData += Msr.Bl2.EquipName[6];
            FileOutData += ",";
            FileOutData += Msr.Bl2.EquipName[12];
            FileOutData += ",";
            FileOutData += Msr.Bl2.EquipName[7];
            FileOutData += ",";
            FileOutData += Msr.Bl2.EquipName[13];
            FileOutData += "\r\n";

            //測定データ書き込み用のファイルクラスで解放設定準備（書き込むデータが揃ってから開く）
            System.IO.StreamWriter strmWrite = new System.IO.StreamWriter(ExecFullPath, false, System.Text.Encoding.GetEncoding("shift_jis"));

            //データ書き込み
            strmWrite.Write(FileOutData);

            //ファイルクローズ
            strmWrite.Close();

            return true;
        }
        #endregion

        #region ビル情報ファイルリストを配列にセット　BuilInfoFileListGet
        /// <summary>
        /// Creates DirName if it is missing, then counts its *.bl2 files into Msr.BuilVol. On a
        /// missing folder or zero files it returns false and leaves BuilNameList and RepeatNum at
        /// their old sizes. Otherwise both are resized to the count, every RepeatNum entry is reset
        /// to -1, and BuilNameList gets each file name without its extension, in the order GetFiles
        /// returns them.
        /// </summary>
        public bool BuilInfoFileListGet(string DirName)
        {
            //現場情報ファイルのfile数を取得し設定設定
            System.IO.DirectoryInfo Di = new System.IO.DirectoryInfo(DirName);
            if (!Di.Exists)
            {
                Di.Create();
                Msr.BuilVol = 0;
                return false;
            }

            Msr.BuilVol = Di.GetFiles("*.bl2").Length;

            //ファイルならインデックス数をリターン
            if (Msr.BuilVol == 0)
            {
                return false;
            }

            //実際のビルボリューム数で配列サイズを変更
            Array.Resize(ref Msr.BuilNameList, Msr.BuilVol);

            //ファイルリンクの取得配列を準備
            Array.Resize(ref Msr.RepeatNum, Msr.BuilVol);
            for (int i = 0; i < Msr.BuilVol; i++)
            {
                // -1 marks a building whose measure number has not been read yet;
                // FileReadBuilLine1 replaces any value below 1 with the first measure number it
                // parses.
                Msr.RepeatNum[i] = -1;
            }

            //拡張子付きのリストを取得
            int cnt = 0;
            foreach (System.IO.FileInfo fi in Di.GetFiles("*.bl2"))
            {
                // Bare names are stored because the read and delete paths add the folder and the
                // .bl2 extension back.
                Msr.BuilNameList[cnt++] = System.IO.Path.GetFileNameWithoutExtension(fi.Name);
            }

            return true;
        }
        #endregion

        #region　ビル情報ファイル読み込み FileReadBuilInfo
        /// <summary>
        /// Loads the file for BuilNameList[ListNo] into Msr.Bl2, always from
        /// \Storage_Card\IaqBLdInfo whatever folder was listed. Returns false if the file cannot be
        /// opened or a line cannot be read. Fields that fail to parse are skipped without changing
        /// the result, and fields absent from the file keep their previous values.
        /// </summary>
        public bool FileReadBuilInfo(int ListNo)
        {

            // ファイル名を決定
            string ExecFullPath ="\\Storage_Card\\IaqBLdInfo\\" + Msr.BuilNameList[ListNo] + ".bl2";

            //ファイル行をカウント
            int LineCount = 0;
            int StrCount = 0;

            //指定したテキストファイルを読み込むためのストリーム
            System.IO.StreamReader sr;
            try
            {
                sr = new System.IO.StreamReader(ExecFullPath, System.Text.Encoding.GetEncoding("shift_jis"));
            }
            catch (System.Exception)
            {
                return false;
            }

            Msr.FloorVol = -1;

            try
            {
                // Peek returns -1 at end of stream, so reading stops after the last line.
                while (sr.Peek() > -1)
                {
                    //ファイルから１行ずつ読取データ格納
                    string LineData;
                    string[] splitData;
                    try
                    {
                        //ファイルの現在の行を読込
                        LineData = sr.ReadLine();

                        //分割データを格納
                        //LineData=“id,数学,1,100,0” の時の処理
                        //splitData[0]=“id”
                        //splitData[1]=“数学”
                        //splitData[2]=“1”
                        //splitData[3]=“100”
                        //splitData[4]=“0”
                        splitData = LineData.Split(',');
                    }
                    catch (System.Exception)
                    {
                        // The finally block below still closes the reader on this early return.
                        return false;
                    }

                    //測定番号 測定会社名 郵便番号　住所
                    //報告書宛名 建物用途 延べ床面積 階数
                    //階数ごとの配列 4行

                    //各行ごとの保存処理
                    StrCount = 0;
                    // StrCount restarts at 0 on each line so that handlers see the column number;
                    // an empty line splits into one empty field at column 0.
                    foreach (string s in splitData)
                    {
                        // Handler return values are not checked, so a bad field only leaves its
                        // target unchanged.
                        FileReadBuilDiv(s, LineCount, StrCount);
                        StrCount++;
                    }
                    LineCount++;
                }
            }
            finally
            {
                //ファイルを閉じる
                sr.Close();
            }
             
            return true;
        }
        #endregion

        #region　行別データ分割　FileReadBuilDiv
        private void FileReadBuilDiv(string s,int LineCnt,int StrCnt)
        {
            int LineClr00 = 0;
            int LineClr01 = 1;
            int LineClr02 = 2;
            // Recomputed for every field because Msr.FloorVol changes once the third line has been
            // parsed.
            int LineClr03 = 3 + Msr.FloorVol;
            int LineClr04 = 3 + Msr.FloorVol + 1;
            int LineClr05 = 3 + Msr.FloorVol + 2;
            int LineClr06 = 3 + Msr.FloorVol + 3;

            //1行目特殊処理
            if (LineCnt == LineClr00)
            {
                FileReadBuilLine1(s, StrCnt);
                return;
            }
            //2行目特殊処理
            if (LineCnt == LineClr01)
            {
                FileReadBuilLine2(s, StrCnt);
                return;
            }
            //3行目特殊処理
            if (LineCnt == LineClr02)
            {
                FileReadBuilLine3(s, StrCnt);
                return;
            }
            //階数ごと
            //測定機器　6列１行目特殊処理
            if (LineCnt == LineClr06)
            {
                FileReadBuilLineLast(s, StrCnt);
                return;
            }
            if (LineCnt == LineClr05)
            {
                FileReadBuilLineLastFrom1(s, StrCnt);
                return;
            }
         	if (LineCnt == LineClr04)
            {
                FileReadBuilLineLastFrom2(s, StrCnt);
                return;
            }
            if (LineCnt == LineClr03)
            {
                FileReadBuilLineLastFrom3(s, StrCnt);
                return;
            }

            //*************************************************
            //3行 ＋　階数　＋　4行
            //*************************************************
            //１行目は測定番号、ビル名、郵便番号、住所
            //２行目は報告書宛名、用途、延べ床面積
            //３行目は現場の総階数
            //４行目から階数分だけ階名、テナント数が続く
            //その後の2行は管理限度値、最後の2行は測定機器情報

            //階別の行は (LineCnt - 3) が階のインデックスとなる
            // Floor lines start at LineCnt 3, so LineCnt 3 is floor 0. Any line after the second
            // equipment line also lands here with an index past the floor arrays, so the file must
            // end there.
            FileReadBuilLineFloor(s, StrCnt, LineCnt - 3);

        }
        #endregion

        #region　ビル情報ファイル読み込み１行目　FileReadBuilLine1
        /// <summary>
        /// Fills the measure number, building name, postal code and address from columns 0 to 3.
        /// The caller ignores the result, and column 0 returns false even when the number parses.
        /// </summary>
        private bool FileReadBuilLine1(string s, int StrCnt)
        {
            bool ret = false;
            switch (StrCnt)
            {
                //測定番号
                case 0:
                    try
                    {
                        // A non-numeric value leaves MeasureNum unchanged and skips the RepeatNum
                        // update below.
                        Msr.Bl2.MeasureNum = int.Parse(s);
                    }
                    catch (System.Exception)
                    {
                        ret = false;
                        break;
                    }

                    //指定のビル名測定番号の繰り返し回数が格納されているかどうか
                    //最初の読み込みの場合は、測定番号をセット
                    if (Msr.RepeatNum[Msr.BuilCurrentNum] < 1)
                    {
                        // The slot is chosen by Msr.BuilCurrentNum, not by the list index given to
                        // FileReadBuilInfo. Only a slot still below 1, such as the -1 set by
                        // BuilInfoFileListGet, takes the parsed number, so a later read of the
                        // same building keeps the first number stored.
                        Msr.RepeatNum[Msr.BuilCurrentNum] = Msr.Bl2.MeasureNum;
                    }
                    break;

                //ビル名
                case 1:
                    Msr.Bl2.BuilName = s;
                    ret = true;
                    break;

                //郵便番号
                case 2:
                    Msr.Bl2.PostalCode = s;
                    ret = true;
                    break;

                //住所
                case 3:
                    Msr.Bl2.Address = s;
                    ret = true;
                    break;

                default:
                    ret = false;
                    break;
            }
            return ret;
        }
        #endregion

        #region　ビル情報ファイル読み込み２行目　FileReadBuilLine2
        /// <summary>
        /// Columns 0 to 2 fill the report addressee, building use and total floor area; further
        /// columns are ignored.
        /// </summary>
        private void FileReadBuilLine2(string s, int StrCnt)
        {
            switch (StrCnt)
            {
                //報告書宛名
                case 0:
                    Msr.Bl2.ReportDestName = s;
                    break;

                //建物用途
                case 1:
                    Msr.Bl2.BuilApl = s;
                    break;

                //延べ床面積
                case 2:
                    Msr.Bl2.TotalArea = s;
                    break;

                default:
                    break;
            }
            return;
        }
        #endregion

        #region　ビル情報ファイル読み込み３行目　FileReadBuilLine3
        /// <summary>
        /// Only column 0 is used. int.Parse is not guarded here, so a non-numeric count throws out
        /// through FileReadBuilInfo after its finally closes the file.
        /// </summary>
        private void FileReadBuilLine3(string s, int StrCnt)
        {
            if(StrCnt != 0)
            {
                return;
            }

            //階数
            Msr.Bl2.FloorVol = int.Parse(s);
            //階数を再取得
            Msr.FloorVol = Msr.Bl2.FloorVol;
            //階数分の配列の再準備
            Array.Resize(ref Msr.Bl2.FloorName, Msr.FloorVol);
            // Array.Resize keeps existing elements, so FloorName entries from an earlier building
            // stay until floor lines overwrite them, while TenantNum is cleared to 0 below. A
            // negative count makes Array.Resize throw.
            Array.Resize(ref Msr.Bl2.TenantNum, Msr.FloorVol);
            for (int i = 0; i < Msr.FloorVol; i++)
            {
                Msr.Bl2.TenantNum[i] = 0;
            }
        }
        #endregion

        #region　ビル情報ファイル読み込み階別　FileReadBuilLineFloor
        /// <summary>
        /// Column 0 is the floor name and column 1 the tenant count for floor FloorCnt; a
        /// non-numeric count leaves the 0 set by FileReadBuilLine3.
        /// </summary>
        private bool FileReadBuilLineFloor(string s, int StrCnt,int FloorCnt)
        {
            bool ret = false;
            switch (StrCnt)
            {
                /////////////////////////////////////////
                //階数の名前の格納
                case 0:
                    Msr.Bl2.FloorName[FloorCnt] = s;
                    ret = true;
                    break;

                //階数ごとにテナント数を取得
                case 1:
                    try
                    {
                        Msr.Bl2.TenantNum[FloorCnt] = int.Parse(s);
                        ret = true;
                    }
                    catch(System.Exception)
                    {
                        ret = false;
                    }
                    break;

                default:
                    ret = false;
                    break;
            }
            return ret;
        }
        #endregion

        #region　ビル情報ファイル読み込み最終列3行目ここから　FileReadBuilLineLastFrom
        /// <summary>
        /// Fills limits 0 to 5 from the first limits line: column 2k sets UpperLimit[k] and column
        /// 2k+1 sets LowerLimit[k], so column 7 sets LowerLimit[3]. Any value that Double.Parse
        /// rejects with FormatException is skipped.
        /// </summary>
        private bool FileReadBuilLineLastFrom3(string s, int StrCnt)
        {
            //実質文字列の場合doubleはtry-catch文がいるので以下の記載を追加

            double d;
            try
            {
                d = Double.Parse(s);
            }
            catch (System.FormatException)
            {
                return false;
            }

            switch (StrCnt)
            {
                /////////////////////////////////////////
                //上限値・下限値
                //管理限度値
                case 0:
                    // Parses again instead of using d; the result equals d.
                    Msr.Bl2.UpperLimit[0] = Double.Parse(s);
                    break;
                case 1:
                    Msr.Bl2.LowerLimit[0] = Double.Parse(s);
                    break;
                case 2:
                    Msr.Bl2.UpperLimit[1] = d;
                    break;
                case 3:
                    Msr.Bl2.LowerLimit[1] = d;
                    break;
                case 4:
                    Msr.Bl2.UpperLimit[2] = d;
                    break;
                case 5:
                    Msr.Bl2.LowerLimit[2] = d;
                    break;
                case 6:
                    Msr.Bl2.UpperLimit[3] = d;
                    break;
                case 7:
                    Msr.Bl2.LowerLimit[3] = d;
                    break;
                case 8:
                    Msr.Bl2.UpperLimit[4] = d;
                    break;
                case 9:
                    Msr.Bl2.LowerLimit[4] = d;
                    break;
                case 10:
                    Msr.Bl2.UpperLimit[5] = d;
                    break;
                case 11:
                    Msr.Bl2.LowerLimit[5] = d;
                    break;

                default:
                    return false;
            }
            return true;
        }
        #endregion

        #region　ビル情報ファイル読み込み最終列2行目ここから　FileReadBuilLineLastFrom
        /// <summary>
        /// Same as FileReadBuilLineLastFrom3 but for indices 6 to 11: column 2k goes to
        /// UpperLimit[6+k], so column 10 sets UpperLimit[11].
        /// </summary>
        private bool FileReadBuilLineLastFrom2(string s, int StrCnt)
        {
            //実質文字列の場合doubleはtry-catch文がいるので以下の記載を追加

            double d;
            try
            {
                d = Double.Parse(s);
            }
            catch (System.FormatException)
            {
                return false;
            }
            switch (StrCnt)
            {
                /////////////////////////////////////////
                //上限値・下限値
                //管理限度値
                case 0:
                    Msr.Bl2.UpperLimit[6] = Double.Parse(s);
                    break;
                case 1:
                    Msr.Bl2.LowerLimit[6] = Double.Parse(s);
                    break;
                case 2:
                    Msr.Bl2.UpperLimit[7] = d;
                    break;
                case 3:
                    Msr.Bl2.LowerLimit[7] = d;
                    break;
                case 4:
                    Msr.Bl2.UpperLimit[8] = d;
                    break;
                case 5:
                    Msr.Bl2.LowerLimit[8] = d;
                    break;
                case 6:
                    Msr.Bl2.UpperLimit[9] = d;
                    break;
                case 7:
                    Msr.Bl2.LowerLimit[9] = d;
                    break;
                case 8:
                    Msr.Bl2.UpperLimit[10] = d;
                    break;
                case 9:
                    Msr.Bl2.LowerLimit[10] = d;
                    break;
                case 10:
                    Msr.Bl2.UpperLimit[11] = d;
                    break;
                case 11:
                    Msr.Bl2.LowerLimit[11] = d;
                    break;

                default:
                    return false;
            }
            return true;
        }
        #endregion

        #region　ビル情報ファイル読み込み測定機器　FileReadBuilLineLastFrom1
        /// <summary>
        /// Reverses the first equipment line of FileWriteBuilInfo: column 0 goes to EquipName[2], 1
        /// to [0], 2 to [1], 3 to [4], 4 to [3] and 5 to [5], and further columns are ignored.
        /// EquipName must already exist, since nothing here creates it.
        /// </summary>
        private void FileReadBuilLineLastFrom1(string s, int StrCnt)
        {
            switch (StrCnt)
            {
                case 0:
                    Msr.Bl2.EquipName[2] = s;
                    break;
                case 1:
                    Msr.Bl2.EquipName[0] = s;
                    break;
                case 2:
                    Msr.Bl2.EquipName[1] = s;
                    break;
                case 3:
                    Msr.Bl2.EquipName[4] = s;
                    break;
                case 4:
                    Msr.Bl2.EquipName[3] = s;
                    break;
                case 5:
                    Msr.Bl2.EquipName[5] = s;
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region　ビル情報ファイル読み込み測定機器　FileReadBuilLineLast
        /// <summary>
        /// Second equipment line, the last line of the file: columns 0 to 5 go to EquipName 9, 8,
        /// 6, 12, 7 and 13, matching the order the writer uses.
        /// </summary>
        private void FileReadBuilLineLast(string s, int StrCnt)
        {
            switch (StrCnt)
            {
                case 0:
                    Msr.Bl2.EquipName[9] = s;
                    break;
                case 1:
                    Msr.Bl2.EquipName[8] = s;
                    break;
                case 2:
                    Msr.Bl2.EquipName[6] = s;
                    break;
                case 3:
                    Msr.Bl2.EquipName[12] = s;
                    break;
                case 4:
                    Msr.Bl2.EquipName[7] = s;
                    break;
                case 5:
                    Msr.Bl2.EquipName[13] = s;
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
