/*
 * Entry point: clears the battery flag, then runs FormBase as the main form until it closes.
 */
using System; //Consoleの使用
using System.Windows.Forms; //Applicationの使用
using System.Globalization; //CultureInfoの使用
using System.Threading; //Threadの使用


namespace CS02
{
    static class Program
    {
        #region メインメソッド
        [STAThread]          //Windows Forms はシングルスレッドアパートメントで動かす（ファイルダイアログ・クリップボード等の OLE 呼び出しに必要）
        static void Main()
        {
            // Runs before Application.Run, so ButteryFlg.Flg is already false when FormBase is
            // created.
            MsrInitMgt();

            //----------------------------------
            // Form実行 (引数なしバージョン)
            //----------------------------------
            Application.Run(new FormBase());
        }
        #endregion ------------------------------------------------メインメソッド

        #region MsrInitMgt()<MsrInitMgt>
        //app起動

        private static void MsrInitMgt()
        {
            ButteryFlg.Flg = false;
        }
        #endregion
    }
}
