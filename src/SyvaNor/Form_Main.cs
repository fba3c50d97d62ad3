using Newtonsoft.Json.Linq;
using RalreNo;
using RalreNo.Properties;
using RalreNo.webhelper;
using System;
using System.Drawing;
using System.Freevision.Rexid;
using System.Windows.Forms;

namespace SyvaNor
{
    /// <summary>
    /// 主窗口：连接读卡器、登录云端、显示日志与剩余次数，并承载 Form1_lf。
    /// The main window: reader connection, sign-in, log and credits; hosts Form1_lf.
    /// </summary>
    public partial class Form_Main : Form
    {
        public RexIDReader reader = new RexIDReader();
        public string token = "";
        public string WritePassw = "";
        /// <summary>
        /// Starts with an empty company name so that a failed fetch still leaves Form1_Load a
        /// non-null name.
        /// </summary>
        public CompanyInfo mcompanyinfo = new CompanyInfo { company_name = "" };
        public Credits mycredits = new Credits();
        public Form1_lf lf;

        public Form_Main()
        {
            InitializeComponent();
            textBox_port.Text = Settings.Default.portname;
        }

        private void Form_Main_Load(object sender, EventArgs e)
        {
            // Form1_Load 读取公司名，所以先取公司信息再创建 Form1_lf
            JObject jo;
            // jo is read only when GetLogo returns true. On a status other than OK, the default
            // company info is kept.
            if (WebHelper.GetLogo(Settings.Default.company_id, out jo) && jo["status"].ToString() == "OK")
                mcompanyinfo = jo["result"].ToObject<CompanyInfo>();
            else
                DisplayOut("Failed to load the company information!", Color.Red);
            lf = new Form1_lf(this);
            // A form must stop being top-level before it can be added to a panel. Controls.Add
            // rejects a top-level form.
            lf.TopLevel = false;
            lf.FormBorderStyle = FormBorderStyle.None;
            lf.Dock = DockStyle.Fill;
            panel_lf.Controls.Add(lf);
            lf.Show();
        }

        private void Form_Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the reader port when the window closes.
            reader.Close();
        }

        #region 读卡器 / reader
        private void button_connect_Click(object sender, EventArgs e)
        {
            ConnectReader(textBox_port.Text);
        }

        public bool ConnectReader(string port)
        {
            // Any earlier port is closed first, so reconnecting does not leave two ports open.
            reader.Close();
            if (reader.Open(port))
            {
                // The port is saved only after it opens, and the constructor loads it on the next
                // start.
                Settings.Default.portname = port;
                Settings.Default.Save();
                DisplayOut("The reader is connected on " + port, Color.Blue);
                return true;
            }
            DisplayOut("Failed to open the port " + port, Color.Red);
            return false;
        }

        public bool CheckPortOpen(string msg)
        {
            if (reader.IsOpen)
                return true;
            MessageBoxShow(msg);
            return false;
        }
        #endregion

        #region 登录 / sign-in
        private void button_login_Click(object sender, EventArgs e)
        {
            Login(textBox_email.Text, textBox_password.Text);
        }

        public bool Login(string email, string pwd)
        {
            JObject jo;
            if (!WebHelper.UserLogin(email, pwd, Settings.Default.company_id, out jo))
            {
                DisplayOut("Network is bad!", Color.Red);
                return false;
            }
            // When the status is not OK, result holds the error text to show.
            if (jo["status"].ToString() != "OK")
            {
                DisplayOut(jo["result"].ToString(), Color.Red);
                MessageBoxShow(jo["result"].ToString());
                return false;
            }
            token = jo["result"]["token"].ToString();
            WritePassw = jo["result"]["write_pwd"].ToString();
            // auth_num must be an integer string, or int.Parse throws.
            SetCredit(int.Parse(jo["result"]["auth_num"].ToString()));
            DisplayOut("Signed in as " + email, Color.Blue);
            return true;
        }

        //申请次数 / asks the cloud for more credits
        public void ShowAuthForm()
        {
            using (Form dlg = new Form { Text = "Request Credits", ClientSize = new Size(300, 130), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent })
            {
                // Requests range from 1 to 100000 credits, with 100 as the default.
                NumericUpDown num = new NumericUpDown { Minimum = 1, Maximum = 100000, Value = 100, Location = new Point(120, 15), Width = 160 };
                TextBox msg = new TextBox { Location = new Point(120, 50), Width = 160 };
                Button ok = new Button { Text = "Send", DialogResult = DialogResult.OK, Location = new Point(205, 90) };
                dlg.Controls.AddRange(new Control[] { new Label { Text = "Credits:", Location = new Point(10, 17) }, num, new Label { Text = "Message:", Location = new Point(10, 52) }, msg, ok });
                dlg.AcceptButton = ok;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                JObject jo;
                if (WebHelper.ApplyCredit(token, (int)num.Value, Settings.Default.company_id, msg.Text, out jo))
                    MessageBoxShow(jo["result"].ToString());
                else
                    MessageBoxShow("Network is bad!");
            }
        }
        #endregion

        #region 线程安全的界面访问 / thread-safe UI access
        private delegate void deledisplay(string text, Color color);

        public void DisplayOut(string text, Color color)
        {
            if (InvokeRequired)
            {
                // BeginInvoke does not wait, so worker threads are never held up by the log.
                // Entries are still appended in call order.
                BeginInvoke(new deledisplay(DisplayOut), text, color);
                return;
            }
            // The selection moves to the end first, so the colour applies only to the newly
            // appended line.
            richTextBox_log.SelectionStart = richTextBox_log.TextLength;
            richTextBox_log.SelectionColor = color;
            richTextBox_log.AppendText(DateTime.Now.ToString("HH:mm:ss ") + text + "\n");
            richTextBox_log.ScrollToCaret();
        }

        public void MessageBoxShow(string text)
        {
            if (InvokeRequired)
                BeginInvoke(new Action<string>(MessageBoxShow), text);
            else
                MessageBox.Show(this, text);
        }

        public void SetCredit(int credit)
        {
            if (InvokeRequired)
                BeginInvoke(new Action<int>(SetCredit), credit);
            else
                label_credit.Text = "Credits: " + credit;
        }
        #endregion
    }
}
