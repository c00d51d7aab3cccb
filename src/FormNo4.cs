/*
 * A full-screen form where the user chooses a building, a measurement round and a location, and
 * then starts a measurement or marks that location as cancelled. On its first activation it loads
 * the building list. If a building is already current in the shared Msr state, it also restores
 * that building's location list and round selector. The selection handlers write
 * Msr.BuilCurrentNum, Msr.Opb.TimesNum and Msr.FloorNum, which the buttons read later. Each
 * location's status for each round is kept in the flat array Msr.Opb.FloorHistory, indexed by
 * location plus CONST.FLOOR_VOL_MAX times round; 0 means still pending. Every navigation path
 * shows the next form, sends this one back and closes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CS02
{
    public class FormNo4 : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox MenuJump;
        private System.Windows.Forms.PictureBox BackJump;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base Form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a fixed 800x480 layout with no border that stays on top. It places back and menu
        /// icons at the top left, the building row (panel1), the location list (panel3) and a
        /// bottom row of three image buttons plus the round selector (panel2). Images come from the
        /// form's resource file, and every event handler in the class is connected here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNo4));
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.MenuJump = new System.Windows.Forms.PictureBox();
            this.BackJump = new System.Windows.Forms.PictureBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(244, 432);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(109, 46);
            this.pictureBox2.Click += new System.EventHandler(this.Next_Click);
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
            // listView1
            // 
            this.listView1.BackColor = System.Drawing.Color.White;
            this.listView1.Columns.Add(this.columnHeader5);
            this.listView1.Columns.Add(this.columnHeader6);
            this.listView1.Font = new System.Drawing.Font("ＭＳ ゴシック", 18F, System.Drawing.FontStyle.Bold);
            this.listView1.ForeColor = System.Drawing.Color.Black;
            this.listView1.Location = new System.Drawing.Point(3, 33);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(788, 298);
            this.listView1.TabIndex = 48;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "";
            this.columnHeader5.Width = 165;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "";
            this.columnHeader6.Width = 589;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(235, 241, 255);
            this.label1.Font = new System.Drawing.Font("ＭＳ ゴシック", 18F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(3, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 27);
            this.label1.Text = "測定ビル名";
            // 
            // comboBox1
            // 
            this.comboBox1.BackColor = System.Drawing.Color.White;
            this.comboBox1.Font = new System.Drawing.Font("ＭＳ ゴシック", 20F, System.Drawing.FontStyle.Bold);
            this.comboBox1.ForeColor = System.Drawing.Color.Black;
            this.comboBox1.Location = new System.Drawing.Point(159, 6);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(616, 33);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.TabStop = false;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(235, 241, 255);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.comboBox1);
            this.panel1.Location = new System.Drawing.Point(3, 51);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(794, 44);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(39, 432);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(154, 46);
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(404, 432);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(109, 46);
            this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
            // 
            // comboBox2
            // 
            this.comboBox2.BackColor = System.Drawing.Color.White;
            this.comboBox2.Font = new System.Drawing.Font("ＭＳ ゴシック", 22F, System.Drawing.FontStyle.Bold);
            this.comboBox2.ForeColor = System.Drawing.Color.Black;
            this.comboBox2.Location = new System.Drawing.Point(123, 5);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(83, 36);
            this.comboBox2.TabIndex = 0;
            this.comboBox2.TabStop = false;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("ＭＳ ゴシック", 18F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(8, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(126, 26);
            this.label3.Text = "測定回数";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.DodgerBlue;
            this.panel2.Controls.Add(this.comboBox2);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Location = new System.Drawing.Point(575, 432);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(216, 46);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(235, 241, 255);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.listView1);
            this.panel3.Location = new System.Drawing.Point(3, 96);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(794, 334);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(235, 241, 255);
            this.label2.Font = new System.Drawing.Font("ＭＳ ゴシック", 18F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(3, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(150, 27);
            this.label2.Text = "測定場所";
            // 
            // FormNo4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(0, 18, 59);
            this.ClientSize = new System.Drawing.Size(800, 480);
            this.ControlBox = false;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.MenuJump);
            this.Controls.Add(this.BackJump);
            this.Controls.Add(this.pictureBox2);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 20F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormNo4";
            this.Text = "FormNo4";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormNo4_Load);
            this.Activated += new System.EventHandler(this.FormNo4_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormNo4_Closing);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Exposes the form's own FloorNum field, which is separate from the shared Msr.FloorNum.
        /// </summary>
        public int FloorNum_Value
        {
            get { return this.FloorNum; }
            set { this.FloorNum = value; }
        }

        /// <summary>
        /// Row index that FloorNameView_Refresh scrolls into view. It is reset to 0 on a building
        /// change or a finished round, and set to the cancelled location in pictureBox3_Click.
        /// </summary>
        int FloorNum = 0;
        /// <summary>
        /// Created in Load and released in Closing. Handlers call KeyClickSound on it, so they rely
        /// on Load having run.
        /// </summary>
        Screen1Class Screen1;

        /// <summary>
        /// Stays false until Activated has loaded the building list. The selection handlers and the
        /// cancel button return early while it is false, so setting DataSource and SelectedIndex
        /// during setup does not trigger file reads or sounds.
        /// </summary>
        bool FormLoadCompleted = false;

        public FormNo4()
        {
            InitializeComponent();
        }

        private void FormNo4_Load(object sender, EventArgs e)
        {
            // Created here rather than in the constructor, so that Closing is the only place that
            // releases it.
            this.Screen1 = new Screen1Class();
            this.Screen1.Init("空気環境測定", this);
        }

        /// <summary>
        /// Activated fires every time the form gains focus, so the flag limits the work to one
        /// pass.
        /// </summary>
        private void FormNo4_Activated(object sender, EventArgs e)
        {
            if (this.FormLoadCompleted == false)
            {
                listView1.HeaderStyle = ColumnHeaderStyle.None;

                BuilInfoFileClass BuilInfoFile = new BuilInfoFileClass();
                // If the building info list cannot be read, the method returns before setting the
                // flag. The next activation then tries again, and the gated handlers stay inert
                // until it succeeds.
                bool OkFlag = BuilInfoFile.BuilInfoFileListGet("\\Storage_Card\\IaqBLdInfo");
                if (OkFlag == false)
                    return;

                // Binding the list can raise comboBox1's SelectedIndexChanged; that handler
                // ignores it because the flag is still false.
                comboBox1.DataSource = Msr.BuilNameList;

                // A non-negative BuilCurrentNum means a building is still selected in the shared
                // state. Its locations are restored, along with its round count from RepeatNum and
                // the zero-based current round from Opb.TimesNum.
                if (Msr.BuilCurrentNum >= 0)
                {
                    comboBox1.SelectedIndex = Msr.BuilCurrentNum;
                    FloorNameView_Refresh();
                    MsrNum_Refresh(Msr.RepeatNum[Msr.BuilCurrentNum], Msr.Opb.TimesNum);
                }
                else
                {
                    // With no current building, the selector shows nothing and the round list is
                    // emptied.
                    comboBox1.SelectedIndex = -1;
                    comboBox2.Items.Clear();
                }

                this.FormLoadCompleted = true;
            }
        }

        private void FormNo4_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Every navigation path calls Close after showing the next form, so Screen1 is
            // released here on each of them.
            this.Screen1.DeInit();
            this.Screen1 = null;
            GC.Collect();
        }

        //========================================================================================
        //  測定開始
        //========================================================================================
        private void Next_Click(object sender, EventArgs e)
        {
            // KeyPushEnable is a global gate; while it is false, clicks are ignored without a
            // sound.
            if (Msr.KeyPushEnable == false)
                return;
            Screen1.KeyClickSound();

            // Both the shared building index and the combo selection must be valid. After a
            // building is completed in pictureBox3_Click, both are set back to -1.
            if (Msr.BuilCurrentNum < 0 || comboBox1.SelectedIndex < 0)
            {
                FormMbox1 Mbox = new FormMbox1("測定ビルを選択して下さい！");
                Mbox.ShowDialog();
                Mbox.Mbox_GetValue();
                Mbox.Dispose();
                Screen1.KeyClickSound();
                return;
            }
            // Msr.FloorNum is -1 until a list row is picked, and a building change, a round change
            // or a cancel resets it to -1.
            if (Msr.FloorNum < 0)
            {
                FormMbox1 Mbox = new FormMbox1("測定場所を選択して下さい！");
                Mbox.ShowDialog();
                Mbox.Mbox_GetValue();
                Mbox.Dispose();
                Screen1.KeyClickSound();
                return;
            }
            // Example: location 3 in the second round (TimesNum 1) is read from FloorHistory[3 +
            // FLOOR_VOL_MAX]. If the user answers 1 to the re-measure prompt, start is aborted;
            // any other answer continues.
            if (Msr.Opb.FloorHistory[Msr.FloorNum + CONST.FLOOR_VOL_MAX * Msr.Opb.TimesNum] == 2)	//測定済みだったら	(2)測定済　(4)中止
            {
                FormMbox2 Mbox = new FormMbox2("既に測定しています。", "再測定しますか？");
                Mbox.ShowDialog();
                int Ret = Mbox.Mbox_GetValue();
                Mbox.Dispose();
                Screen1.KeyClickSound();
                if (Ret == 1)
                {
                    return;
                }
            }

            // Start is blocked only when no enabled probe gives a reading and Regist1.DataResource
            // is 0; any other DataResource lets the measurement proceed without probes.
            if (this.PlobeAllConectChk() == false && Msr.Regist1.DataResource == 0)	//当日測定だった場合
            {
                FormMbox1 Mbox = new FormMbox1("プローブが接続されていません！\n測定が出来ません！");
                Mbox.ShowDialog();
                Mbox.Dispose();
                Screen1.KeyClickSound();
                return;
            }

            // Loads the building's item on/off settings and this location's operation data, so
            // both are in Msr before the measurement screen opens.
            AirEnvOnOffFileClass AirEnvOnOffFile = new AirEnvOnOffFileClass();
            AirEnvOnOffFile.FileRead(Msr.BuilCurrentNum);

            OpeFileClass OpeFile = new OpeFileClass();
            OpeFile.FileRead(Msr.BuilCurrentNum, Msr.FloorNum);

            // Resets the per-location live values, namely time, occupant count and smoker count,
            // for the new measurement.
            Msr.Opm.MsrTime = DateTime.Now;
            Msr.Opm.OccuVol = 0;
            Msr.Opm.SmokerVol = 0;

            MsrClass1 Msr2 = new MsrClass1();
            Msr2.SetUserInputFlag(2);              //在籍人数等ユーザー入力データを初期化

            // Clears the same 12 confirmation and user-input slots that the cancel path clears.
            for (int i = 0; i < 12; i++)
            {
                Msr.Opm.ConfirmData[i] = 0;        //値をクリア
                Msr.Opm.UserInputData[i] = 0;
            }

            // Set before FormNo5 is created, so the next screen sees that a measurement should
            // begin.
            Msr.StartInstruction = true;
            Form f = new FormNo5();
            f.Show();
            this.SendToBack();
            Close();
        }

        //========================================================================================
        //  測定項目設定
        //========================================================================================
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (Msr.KeyPushEnable == false)
                return;
            Screen1.KeyClickSound();

            // Only a building is required here, because the item settings are per building, as the
            // message says.
            if (Msr.BuilCurrentNum < 0)
            {
                FormMbox1 Mbox = new FormMbox1("測定ビルを選択して下さい！(測定項目設定はビルごとのため)");
                Mbox.ShowDialog();
                Mbox.Mbox_GetValue();
                Mbox.Dispose();
                return;
            }

            // Clears the location choice so it does not carry over into the settings screen.
            Msr.FloorNum = -1;
            Form f4_1 = new FormNo4_1();
            f4_1.Show();
            this.SendToBack();
            Close();
        }

        /// <summary>
        /// Once the current date reaches the fixed date parsed here, forces five lower and upper
        /// limit entries in Msr.Bl2 to set values. The building info file is written only if at
        /// least one entry differed, so after the first correction later calls write nothing. It is
        /// called right after the file is read, so older files are corrected before display.
        /// </summary>
        private void Reference_Chg()
        {
            int ChgChk = 0;

            if (DateTime.Now >= DateTime.Parse("2022/04/01"))
            {
                if (Msr.Bl2.LowerLimit[0] != 18.0)          //温度
                {
                    Msr.Bl2.LowerLimit[0] = 18.0;
                    ChgChk = 1;
                }
                if (Msr.Bl2.LowerLimit[9] != 18.0)          //ｐｍｖ
                {
                    Msr.Bl2.LowerLimit[9] = 18.0;
                    ChgChk = 1;
                }
                if (Msr.Bl2.LowerLimit[8] != 18.0)          //ＳＴ
                {
                    Msr.Bl2.LowerLimit[8] = 18.0;
                    ChgChk = 1;
                }

                if (Msr.Bl2.UpperLimit[4] != 6.0)           //ＳＥＦ(ｐｐｍ)
                {
                    Msr.Bl2.UpperLimit[4] = 6.0;
                    ChgChk = 1;
                }
                if (Msr.Bl2.UpperLimit[6] != 99999.0)       //ＣＯ２(ｐｐｍ)
                {
                    Msr.Bl2.UpperLimit[6] = 99999.0;
                    ChgChk = 1;
                }

                BuilInfoFileClass BuilInfoFileClass = new BuilInfoFileClass();
                if (ChgChk == 1)
                {
                    // Saves under the name of the current building, so it depends on
                    // BuilCurrentNum being a valid index.
                    BuilInfoFileClass.FileWriteBuilInfo(Msr.BuilNameList[Msr.BuilCurrentNum]);
                }
            }
        }

        /// <summary>
        /// Reads the current building's info, applies the limit correction, then lists locations 0
        /// to FloorVol-1 with a tenant number column and a name column, coloured by status in the
        /// current round.
        /// </summary>
        private void FloorNameView_Refresh()
        {
            string[] str = new string[2];

            listView1.FullRowSelect = true;
            listView1.View = View.Details;
            listView1.Items.Clear();

            BuilInfoFileClass BuilInfoFile = new BuilInfoFileClass();
            BuilInfoFile.FileReadBuilInfo(Msr.BuilCurrentNum);

            Reference_Chg();                //2022/04/01

            for (int i = 0; i < Msr.FloorVol; i++)
            {
                // Tenant numbers below 1 show blank, and others are padded to three digits; for
                // example, 7 becomes "007" and 1234 stays "1234".
                if (Msr.Bl2.TenantNum[i] < 1)
                {
                    str[0] = "";
                }
                else
                {
                    str[0] = Msr.Bl2.TenantNum[i].ToString("000");
                }

                str[1] = Msr.Bl2.FloorName[i];
                listView1.Items.Add(new ListViewItem(str));

                // Status 2 turns the row green and status 4 turns it dark grey; any other value
                // keeps the default colours.
                if (Msr.Opb.FloorHistory[i + CONST.FLOOR_VOL_MAX * Msr.Opb.TimesNum] == 2)		//(2)測定済　(4)中止
                {
                    listView1.Items[i].ForeColor = Color.White;
                    listView1.Items[i].BackColor = Color.SeaGreen;
                }
                if (Msr.Opb.FloorHistory[i + CONST.FLOOR_VOL_MAX * Msr.Opb.TimesNum] == 4)
                {
                    listView1.Items[i].ForeColor = Color.White;
                    listView1.Items[i].BackColor = Color.DarkGray;
                }
            }
            // Scrolls to the last row first and then to the row at FloorNum. An empty list is
            // skipped.
            if (listView1.Items.Count > 0)
            {
                listView1.EnsureVisible(listView1.Items.Count - 1);
                listView1.EnsureVisible(FloorNum);
            }
        }

        //========================================================================================
        //  測定回目をセット
        //========================================================================================
        private void MsrNum_Refresh(int Conf, int Real)
        {
            // Conf is the building's round count: 1 or 2 give one or two entries, and any other
            // value gives three. Labels read "round/total", and Real is the zero-based current
            // round; for example, Conf 2 with Real 1 selects "2/2".
            comboBox2.Items.Clear();

            if (Conf == 1)                  //１回目
            {
                comboBox2.Items.Add("1/1");
            }
            else if (Conf == 2)             //２回目
            {
                comboBox2.Items.Add("1/2");
                comboBox2.Items.Add("2/2");
            }
            else                            //３回目
            {
                comboBox2.Items.Add("1/3");
                comboBox2.Items.Add("2/3");
                comboBox2.Items.Add("3/3");
            }
            // After setup, this raises comboBox2's handler, which writes the same index back to
            // TimesNum and redraws the list once more.
            comboBox2.SelectedIndex = Real;
        }

        //========================================================================================
        //  測定ビルを選択
        //========================================================================================
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores setup-time changes, a cleared selection (-1) and locked keys.
            if (this.FormLoadCompleted == false)
                return;
            if (this.comboBox1.SelectedIndex < 0)
                return;
            if (Msr.KeyPushEnable == false)
                return;
            Screen1.KeyClickSound();

            Msr.BuilCurrentNum = this.comboBox1.SelectedIndex;

            // The Opb file for the new building is read before the refresh, so the Msr.Opb values
            // it uses (history and current round) belong to that building.
            OpbFileClass OpbFile = new OpbFileClass();
            OpbFile.FileRead(Msr.BuilCurrentNum);		//在籍人数，測定回数，測定場所を読み込む

            // A new building starts with no location chosen and the list scrolled to the top.
            Msr.FloorNum = -1;
            FloorNum = 0;

            FloorNameView_Refresh();
            MsrNum_Refresh(Msr.RepeatNum[Msr.BuilCurrentNum], Msr.Opb.TimesNum);
        }

        //========================================================================================
        //  測定場所を選択
        //========================================================================================
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.FormLoadCompleted == false)
                return;
            // Selection changes also fire when a row is deselected, so only events with a selected
            // row and a focused item are used.
            if (this.listView1.SelectedIndices.Count <= 0)
                return;
            if (this.listView1.FocusedItem == null)
                return;

            Screen1.KeyClickSound();

            // The focused row's index is the location index used throughout, because rows are
            // added in location order.
            Msr.FloorNum = this.listView1.FocusedItem.Index;
        }

        //========================================================================================
        //  測定メニューへジャンプ
        //========================================================================================
        private void MenuJump_Click(object sender, EventArgs e)
        {
            if (Msr.KeyPushEnable == false)
                return;
            Screen1.KeyClickSound();
            
            // The FloorVol check matters: with zero locations the completion test would loop over
            // nothing and return 1, prompting to finalize an empty building.
            if (Msr.BuilCurrentNum >= 0 && Msr.FloorVol > 0)
            {
                // When every location has a status in every round, the user is offered
                // finalization before going to the menu.
                if (CompleteCheckLocationBild(Msr.FloorVol, Msr.RepeatNum[Msr.BuilCurrentNum]) == 1)
                {
                    CompleteLocationMgt();
                }
            }

            Form f2 = new FormNo2();
            f2.Show();
            this.SendToBack();
            Close();
        }

        //========================================================================================
        //  戻るボタンへジャンプ
        //========================================================================================
        private void BackJump_Click(object sender, EventArgs e)
        {
            if (Msr.KeyPushEnable == false)
                return;
            Screen1.KeyClickSound();

            // Same completion offer as the menu button, made before returning to the previous
            // screen.
            if (Msr.BuilCurrentNum >= 0 && Msr.FloorVol > 0)
            {
                if (CompleteCheckLocationBild(Msr.FloorVol, Msr.RepeatNum[Msr.BuilCurrentNum]) == 1)
                {
                    CompleteLocationMgt();
                }
            }

            Form f3 = new FormNo3();
            f3.Show();
            this.SendToBack();
            Close();
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the round updates only the shared TimesNum in memory, clears the location
            // choice and recolours the list for that round.
            if (this.FormLoadCompleted == false)
                return;
            if (this.comboBox2.SelectedIndex < 0)
                return;
            if (Msr.KeyPushEnable == false)
                return;
            Screen1.KeyClickSound();

            Msr.Opb.TimesNum = this.comboBox2.SelectedIndex;
            Msr.FloorNum = -1;

            FloorNameView_Refresh();
        }

        //========================================================================================
        //  測定中止
        //========================================================================================
        private void pictureBox3_Click(object sender, EventArgs e)
        {
            // Runs the same building and location validation as the start button.
            if (this.FormLoadCompleted == false)
                return;
            if (Msr.KeyPushEnable == false)
                return;
            Screen1.KeyClickSound();

            if (Msr.BuilCurrentNum < 0 || comboBox1.SelectedIndex < 0)
            {
                FormMbox1 Mbox = new FormMbox1("測定ビルを選択して下さい！");
                Mbox.ShowDialog();
                Mbox.Mbox_GetValue();
                Mbox.Dispose();
                Screen1.KeyClickSound();
                return;
            }
            if (Msr.FloorNum < 0)
            {
                FormMbox1 Mbox = new FormMbox1("測定場所を選択して下さい！");
                Mbox.ShowDialog();
                Mbox.Mbox_GetValue();
                Mbox.Dispose();
                Screen1.KeyClickSound();
                return;
            }

            //================================================
            //測定場所を中止にする
            //================================================
            this.FloorNum = Msr.FloorNum;

            // StartTime is stamped only when the Opb record has no counted locations yet, and each
            // cancel adds one to the count.
            if (Msr.Opb.MeasurementCnt == 0)
            {
                Msr.Opb.StartTime = DateTime.Now;
            }
            Msr.Opb.MeasurementCnt++;

            // Marks this location as cancelled for the current round and clears that round's
            // person entry, before the Opb file is written below.
            Msr.Opb.FloorHistory[Msr.FloorNum + CONST.FLOOR_VOL_MAX * Msr.Opb.TimesNum] = 4;	//(2)測定済　(4)中止
            Msr.Opb.Person[Msr.Opb.TimesNum] = "";      //作業者名   '2020/08/04

            //================================================
            //リアルタイム（人数とか）を初期化
            //================================================
            Msr.Opm.MsrHistory = 4;
            // Opm holds the per-location live record. It is set to cancelled with zero counts and
            // the current time so that the written file reflects the cancellation.
            Msr.Opm.OccuVol = 0;
            Msr.Opm.SmokerVol = 0;
            Msr.Opm.MsrTime = DateTime.Now;

            // Unlike the start path, UserInputFlag is cleared as well.
            for (int i = 0; i < 12; i++)
            {
                Msr.Opm.ConfirmData[i] = 0;
                Msr.Opm.UserInputData[i] = 0;
                Msr.Opm.UserInputFlag[i] = 0;
            }

            //================================================
            //測定データ保存
            //================================================
            OpeFileClass OpeFile = new OpeFileClass();
            // The cancelled location's name goes into Ope before writing. Then come Opm for this
            // location and round, Opb for the building, and the legal file covering all FloorVol
            // locations.
            Msr.Ope.FloorName = Msr.Bl2.FloorName[Msr.FloorNum];    //中止した場所の階名
            OpeFile.FileWrite(Msr.BuilCurrentNum, Msr.FloorNum);
            OpmFileClass OpmFile = new OpmFileClass();
            OpmFile.FileWrite(Msr.BuilCurrentNum, Msr.FloorNum, Msr.Opb.TimesNum);

            OpbFileClass OpbFile = new OpbFileClass();
            OpbFile.FileWrite(Msr.BuilCurrentNum);

            LegalFileClass LegalFile = new LegalFileClass();       //'2020/08/06
            LegalFile.FileWrite(Msr.BuilCurrentNum, Msr.FloorVol); //'2020/08/06

            // Redrawn before the completion checks so the grey row appears even when a dialog
            // follows.
            FloorNameView_Refresh();

            //============================================================
            //ビル最終測定場所なら　ファイル生成
            //============================================================
            if (CompleteCheckLocationBild(Msr.FloorVol, Msr.RepeatNum[Msr.BuilCurrentNum]) == 1)
            {
                // Every round of the building is done, so finalization is offered. Whether or not
                // it is confirmed, the building selection, both combos, the list and the round are
                // then cleared.
                CompleteLocationMgt();

                Msr.BuilCurrentNum = -1;
                comboBox1.SelectedIndex = -1;
                this.comboBox1.Text = "";
                this.comboBox2.Items.Clear();
                this.comboBox2.Text = "";
                listView1.Items.Clear();
                Msr.Opb.TimesNum = 0;
                FloorNum = 0;
            }
            //============================================================
            //全測定場所　完了確認
            //============================================================
            else if (CompleteCheckLocationTimes(Msr.FloorVol, Msr.Opb.TimesNum) == 1)
            {
                // The current round is done. Example: TimesNum 0 with RepeatNum 3 shows "1/3" in
                // the message.
                string s = (Msr.Opb.TimesNum + 1).ToString() + "/" + Msr.RepeatNum[Msr.BuilCurrentNum].ToString();
                s = s + "回目のビル測定が全て終了しました";
                FormMbox5 Mbox = new FormMbox5("空気環境測定", s);
                Mbox.ShowDialog();
                Mbox.Dispose();
                Screen1.KeyClickSound();

                // Advances to the next round unless this is the last one. With RepeatNum 3, round
                // 0 goes to 1 and 1 goes to 2, while 2 stays, and Opb is saved again with the new
                // round.
                if (Msr.Opb.TimesNum < Msr.RepeatNum[Msr.BuilCurrentNum] - 1)
                {
                    Msr.Opb.TimesNum++;
                    OpbFile.FileWrite(Msr.BuilCurrentNum);
                }

                // Scrolls back to the top, recolours the list for the round and reselects it in
                // the round combo.
                FloorNum = 0;
                FloorNameView_Refresh();
                MsrNum_Refresh(Msr.RepeatNum[Msr.BuilCurrentNum], Msr.Opb.TimesNum);
            }
            // The location choice is cleared in every outcome, so the next action needs a fresh
            // selection.
            Msr.FloorNum = -1;
        }

        //============================================================
        //ビル測定全箇所の完了確認（何回目かについて
        //============================================================
        public int CompleteCheckLocationTimes(int FloorVol, int TimesNum)
        {
            // Returns 1 when no location of the given round still has status 0. Any nonzero value,
            // such as 2 or 4, counts as done, and a FloorVol of 0 or less also gives 1.
            int i;
            int HistoryData;

            for (i = 0; i <= FloorVol - 1; i++)
            {
                HistoryData = Msr.Opb.FloorHistory[i + CONST.FLOOR_VOL_MAX * TimesNum];        //(2)測定済　(4)中止
                if (HistoryData == 0)
                {
                    return 0;									//全場所が済んでいない
                }
            }
            return 1;										//全場所が済
        }

        //============================================================
        //ビル測定の完了確認（何回目ではなくビル毎に
        //============================================================
        public int CompleteCheckLocationBild(int FloorVol, int TimesVol)
        {
            // Applies the same pending test to rounds 0 to TimesVol-1 and returns 0 at the first
            // status-0 entry. Rounds at or beyond TimesVol are not examined.
            int TimesNum;
            int FloorNum;
            int HistoryData;

            for (TimesNum = 0; TimesNum <= TimesVol - 1; TimesNum++)
            {
                for (FloorNum = 0; FloorNum <= FloorVol - 1; FloorNum++)
                {
                    HistoryData = Msr.Opb.FloorHistory[FloorNum + CONST.FLOOR_VOL_MAX * TimesNum];		//(2)測定済　(4)中止
                    if (HistoryData == 0)
                    {
                        return 0;
                    }
                }
            }
            return 1;
        }

        //============================================================
        //ビル測定完了時の確定処理
        //============================================================

        private bool CompleteLocationMgt()
        {
            // A dialog return of 0 confirms. The round is then reset, the first 900 history
            // entries are zeroed, and the building's Opm, Ope and Opb files are deleted. The
            // method returns true only in that case.
            string s = "ビル測定が全て終了しました\n確定しますか？";
            FormMbox4 Mbox = new FormMbox4("空気環境測定", s);
            Mbox.ShowDialog();
            int ret = Mbox.Mbox_GetValue();
            Mbox.Dispose();
            Screen1.KeyClickSound();
            if (ret == 0)
            {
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
                return false;
            }
        }

        //============================================================
        //有効なプローブが一つでも接続されていればtrue
        //============================================================
        private bool PlobeAllConectChk()
        {
            // Reloads the building's on/off settings, then checks each measurement item up to
            // ENUM_MAX. The result becomes true if any item that is not OFF has a reading in
            // Msr.Now other than 99999.
            AirEnvOnOffFileClass AirEnvOnOffFile = new AirEnvOnOffFileClass();
            AirEnvOnOffFile.FileRead(Msr.BuilCurrentNum);
            bool Flag = false;

            for (int i = 0; i < (int)MsrItemEnum.ENUM_MAX; i++)
            {
                if (Msr.AirEnv.OnOff[i] != (int)AIR_ENV_ON_OFF.OFF)		//値が０の場合有効でない
                {
                    // Msr.Now is read under Msr.NowLock, the lock object kept alongside that
                    // array.
                    lock (Msr.NowLock)
                    {
                        if (Msr.Now[i] != 99999)		//プローブ接続済み
                        {
                            Flag = true;
                        }
                    }
                }
            }
            return Flag;
        }
    }
}
