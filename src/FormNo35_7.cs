/*
 * Shows one step of the CO span calibration on a borderless, topmost 800x480 screen whose label
 * asks for span gas to be fitted and the valve opened fully. Four image buttons each lead to a
 * different form. Load builds a Screen1Class helper that the click handlers use for the key sound
 * and that Closing tears down, so Load must run before any tap is handled. A tap is ignored while
 * Msr.KeyPushEnable is false; otherwise the handler shows the target form, sends this one back and
 * closes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CS02
{
	public partial class FormNo35_7 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created in Load and set to null in Closing, so it is only usable while the form is open.
		/// </summary>
		Screen1Class Screen1;

		public FormNo35_7()
		{

			//この呼び出しはデザイナー所で必要です。
			InitializeComponent();
		}
		//Form は、ﾟDispose をオーバーライドしてコンポーネント一覧をクリーンアップします。
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (!(components == null)) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//Windows フォーム デザイナーで必要です。
		private System.ComponentModel.IContainer components;

		//メモ: 以下のプロシージャは Windows フォーム デザイナーで必要です。
		//Windows フォーム デザイナーを使用して変更できます。  
		//コード エディターを使用して変更しないでください。
		internal System.Windows.Forms.Label label2;
		internal System.Windows.Forms.Label label1;
		internal System.Windows.Forms.Panel panel1;
		internal System.Windows.Forms.PictureBox MenuJump;
		internal System.Windows.Forms.PictureBox BackJump;
		internal System.Windows.Forms.PictureBox pictureBox3;
		internal System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Lays out a 50-pixel top bar holding BackJump at x 0 and MenuJump at x 50, the
		/// instruction panel from y 54 to 429, and the red and green buttons at y 432 below it.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNo35_7));
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.MenuJump = new System.Windows.Forms.PictureBox();
            this.BackJump = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("ＭＳ ゴシック", 18F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(100, 169);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(607, 91);
            this.label2.Text = "レギュレータにCOスパンガスを取り付けて、バルブを全開にしてください。\r\n"
    + "『次へ』をタップすると校正を開始します。";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("ＭＳ ゴシック", 20F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(47, 85);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(388, 34);
            this.label1.Text = "CO スパン校正";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(241)))), ((int)(((byte)(255)))));
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new System.Drawing.Point(3, 54);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(794, 375);
            // 
            // MenuJump
            // 
            this.MenuJump.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(18)))), ((int)(((byte)(59)))));
            this.MenuJump.Image = ((System.Drawing.Image)(resources.GetObject("MenuJump.Image")));
            this.MenuJump.Location = new System.Drawing.Point(50, 0);
            this.MenuJump.Name = "MenuJump";
            this.MenuJump.Size = new System.Drawing.Size(50, 50);
            this.MenuJump.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.MenuJump.Click += new System.EventHandler(this.MenuJump_Click);
            // 
            // BackJump
            // 
            this.BackJump.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(18)))), ((int)(((byte)(59)))));
            this.BackJump.Image = ((System.Drawing.Image)(resources.GetObject("BackJump.Image")));
            this.BackJump.Location = new System.Drawing.Point(0, 0);
            this.BackJump.Name = "BackJump";
            this.BackJump.Size = new System.Drawing.Size(50, 50);
            this.BackJump.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.BackJump.Click += new System.EventHandler(this.BackJump_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.LimeGreen;
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(615, 432);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(109, 46);
            this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Red;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(80, 432);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(109, 46);
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // FormNo35_7
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(18)))), ((int)(((byte)(59)))));
            this.ClientSize = new System.Drawing.Size(800, 480);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.MenuJump);
            this.Controls.Add(this.BackJump);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormNo35_7";
            this.Text = "FormNo35_7";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormNo35_7_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormNo35_7_Closing);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
		}

		private void FormNo35_7_Load(System.Object sender, System.EventArgs e)
		{
            Screen1 = new Screen1Class();
            Screen1.Init("CO/CO2 校正", this);
        }

		private void FormNo35_7_Closing(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
            // Runs from the Close call at the end of each click handler, so the helper is released
            // only after the next form is already shown.
            Screen1.DeInit();
            Screen1 = null;
            GC.Collect();
        }

		private void MenuJump_Click(System.Object sender, System.EventArgs e)
		{

            if (Msr.KeyPushEnable == false)
                return;
            Screen1.KeyClickSound();
            FormNo2 Fm = new FormNo2();
            Fm.Show();
            SendToBack();
            Close();
        }

		private void BackJump_Click(System.Object sender, System.EventArgs e)
		{

            if (Msr.KeyPushEnable == false)
                return;
            Screen1.KeyClickSound();
            FormNo35_6 Fm = new FormNo35_6();
            Fm.Show();
            SendToBack();
            Close();
        }

		private void pictureBox1_Click(System.Object sender, System.EventArgs e)
		{
            if (Msr.KeyPushEnable == false)
                return;

            Screen1.KeyClickSound();
            FormNo33 Fm = new FormNo33();
            Fm.Show();
            SendToBack();
            Close();
        }

		private void pictureBox3_Click(System.Object sender, System.EventArgs e)
		{

            if (Msr.KeyPushEnable == false)
                return;

            Screen1.KeyClickSound();
            FormNo35_8 Fm = new FormNo35_8();
            Fm.Show();
            SendToBack();
            Close();
	    }
    }
}
