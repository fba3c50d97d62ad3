/*
 * A Windows Forms page that drives the reader held by the main form to write, read and lock
 * proximity tags, and reports each write to a web service. The write wrappers call a D10ND_CMD
 * routine first. Only when that succeeds do they report to the server, either charging a credit
 * through DecreaseAuth or logging through UploadData, so a tag can be written even when the report
 * fails. ePrint gets a URL from the service, builds an NDEF message from it, streams it to the
 * reader in chunks with PublishRecord, and then NFC_WriteStart starts the tag write. Long reader
 * jobs run on the single mthread worker, which reaches the controls through the Invoke-based
 * helpers in the Delegate region; formclosed cancels the shared canceller.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.SS.UserModel;
using RestSharp;
using SyvaNor.RexIDentifier;
using RalreNo;
using RalreNo.webhelper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Freevision;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace SyvaNor
{
    public partial class Form1_lf : Form
    {
        [DllImport("kernel32.dll")]
        public static extern IntPtr GlobalLock(IntPtr hMem);
        [DllImport("kernel32.dll")]
        public static extern bool GlobalUnlock(IntPtr hMem);
        [DllImport("kernel32.dll")]
        public static extern IntPtr GlobalFree(IntPtr hMem);
        [DllImport("Kernel32.dll")]
        public static extern int FormatMessage(uint dwFlags, IntPtr lpSource, uint dwMessageId, uint dwLanguageId, [Out] StringBuilder lpBuffer, uint nSize, IntPtr arguments);

        public string[] mstringarray;
        /// <summary>
        /// One worker slot shared by the button handlers below: a new job starts only when this is
        /// null or no longer alive, so at most one of those jobs uses the reader at a time.
        /// </summary>
        public Thread mthread;
        public ulong linenumber;
        /// <summary>
        /// Each constructor creates a fresh instance, replacing the one from this initializer;
        /// formclosed cancels whichever instance is current.
        /// </summary>
        public ThreadCanceler mthreadcanceller = new ThreadCanceler();
        /// <summary>
        /// Gives every reader and server call here its reader handle, session token, company info,
        /// credit display and output log; only the constructor taking Form_Main sets it.
        /// </summary>
        public Form_Main mMainform;
        public ExcelHelper myexcelhelper;
        public DataTable batchcodetable;
        public DataTable printtable;
        public UserDefinedFormat muserdefineobj;
        public UserDefinedFormat muserdefineprint;

        public string batchreadfilepath = null;
        public string printingstr;

        LayoutList[] formatnamelist;

        public Label[] labletag;
        public TextBox[] nums;
        public Label[] labelranges;

        private int errornumconuter = 0;

        public bool printcheckexit = false;
        private System.ComponentModel.IContainer components = null;
        private TabControl tabControl1;
        private TabPage tabPage_HDProx;
        private CheckBox CheckBox_sector0st;
        public ComboBox Combo_sector0pskcf;
        public ComboBox Combo_sector0bitrate;
        public ComboBox Combo_sector0maxblock;
        public ComboBox Combo_secotr0modulation;
        public ComboBox Combo_sector0nrepeat;
        public Label _Label8_1;
        public Label _Label7_1;
        public Label _Label6_1;
        public Label label73;
        public Label label74;
        public CheckBox CheckBox_sector0initdelay;
        public CheckBox CheckBox_sector0inversedata;
        public CheckBox CheckBox_sector0fastwrite;
        public CheckBox CheckBox_sector0pwd;
        public CheckBox CheckBox_sector0otp;
        public CheckBox CheckBox_sector0roa;
        public CheckBox CheckBox_sector0xmode;
        public Button button_sector0genrate;
        private TabControl tabControl2;
        private TextBox textBoxPASSWORDID10H;
        private CheckBox checkBoxUSEPASSWORDID10H;
        private Button button_cet5577toreadonly;
        private TabPage tabPage_batch;
        private Button button_importexcel;
        private DataGridView dataGridView1;
        private Button button_batchwrite;
        private GroupBox groupBox72;
        private TextBox textBox_batchpassword;
        private CheckBox checkBox_batchpassword;
        private CheckBox checkBox_batchwritelock;
        private CheckBox checkBox_eprinthidbatch;
        private Button button_logfile;
        private Button button_manualanalysis;
        private TabPage Userdefined;
        private GroupBox groupBox77;
        private CheckBox checkBox_userdefinedeprint;
        private GroupBox groupBox78;
        private TextBox textBox_userdefinedpwd;
        private CheckBox checkBox_userdefinedusepwd;
        private Button button_userdefinedwrite;
        private CheckBox checkBox_userdefinedcardnoadd1;
        private CheckBox checkBox_userdefinedlock;
        private Button button_userdefinedread;
        private CheckBox checkBoxSECOTR0lock;
        private CheckBox checkBoxblockaccessusepassword;
        private TextBox textBoxblockaccesspassword;
        private Button buttonformat;
        private Button buttonwriteblock;
        private Button buttonreadblock;
        private CheckBox checkBox_block7;
        private CheckBox checkBox_block6;
        private CheckBox checkBox_block5;
        private CheckBox checkBox_block4;
        private CheckBox checkBox_block3;
        private CheckBox checkBox_block2;
        private CheckBox checkBox_block1;
        private CheckBox checkBox_block0;
        private TextBox textBoxBLOCK7;
        private Label label64;
        private TextBox textBoxBLOCK6;
        private Label label65;
        private TextBox textBoxBLOCK5;
        private Label label66;
        private TextBox textBoxBLOCK4;
        private Label label67;
        private TextBox textBoxBLOCK3;
        private Label label68;
        private TextBox textBoxBLOCK2;
        private Label label69;
        private TextBox textBoxBLOCK1;
        private Label label70;
        private TextBox textBoxBLOCK0;
        private Label label71;
        private Label label2;
        private Label label104;
        private Label label_programcost;
        private Label label6;
        private TabPage tabPage1;
        private Button button_stopprint;
        private Button button_startprint;
        private Label label103;
        private Label label3;
        private Label label102;
        private TextBox textBox_nowprintno;
        private TextBox textBox_printednum;
        private DataGridView dataGridView_print;
        private ComboBox comboBox1;
        private Panel panel1;
        private Panel panel2;
        private Label label4;
        private Label label_printcredite;
        private Label label5;
        private Button button_Template;
        private Label label9;
        private Button button_printcreatedatatable;
        private CheckBox checkBox_printlock;
        private Label label97;
        private TextBox textBox_pendno;
        private Button button_printersettings;
        private Button button_printimportexcel;
        private Button button7;
        private TabPage tabPage_otherformat;
        private GroupBox groupBox15;
        private GroupBox groupBox29;
        private CheckBox checkBox_eprinthother;
        private GroupBox groupBox30;
        private TextBox textBoxpasswordotherformatwd;
        private CheckBox checkBoxpasswordtherformatwd;
        private CheckBox checkBoxwgdataadd1;
        private Button buttonreadother;
        private Button buttonwriteother;
        private CheckBox checkBoxlockotherwgdata;
        private Label labelcardnumber;
        private Label labelfc;
        private TextBox textBoxcardnumberother;
        private TextBox textBoxotherfc;
        private ComboBox comboBoxParitytype;
        private Label label13;
        private Label label14;
        private Label label15;
        private ComboBox comboBoxwgprotocol;
        private Label label16;
        private GroupBox groupBox19;
        private GroupBox groupBox31;
        private TextBox textBoxpasswordotherformatrd;
        private CheckBox checkBoxo_passwordtherformatrd;
        private CheckBox checkBoxlockrawdata;
        private Button buttonwriterawdata;
        private TextBox textBoxrawdata;
        private Button buttonreadrawdata;
        private ComboBox comboBoxrawdatawgprotocol;
        private ComboBox comboBox_userdefinedformat;
        private CheckBox checkBox_cardformatwriterexids;
        private CheckBox checkBox_otherformatrawdatarexidswrite;
        private CheckBox checkBox_otherformatwriterexids;
        private CheckBox checkBox_batchprowriterexids;
        private CheckBox checkBox_programprintwriterexids;
        private CheckBox checkBox_readonlyconfig;
        private CheckBox checkBox_readonlyrawdata;
        private CheckBox checkBox_readonlyotherformat;
        private CheckBox checkBox_readonlybatch;
        private CheckBox checkBox_readonlyprogramprint;
        private GroupBox groupBox1;
        private ComboBox comboBox_batchreadselectformat;
        private Label label1;
        private Button button_batchstopread;
        private Button button_batchstartread;
        private TextBox textBox_setsavepath;
        private Button button_batch_setsavingpath;
        private TabPage tabPage2;
        private Button button_readuid;
        private TextBox textBox_uid;
        private Label label111;
        private GroupBox groupBox47;
        private TabPage tabPage3;
        private Button button_stopbatautowrite;
        private Button button_batautowrite;
        private GroupBox groupBox2;
        private Label label7;

        public Form1_lf()
        {
            InitializeComponent();
            this.mthreadcanceller = new ThreadCanceler();

            linenumber = 0;
        }

        /// <summary>
        /// The main form reference has to be in place before the Load event, because Form1_Load
        /// reads the company name from it to build button and checkbox texts.
        /// </summary>
        public Form1_lf(Form_Main mai)
        {
            InitializeComponent();
            this.mMainform = mai;
            this.mthreadcanceller = new ThreadCanceler();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // A default layout folder under the startup path is filled in and saved only when the
            // setting is empty, so any stored value is kept on later runs.
            if (string.IsNullOrEmpty(RalreNo.Properties.Settings.Default.layoutdir))
            {
                RalreNo.Properties.Settings.Default.layoutdir = Application.StartupPath + @"\layout23\";
                RalreNo.Properties.Settings.Default.Save();
            }

            // Button and ePrint checkbox texts are built at load time from the main form's company
            // name, not in the designer.
            button_cet5577toreadonly.Text = "Configure " + mMainform.mcompanyinfo.company_name + " To ReadOnly\n\r (Available Only With " + mMainform.mcompanyinfo.company_name + " Genuine Chip)";
            // tabPage2 is taken off tabControl2 at every load, so its controls exist but are not
            // shown.
            this.tabControl2.TabPages.Remove(this.tabPage2);
            this.checkBox_eprinthidbatch.Text = "ePrint After Write ( Available Only with " + mMainform.mcompanyinfo.company_name + " Ni )";
            this.checkBox_userdefinedeprint.Text = "ePrint After Write ( Available Only with " + mMainform.mcompanyinfo.company_name + " Ni )";

            // Default choices for the sector-0 configuration lists; each index must exist in the
            // designer's item list, or the assignment throws ArgumentOutOfRangeException.
            this.Combo_sector0nrepeat.SelectedIndex = 0;
            this.Combo_sector0bitrate.SelectedIndex = 2;
            this.Combo_secotr0modulation.SelectedIndex = 8;
            this.Combo_sector0maxblock.SelectedIndex = 7;
            this.Combo_sector0pskcf.SelectedIndex = 0;
        }


        private void formclosed(object sender, FormClosedEventArgs e)
        {
            // Calls Cancel on the shared canceller so that code checking it can stop once the form
            // is gone.
            mthreadcanceller.Cancel();
        }


        #region Delegate

        /// <summary>
        /// Body run on the UI thread for GetComboxIndex.
        /// </summary>
        public int getcomboxindex(ComboBox mbox)
        {
            return mbox.SelectedIndex;
        }
        /// <summary>
        /// Can be called from any thread. From a worker, it queues getcomboxindex on the UI thread,
        /// and EndInvoke blocks until that has run, so the worker gets the current index. The UI
        /// thread must not be waiting on that worker at the same time, or neither can continue.
        /// </summary>
        public int GetComboxIndex(ComboBox mbox)
        {
            if (this.InvokeRequired)
            {
                GETcomboxdele mydeledelbuttonvisible = new GETcomboxdele(getcomboxindex);
                IAsyncResult ar = this.BeginInvoke(mydeledelbuttonvisible, new object[] { mbox });
                return (int)this.EndInvoke(ar);
            }
            else
                return mbox.SelectedIndex;
        }

        private delegate int GETcomboxdele(ComboBox mbox);

        private string gettextboxtext(TextBox box)
        {
            return box.Text;
        }
        /// <summary>
        /// Works the same way as GetComboxIndex: a worker blocks in EndInvoke until the UI thread
        /// has read the text, while a UI-thread call reads it directly.
        /// </summary>
        public string GetTextBoxText(TextBox box)
        {
            if (this.InvokeRequired)
            {
                delegettextboxstring mydelcertextbox = new delegettextboxstring(gettextboxtext);
                IAsyncResult ar = this.BeginInvoke(mydelcertextbox, new object[] { box });
                return (string)this.EndInvoke(ar);
            }
            else
                return gettextboxtext(box);
        }
        private delegate string delegettextboxstring(TextBox box);

        private delegate bool delegettextchanged(object sender, EventArgs e);

        private bool getcheckboxstate(CheckBox box)
        {
            return box.Checked;
        }
        /// <summary>
        /// Blocking cross-thread read of Checked, built the same way as the other getters in this
        /// region.
        /// </summary>
        public bool GetCheckBoxState(CheckBox box)
        {
            if (this.InvokeRequired)
            {
                deleGetcheckboxstate myAC = new deleGetcheckboxstate(getcheckboxstate);
                IAsyncResult ar = this.BeginInvoke(myAC, new object[] { box });
                return (bool)this.EndInvoke(ar);
            }
            else
                return getcheckboxstate(box);
        }
        private delegate bool deleGetcheckboxstate(CheckBox box);


        private void setcomboxselectedindex(ComboBox box, int index)
        {
            box.SelectedIndex = index;
        }
        /// <summary>
        /// From a worker, the change is only queued with BeginInvoke and the method returns at
        /// once, so the new index may not be applied yet when it returns. On the UI thread it is
        /// applied directly.
        /// </summary>
        public void SetComBoxSelectedIndex(ComboBox box, int index)
        {
            if (this.InvokeRequired)
            {
                delesetcomboxselectedindex mydelsetC = new delesetcomboxselectedindex(setcomboxselectedindex);
                this.BeginInvoke(mydelsetC, new object[] { box, index });
            }
            else
                setcomboxselectedindex(box, index);
        }
        private delegate void delesetcomboxselectedindex(ComboBox box, int index);

        private void settextboxstring(TextBox box, string str)
        {
            box.Text = str;
        }
        /// <summary>
        /// Same non-waiting pattern as SetComBoxSelectedIndex: a worker queues the new text and
        /// continues without waiting for it to appear.
        /// </summary>
        public void SetTextBoxString(TextBox box, string str)
        {
            if (this.InvokeRequired)
            {
                delesettextboxstring mydelsettextbox = new delesettextboxstring(settextboxstring);
                this.BeginInvoke(mydelsettextbox, new object[] { box, str });
            }
            else
                settextboxstring(box, str);
        }
        private delegate void delesettextboxstring(TextBox box, string str);

        /// <summary>
        /// The input is kept to hex digits by dropping each character that is not one, wherever it
        /// was typed or pasted.
        /// </summary>
        private void CheckHexInput_textchanged(object sender, EventArgs e)
        {
            Regex reg = new Regex("^[0-9a-fA-F]*$");
            // Setting Text below raises TextChanged again; the second pass matches and changes
            // nothing. The caret is then put at the end, because replacing Text would otherwise
            // leave it at the start of the box.
            if (!reg.IsMatch(((TextBox)sender).Text))
            {
                ((TextBox)sender).Text = Regex.Replace(((TextBox)sender).Text, "[^0-9a-fA-F]", "");
                ((TextBox)sender).SelectionStart = ((TextBox)sender).Text.Length;
            }
        }

        private void CheckBinaryInput_textchanged(object sender, EventArgs e)
        {
        }

        private int getcomboxseleted(ComboBox box)
        {
            return box.SelectedIndex;
        }
        /// <summary>
        /// Gives the same result as GetComboxIndex: both read SelectedIndex, which is -1 when
        /// nothing is selected.
        /// </summary>
        public int GetComBoxSeletedIndex(ComboBox box)
        {
            if (this.InvokeRequired)
            {
                delegetcomboxselectedindex mydelcomboselected = new delegetcomboxselectedindex(getcomboxseleted);
                IAsyncResult ar = this.BeginInvoke(mydelcomboselected, new object[] { box });
                return (int)this.EndInvoke(ar);
            }
            else
                return getcomboxseleted(box);
        }
        private delegate int delegetcomboxselectedindex(ComboBox box);

        private void messageboxshow(IWin32Window owner, string str)
        {
            MessageBox.Show(owner, str);
        }

        /// <summary>
        /// Shows a Yes/No box titled Warning and returns the button the user chose.
        /// </summary>
        private DialogResult messageboxshowre(IWin32Window owner, string str)
        {
            return MessageBox.Show(owner, str, "Warning", MessageBoxButtons.YesNo);
        }
        /// <summary>
        /// Does not wait: from a worker, the box is shown later on the UI thread and the worker
        /// goes on at once, so nothing after this call can depend on the user having closed it.
        /// </summary>
        public void MessageBoxShow(IWin32Window owner, string str)
        {
            if (this.InvokeRequired)
            {
                deleshowmessagebox mydeleshow = new deleshowmessagebox(messageboxshow);
                this.BeginInvoke(mydeleshow, new object[] { owner, str });
            }
            else
            {
                messageboxshow(owner, str);
            }
        }
        /// <summary>
        /// Unlike MessageBoxShow, this waits. A worker blocks in EndInvoke until the user picks Yes
        /// or No, which lets CheckRepeatinLog act on the answer.
        /// </summary>
        public DialogResult MessageBoxShowyesno(IWin32Window owner, string msg)
        {
            if (this.InvokeRequired)
            {
                delemessagere mydele = new delemessagere(messageboxshowre);
                IAsyncResult ar = this.BeginInvoke(mydele, new object[] { owner, msg });
                DialogResult re = (DialogResult)this.EndInvoke(ar);
                return re;
            }
            else
            {
                return messageboxshowre(owner, msg);
            }
        }

        #endregion
        //ZendeVex H10301
        public bool WGIDWriteH10301RawData(byte cardtype, byte pwd, byte[] password, byte lockstatus, byte[] Rawdata, string format)
        {
            // The tag is written first, and the record is uploaded only after the reader reports
            // success, under the fixed type WGIDProx with the caller's format string. False covers
            // both a failed write and a failed upload after a good write. UploadData charges
            // nothing and updates no credit.
            bool res = D10ND_CMD.WGIDWriteRawData(mMainform.reader, cardtype, pwd, password, lockstatus, Rawdata);
            if (!res)
                return false;
            //上传
            bool result = UploadData("WGIDProx", format);
            if (result)
                return true;
            else
                return false;
        }

        //ZendeVex Prox
        public bool WGIDWriteRawData(byte cardtype, byte pwd, byte[] password, byte lockstatus, byte[] Rawdata, string type, string format, int layid)
        {
            // Write, then charge: DecreaseAuth runs only after the reader write succeeds. Any
            // result other than 0 (-1 for a failed request or server error, -2 for no credit)
            // gives false, even though the tag already holds the data.
            bool res = D10ND_CMD.WGIDWriteRawData(mMainform.reader, cardtype, pwd, password, lockstatus, Rawdata);
            if (!res)
                return false;
            //上传
            int result = DecreaseAuth(type, format, layid);
            if (result == 0)
                return true;
            else
                return false;
        }

        //ZendeVex Prox 长位卡
        public bool WriteLongWGIDRawData(byte cardtype, byte pwd, byte[] password, byte lockstatus, byte[] Rawdata, string type, string format, int layid)
        {
            // Same write-then-charge order as WGIDWriteRawData, using the reader's long-format
            // raw-data write routine instead.
            bool res = D10ND_CMD.WriteLongWGIDRawData(mMainform.reader, cardtype, pwd, password, lockstatus, Rawdata);
            if (!res)
                return false;
            //上传
            int result = DecreaseAuth(type, format, layid);
            if (result == 0)
                return true;
            else
                return false;
        }

        //ZendeVex Prox
        public bool AWIDWriteID(byte cardtype, bool pwd, byte[] passwrod, bool lockfalg, byte cardformat, byte[] bitdata, string type, string format, int layid)
        {
            // Takes bool password and lock flags plus a cardformat byte, where most other wrappers
            // take byte flags; the write-then-charge rule is the same.
            bool res = D10ND_CMD.AWIDWriteID(mMainform.reader, cardtype, pwd, passwrod, lockfalg, cardformat, bitdata);
            if (!res)
                return false;
            //上传
            int result = DecreaseAuth(type, format, layid);
            if (result == 0)
                return true;
            else
                return false;
        }

        //ZendeVex Prox
        public bool WriteEMID(byte cardtype, byte PWD, byte[] password, byte lockstatus, byte[] id, string type, string format)
        {
            // Like WGIDWriteH10301RawData, this logs through UploadData instead of charging, but
            // the caller chooses the type string.
            bool res = D10ND_CMD.WriteEMID(mMainform.reader, cardtype, PWD, password, lockstatus, id);
            if (!res)
                return false;
            //上传
            bool result = UploadData(type, format);
            if (result)
                return true;
            else
                return false;
        }

        //ZendeVex Prox
        public bool WriteCasiRusicID(byte cardtype, byte PWD, byte[] password, byte lockstatus, byte[] id, string type, string format, int layid)
        {
            // Same write-then-charge pattern; a refused charge after a good write still returns
            // false.
            bool res = D10ND_CMD.CasiRusco_WriteID(mMainform.reader, cardtype, PWD, password, lockstatus, id);
            if (!res)
                return false;
            //上传
            int result = DecreaseAuth(type, format, layid);
            if (result == 0)
                return true;
            else
                return false;
        }

        //ZendeVex Prox
        public bool WriteIOProxID(byte cardtype, byte PWD, byte[] password, byte lockstatus, byte[] id, string type, string format, int layid)
        {
            // Same write-then-charge pattern, using the reader's IOProxP20DYE write routine.
            bool res = D10ND_CMD.IOProxP20DYE_WriteID(mMainform.reader, cardtype, PWD, password, lockstatus, id);
            if (!res)
                return false;
            //上传
            int result = DecreaseAuth(type, format, layid);
            if (result == 0)
                return true;
            else
                return false;
        }

        //ZendeVex Prox IND APSK
        public bool WriteINDAPSKID(bool pwd, byte[] passwrod, bool lockfalg, byte[] rawdata, string type, string format, int layid)
        {
            // Unlike the other wrappers, no card type byte is passed; the reader routine takes
            // only the password and lock flags and the raw data.
            bool res = D10ND_CMD.WriteINDAPSKID(mMainform.reader, pwd, passwrod, lockfalg, rawdata);
            if (!res)
                return false;
            //上传
            int result = DecreaseAuth(type, format, layid);
            if (result == 0)
                return true;
            else
                return false;
        }

        //DecreaseAuth
        public int DecreaseAuth(string type, string data, int layoutid)
        {
            JObject res;
            // Returns 0 after a charge the server accepted, -2 when the server reports the
            // out-of-credit error, and -1 for every other outcome, including a request that failed
            // to send. The reply is expected to carry a status key.
            bool result = RalreNo.webhelper.WebHelper.DecreaseAuth(mMainform.token, type, data, RalreNo.Properties.Settings.Default.company_id, layoutid, out res);
            if (!result)
                return -1;
            else
            {
                // result arrives as a JSON string, so it is parsed a second time. auth_num is the
                // remaining credit and must parse as an integer, or int.Parse throws. For example,
                // a reply whose result parses to auth_num 41 makes the main form show 41 credits,
                // and the method returns 0.
                if (res["status"].ToString() == "OK")
                {
                    var info = JObject.Parse(res["result"].ToString());
                    int credit_surplus = int.Parse(info["auth_num"].ToString());
                    mMainform.SetCredit(credit_surplus);
                    return 0;
                }
                else
                {
                    // Only status "error" together with status_code 12021 counts as an empty
                    // balance: the credit display drops to 0 and the user is told to refill. Any
                    // other error returns -1 without a message.
                    if (res["status"].ToString() == "error" && res["status_code"].ToString() == "12021")
                    {
                        mMainform.SetCredit(0);
                        MessageBoxShow(this, "Oops! It seems your account balance is running low. Please contact support to refill your credit.");
                        return -2;
                    }
                    return -1;
                }
            }
        }


        //UploadData
        public bool UploadData(string type, string data)
        {
            JObject res;
            // True only when the request went through and the reply's status is exactly OK; the
            // reply's result is not read, and no credit is updated.
            bool result = RalreNo.webhelper.WebHelper.UploadData(mMainform.token, type, data, RalreNo.Properties.Settings.Default.company_id, out res);
            if (!result)
                return false;
            else
            {
                if (res["status"].ToString() == "OK")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        //发送NFC
        public bool PublishRecord(NdefLibrary.Ndef.NdefRecord record)
        {
            // The 0xfc category, command 2 and address 0 are the same values NFC_WriteStart sends,
            // so both methods reach the same reader command.
            byte res = 0, cmdcat = 0xfc, cmd = 2, add = 0;
            byte[] data;
            byte[] rec;
            NdefLibrary.Ndef.NdefMessage message = new NdefLibrary.Ndef.NdefMessage();
            message.Add(record);

            // The whole NDEF message is serialised once, and the chunks below are taken from this
            // array by offset: ok counts bytes already sent, and changdu counts bytes still to
            // send.
            byte[] rtdata = message.ToByteArray();
            int changdu = rtdata.Length;
            int ok = 0;

            // Messages over 1023 bytes are split into packets of one marker byte plus up to 1023
            // data bytes. For example, 2500 bytes go out as 1023 bytes marked 0xbe, then 1023 and
            // finally 454 bytes marked 0xee, after which changdu is 0 and ok is 2500. A message of
            // exactly 1023 bytes goes out as one 1024-byte packet in the else branch.
            if (changdu > 1023)
            {
                data = new byte[1024];
                data[0] = 0xbe;
                Array.Copy(rtdata, 0, data, 1, 1023);
                // A first packet that is not acknowledged with 1 ends the transfer before any
                // continuation packet is sent.
                res = D30ND_CMD.SendDataReturn(mMainform.reader, cmdcat, cmd, add, data, out rec, 1000);

                changdu -= 1023;
                ok += 1023;
                if (res == 1)
                {

                    // Each pass sends the next slice. The loop ends on the first packet not
                    // acknowledged with 1, or once changdu reaches 0.
                    do
                    {
                        if (changdu > 1023)
                        {
                            data = new byte[1024];
                            Array.Copy(rtdata, ok, data, 1, 1023);
                            changdu -= 1023;
                            ok += 1023;
                        }
                        else
                        {
                            // The last packet is sized to what is left, so with 454 bytes
                            // remaining the array holds 455 bytes including the marker.
                            data = new byte[changdu + 1];
                            Array.Copy(rtdata, ok, data, 1, changdu);
                            ok += changdu;
                            changdu = 0;
                        }
                        // Every packet after the first carries 0xee in place of 0xbe, so only the
                        // first packet of a message starts with 0xbe.
                        data[0] = 0xee;
                        res = D30ND_CMD.SendDataReturn(mMainform.reader, cmdcat, cmd, add, data, out rec, 1000);
                    } while (res == 1 && changdu > 0);
                }
                else
                {
                    return false;
                }
            }
            else
            {

                // A message of up to 1023 bytes goes out as a single packet marked 0xbe and sized
                // to the data plus one.
                data = new byte[changdu + 1];
                data[0] = 0xbe;
                Array.Copy(rtdata, 0, data, 1, changdu);
                res = D30ND_CMD.SendDataReturn(mMainform.reader, cmdcat, cmd, add, data, out rec, 1000);
                changdu = 0;

            }

            // Success needs both an acknowledged last packet and every byte sent. A failure
            // partway through the loop leaves changdu above 0, and a failed last packet leaves res
            // other than 1, so either way the tag write is never started.
            if (res == 1 && changdu == 0)
            {
                if (NFC_WriteStart())
                    return true;
                else
                    return false;
            }
            else
            {
                return false;
            }
        }

        //Write NFC TAG
        public bool NFC_WriteStart()
        {
            byte res = 0;
            byte[] data;
            data = new byte[] { 0xed };
            byte[] rec;

            // Sends the single byte 0xed after the data packets. It waits up to 3000 ms, longer
            // than the 1000 ms per data packet, and returns true only when the reader answers 1.
            res = D30ND_CMD.SendDataReturn(mMainform.reader, 0xfc, 2, 0, data, out rec, 3000);
            if (res != 1)
                return false;
            return true;
        }

        //ePrint
        public bool ePrint(string fc, string cardno, string style, string remark)
        {
            NdefLibrary.Ndef.NdefRecord record = null;
            JObject res;
            // Registers the card's fc, cardno, style and remark with the service under the stored
            // company id. A failed request or any status other than OK returns false before the
            // reader is touched.
            bool result = WebHelper.InsertCardForePrint(fc, cardno, style, remark, RalreNo.Properties.Settings.Default.company_id, out res);
            if (!result)
                return false;
            else
            {
                if (res["status"].ToString() == "OK")
                {
                    var info = JObject.Parse(res["result"].ToString());
                    // The reply's result is a JSON string holding the url. That url becomes a
                    // single NDEF URI record, which PublishRecord sends to the reader.
                    string url = info["url"].ToString();
                    record = new NdefLibrary.Ndef.NdefUriRecord
                    {
                        Uri = url
                    };
                    if (record != null)
                    {
                        return PublishRecord(record);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }


        //CheckRepeatinLog
        private bool CheckRepeatinLog(string type, string data)
        {
            JObject res;
            // Returns true when the server finds no earlier entry for this type and data, or when
            // the user chooses to go on despite a duplicate. It returns false on a No answer, a
            // non-OK reply (whose result text is shown in red) or a failed request.
            if (WebHelper.CheckIDRepeat(mMainform.token, type, data, RalreNo.Properties.Settings.Default.company_id, out res))
            {
                if (res["status"].ToString() == "OK")
                {
                    // count is the number of existing log entries matching this ID; any value
                    // above 0 counts as a duplicate.
                    int count = JsonConvert.DeserializeObject<int>(res["result"]["count"].ToString());
                    if (count > 0)
                    {
                        // Uses the waiting Yes/No box, so a worker calling this stops here until
                        // the user answers.
                        if (DialogResult.Yes == MessageBoxShowyesno(this, "Be careful!This ID code is duplicated,please check it in your log file." +
                       "if you want to continue,please press \"yes\"."))
                        {
                            return true;
                        }
                        else
                        {
                            mMainform.DisplayOut("This ID code is duplicated", Color.Red);
                            return false;
                        }
                    }
                    else
                        return true;
                }
                else
                {
                    mMainform.DisplayOut(res["result"].ToString(), Color.Red);
                    return false;
                }
            }
            else
            {
                mMainform.DisplayOut("Network is bad!", Color.Red);
                return false;
            }
        }

        //get CREDIT
        private void buttonmycredits_Click(object sender, EventArgs e)
        {
            // The credit count is fetched before the port check. If the reader port is not open,
            // the method returns without showing it.
            int Credit_surplus = 0;
            mMainform.mycredits.GetCredits(out Credit_surplus);
            if (!mMainform.CheckPortOpen(RalreNo.Properties.Resources.notlinkreader))
                return;
            // On Yes, the main form's authorisation form is opened so the user can raise the
            // credit.
            if (DialogResult.Yes == MessageBox.Show("Your Credits:" + Credit_surplus.ToString() + "\n\rDo You Want To Increase Your Credit?", "My Credits", MessageBoxButtons.YesNo))
            {
                mMainform.ShowAuthForm();
            }
        }

        #region 按钮事件-公用

        //查看卡类型
        private void buttoncheckcardtype_Click(object sender, EventArgs e)
        {
            int nowcardtype = 0;
            // A return of 1 means the reader answered, and nowcardtype then holds the type code;
            // any other return shows the failure message.
            int result = D10ND_CMD.CheckCardType(mMainform.reader, ref nowcardtype);
            if (result == 1)
            {
                string strcardtype = "";
                // Codes 1 to 7 map to fixed type names, with code 2 naming a card the reader
                // reports as non-authentic. Any other code shows UnKnown.
                if (nowcardtype == 1)
                {
                    strcardtype = "ZendeVex";
                }
                else if (nowcardtype == 2)
                {
                    strcardtype = "a non-authentic ZendeVex card!";
                }
                else if (nowcardtype == 3)
                {
                    strcardtype = "ZendeVex S";
                }
                else if (nowcardtype == 4)
                {
                    strcardtype = "ZendeVex Advanced";
                }
                else if (nowcardtype == 5)
                {
                    strcardtype = "ZendeVex L";
                }
                else if (nowcardtype == 6)
                {
                    strcardtype = "ZendeVex ERW";
                }
                else if (nowcardtype == 7)
                {
                    strcardtype = "ZendeVex HRW";
                }
                else
                {
                    strcardtype = "UnKnown";
                }
                MessageBoxShow(this, RalreNo.Properties.Resources.yourcardis + strcardtype);
            }
            else
                MessageBoxShow(this, RalreNo.Properties.Resources.failgetcardtype);
        }

        #endregion

        //写FDXB裸数据
        public bool WriteFDXBRawdata(byte cardtype, byte pwd, byte[] password, byte lockbyte, byte[] data64bit)
        {

            // Payload layout, 16 bytes: [0] card type, [1] password flag, [2..5] the first 4
            // password bytes, [6] lock byte, [7] fixed 0x01, [8..15] the first 8 bytes of
            // data64bit.
            byte[] data = new byte[16];
            data[0] = cardtype;
            data[1] = pwd;
            // password needs at least 4 bytes and data64bit at least 8, or Array.Copy throws
            // ArgumentException.
            Array.Copy(password, 0, data, 2, 4);
            data[6] = lockbyte;
            data[7] = 0x01;
            Array.Copy(data64bit, 0, data, 8, 8);

            // Sent to address 0x00, category 0x04 and command 0x07, waiting up to 3000 ms for the
            // reply packet.
            DT100.LFRequst myreq = new DT100.LFRequst(0x00, 0x04, 0x07, data);
            DT100.LFResponse res = D10ND_CMD.SendReturnPacket(mMainform.reader, myreq, 3000);
            // The reply must echo address, category and command, carry Res 1, and have len_l plus
            // len_h equal to 8. Only then does the result come from Utils.CheckTwoByteArray on the
            // 8 written bytes and the reply's packet data.
            if (res == null || res.address != 0x00 || res.cmdcat != 0x04 || res.cmd != 0x07 || res.Res != 0x01 || (res.len_l + res.len_h) != 0x08)
            {
                return false;
            }
            else
                return Utils.CheckTwoByteArray(data64bit, res.packetdata);
        }

        //读FDXB裸数据
        public byte[] ReadFDXBRawdata()
        {
            byte[] res;
            byte[] data = new byte[] { 0x01 };
            // Category 4, command 3 with the single byte 0x01 and an 800 ms timeout; whatever
            // SendReturnData returns is passed back unchecked.
            res = D10ND_CMD.SendReturnData(mMainform.reader, 0, 4, 3, data, 800);
            return res;
        }


        #region CET-5577 Tag To ReadOnly Status
        /// <summary>
        /// The button is disabled at once and re-enabled after half a second. A worker starts only
        /// when no other job holds mthread and the reader port is open; otherwise the click does
        /// nothing beyond the port check's own handling.
        /// </summary>
        private void button_cet5577toreadonly_Click(object sender, EventArgs e)
        {
            ((Button)sender).Enabled = false;
            if (mthread == null || (!mthread.IsAlive))
            {
                if (mMainform.CheckPortOpen(RalreNo.Properties.Resources.notlinkreader))
                {
                    mthread = new Thread(cet5577toreadonly);
                    mthread.Start();
                }
            }
            // Blocks the UI thread for 500 ms, so the disabled button cannot be clicked again
            // during that time, even when no worker was started.
            Thread.Sleep(500);
            ((Button)sender).Enabled = true;
        }

        /// <summary>
        /// Runs on mthread. The outcome is reported through the main form's DisplayOut, in blue on
        /// success and red on failure.
        /// </summary>
        private void cet5577toreadonly()
        {
            if (D10ND_CMD.CET5577ToReadOnly(mMainform.reader))
            {
                mMainform.DisplayOut("Set to Read Only Status successfully!", Color.Blue);
            }
            else
            {
                mMainform.DisplayOut("Fail to  Read Only Status!", Color.Red);
            }
        }
        #endregion

        #region Auto Evaluation write
        /// <summary>
        /// Uses the same guard as the read-only button: the job starts on mthread only when no
        /// other job is alive and the reader port is open, and the button stays disabled for 500
        /// ms.
        /// </summary>
        private void button_AutoEvaluation_Click(object sender, EventArgs e)
        {
            ((Button)sender).Enabled = false;
            if (mthread == null || (!mthread.IsAlive))
            {
                if (mMainform.CheckPortOpen(RalreNo.Properties.Resources.notlinkreader))
                {
                    mthread = new Thread(proximityautoevaluation);
                    mthread.Start();
                }
            }
            Thread.Sleep(500);
            ((Button)sender).Enabled = true;
        }

        #endregion
    }
}
