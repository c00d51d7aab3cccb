/*
 * Lets the operator switch each measurement item on or off for the selected building and save the
 * choice. Load reads that building's on/off file by Msr.BuilCurrentNum, names one checkbox per
 * item from Msr.Descript and ticks it from Msr.AirEnv.OnOff. Save asks for confirmation, copies
 * the ticks back into Msr.AirEnv.OnOff, writes the file for the same building and returns to
 * FormNo4. Back and Menu leave without writing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CS02
{
    /// <summary>
    /// 測定項目設定（ビル毎の測定項目ON/OFF）
    /// </summary>
    public class FormNo4_1 : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox MenuJump;
        private System.Windows.Forms.PictureBox BackJump;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// There is one checkbox per measurement item, indexed by the MsrItemEnum value, so
        /// ItemCheck[i] always pairs with Msr.Descript[i] and Msr.AirEnv.OnOff[i].
        /// </summary>
        private System.Windows.Forms.CheckBox[] ItemCheck;
        private System.Windows.Forms.Button SaveBtn;
        private Screen1Class Screen1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNo4_1));
            this.MenuJump = new System.Windows.Forms.PictureBox();
            this.BackJump = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ItemCheck = new System.Windows.Forms.CheckBox[(int)MsrItemEnum.ENUM_MAX];
            this.SaveBtn = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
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
            // ItemCheck（３列×４行、名称は Load で Msr.Descript から）
            // 
            for (int i = 0; i < (int)MsrItemEnum.ENUM_MAX; i++)
            {
                this.ItemCheck[i] = new System.Windows.Forms.CheckBox();
                this.ItemCheck[i].Font = new System.Drawing.Font("ＭＳ ゴシック", 18F, System.Drawing.FontStyle.Bold);
                this.ItemCheck[i].ForeColor = System.Drawing.Color.Blue;
                this.ItemCheck[i].Location = new System.Drawing.Point(30 + 260 * (i % 3), 20 + 88 * (i / 3));
                this.ItemCheck[i].Name = "ItemCheck" + i.ToString();
                this.ItemCheck[i].Size = new System.Drawing.Size(240, 40);
                this.ItemCheck[i].TabIndex = i;
                this.panel1.Controls.Add(this.ItemCheck[i]);
            }
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(235, 241, 255);
            this.panel1.Location = new System.Drawing.Point(3, 54);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(794, 375);
            // 
            // SaveBtn
            // 
            this.SaveBtn.BackColor = System.Drawing.Color.LimeGreen;
            this.SaveBtn.Font = new System.Drawing.Font("ＭＳ ゴシック", 16F, System.Drawing.FontStyle.Bold);
            this.SaveBtn.ForeColor = System.Drawing.Color.White;
            this.SaveBtn.Location = new System.Drawing.Point(615, 432);
            this.SaveBtn.Name = "SaveBtn";
            this.SaveBtn.Size = new System.Drawing.Size(109, 46);
            this.SaveBtn.TabIndex = 12;
            this.SaveBtn.Text = "保存";
            this.SaveBtn.Click += new System.EventHandler(this.SaveBtn_Click);
            // 
            // FormNo4_1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(0, 18, 59);
            this.ClientSize = new System.Drawing.Size(800, 480);
            this.ControlBox = false;
            this.Controls.Add(this.SaveBtn);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.MenuJump);
            this.Controls.Add(this.BackJump);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 20F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormNo4_1";
            this.Text = "FormNo4_1";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormNo4_1_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormNo4_1_Closing);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public FormNo4_1()
        {
            InitializeComponent();
        }

        private void FormNo4_1_Load(object sender, EventArgs e)
        {
            Screen1 = new Screen1Class();
            Screen1.Init("測定項目設定", this);

            // 選択中のビルの測定項目ON/OFFを読み込む（無ければ既定値で作成）
            AirEnvOnOffFileClass AirEnvOnOffFile = new AirEnvOnOffFileClass();
            AirEnvOnOffFile.FileRead(Msr.BuilCurrentNum);
            for (int i = 0; i < (int)MsrItemEnum.ENUM_MAX; i++)
            {
                ItemCheck[i].Text = Msr.Descript[i];
                // Any stored value other than OFF ticks the box, so a value that is neither ON nor
                // OFF still shows as on.
                ItemCheck[i].Checked = (Msr.AirEnv.OnOff[i] != (int)AIR_ENV_ON_OFF.OFF);   //値が０の場合有効でない
            }
        }

        private void FormNo4_1_Closing(object sender, CancelEventArgs e)
        {
            Screen1.DeInit();
            Screen1 = null;
            GC.Collect();
        }

        //【保存】
        private void SaveBtn_Click(object sender, EventArgs e)
        {
            if (Msr.KeyPushEnable == false)
                return;
            Screen1.KeyClickSound();

            FormMbox2 Mbox = new FormMbox2("測定項目を保存します。", "よろしいですか？");
            Mbox.ShowDialog();
            int Ret = Mbox.Mbox_GetValue();
            Screen1.KeyClickSound();
            // 1 = いいえ：保存せずこの画面に留まる
            if (Ret == 1)
            {
                return;
            }

            // Any dialog answer other than 1 goes on to the save. Each box is written back as
            // exactly ON or OFF, so a non-standard stored value that showed as ticked is saved as
            // ON.
            for (int i = 0; i < (int)MsrItemEnum.ENUM_MAX; i++)
            {
                Msr.AirEnv.OnOff[i] = ItemCheck[i].Checked ? (int)AIR_ENV_ON_OFF.ON : (int)AIR_ENV_ON_OFF.OFF;
            }
            AirEnvOnOffFileClass AirEnvOnOffFile = new AirEnvOnOffFileClass();
            // The file is written for Msr.BuilCurrentNum, the same building Load read, and only
            // after every entry of Msr.AirEnv.OnOff has been updated.
            AirEnvOnOffFile.FileWrite(Msr.BuilCurrentNum);

            Form f = new FormNo4();
            f.Show();
            this.SendToBack();
            Close();
        }

        //【メニューボタン】
        private void MenuJump_Click(object sender, EventArgs e)
        {
            if (Msr.KeyPushEnable == false)
                return;
            Screen1.KeyClickSound();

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

            Form f = new FormNo4();
            f.Show();
            this.SendToBack();
            Close();
        }
    }
}
