/*
 * Shows an 800x480 borderless, always-on-top menu screen. It has one large button that opens
 * FormNo26, plus back and menu icons in the top-left corner that both open FormNo2. Load creates
 * the Screen1Class helper and Closing tears it down, so every click handler relies on Load having
 * run first. Each handler ignores the tap unless Msr.KeyPushEnable is true. Otherwise it plays the
 * click sound, shows the next form, moves this one behind it and closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CS02
{
    /// <summary>
    /// 外部入力設定メニュー
    /// </summary>
    public class FormNo23 : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox MenuJump;
        private System.Windows.Forms.PictureBox BackJump;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Helper created in Load with this screen's title and released in Closing; it is null
        /// outside that span.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNo23));
            this.MenuJump = new System.Windows.Forms.PictureBox();
            this.BackJump = new System.Windows.Forms.PictureBox();
            this.button1 = new System.Windows.Forms.Button();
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
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.FromArgb(0, 64, 128);
            this.button1.Font = new System.Drawing.Font("ＭＳ ゴシック", 18F, System.Drawing.FontStyle.Bold);
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(7, 56);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(254, 200);
            this.button1.TabIndex = 0;
            this.button1.Text = "輻射温度";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // FormNo23
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(0, 18, 59);
            this.ClientSize = new System.Drawing.Size(800, 480);
            this.ControlBox = false;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.MenuJump);
            this.Controls.Add(this.BackJump);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 20F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormNo23";
            this.Text = "FormNo23";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormNo23_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormNo23_Closing);
            this.ResumeLayout(false);
        }

        public FormNo23()
        {
            InitializeComponent();
        }

        private void FormNo23_Load(object sender, EventArgs e)
        {
            Screen1 = new Screen1Class();
            Screen1.Init("外部入力設定", this);
        }

        private void FormNo23_Closing(object sender, CancelEventArgs e)
        {
            Screen1.DeInit();
            Screen1 = null;
            GC.Collect();
        }

        //【輻射温度】
        private void button1_Click(object sender, EventArgs e)
        {
            if (Msr.KeyPushEnable == false)
                return;
            Screen1.KeyClickSound();

            Form f = new FormNo26();
            f.Show();
            // Moves this form behind the one just shown, so the new screen is in front while this
            // one closes.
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

            Form f = new FormNo2();
            f.Show();
            this.SendToBack();
            Close();
        }
    }
}
