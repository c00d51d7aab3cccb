/*
 * Shows a borderless, topmost 800x480 menu of six image tiles. When Msr.KeyPushEnable is set,
 * clicking a tile plays the click sound and replaces this form with another form. Screen1 is
 * created on Load and released on Closing, so it exists only between those two events. On the
 * first activation a one-second timer starts and keeps checking that the SD card is present; if it
 * is missing, the timer stops, a message is shown and the application exits.
 */
namespace CS02
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;

    public class FormNo2 : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer timer1;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;
        private PictureBox pictureBox5;
        private PictureBox pictureBox6;
        private Button button1;
        private Screen1Class Screen1;
        private bool FormLoadCompleted;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays the six tiles out in a 2x3 grid of 254x200 cells, with columns at x 7, 273 and 539
        /// and rows at y 56 and 270; the right column ends at 539+254=793, inside the 800-pixel
        /// client width. The timer is set to 1000 ms here, but only FormNo2_Activated enables it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNo2));
            this.timer1 = new System.Windows.Forms.Timer();
            this.pictureBox1 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.pictureBox3 = new PictureBox();
            this.pictureBox4 = new PictureBox();
            this.pictureBox5 = new PictureBox();
            this.pictureBox6 = new PictureBox();
            this.button1 = new Button();
            base.SuspendLayout();
            this.timer1.Interval = 0x3e8;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.Image = (Image) resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(7, 0x38);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(0xfe, 200);
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            this.pictureBox2.BackColor = Color.Transparent;
            this.pictureBox2.Image = (Image) resources.GetObject("pictureBox2.Image");
            this.pictureBox2.Location = new Point(0x111, 0x38);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(0xfe, 200);
            this.pictureBox2.Click += new EventHandler(this.pictureBox2_Click);
            this.pictureBox3.BackColor = Color.Transparent;
            this.pictureBox3.Image = (Image) resources.GetObject("pictureBox3.Image");
            this.pictureBox3.Location = new Point(0x21b, 0x38);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(0xfe, 200);
            this.pictureBox3.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox3.Click += new EventHandler(this.pictureBox3_Click);
            this.pictureBox4.BackColor = Color.Transparent;
            this.pictureBox4.Image = (Image) resources.GetObject("pictureBox4.Image");
            this.pictureBox4.Location = new Point(7, 270);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new Size(0xfe, 200);
            this.pictureBox4.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox4.Click += new EventHandler(this.pictureBox4_Click);
            this.pictureBox5.BackColor = Color.Transparent;
            this.pictureBox5.Image = (Image) resources.GetObject("pictureBox5.Image");
            this.pictureBox5.Location = new Point(0x111, 270);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new Size(0xfe, 200);
            this.pictureBox5.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox5.Click += new EventHandler(this.pictureBox5_Click);
            this.pictureBox6.BackColor = Color.Transparent;
            this.pictureBox6.Image = (Image) resources.GetObject("pictureBox6.Image");
            this.pictureBox6.Location = new Point(0x21b, 270);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new Size(0xfe, 200);
            this.pictureBox6.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox6.Click += new EventHandler(this.pictureBox6_Click);
            this.button1.BackColor = Color.RoyalBlue;
            this.button1.Font = new Font("ＭＳ ゴシック", 11f, FontStyle.Bold);
            this.button1.ForeColor = Color.White;
            this.button1.Location = new Point(7, 7);
            this.button1.Name = "button1";
            this.button1.Size = new Size(90, 0x2a);
            this.button1.TabIndex = 12;
            this.button1.Text = "アプリ終了";
            this.button1.Visible = false;
            this.button1.Click += new EventHandler(this.button1_Click);
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(0, 0x12, 0x3b);
            base.ClientSize = new Size(800, 480);
            base.ControlBox = false;
            base.Controls.Add(this.button1);
            base.Controls.Add(this.pictureBox5);
            base.Controls.Add(this.pictureBox6);
            base.Controls.Add(this.pictureBox3);
            base.Controls.Add(this.pictureBox2);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.pictureBox4);
            this.Font = new Font("ＭＳ ゴシック", 18f, FontStyle.Bold);
            this.ForeColor = Color.Transparent;
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "FormNo2";
            this.Text = "FormNo2";
            base.TopMost = true;
            base.Load += new EventHandler(this.FormNo2_Load);
            base.Activated += new EventHandler(this.FormNo2_Activated);
            base.Closing += new System.ComponentModel.CancelEventHandler(this.FormNo2_Closing);
            base.ResumeLayout(false);
        }

        public FormNo2()
        {
            this.InitializeComponent();
        }

        private void FormNo2_Load(object sender, EventArgs e)
        {
            this.Screen1 = new Screen1Class();
            this.Screen1.Init("メインメニュー", this);
        }

        private void FormNo2_Activated(object sender, EventArgs e)
        {
            // Runs once: the flag is set and the timer enabled on the first activation, and later
            // activations change nothing.
            if (!this.FormLoadCompleted)
            {
                this.FormLoadCompleted = true;
                this.timer1.Enabled = true;
            }
        }

        private void FormNo2_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The timer is stopped before Screen1 is released, so no SD-card check runs while the
            // form is being torn down.
            this.timer1.Enabled = false;
            this.Screen1.DeInit();
            this.Screen1 = null;
            GC.Collect();
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // The sound is played before Close because Close raises FormNo2_Closing, which sets
            // Screen1 to null. The next form is shown before this one is sent back and closed;
            // every tile handler follows this same order.
            if (Msr.KeyPushEnable)
            {
                this.Screen1.KeyClickSound();
                new FormNo3().Show();
                base.SendToBack();
                base.Close();
            }
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            if (Msr.KeyPushEnable)
            {
                this.Screen1.KeyClickSound();
                new FormNo15().Show();
                base.SendToBack();
                base.Close();
            }
        }

        private void pictureBox3_Click(object sender, EventArgs e)
        {
            if (Msr.KeyPushEnable)
            {
                this.Screen1.KeyClickSound();
                new FormNo19().Show();
                base.SendToBack();
                base.Close();
            }
        }

        private void pictureBox4_Click(object sender, EventArgs e)
        {
            if (Msr.KeyPushEnable)
            {
                this.Screen1.KeyClickSound();
                new FormNo23().Show();
                base.SendToBack();
                base.Close();
            }
        }

        private void pictureBox5_Click(object sender, EventArgs e)
        {
            if (Msr.KeyPushEnable)
            {
                this.Screen1.KeyClickSound();
                new FormNo28().Show();
                base.SendToBack();
                base.Close();
            }
        }

        private void pictureBox6_Click(object sender, EventArgs e)
        {
            if (Msr.KeyPushEnable)
            {
                this.Screen1.KeyClickSound();
                new FormNo33().Show();
                base.SendToBack();
                base.Close();
            }
        }

        private bool SdCardChk()
        {
            if (!new BuilInfoFileClass().SdCardDrivePresenceChk())
            {
                // The timer is stopped first because ShowDialog keeps pumping messages, and
                // further ticks would otherwise open more dialogs while this one is up.
                this.timer1.Enabled = false;
                FormMbox1 form = new FormMbox1("SDカードが 入っていません！SDカードを入れて再起動して下さい！");
                form.ShowDialog();
                form.Mbox_GetValue();
                Application.Exit();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false when the fixed root directory does not exist; otherwise it checks for
        /// Fname directly under that directory, so Fname "a.txt" is looked up as the root path
        /// followed by "a.txt".
        /// </summary>
        public bool UsbDriveFilePresenceChk(string Fname)
        {
            if (!new DirectoryInfo(@"\ハード ディスク").Exists)
            {
                return false;
            }
            string fileName = @"\ハード ディスク\";
            fileName = fileName + Fname;
            return new FileInfo(fileName).Exists;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // This is always true while the timer runs, since only FormNo2_Activated enables the
            // timer, and it sets the flag first.
            if (this.FormLoadCompleted)
            {
                this.SdCardChk();
            }
        }

        private void ApplicationExit()
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }
    }
}
