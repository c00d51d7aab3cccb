namespace CS02
{
	partial class FormNo21
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox MenuJump;
		private System.Windows.Forms.PictureBox BackJump;
		private System.Windows.Forms.ComboBox comboBox2;
		private System.Windows.Forms.ColumnHeader columnHeader1;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNo21));
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.comboBox2 = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.MenuJump = new System.Windows.Forms.PictureBox();
			this.BackJump = new System.Windows.Forms.PictureBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(615, 432);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(109, 46);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox2.Click += new System.EventHandler(this.Usb_Click);
			// 
			// listView1
			// 
			this.listView1.BackColor = System.Drawing.Color.White;
			this.listView1.Columns.Add(this.columnHeader1);
			this.listView1.Font = new System.Drawing.Font("ＭＳ ゴシック", 18F, System.Drawing.FontStyle.Bold);
			this.listView1.ForeColor = System.Drawing.Color.Black;
			this.listView1.Location = new System.Drawing.Point(3, 37);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(788, 338);
			this.listView1.TabIndex = 50;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "";
			this.columnHeader1.Width = 759;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(80, 432);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(109, 46);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.Click += new System.EventHandler(this.Trash_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(235, 241, 255);
			this.panel1.Controls.Add(this.comboBox2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.listView1);
			this.panel1.Location = new System.Drawing.Point(3, 53);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(794, 377);
			// 
			// comboBox2
			// 
			this.comboBox2.BackColor = System.Drawing.Color.White;
			this.comboBox2.Font = new System.Drawing.Font("ＭＳ ゴシック", 18F, System.Drawing.FontStyle.Bold);
			this.comboBox2.ForeColor = System.Drawing.Color.Black;
			this.comboBox2.Location = new System.Drawing.Point(663, 4);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new System.Drawing.Size(128, 30);
			this.comboBox2.TabIndex = 51;
			this.comboBox2.TabStop = false;
			this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(235, 241, 255);
			this.label1.Font = new System.Drawing.Font("ＭＳ ゴシック", 18F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = System.Drawing.Color.Blue;
			this.label1.Location = new System.Drawing.Point(5, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(168, 29);
			this.label1.Text = "ファイル選択";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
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
			// FormNo21
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(0, 18, 59);
			this.ClientSize = new System.Drawing.Size(800, 480);
			this.ControlBox = false;
			this.Controls.Add(this.MenuJump);
			this.Controls.Add(this.BackJump);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.pictureBox2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormNo21";
			this.Text = "FormNo21";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.FormNo21_Load);
			this.Activated += new System.EventHandler(this.FormNo21_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormNo21_Closing);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
