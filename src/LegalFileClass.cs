using System;

namespace CS02
{
    /// <summary>
    /// ビルの法定測定ファイル（\Storage_Card\IaqBLdLegal\&lt;ビル名&gt;.dlw）
    /// </summary>
    public class LegalFileClass
    {
        public bool FileWrite(int BuilListNo, int FloorVol)
        {
            return false;
        }

        public bool FileListGet()
        {
            return false;
        }

        public bool FileDelete(string FileName)
        {
            return false;
        }

        public int FileCopyToUSB(string FileName)
        {
            return 1;
        }
    }
}
