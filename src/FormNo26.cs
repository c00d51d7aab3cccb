/*
 * Edits the gain, offset, model number and serial number of the RADIATION_TEMPERATURE entry in
 * Msr.Regist1.ExternalDeviceInputSetting. On Load the stored values are formatted into the text
 * boxes. Save asks for confirmation, then validates the text and copies it back through
 * ItemConvToVal, writes the register file and returns to FormNo23. MenuJump goes to FormNo2 and
 * BackJump goes to FormNo23 without saving. Screen1 lives from Load to Closing and supplies the
 * click sound that every handler plays.
 */
namespace CS02
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormNo26 : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label label6;
        private TextBox textBox5;
        private Label label4;
        private TextBox textBox3;
        private Label label5;
        private TextBox textBox4;
        private Label label3;
        private TextBox textBox2;
        private Label label2;
        private TextBox textBox1;
        private PictureBox pictureBox1;
        private Panel panel1;
        private PictureBox MenuJump;
        private PictureBox BackJump;
        private Button PanelOffBtn;
        private Screen1Class Screen1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNo26));
            this.label6 = new Label();
            this.textBox5 = new TextBox();
            this.label4 = new Label();
            this.textBox3 = new TextBox();
            this.label5 = new Label();
            this.textBox4 = new TextBox();
            this.label3 = new Label();
            this.textBox2 = new TextBox();
            this.label2 = new Label();
            this.textBox1 = new TextBox();
            this.pictureBox1 = new PictureBox();
            this.panel1 = new Panel();
            this.MenuJump = new PictureBox();
            this.BackJump = new PictureBox();
            this.PanelOffBtn = new Button();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.label6.Font = new Font("ＭＳ ゴシック", 18f, FontStyle.Bold);
            this.label6.ForeColor = Color.Blue;
            this.label6.Location = new Point(10, 0x8e);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0xa4, 0x21);
            this.label6.Text = "製造番号";
            this.textBox5.Font = new Font("ＭＳ ゴシック", 18f, FontStyle.Bold);
            this.textBox5.ForeColor = Color.Black;
            this.textBox5.Location = new Point(0xcf, 0x8d);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new Size(0x248, 30);
            this.textBox5.TabIndex = 0x68;
            this.textBox5.KeyPress += new KeyPressEventHandler(this.textBox_KeyPress);
            this.label4.Font = new Font("ＭＳ ゴシック", 18f, FontStyle.Bold);
            this.label4.ForeColor = Color.Blue;
            this.label4.Location = new Point(10, 0x4a);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0xa4, 0x21);
            this.label4.Text = "表示単位";
            this.textBox3.Font = new Font("ＭＳ ゴシック", 18f, FontStyle.Bold);
            this.textBox3.ForeColor = Color.Black;
            this.textBox3.Location = new Point(0xcf, 0x49);
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            this.textBox3.Size = new Size(0x248, 30);
            this.textBox3.TabIndex = 0x66;
            this.textBox3.Text = "℃";
            this.textBox3.KeyPress += new KeyPressEventHandler(this.textBox_KeyPress);
            this.label5.Font = new Font("ＭＳ ゴシック", 18f, FontStyle.Bold);
            this.label5.ForeColor = Color.Blue;
            this.label5.Location = new Point(10, 0x6c);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0xbb, 0x21);
            this.label5.Text = "使用モデル番号";
            this.textBox4.Font = new Font("ＭＳ ゴシック", 18f, FontStyle.Bold);
            this.textBox4.ForeColor = Color.Black;
            this.textBox4.Location = new Point(0xcf, 0x6b);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new Size(0x248, 30);
            this.textBox4.TabIndex = 0x67;
            this.textBox4.KeyPress += new KeyPressEventHandler(this.textBox_KeyPress);
            this.label3.Font = new Font("ＭＳ ゴシック", 18f, FontStyle.Bold);
            this.label3.ForeColor = Color.Blue;
            this.label3.Location = new Point(10, 40);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0xa4, 0x21);
            this.label3.Text = "オフセット";
            this.textBox2.Font = new Font("ＭＳ ゴシック", 18f, FontStyle.Bold);
            this.textBox2.ForeColor = Color.Black;
            this.textBox2.Location = new Point(0xcf, 0x27);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(0x248, 30);
            this.textBox2.TabIndex = 0x65;
            this.textBox2.KeyPress += new KeyPressEventHandler(this.textBox_KeyPress);
            this.label2.Font = new Font("ＭＳ ゴシック", 18f, FontStyle.Bold);
            this.label2.ForeColor = Color.Blue;
            this.label2.Location = new Point(10, 6);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0xa4, 0x21);
            this.label2.Text = "ゲイン";
            this.textBox1.Font = new Font("ＭＳ ゴシック", 18f, FontStyle.Bold);
            this.textBox1.ForeColor = Color.Black;
            this.textBox1.Location = new Point(0xcf, 5);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(0x248, 30);
            this.textBox1.TabIndex = 100;
            this.textBox1.KeyPress += new KeyPressEventHandler(this.textBox_KeyPress);
            this.pictureBox1.BackColor = SystemColors.ActiveCaptionText;
            this.pictureBox1.Image = (Image) resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(0x159, 0x1b0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(0x6d, 0x2e);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.Click += new EventHandler(this.Save_Click);
            this.panel1.BackColor = Color.FromArgb(0xeb, 0xf1, 0xff);
            this.panel1.Controls.Add(this.textBox4);
            this.panel1.Controls.Add(this.textBox5);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.textBox3);
            this.panel1.Controls.Add(this.textBox2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Location = new Point(3, 0x35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x31a, 0x177);
            this.MenuJump.BackColor = Color.FromArgb(0, 0x12, 0x3b);
            this.MenuJump.Image = (Image) resources.GetObject("MenuJump.Image");
            this.MenuJump.Location = new Point(50, 0);
            this.MenuJump.Name = "MenuJump";
            this.MenuJump.Size = new Size(50, 50);
            this.MenuJump.SizeMode = PictureBoxSizeMode.StretchImage;
            this.MenuJump.Click += new EventHandler(this.MenuJump_Click);
            this.BackJump.BackColor = Color.FromArgb(0, 0x12, 0x3b);
            this.BackJump.Image = (Image) resources.GetObject("BackJump.Image");
            this.BackJump.Location = new Point(0, 0);
            this.BackJump.Name = "BackJump";
            this.BackJump.Size = new Size(50, 50);
            this.BackJump.SizeMode = PictureBoxSizeMode.StretchImage;
            this.BackJump.Click += new EventHandler(this.BackJump_Click);
            this.PanelOffBtn.BackColor = Color.FromArgb(0, 0x40, 0x80);
            this.PanelOffBtn.Font = new Font("ＭＳ ゴシック", 12f, FontStyle.Bold);
            this.PanelOffBtn.ForeColor = Color.White;
            this.PanelOffBtn.Location = new Point(3, 0x1ad);
            this.PanelOffBtn.Name = "PanelOffBtn";
            this.PanelOffBtn.Size = new Size(130, 50);
            this.PanelOffBtn.TabIndex = 0;
            this.PanelOffBtn.Text = "入力パネルOFF";
            this.PanelOffBtn.Click += new EventHandler(this.PanelOffBtn_Click);
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(0, 0x12, 0x3b);
            base.ClientSize = new Size(800, 480);
            base.ControlBox = false;
            base.Controls.Add(this.PanelOffBtn);
            base.Controls.Add(this.MenuJump);
            base.Controls.Add(this.BackJump);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.pictureBox1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "FormNo26";
            this.Text = "FormNo26";
            base.TopMost = true;
            base.Load += new EventHandler(this.FormNo26_Load);
            base.Closing += new System.ComponentModel.CancelEventHandler(this.FormNo26_Closing);
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        public FormNo26()
        {
            this.InitializeComponent();
        }

        private void FormNo26_Load(object sender, EventArgs e)
        {
            this.Screen1 = new Screen1Class();
            this.Screen1.Init("輻射温度", this);
            // The file presence check runs before ItemDisp reads Msr.Regist1, so the entry is read
            // only after that check.
            new WorkFileClass().Regist1FilePresenceChk();
            this.ItemDisp((int)ExternalDeviceEnum.RADIATION_TEMPERATURE);
            // Focus starts on PanelOffBtn rather than on a text box; pressing Enter in any text
            // box sends it back there.
            this.PanelOffBtn.Focus();
        }

        private void FormNo26_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.Screen1.DeInit();
            this.Screen1 = null;
            GC.Collect();
        }

        /// <summary>
        /// Gain and offset are formatted with the entry's own GainFormat and OffsetFormat strings,
        /// so those strings set the precision shown. The unit box is read-only and ItemConvToVal
        /// never copies it back, so DisplayUnit is for display only.
        /// </summary>
        private void ItemDisp(int p)
        {
            string format = Msr.Regist1.ExternalDeviceInputSetting[p].GainFormat;
            this.textBox1.Text = Msr.Regist1.ExternalDeviceInputSetting[p].Gain.ToString(format);
            format = Msr.Regist1.ExternalDeviceInputSetting[p].OffsetFormat;
            this.textBox2.Text = Msr.Regist1.ExternalDeviceInputSetting[p].Offset.ToString(format);
            this.textBox3.Text = Msr.Regist1.ExternalDeviceInputSetting[p].DisplayUnit;
            this.textBox4.Text = Msr.Regist1.ExternalDeviceInputSetting[p].ModelNumber;
            this.textBox5.Text = Msr.Regist1.ExternalDeviceInputSetting[p].SerialNumber;
        }

        private void Save_Click(object sender, EventArgs e)
        {
            if (Msr.KeyPushEnable)
            {
                this.Screen1.KeyClickSound();
                FormMbox2 form = new FormMbox2("登録内容を保存します。", "よろしいですか？");
                form.ShowDialog();
                int num = form.Mbox_GetValue();
                form.Dispose();
                // The sound plays again once the dialog closes, whichever answer was chosen.
                this.Screen1.KeyClickSound();
                // Because && short-circuits, ItemConvToVal runs only when the dialog returns 0.
                // Any other answer skips validation and leaves Msr.Regist1 unchanged. If
                // validation fails, the form stays open with the entered text so it can be
                // corrected.
                if ((num == 0) && this.ItemConvToVal((int)ExternalDeviceEnum.RADIATION_TEMPERATURE))
                {
                    new WorkFileClass().Regist1FileWrite();
                    new FormNo23().Show();
                    base.SendToBack();
                    base.Close();
                }
            }
        }

        private void MenuJump_Click(object sender, EventArgs e)
        {
            if (Msr.KeyPushEnable)
            {
                this.Screen1.KeyClickSound();
                new FormNo2().Show();
                base.SendToBack();
                base.Close();
            }
        }

        private void BackJump_Click(object sender, EventArgs e)
        {
            if (Msr.KeyPushEnable)
            {
                this.Screen1.KeyClickSound();
                new FormNo23().Show();
                base.SendToBack();
                base.Close();
            }
        }

        /// <summary>
        /// Enter moves focus from the text box to PanelOffBtn. Every key, Enter included, plays the
        /// click sound.
        /// </summary>
        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.ToString() == "\r")
            {
                this.PanelOffBtn.Focus();
            }
            this.Screen1.KeyClickSound();
        }

        /// <summary>
        /// Values are stored in Msr.Regist1 only when gain and offset both pass. If the offset is
        /// rejected, Msr.Regist1 keeps its gain and the file is not written.
        /// </summary>
        private bool ItemConvToVal(int p)
        {
            double num;
            try
            {
                // double.Parse throws on empty or non-numeric text such as "" or "abc", and the
                // catch turns that into the gain error message instead of letting the exception
                // escape.
                num = double.Parse(this.textBox1.Text);
            }
            catch (Exception)
            {
                FormMbox1 form_mbox = new FormMbox1("ゲイン：入力値が誤りです!!");
                form_mbox.ShowDialog();
                form_mbox.Dispose();
                this.Screen1.KeyClickSound();
                return false;
            }
            // Gain must lie between 0 and 100000 inclusive: 0 and 100000 pass, while -0.1 and
            // 100000.1 are rejected.
            if ((num < 0.0) || (num > 100000.0))
            {
                FormMbox1 form_mbox = new FormMbox1("ゲイン：入力値が誤りです!!");
                form_mbox.ShowDialog();
                form_mbox.Dispose();
                this.Screen1.KeyClickSound();
                return false;
            }
            // num is reused to parse the offset, so the accepted gain is kept here until both
            // checks have passed.
            double gain = num;
            try
            {
                num = double.Parse(this.textBox2.Text);
            }
            catch (Exception)
            {
                FormMbox1 form_mbox = new FormMbox1("オフセット：入力値が誤りです!!");
                form_mbox.ShowDialog();
                form_mbox.Dispose();
                this.Screen1.KeyClickSound();
                return false;
            }
            // The offset must lie between -10000 and 10000 inclusive: -250.5 passes and 10001
            // fails.
            if ((num < -10000.0) || (num > 10000.0))
            {
                FormMbox1 form_mbox = new FormMbox1("オフセット：入力値が誤りです!!");
                form_mbox.ShowDialog();
                form_mbox.Dispose();
                this.Screen1.KeyClickSound();
                return false;
            }
            Msr.Regist1.ExternalDeviceInputSetting[p].Gain = gain;
            Msr.Regist1.ExternalDeviceInputSetting[p].Offset = num;
            // Model and serial numbers are stored exactly as typed, with no check, so empty text
            // is accepted.
            Msr.Regist1.ExternalDeviceInputSetting[p].ModelNumber = this.textBox4.Text;
            Msr.Regist1.ExternalDeviceInputSetting[p].SerialNumber = this.textBox5.Text;
            return true;
        }

        private void PanelOffBtn_Click(object sender, EventArgs e)
        {
            this.Screen1.KeyClickSound();
        }
    }
}
