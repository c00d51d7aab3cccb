using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace CS02
{
    /// <summary>
    /// ビルの法定測定ファイル（\Storage_Card\IaqBLdLegal\&lt;ビル名&gt;.dlw）
    /// Shift_JIS の CSV、行末 CRLF。
    /// </summary>
    public class LegalFileClass
    {
        /// <summary>
        /// カード上の測定情報（Msr.Opb の履歴と回毎の opm）からファイルを作り直す。
        /// １行目：ビル名,開始時刻,測定回数
        /// ２行目以降（履歴が０でない回・場所ごと）：回,測定場所,2/4,測定時刻,在室人数,喫煙者人数,確定値×12
        /// 場所名は Msr.Bl2（選択中のビル）から取る。Msr.Opm は元に戻す。
        /// </summary>
        public bool FileWrite(int BuilListNo, int FloorVol)
        {
            //ファルダ確認
            DirectoryInfo info_dir = new DirectoryInfo(CONST.SD_BUIL_LEGAL_DIR_NAME);
            if (info_dir.Exists == false)
            {
                info_dir.Create();
            }

            string full_path = CONST.SD_BUIL_LEGAL_DIR_NAME + "\\" + Msr.BuilNameList[BuilListNo] + "." + CONST.BUIL_LEGAL_EXTENSION;

            //ヘッダ
            string FileOutData = null;
            FileOutData += Msr.BuilNameList[BuilListNo];
            FileOutData += ",";
            FileOutData += Msr.Opb.StartTime.ToString(CONST.TIME_FORMAT1);
            FileOutData += ",";
            FileOutData += Msr.RepeatNum[BuilListNo].ToString();
            FileOutData += CONST.STRING_DELIMITER1;

            // 読み込みで置き換わる Msr.Opm を退避
            opm_Struct OpmSave = Msr.Opm;
            OpmFileClass OpmFile = new OpmFileClass();
            try
            {
                // FloorHistory は３回分（１回 300 箇所）
                for (int TimesNum = 0; TimesNum < 3; TimesNum++)
                {
                    for (int FloorNum = 0; FloorNum < FloorVol; FloorNum++)
                    {
                        int History = Msr.Opb.FloorHistory[FloorNum + CONST.FLOOR_VOL_MAX * TimesNum];    //(2)測定済　(4)中止
                        if (History == 0)
                            continue;
                        // opm の無い場所は書かない
                        if (OpmFile.FileRead(BuilListNo, FloorNum, TimesNum) == false)
                            continue;

                        FileOutData += (TimesNum + 1).ToString();
                        FileOutData += ",";
                        FileOutData += Msr.Bl2.FloorName[FloorNum];
                        FileOutData += ",";
                        FileOutData += History.ToString();
                        FileOutData += ",";
                        FileOutData += Msr.Opm.MsrTime.ToString(CONST.TIME_FORMAT1);
                        FileOutData += ",";
                        FileOutData += Msr.Opm.OccuVol.ToString();
                        FileOutData += ",";
                        FileOutData += Msr.Opm.SmokerVol.ToString();
                        for (int i = 0; i < (int)MsrItemEnum.ENUM_MAX; i++)
                        {
                            FileOutData += ",";
                            FileOutData += Msr.Opm.ConfirmData[i].ToString(Msr.DataFormat[i]);
                        }
                        FileOutData += CONST.STRING_DELIMITER1;
                    }
                }
            }
            catch (Exception)
            {
                Msr.Opm = OpmSave;
                return (false);
            }
            Msr.Opm = OpmSave;

            //データ書き込み
            try
            {
                using (StreamWriter swriter = new StreamWriter(full_path, false, Encoding.GetEncoding("shift_jis")))
                {
                    swriter.Write(FileOutData);
                }
            }
            catch (Exception)
            {
                return (false);
            }

            return (true);
        }

        /// <summary>
        /// 法定測定ファイルの名前（拡張子なし）を Msr.FileNameList に、数を Msr.FileNameVol に入れる。
        /// フォルダが無ければ作って false、ファイルが無ければ false。
        /// </summary>
        public bool FileListGet()
        {
            DirectoryInfo Di = new DirectoryInfo(CONST.SD_BUIL_LEGAL_DIR_NAME);
            if (!Di.Exists)
            {
                Di.Create();
                Msr.FileNameVol = 0;
                return false;
            }

            FileInfo[] Files = Di.GetFiles("*." + CONST.BUIL_LEGAL_EXTENSION);
            Msr.FileNameVol = Files.Length;
            if (Msr.FileNameVol == 0)
            {
                return false;
            }

            Array.Resize(ref Msr.FileNameList, Msr.FileNameVol);
            for (int i = 0; i < Msr.FileNameVol; i++)
            {
                Msr.FileNameList[i] = Path.GetFileNameWithoutExtension(Files[i].Name);
            }
            return true;
        }

        /// <summary>
        /// FileName は拡張子なし。フォルダが無いか削除で例外なら false。
        /// </summary>
        public bool FileDelete(string FileName)
        {
            DirectoryInfo Dir = new DirectoryInfo(CONST.SD_BUIL_LEGAL_DIR_NAME);
            if (Dir.Exists == false)
            {
                return (false);
            }

            string DeleteFile = CONST.SD_BUIL_LEGAL_DIR_NAME + "\\" + FileName + "." + CONST.BUIL_LEGAL_EXTENSION;
            try
            {
                File.Delete(DeleteFile);
            }
            catch (Exception)
            {
                return (false);
            }
            return (true);
        }

        /// <summary>
        /// FileName は拡張子なし。0 = 転送済、1 = 失敗（元ファイル無しを含む）、2 = USB メモリ未接続。
        /// 同名のファイルは上書きする。
        /// </summary>
        public int FileCopyToUSB(string FileName)
        {
            Application.DoEvents();

            DirectoryInfo Dir = new DirectoryInfo(CONST.USB_DEVICE_NAME);
            if (Dir.Exists == false)
            {
                return (2);
            }

            string ReadFile = CONST.SD_BUIL_LEGAL_DIR_NAME + "\\" + FileName + "." + CONST.BUIL_LEGAL_EXTENSION;
            string CopyFile = CONST.USB_BUIL_LEGAL_DIR_NAME + FileName + "." + CONST.BUIL_LEGAL_EXTENSION;
            try
            {
                File.Copy(ReadFile, CopyFile, true);
            }
            catch (Exception)
            {
                return (1);
            }
            Application.DoEvents();

            return (0);
        }
    }
}
