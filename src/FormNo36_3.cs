using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CS02
{
    /// <summary>
    /// 粉じん計 ZERO調整の実行画面
    /// </summary>
    public class FormNo36_3 : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox MenuJump;
        private System.Windows.Forms.PictureBox BackJump;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNo36_3));
            this.MenuJump = new System.Windows.Forms.PictureBox();
            this.BackJump = new System.Windows.Forms.PictureBox();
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
            // FormNo36_3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(0, 18, 59);
            this.ClientSize = new System.Drawing.Size(800, 480);
            this.ControlBox = false;
            this.Controls.Add(this.MenuJump);
            this.Controls.Add(this.BackJump);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 20F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormNo36_3";
            this.Text = "FormNo36_3";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormNo36_3_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormNo36_3_Closing);
            this.ResumeLayout(false);
        }

        public FormNo36_3()
        {
            InitializeComponent();
        }

        private void FormNo36_3_Load(object sender, EventArgs e)
        {
            Screen1 = new Screen1Class();
            Screen1.Init("粉じん計 校正", this);
        }

        private void FormNo36_3_Closing(object sender, CancelEventArgs e)
        {
            Screen1.DeInit();
            Screen1 = null;
            GC.Collect();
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

            Form f = new FormNo36_2();
            f.Show();
            this.SendToBack();
            Close();
        }
    }
}
