/*
 * Screen with six text fields whose code-behind handles only the shared screen helper and
 * navigation. Load creates Screen1 and Closing releases it, so the click handlers rely on the form
 * being open. pictureBox1 and BackJump open FormNo10, and MenuJump opens FormNo2. Each shows the
 * new form, sends this one back and closes it, and does nothing while Msr.KeyPushEnable is false.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace CS02
{
    public partial class FormNo11 : Form
    {
        public FormNo11()
        {
            InitializeComponent();
        }

        private void FormNo11_Load(object sender, EventArgs e)
        {
            //共通画面データ準備
            Screen1 = new Screen1Class();
            Screen1.Init("測定会社登録（オプション）", this);
            // Focus starts on the button rather than on a text box.
            PanelOffBtn.Focus();
        }

        private void FormNo11_Closing(object sender, CancelEventArgs e)
        {
            //共通画面データ解放
            Screen1.DeInit();
            Screen1 = null;
            System.GC.Collect();            //強制ガベージコレクション
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (!Msr.KeyPushEnable)
            {
                return;
            }
            Screen1.KeyClickSound();

            //次画面準備
            FormNo10 f10;
            f10 = new FormNo10();
            f10.Show();

            //画面を非表示化
            this.SendToBack();

            //閉じる
            this.Close();
        }

        private void MenuJump_Click(object sender, EventArgs e)
        {
            if (!Msr.KeyPushEnable)
            {
                return;
            }
            Screen1.KeyClickSound();

            //次画面準備
            FormNo2 f2;
            f2 = new FormNo2();
            f2.Show();

            //画面を非表示化
            this.SendToBack();

            //閉じる
            this.Close();
        }

        private void BackJump_Click(object sender, EventArgs e)
        {
            if (!Msr.KeyPushEnable)
            {
                return;
            }
            Screen1.KeyClickSound();


            //次画面準備
            FormNo10 f10;
            f10 = new FormNo10();
            f10.Show();

            //画面を非表示化
            this.SendToBack();

            //閉じる
            this.Close();
        }

        /// <summary>
        /// Every key press in a text box plays the click sound, and Enter also moves focus to
        /// PanelOffBtn.
        /// </summary>
        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            //テキスト入力で改行コードをチェック
            //改行コードなら決定とみなして入力[パネルOFFボタン]にフォーカスする
            if (e.KeyChar.ToString() == "\r" )
            {
                PanelOffBtn.Focus();
            }
            Screen1.KeyClickSound();
        }

        private void PanelOffBtn_Click(object sender, EventArgs e)
        {
            Screen1.KeyClickSound();
        }
    }
}
