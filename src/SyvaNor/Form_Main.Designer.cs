using System.Drawing;
using System.Windows.Forms;

namespace SyvaNor
{
    public partial class Form_Main
    {
        private System.ComponentModel.IContainer components = null;
        private Panel panel_top;
        private Label label_port;
        private TextBox textBox_port;
        private Button button_connect;
        private Label label_email;
        private TextBox textBox_email;
        private Label label_password;
        private TextBox textBox_password;
        private Button button_login;
        private Label label_credit;
        private Panel panel_lf;
        public RichTextBox richTextBox_log;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel_top = new Panel();
            this.label_port = new Label();
            this.textBox_port = new TextBox();
            this.button_connect = new Button();
            this.label_email = new Label();
            this.textBox_email = new TextBox();
            this.label_password = new Label();
            this.textBox_password = new TextBox();
            this.button_login = new Button();
            this.label_credit = new Label();
            this.panel_lf = new Panel();
            this.richTextBox_log = new RichTextBox();
            this.panel_top.SuspendLayout();
            this.SuspendLayout();
            // panel_top
            this.panel_top.Controls.AddRange(new Control[] { this.label_port, this.textBox_port, this.button_connect, this.label_email, this.textBox_email, this.label_password, this.textBox_password, this.button_login, this.label_credit });
            this.panel_top.Dock = DockStyle.Top;
            this.panel_top.Height = 40;
            // label_port
            this.label_port.Text = "Reader Port:";
            this.label_port.Location = new Point(8, 12);
            this.label_port.Size = new Size(80, 20);
            // textBox_port
            this.textBox_port.Location = new Point(90, 9);
            this.textBox_port.Size = new Size(140, 22);
            // button_connect
            this.button_connect.Text = "Connect";
            this.button_connect.Location = new Point(236, 7);
            this.button_connect.Size = new Size(80, 26);
            this.button_connect.Click += new System.EventHandler(this.button_connect_Click);
            // label_email
            this.label_email.Text = "E-mail:";
            this.label_email.Location = new Point(330, 12);
            this.label_email.Size = new Size(50, 20);
            // textBox_email
            this.textBox_email.Location = new Point(382, 9);
            this.textBox_email.Size = new Size(170, 22);
            // label_password
            this.label_password.Text = "Password:";
            this.label_password.Location = new Point(560, 12);
            this.label_password.Size = new Size(65, 20);
            // textBox_password
            this.textBox_password.Location = new Point(627, 9);
            this.textBox_password.Size = new Size(120, 22);
            this.textBox_password.PasswordChar = '*';
            // button_login
            this.button_login.Text = "Login";
            this.button_login.Location = new Point(753, 7);
            this.button_login.Size = new Size(70, 26);
            this.button_login.Click += new System.EventHandler(this.button_login_Click);
            // label_credit
            this.label_credit.Text = "Credits: -";
            this.label_credit.Location = new Point(835, 12);
            this.label_credit.Size = new Size(140, 20);
            // panel_lf
            this.panel_lf.Dock = DockStyle.Fill;
            this.panel_lf.AutoScroll = true;
            // richTextBox_log
            this.richTextBox_log.Dock = DockStyle.Bottom;
            this.richTextBox_log.Height = 130;
            this.richTextBox_log.ReadOnly = true;
            // Form_Main
            this.ClientSize = new Size(1000, 780);
            this.Controls.Add(this.panel_lf);
            this.Controls.Add(this.richTextBox_log);
            this.Controls.Add(this.panel_top);
            this.Text = "LF Card Encoder";
            this.Load += new System.EventHandler(this.Form_Main_Load);
            this.FormClosed += new FormClosedEventHandler(this.Form_Main_FormClosed);
            this.panel_top.ResumeLayout(false);
            this.panel_top.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
