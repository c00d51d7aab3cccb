/*
 * Shows the live values of every measurement item that is switched on, and on 確定 stores them as
 * the result for the selected building, location and round. Load fills the header from
 * Msr.BuilCurrentNum, Msr.FloorNum and Msr.Opb.TimesNum, packs the ON items into the first display
 * slots and starts a 500 ms refresh. ConfirmBtn_Click marks the location as measured, copies the
 * current values and writes the Ope, Opm, Opb and Legal files. It then uses a new FormNo4 to test
 * whether the round or the whole building is finished. Every exit sets Msr.FloorNum to -1, so a
 * location must be chosen again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CS02
{
    /// <summary>
    /// 空気環境測定（測定中の画面）
    /// FormNo4 の測定開始から開き、ONの測定項目の現在値を表示する。確定で測定場所を測定済(2)にする。
    /// </summary>
    public class FormNo5 : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox MenuJump;
        private System.Windows.Forms.PictureBox BackJump;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label BuilLabel;
        private System.Windows.Forms.Label FloorLabel;
        private System.Windows.Forms.Label TimesLabel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label[] NameLabel;
        private System.Windows.Forms.Label[] ValueLabel;
        private System.Windows.Forms.Label[] UnitLabel;
        private System.Windows.Forms.Button ConfirmBtn;
        private System.Windows.Forms.Timer DispTimer;
        private Screen1Class Screen1;

        /// <summary>
        /// 表示欄ごとの測定項目番号（ONの項目を順に詰める）
        /// </summary>
        private int[] ItemNo = new int[(int)MsrItemEnum.ENUM_MAX];
        /// <summary>
        /// Number of ON items, which is how many leading entries of ItemNo and of the label arrays
        /// are in use; Load sets it and ValueRefresh reads it.
        /// </summary>
        private int ItemVol = 0;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Slot i is laid out column first, six per column: column i / 6 is at x = 10 + 392 *
        /// column and row i % 6 is at y = 8 + 46 * row, so slot 7 starts at (402, 54). Because Load
        /// packs ON items from slot 0, the left column fills first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNo5));
            this.MenuJump = new System.Windows.Forms.PictureBox();
            this.BackJump = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.BuilLabel = new System.Windows.Forms.Label();
            this.FloorLabel = new System.Windows.Forms.Label();
            this.TimesLabel = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.NameLabel = new System.Windows.Forms.Label[(int)MsrItemEnum.ENUM_MAX];
            this.ValueLabel = new System.Windows.Forms.Label[(int)MsrItemEnum.ENUM_MAX];
            this.UnitLabel = new System.Windows.Forms.Label[(int)MsrItemEnum.ENUM_MAX];
            this.ConfirmBtn = new System.Windows.Forms.Button();
            this.DispTimer = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // MenuJump
            // 
            this.MenuJump.BackColor = System.Drawing.Color.FromArgb(0, 18, 59);
            this.MenuJump.Image = ((System.Drawing.Image)(resources.GetObject("MenuJump.Image")));
            this.MenuJump.Location = new System.Drawing.Point(50, 0);
            this.MenuJump.Name = "MenuJump";
            this.MenuJump.Size = new System.Drawing.Size(50, 50);
            this.MenuJump.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.MenuJump.Click += new System.EventHandler(this.MenuJump_Click);
            // 
            // BackJump
            // 
            this.BackJump.BackColor = System.Drawing.Color.FromArgb(0, 18, 59);
            this.BackJump.Image = ((System.Drawing.Image)(resources.GetObject("BackJump.Image")));
            this.BackJump.Location = new System.Drawing.Point(0, 0);
            this.BackJump.Name = "BackJump";
            this.BackJump.Size = new System.Drawing.Size(50, 50);
            this.BackJump.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.BackJump.Click += new System.EventHandler(this.BackJump_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("ＭＳ ゴシック", 18F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(3, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 36);
            this.label1.Text = "測定ビル名";
            // 
            // BuilLabel
            // 
            this.BuilLabel.Font = new System.Drawing.Font("ＭＳ ゴシック", 20F, System.Drawing.FontStyle.Bold);
            this.BuilLabel.ForeColor = System.Drawing.Color.Black;
            this.BuilLabel.Location = new System.Drawing.Point(159, 2);
            this.BuilLabel.Name = "BuilLabel";
            this.BuilLabel.Size = new System.Drawing.Size(616, 40);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("ＭＳ ゴシック", 18F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(3, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(150, 36);
            this.label2.Text = "測定場所";
            // 
            // FloorLabel
            // 
            this.FloorLabel.Font = new System.Drawing.Font("ＭＳ ゴシック", 20F, System.Drawing.FontStyle.Bold);
            this.FloorLabel.ForeColor = System.Drawing.Color.Black;
            this.FloorLabel.Location = new System.Drawing.Point(159, 44);
            this.FloorLabel.Name = "FloorLabel";
            this.FloorLabel.Size = new System.Drawing.Size(400, 40);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("ＭＳ ゴシック", 18F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Location = new System.Drawing.Point(575, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(126, 36);
            this.label3.Text = "測定回数";
            // 
            // TimesLabel
            // 
            this.TimesLabel.Font = new System.Drawing.Font("ＭＳ ゴシック", 20F, System.Drawing.FontStyle.Bold);
            this.TimesLabel.ForeColor = System.Drawing.Color.Black;
            this.TimesLabel.Location = new System.Drawing.Point(705, 44);
            this.TimesLabel.Name = "TimesLabel";
            this.TimesLabel.Size = new System.Drawing.Size(80, 40);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(235, 241, 255);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.BuilLabel);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.FloorLabel);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.TimesLabel);
            this.panel1.Location = new System.Drawing.Point(3, 54);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(794, 86);
            // 
            // NameLabel / ValueLabel / UnitLabel（２列×６行、内容は Load で）
            // 
            for (int i = 0; i < (int)MsrItemEnum.ENUM_MAX; i++)
            {
                int x = 10 + 392 * (i / 6);
                int y = 8 + 46 * (i % 6);
                this.NameLabel[i] = new System.Windows.Forms.Label();
                this.NameLabel[i].Font = new System.Drawing.Font("ＭＳ ゴシック", 18F, System.Drawing.FontStyle.Bold);
                this.NameLabel[i].ForeColor = System.Drawing.Color.Blue;
                this.NameLabel[i].Location = new System.Drawing.Point(x, y + 1);
                this.NameLabel[i].Name = "NameLabel" + i.ToString();
                this.NameLabel[i].Size = new System.Drawing.Size(150, 36);
                this.ValueLabel[i] = new System.Windows.Forms.Label();
                this.ValueLabel[i].BackColor = System.Drawing.Color.White;
                this.ValueLabel[i].Font = new System.Drawing.Font("ＭＳ ゴシック", 20F, System.Drawing.FontStyle.Bold);
                this.ValueLabel[i].ForeColor = System.Drawing.Color.Black;
                this.ValueLabel[i].Location = new System.Drawing.Point(x + 155, y);
                this.ValueLabel[i].Name = "ValueLabel" + i.ToString();
                this.ValueLabel[i].Size = new System.Drawing.Size(130, 38);
                this.ValueLabel[i].TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                this.UnitLabel[i] = new System.Windows.Forms.Label();
                this.UnitLabel[i].Font = new System.Drawing.Font("ＭＳ ゴシック", 16F, System.Drawing.FontStyle.Bold);
                this.UnitLabel[i].ForeColor = System.Drawing.Color.Blue;
                this.UnitLabel[i].Location = new System.Drawing.Point(x + 290, y + 4);
                this.UnitLabel[i].Name = "UnitLabel" + i.ToString();
                this.UnitLabel[i].Size = new System.Drawing.Size(90, 34);
                this.panel2.Controls.Add(this.NameLabel[i]);
                this.panel2.Controls.Add(this.ValueLabel[i]);
                this.panel2.Controls.Add(this.UnitLabel[i]);
            }
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(235, 241, 255);
            this.panel2.Location = new System.Drawing.Point(3, 143);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(794, 286);
            // 
            // ConfirmBtn
            // 
            this.ConfirmBtn.BackColor = System.Drawing.Color.LimeGreen;
            this.ConfirmBtn.Font = new System.Drawing.Font("ＭＳ ゴシック", 16F, System.Drawing.FontStyle.Bold);
            this.ConfirmBtn.ForeColor = System.Drawing.Color.White;
            this.ConfirmBtn.Location = new System.Drawing.Point(615, 432);
            this.ConfirmBtn.Name = "ConfirmBtn";
            this.ConfirmBtn.Size = new System.Drawing.Size(109, 46);
            this.ConfirmBtn.TabIndex = 0;
            this.ConfirmBtn.Text = "確定";
            this.ConfirmBtn.Click += new System.EventHandler(this.ConfirmBtn_Click);
            // 
            // DispTimer
            // 
            this.DispTimer.Interval = 500;
            this.DispTimer.Tick += new System.EventHandler(this.DispTimer_Tick);
            // 
            // FormNo5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(0, 18, 59);
            this.ClientSize = new System.Drawing.Size(800, 480);
            this.ControlBox = false;
            this.Controls.Add(this.ConfirmBtn);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.MenuJump);
            this.Controls.Add(this.BackJump);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 20F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormNo5";
            this.Text = "FormNo5";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormNo5_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormNo5_Closing);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public FormNo5()
        {
            InitializeComponent();
        }

        private void FormNo5_Load(object sender, EventArgs e)
        {
            Screen1 = new Screen1Class();
            Screen1.Init("空気環境測定", this);

            // ビル・測定場所・測定回数（FormNo4 で選択済）
            BuilLabel.Text = Msr.BuilNameList[Msr.BuilCurrentNum];
            FloorLabel.Text = Msr.Bl2.FloorName[Msr.FloorNum];
            // TimesNum counts rounds from zero, so with TimesNum 0 and a repeat count of 3 the
            // label reads 1/3.
            TimesLabel.Text = (Msr.Opb.TimesNum + 1).ToString() + "/" + Msr.RepeatNum[Msr.BuilCurrentNum].ToString();

            // ONの測定項目（FormNo4 の測定開始で読込済）を順に表示欄へ
            ItemVol = 0;
            // For example, if item 1 is OFF and items 0 and 2 are ON, ItemNo starts {0, 2}, the
            // names and units go to slots 0 and 1, and ItemVol ends at 2.
            for (int i = 0; i < (int)MsrItemEnum.ENUM_MAX; i++)
            {
                if (Msr.AirEnv.OnOff[i] != (int)AIR_ENV_ON_OFF.OFF)		//値が０の場合有効でない
                {
                    ItemNo[ItemVol] = i;
                    NameLabel[ItemVol].Text = Msr.Descript[i];
                    UnitLabel[ItemVol].Text = Msr.Units[i];
                    ItemVol++;
                }
            }
            // Slots at or beyond ItemVol are hidden; with every item OFF the panel is empty and
            // ValueRefresh does nothing.
            for (int i = 0; i < (int)MsrItemEnum.ENUM_MAX; i++)
            {
                NameLabel[i].Visible = (i < ItemVol);
                ValueLabel[i].Visible = (i < ItemVol);
                UnitLabel[i].Visible = (i < ItemVol);
            }

            ValueRefresh();
            DispTimer.Enabled = true;
        }

        private void FormNo5_Closing(object sender, CancelEventArgs e)
        {
            DispTimer.Enabled = false;
            Screen1.DeInit();
            Screen1 = null;
            GC.Collect();
        }

        private void DispTimer_Tick(object sender, EventArgs e)
        {
            ValueRefresh();
        }

        //========================================================================================
        //  現在値表示（99999 はプローブ未接続）
        //========================================================================================
        private void ValueRefresh()
        {
            // Only the first ItemVol slots are refreshed, and each slot reads the item number that
            // ItemNo stored for it.
            for (int s = 0; s < ItemVol; s++)
            {
                int i = ItemNo[s];
                double Val;
                lock (Msr.NowLock)
                {
                    Val = Msr.Now[i];
                }
                if (Val == 99999)
                {
                    ValueLabel[s].Text = "----";
                }
                else
                {
                    ValueLabel[s].Text = Val.ToString(Msr.DataFormat[i]);
                }
            }
        }

        //========================================================================================
        //  測定確定
        //========================================================================================
        private void ConfirmBtn_Click(object sender, EventArgs e)
        {
            if (Msr.KeyPushEnable == false)
                return;
            Screen1.KeyClickSound();

            //================================================
            //測定場所を測定済にする（FormNo4 の中止と同じ扱い）
            //================================================
            if (Msr.Opb.MeasurementCnt == 0)
            {
                // StartTime is set only by the first confirmation, while MeasurementCnt is still
                // 0; later confirmations only add to the count.
                Msr.Opb.StartTime = DateTime.Now;
            }
            Msr.Opb.MeasurementCnt++;

            // History is stored flat, with one block of CONST.FLOOR_VOL_MAX entries per round:
            // location 3 in the second round (TimesNum 1) is entry 3 + CONST.FLOOR_VOL_MAX.
            Msr.Opb.FloorHistory[Msr.FloorNum + CONST.FLOOR_VOL_MAX * Msr.Opb.TimesNum] = 2;	//(2)測定済　(4)中止
            Msr.Opb.Person[Msr.Opb.TimesNum] = "";      //作業者名

            //================================================
            //確定値（測定時刻・人数は FormNo4 の測定開始でセット済）
            //================================================
            Msr.Opm.MsrHistory = 2;
            // Only ON items get a new ConfirmData value; OFF items keep whatever
            // Msr.Opm.ConfirmData already held. Each value is copied under Msr.NowLock.
            for (int i = 0; i < (int)MsrItemEnum.ENUM_MAX; i++)
            {
                if (Msr.AirEnv.OnOff[i] != (int)AIR_ENV_ON_OFF.OFF)		//値が０の場合有効でない
                {
                    lock (Msr.NowLock)
                    {
                        Msr.Opm.ConfirmData[i] = Msr.Now[i];
                    }
                }
            }

            //================================================
            //測定データ保存
            //================================================
            OpeFileClass OpeFile = new OpeFileClass();
            // All four files are written before the completion checks, so this location's result
            // is saved whichever branch follows.
            OpeFile.FileWrite(Msr.BuilCurrentNum, Msr.FloorNum);
            OpmFileClass OpmFile = new OpmFileClass();
            OpmFile.FileWrite(Msr.BuilCurrentNum, Msr.FloorNum, Msr.Opb.TimesNum);

            OpbFileClass OpbFile = new OpbFileClass();
            OpbFile.FileWrite(Msr.BuilCurrentNum);

            LegalFileClass LegalFile = new LegalFileClass();
            LegalFile.FileWrite(Msr.BuilCurrentNum, Msr.FloorVol);

            // 戻り先の FormNo4 の完了確認を使う
            FormNo4 f4 = new FormNo4();
            // f4 serves both as the completion checker and as the screen shown afterwards;
            // FloorNum_Value carries the location just confirmed and is set to 0 when the round or
            // the building is finished.
            f4.FloorNum_Value = Msr.FloorNum;

            //============================================================
            //ビル最終測定場所なら　確定処理
            //============================================================
            if (f4.CompleteCheckLocationBild(Msr.FloorVol, Msr.RepeatNum[Msr.BuilCurrentNum]) == 1)
            {
                // Whatever answer CompleteLocationMgt gets, the lines below then clear the
                // building selection to -1 and set the round back to 0.
                CompleteLocationMgt();

                Msr.BuilCurrentNum = -1;
                Msr.Opb.TimesNum = 0;
                f4.FloorNum_Value = 0;
            }
            //============================================================
            //全測定場所　完了確認
            //============================================================
            else if (f4.CompleteCheckLocationTimes(Msr.FloorVol, Msr.Opb.TimesNum) == 1)
            {
                string s = (Msr.Opb.TimesNum + 1).ToString() + "/" + Msr.RepeatNum[Msr.BuilCurrentNum].ToString();
                s = s + "回目のビル測定が全て終了しました";
                FormMbox5 Mbox = new FormMbox5("空気環境測定", s);
                Mbox.ShowDialog();
                Screen1.KeyClickSound();

                // 次の回があれば進めて保存
                if (Msr.Opb.TimesNum < Msr.RepeatNum[Msr.BuilCurrentNum] - 1)
                {
                    // The round advances only while one is left: with a repeat count of 3,
                    // TimesNum 1 becomes 2, but TimesNum 2 stays as it is, and the Opb file is
                    // rewritten only when it changes.
                    Msr.Opb.TimesNum++;
                    OpbFile.FileWrite(Msr.BuilCurrentNum);
                }
                f4.FloorNum_Value = 0;
            }
            // 次の測定開始・中止の前に測定場所を選び直す
            Msr.FloorNum = -1;

            f4.Show();
            this.SendToBack();
            Close();
        }

        //============================================================
        //ビル測定完了時の確定処理（FormNo4 と同じ）
        //============================================================
        private bool CompleteLocationMgt()
        {
            string s = "ビル測定が全て終了しました\n確定しますか？";
            FormMbox4 Mbox = new FormMbox4("空気環境測定", s);
            Mbox.ShowDialog();
            int ret = Mbox.Mbox_GetValue();
            Screen1.KeyClickSound();
            // 0 = 確定：全回の履歴を消し、ビルの測定情報ファイルを削除する
            if (ret == 0)
            {
                // On confirmation the round is reset, the first 900 FloorHistory entries are
                // cleared in memory, and then the Opm, Ope and Opb files for the building are
                // deleted.
                Msr.Opb.TimesNum = 0;
                for (int i = 0; i < 900; i++)
                {
                    Msr.Opb.FloorHistory[i] = 0;
                }

                OpmFileClass OpmFile = new OpmFileClass();
                OpmFile.FileAllDelete(Msr.BuilCurrentNum);
                OpeFileClass OpeFile = new OpeFileClass();
                OpeFile.FileAllDelete(Msr.BuilCurrentNum);
                OpbFileClass OpbFile = new OpbFileClass();
                OpbFile.FileDelete(Msr.BuilCurrentNum);

                return true;
            }
            else
            {
                // Any answer other than 0 leaves the history and the files untouched.
                return false;
            }
        }

        //【メニューボタン】
        private void MenuJump_Click(object sender, EventArgs e)
        {
            if (Msr.KeyPushEnable == false)
                return;
            Screen1.KeyClickSound();

            // 測定せずに離れる：測定場所は選び直し
            Msr.FloorNum = -1;
            Form f = new FormNo2();
            f.Show();
            this.SendToBack();
            Close();
        }

        //【戻るボタン】
        private void BackJump_Click(object sender, EventArgs e)
        {
            if (Msr.KeyPushEnable == false)
                return;
            Screen1.KeyClickSound();

            // Back, like Menu, leaves without saving anything from this screen; only the location
            // selection is dropped.
            Msr.FloorNum = -1;
            Form f = new FormNo4();
            f.Show();
            this.SendToBack();
            Close();
        }
    }
}
