using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace CS02
{
    public partial class FormNo36_2 : System.Windows.Forms.Form
    {
        //Form は、 Dispose をオーバーライドしてコンポーネント一覧をクリーンアップします。
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Windows フォーム デザイナーで必要です。
        private System.ComponentModel.IContainer components;

        //メモ: 以下のプロシージャは Windows フォーム デザイナーで必要です。
        //Windows フォーム デザイナーを使用して変更できます。  
        //コード エディターを使用して変更しないでください。

        internal PictureBox pictureBox4;
        internal PictureBox pictureBox3;
        internal PictureBox pictureBox1;
        internal PictureBox MenuJump;
        internal PictureBox BackJump;
        internal Panel panel1;
        internal Label label1;

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FormNo36_2));
            pictureBox4 = new PictureBox();
            pictureBox3 = new PictureBox();
            pictureBox1 = new PictureBox();
            MenuJump = new PictureBox();
            BackJump = new PictureBox();
            panel1 = new Panel();
            label1 = new Label();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // pictureBox4
            // 
            pictureBox4.Image = (Image)componentResourceManager.GetObject("pictureBox4.Image");
            pictureBox4.Location = new System.Drawing.Point(311, 447);
            pictureBox4.Name = "pictureBox4";
            pictureBox4.Size = new System.Drawing.Size(184, 16);
            // 
            // pictureBox3
            // 
            pictureBox3.BackColor = Color.LimeGreen;
            pictureBox3.Image = (Image)componentResourceManager.GetObject("pictureBox3.Image");
            pictureBox3.Location = new System.Drawing.Point(615, 432);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new System.Drawing.Size(109, 46);
            pictureBox3.Click += new EventHandler(pictureBox3_Click);
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.Red;
            pictureBox1.Image = (Image)componentResourceManager.GetObject("pictureBox1.Image");
            pictureBox1.Location = new System.Drawing.Point(80, 432);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(109, 46);
            pictureBox1.Click += new EventHandler(pictureBox1_Click);
            // 
            // MenuJump
            // 
            MenuJump.BackColor = Color.FromArgb(0, 18, 59);
            MenuJump.Image = (Image)componentResourceManager.GetObject("MenuJump.Image");
            MenuJump.Location = new System.Drawing.Point(50, 0);
            MenuJump.Name = "MenuJump";
            MenuJump.Size = new System.Drawing.Size(50, 50);
            MenuJump.SizeMode = PictureBoxSizeMode.StretchImage;
            MenuJump.Click += new EventHandler(MenuJump_Click);
            // 
            // BackJump
            // 
            BackJump.BackColor = Color.FromArgb(0, 18, 59);
            BackJump.Image = (Image)componentResourceManager.GetObject("BackJump.Image");
            BackJump.Location = new System.Drawing.Point(0, 0);
            BackJump.Name = "BackJump";
            BackJump.Size = new System.Drawing.Size(50, 50);
            BackJump.SizeMode = PictureBoxSizeMode.StretchImage;
            BackJump.Click += new EventHandler(BackJump_Click);
            // 
            // panel1
            // 
            panel1.BackColor = Color.FromArgb(235, 241, 255);
            panel1.Controls.Add(label1);
            panel1.Location = new System.Drawing.Point(3, 54);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(794, 375);
            // 
            // label1
            // 
            label1.Font = new Font("ＭＳ ゴシック", 20f, FontStyle.Bold);
            label1.ForeColor = Color.Blue;
            label1.Location = new System.Drawing.Point(22, 111);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(754, 115);
            label1.Text = "粉じん計ZERO確認用ゴムキャップを粉じん測定口に取り付けて、感度チェックレバーをＺＥＲＯ側にしてください。";
            // 
            // FormNo36_2
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.FromArgb(0, 18, 59);
            ClientSize = new System.Drawing.Size(800, 480);
            ControlBox = false;
            Controls.Add(pictureBox4);
            Controls.Add(pictureBox3);
            Controls.Add(pictureBox1);
            Controls.Add(MenuJump);
            Controls.Add(BackJump);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "FormNo36_2";
            Text = "FormNo36_2";
            TopMost = true;
            Load += new EventHandler(FormNo36_2_Load);
            Closing += new CancelEventHandler(FormNo36_2_Closing);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
