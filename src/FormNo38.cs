/*
 * Full-screen 800x480 form for editing two values in Msr.CalibRem, Met and Clo, each shown with
 * one decimal in label3 and label4. Each value is held in a NumericUpDown as an integer count of
 * tenths. The controls are filled once on first activation and capped in their change handlers.
 * The save picture divides them by ten, stores them and calls WorkFileClass, then opens FormNo33
 * and closes. Screen1 is created on Load and released on Closing, and the click and value handlers
 * return early while Msr.KeyPushEnable is false.
 */
namespace CS02
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing;

	public class FormNo38 : Form
	{
		// フィールド
		private IContainer components;
		private Label label1;
		private Label label2;
		private PictureBox pictureBox2;
		private Label label3;
		private Label label4;
		private Panel panel1;
		private PictureBox MenuJump;
		private PictureBox BackJump;
		private NumericUpDown numericUpDown1;
		private NumericUpDown numericUpDown2;
		private Screen1Class Screen1;
		/// <summary>
		/// Set by the first Activated; it stops later activations from overwriting edits and makes
		/// the ValueChanged handlers ignore that initial fill.
		/// </summary>
		private bool FormLoadCompleted;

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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormNo38));
			this.label1 = new Label();
			this.label2 = new Label();
			this.pictureBox2 = new PictureBox();
			this.label3 = new Label();
			this.label4 = new Label();
			this.panel1 = new Panel();
			this.MenuJump = new PictureBox();
			this.BackJump = new PictureBox();
			this.numericUpDown1 = new NumericUpDown();
			this.numericUpDown2 = new NumericUpDown();
			this.panel1.SuspendLayout();
			base.SuspendLayout();

			// label1
			this.label1.Location = new Point(235, 105);
			this.label1.Name = "label1";
			this.label1.Size = new Size(113, 31);
			this.label1.Font = new Font("ＭＳ ゴシック", 22F, FontStyle.Bold);
			this.label1.ForeColor = Color.Blue;
			this.label1.Text = "代謝量";

			// label2
			this.label2.Location = new Point(235, 217);
			this.label2.Name = "label2";
			this.label2.Size = new Size(113, 31);
			this.label2.Font = new Font("ＭＳ ゴシック", 22F, FontStyle.Bold);
			this.label2.ForeColor = Color.Blue;
			this.label2.Text = "着衣量";

			// pictureBox2
			this.pictureBox2.Location = new Point(345, 432);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new Size(109, 46);
			this.pictureBox2.BackColor = SystemColors.ActiveCaptionText;
			this.pictureBox2.Image = (Image)resources.GetObject("pictureBox2.Image");
			this.pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pictureBox2.Click += new EventHandler(pictureBox2_Click);

			// label3
			this.label3.Location = new Point(368, 90);
			this.label3.Name = "label3";
			this.label3.Size = new Size(123, 55);
			this.label3.TextAlign = ContentAlignment.MiddleRight;
			this.label3.BackColor = Color.White;
			this.label3.Font = new Font("ＭＳ ゴシック", 40F, FontStyle.Regular);
			this.label3.ForeColor = Color.Black;
			this.label3.Text = "1.0";

			// label4
			this.label4.Location = new Point(368, 202);
			this.label4.Name = "label4";
			this.label4.Size = new Size(123, 55);
			this.label4.TextAlign = ContentAlignment.MiddleRight;
			this.label4.BackColor = Color.White;
			this.label4.Font = new Font("ＭＳ ゴシック", 40F, FontStyle.Regular);
			this.label4.ForeColor = Color.Black;
			this.label4.Text = "0.5";

			// panel1
			this.panel1.Controls.Add(this.numericUpDown2);
			this.panel1.Controls.Add(this.numericUpDown1);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Location = new Point(3, 55);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(794, 375);
			this.panel1.BackColor = Color.FromArgb(235, 241, 255);

			// MenuJump
			this.MenuJump.Location = new Point(50, 0);
			this.MenuJump.Name = "MenuJump";
			this.MenuJump.Size = new Size(50, 50);
			this.MenuJump.BackColor = Color.FromArgb(0, 18, 59);
			this.MenuJump.Image = (Image)resources.GetObject("MenuJump.Image");
			this.MenuJump.SizeMode = PictureBoxSizeMode.StretchImage;
			this.MenuJump.Click += new EventHandler(this.MenuJump_Click);

			// BackJump
			this.BackJump.Location = new Point(0, 0);
			this.BackJump.Name = "BackJump";
			this.BackJump.Size = new Size(50, 50);
			this.BackJump.BackColor = Color.FromArgb(0, 18, 59);
			this.BackJump.Image = (Image)resources.GetObject("BackJump.Image");
			this.BackJump.SizeMode = PictureBoxSizeMode.StretchImage;
			this.BackJump.Click += new EventHandler(this.BackJump_Click);

			// numericUpDown1
			this.numericUpDown1.Location = new Point(494, 90);
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new Size(21, 55);
			this.numericUpDown1.ReadOnly = true;
			this.numericUpDown1.Font = new Font("ＭＳ ゴシック", 36F, FontStyle.Bold);
			this.numericUpDown1.TabIndex = 14;
			this.numericUpDown1.ValueChanged += new EventHandler(this.numericUpDown1_ValueChanged);

			// numericUpDown2
			this.numericUpDown2.Location = new Point(494, 202);
			this.numericUpDown2.Name = "numericUpDown2";
			this.numericUpDown2.Size = new Size(21, 55);
			this.numericUpDown2.ReadOnly = true;
			this.numericUpDown2.Font = new Font("ＭＳ ゴシック", 36F, FontStyle.Bold);
			this.numericUpDown2.TabIndex = 15;
			this.numericUpDown2.ValueChanged += new EventHandler(this.numericUpDown2_ValueChanged);

			// FormNo38
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.FromArgb(0, 18, 59);
			this.ClientSize = new Size(800, 480);
			this.ControlBox = false;
			this.Controls.Add(this.MenuJump);
			this.Controls.Add(this.BackJump);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pictureBox2);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "FormNo38";
			this.Text = "FormNo38";
			this.TopMost = true;
			this.Load += new EventHandler(this.FormNo38_Load);
			this.Activated += new EventHandler(this.FormNo38_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormNo38_Closing);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		// コンストラクタ
		public FormNo38()
		{
			this.InitializeComponent();
		}

		private void FormNo38_Load(object sender, EventArgs e)
		{
			this.Screen1 = new Screen1Class();
			this.Screen1.Init("PMVパラメータ変更", this);
		}

		private void FormNo38_Activated(object sender, EventArgs e)
		{
			if (this.FormLoadCompleted)
			{
				return;
			}

			// Tenths, truncated by the cast: a Met of 1.25 becomes 12.
			this.numericUpDown1.Value = (int)(Msr.CalibRem.Met * 10);
			this.label3.Text = Msr.CalibRem.Met.ToString("0.0") + " ";

			this.numericUpDown2.Value = (int)(Msr.CalibRem.Clo * 10);
			this.label4.Text = Msr.CalibRem.Clo.ToString("0.0") + " ";

			this.FormLoadCompleted = true;
		}

		private void FormNo38_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.Screen1.DeInit();
			this.Screen1 = null;
			GC.Collect();
		}

		private void pictureBox2_Click(object sender, EventArgs e)
		{
			Form Form1;

			if (!Msr.KeyPushEnable)
			{
				return;
			}

			this.Screen1.KeyClickSound();

			// Converts tenths back, for example 12 becomes 1.2, and sets both values before the
			// file write call.
			Msr.CalibRem.Met = (double)numericUpDown1.Value / 10;
			Msr.CalibRem.Clo = (double)numericUpDown2.Value / 10;

			var WorkFile1 = new WorkFileClass();
			WorkFile1.CalibRemFileWrite();

			var msg = "着衣量\n\r代謝量\n\r保存されました。";
			FormMbox1 FormMbox1 = new FormMbox1(msg);
			FormMbox1.ShowDialog();
			FormMbox1.Dispose();

			this.Screen1.KeyClickSound();

			Form1 = new FormNo33();
			Form1.Show();
			// The next form is already shown before this one closes.
			this.SendToBack();
			this.Close();
		}

		private void MenuJump_Click(object sender, EventArgs e)
		{
			Form Form1;

			if (!Msr.KeyPushEnable)
			{
				return;
			}

			this.Screen1.KeyClickSound();

			Form1 = new FormNo2();
			Form1.Show();
			this.SendToBack();
			this.Close();
		}

		private void BackJump_Click(object sender, EventArgs e)
		{
			Form Form1;

			if (!Msr.KeyPushEnable)
			{
				return;
			}

			this.Screen1.KeyClickSound();

			Form1 = new FormNo33();
			Form1.Show();
			this.SendToBack();
			this.Close();
		}

		private void numericUpDown1_ValueChanged(object sender, EventArgs e)
		{
			double Temp1 = 0;

			if (!this.FormLoadCompleted)
			{
				return;
			}

			if (!Msr.KeyPushEnable)
			{
				return;
			}

			this.Screen1.KeyClickSound();

			// Caps at 60 tenths (6.0); setting Value re-enters this handler, which updates the
			// label, so this call returns without doing so.
			if (numericUpDown1.Value > 60)
			{
				numericUpDown1.Value = 60;
				return;
			}

			Temp1 = (double)numericUpDown1.Value;
			Temp1 = Temp1 / 10;
			this.label3.Text = Temp1.ToString("0.0") + " ";
		}

		private void numericUpDown2_ValueChanged(object sender, EventArgs e)
		{
			double Temp1 = 0;

			if (!this.FormLoadCompleted)
			{
				return;
			}

			if (!Msr.KeyPushEnable)
			{
				return;
			}

			this.Screen1.KeyClickSound();

			// Same pattern as numericUpDown1, capped at 40 tenths (4.0).
			if (numericUpDown2.Value > 40)
			{
				numericUpDown2.Value = 40;
				return;
			}

			Temp1 = (double)numericUpDown2.Value;
			Temp1 = Temp1 / 10;
			this.label4.Text = Temp1.ToString("0.0") + " ";
		}
	}
}
