/*
 * Shows a borderless, topmost dialog with an optional title bar, a message and one or two buttons,
 * and reports which button closed it. Derived boxes choose the title and button texts only through
 * the protected constructor. Callers show the box, typically with ShowDialog, and then read
 * Mbox_GetValue. While the box is open, Load sets the shared Msr.FormMboxDispFlag and Closed
 * clears it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CS02
{
    /// <summary>
    /// メッセージボックス（OK のみ）。FormMbox2/4/5 はこのクラスを元にボタンと題名を変える。
    /// Mbox_GetValue : 0 = OK/はい/確定、1 = いいえ/キャンセル
    /// </summary>
    public class FormMbox1 : Form
    {
        private Label TitleLabel;
        private Label MsgLabel;
        private Button YesBtn;
        private Button NoBtn;
        /// <summary>
        /// Starts at 1, so the result stays 1 unless YesBtn_Click runs.
        /// </summary>
        private int RetValue = 1;

        public FormMbox1(string Msg)
            : this(null, Msg, "OK", null)
        {
        }

        protected FormMbox1(string Title, string Msg, string YesText, string NoText)
        {
            InitializeComponent();
            TitleLabel.Text = Title;
            TitleLabel.Visible = (Title != null);
            MsgLabel.Text = Msg;
            YesBtn.Text = YesText;
            if (NoText == null)
            {
                // ボタン１つの場合は中央に置く
                NoBtn.Visible = false;
                // With no border, Width equals the 560 client width, so at the designed size the
                // 160-wide button lands at x = 200.
                YesBtn.Left = (Width - YesBtn.Width) / 2;
            }
            else
            {
                NoBtn.Text = NoText;
            }
        }

        public int Mbox_GetValue()
        {
            return RetValue;
        }

        private void InitializeComponent()
        {
            this.TitleLabel = new Label();
            this.MsgLabel = new Label();
            this.YesBtn = new Button();
            this.NoBtn = new Button();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            this.TitleLabel.BackColor = Color.FromArgb(0, 18, 59);
            this.TitleLabel.Font = new Font("ＭＳ ゴシック", 16F, FontStyle.Bold);
            this.TitleLabel.ForeColor = Color.White;
            this.TitleLabel.Location = new Point(0, 0);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new Size(560, 36);
            this.TitleLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // MsgLabel
            // 
            this.MsgLabel.BackColor = Color.FromArgb(235, 241, 255);
            this.MsgLabel.Font = new Font("ＭＳ ゴシック", 16F, FontStyle.Bold);
            this.MsgLabel.ForeColor = Color.Blue;
            this.MsgLabel.Location = new Point(10, 46);
            this.MsgLabel.Name = "MsgLabel";
            this.MsgLabel.Size = new Size(540, 150);
            this.MsgLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // YesBtn
            // 
            this.YesBtn.BackColor = Color.FromArgb(0, 64, 128);
            this.YesBtn.Font = new Font("ＭＳ ゴシック", 16F, FontStyle.Bold);
            this.YesBtn.ForeColor = Color.White;
            this.YesBtn.Location = new Point(90, 206);
            this.YesBtn.Name = "YesBtn";
            this.YesBtn.Size = new Size(160, 56);
            this.YesBtn.Click += new EventHandler(this.YesBtn_Click);
            // 
            // NoBtn
            // 
            this.NoBtn.BackColor = Color.FromArgb(0, 64, 128);
            this.NoBtn.Font = new Font("ＭＳ ゴシック", 16F, FontStyle.Bold);
            this.NoBtn.ForeColor = Color.White;
            this.NoBtn.Location = new Point(310, 206);
            this.NoBtn.Name = "NoBtn";
            this.NoBtn.Size = new Size(160, 56);
            this.NoBtn.Click += new EventHandler(this.NoBtn_Click);
            // 
            // FormMbox1
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(235, 241, 255);
            this.ClientSize = new Size(560, 272);
            this.ControlBox = false;
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.MsgLabel);
            this.Controls.Add(this.YesBtn);
            this.Controls.Add(this.NoBtn);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FormMbox1";
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(120, 104);
            this.TopMost = true;
            this.Load += new EventHandler(this.FormMbox_Load);
            this.Closed += new EventHandler(this.FormMbox_Closed);
            this.ResumeLayout(false);
        }

        private void FormMbox_Load(object sender, EventArgs e)
        {
            // 表示中はバックライト消灯の時間計測を止める（Screen1Class）
            Msr.FormMboxDispFlag = true;
        }

        private void FormMbox_Closed(object sender, EventArgs e)
        {
            Msr.FormMboxDispFlag = false;
        }

        private void YesBtn_Click(object sender, EventArgs e)
        {
            RetValue = 0;
            Close();
        }

        private void NoBtn_Click(object sender, EventArgs e)
        {
            RetValue = 1;
            Close();
        }
    }
}
