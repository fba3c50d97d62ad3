using Newtonsoft.Json.Linq;
using NLog;
using NLog.Targets;
using RalreNo;
using RalreNo.webhelper;
using System;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Threading;
using System.Linq;
using System.Freevision;
using System.Drawing;
using System.Text.RegularExpressions;

namespace SyvaNor
{
    public partial class Form1_lf : Form
    {
        //starts a card job the way buttonreadother_Click does: one mthread at a time, reader checked first
        private void StartCardWork(object sender, ThreadStart work)
        {
            ((Button)sender).Enabled = false;
            if (mthread == null || !mthread.IsAlive)
            {
                if (mMainform.CheckPortOpen(RalreNo.Properties.Resources.notlinkreader))
                {
                    mthread = new Thread(work);
                    mthread.Start();
                }
            }
            Thread.Sleep(500);
            ((Button)sender).Enabled = true;
        }

        // The boxes are taken from panel1 here on the UI thread: nums is also refilled by the Program & Print tab's layout.
        private void button_userdefinedread_Click(object sender, EventArgs e)
        {
            TextBox[] boxes = panel1.Controls.OfType<TextBox>().ToArray();
            StartCardWork(sender, () => Readuserdefined(boxes));
        }

        private void button_userdefinedwrite_Click(object sender, EventArgs e)
        {
            TextBox[] boxes = panel1.Controls.OfType<TextBox>().ToArray();
            StartCardWork(sender, () => Writeuserdefined(boxes));
        }

        private void button_manualanalysis_Click(object sender, EventArgs e)
        {
            StartCardWork(sender, Manualanalysis);
        }

        #region 按布局读写
        //text of a field value: hex for HEX layouts, as the range label shows it
        private string FieldText(UserDefinedFormat fmt, ulong v)
        {
            return fmt.HEX ? v.ToString("X") : v.ToString();
        }

        //the record text of a write: layout title, then each field (the same text the duplicate check looks for)
        private string LayoutLog(UserDefinedFormat fmt, Dictionary<string, ulong> cards)
        {
            string log = fmt.FormatName;
            foreach (var kv in cards)
                log += " " + kv.Key + ":" + FieldText(fmt, kv.Value);
            return log;
        }

        /// <summary>
        /// Parses a field's text (hex for HEX layouts) and checks it against the range the field's
        /// label shows (as comboBox_userdefinedformat_SelectedIndexChanged builds it) and its bit count.
        /// </summary>
        public bool ParseLayoutValue(UserDefinedFormat fmt, string tag, string text, out ulong value)
        {
            int bits = fmt.showitems[tag].Count;
            ulong max = bits >= 64 ? ulong.MaxValue : (1UL << bits) - 1;
            if (fmt.HEX)
                max = Math.Min(max, fmt.CardType == "EMID" ? 0xFFFFFFFFFFUL : 0x99999999UL);
            return ulong.TryParse(text, fmt.HEX ? NumberStyles.HexNumber : NumberStyles.None, CultureInfo.InvariantCulture, out value) && value <= max;
        }

        //reads the raw data of a card type (AWID: its type byte in front of the id); null when the card does not answer as that type
        private byte[] ReadRaw(string cardtype, bool islong)
        {
            byte[] r = null;
            byte rectype;
            switch (cardtype)
            {
                case "HID":
                    r = islong ? D10ND_CMD.ReadLongWGIDRawData(mMainform.reader) : D10ND_CMD.ReadWGIDRawData(mMainform.reader);
                    return r != null && r.Length == (islong ? 12 : 6) ? r : null;
                case "AWID":
                    byte[] id;
                    if (!D10ND_CMD.AWIDReadID(mMainform.reader, out rectype, out id) || id == null)
                        return null;
                    r = new byte[id.Length + 1];
                    r[0] = rectype;
                    Array.Copy(id, 0, r, 1, id.Length);
                    return r;
                case "EMID":
                    r = D10ND_CMD.ReadEMID(mMainform.reader);
                    return r != null && r.Length == 5 ? r : null;
                case "INDALA":
                    return D10ND_CMD.INDAPSKReadID(mMainform.reader, out r) ? r : null;
                case "CASIRUSCO":
                    r = D10ND_CMD.CasiRusco_ReadID(mMainform.reader);
                    return r != null && r.Length == 5 ? r : null;
                case "IOPROX":
                    return D10ND_CMD.IOProxP20DYEReadID(mMainform.reader, out r) && r != null && r.Length == 4 ? r : null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reads the card with the layout's card type and decodes it with the layout. False when the
        /// card can not be read as that type or does not decode.
        /// </summary>
        public bool ReadByLayout(UserDefinedFormat fmt, out Dictionary<string, ulong> values)
        {
            values = null;
            byte[] raw = ReadRaw(fmt.CardType, fmt.IsLongFormat);
            return raw != null && fmt.UserDefinedFormatDecode(raw, out values);
        }

        //password of a write: the user's password, or the RexID write password; false (and said so) when it is not 4 hex bytes
        private bool GetWritePassword(bool usepwd, string pwd, bool writerexids, out byte WritePw, out byte[] passhex)
        {
            WritePw = 0;
            passhex = new byte[4];
            if (!usepwd && !writerexids)
                return true;
            WritePw = 1;
            passhex = Utils.strToHexByte(writerexids ? mMainform.WritePassw : pwd);
            if (passhex == null || passhex.Length < 4)
            {
                MessageBoxShow(this, RalreNo.Properties.Resources.invalidpassword);
                mMainform.DisplayOut(RalreNo.Properties.Resources.invalidpassword, Color.Red);
                return false;
            }
            return true;
        }

        //after a successful write: read-only, then ePrint
        private void AfterWrite(bool readonlyafter, bool eprint, string fc, string cardno, string style)
        {
            if (readonlyafter && !D10ND_CMD.CET5577ToReadOnly(mMainform.reader))
                mMainform.DisplayOut("An error occurred while configuring read-only mode!", Color.Red);
            if (eprint)
            {
                if (ePrint(fc, cardno, style, null))
                    mMainform.DisplayOut("ePrint successfully!", Color.Blue);
                else
                    mMainform.DisplayOut("ePrint failed!", Color.Red);
            }
        }

        /// <summary>
        /// Writes the field values with the layout and the options, reports the result. True when the
        /// card was written and the credits charged.
        /// </summary>
        public bool WriteByLayout(UserDefinedFormat fmt, Dictionary<string, ulong> cards, bool usepwd, string pwd, bool lockflag, bool writerexids, bool readonlyafter, bool eprint)
        {
            byte WritePw;
            byte[] passhex;
            if (!GetWritePassword(usepwd, pwd, writerexids, out WritePw, out passhex))
                return false;
            string log = LayoutLog(fmt, cards);
            byte[] data = fmt.FormatToUserDefinedFormat(cards);
            if (data == null || !WriteLayoutData(fmt, data, 0, WritePw, passhex, lockflag ? (byte)1 : (byte)0, fmt.CardType, log))
            {
                mMainform.DisplayOut("Write failed! " + log, Color.Red);
                return false;
            }
            mMainform.DisplayOut("Write successfully! " + log, Color.Blue);
            AfterWrite(readonlyafter, eprint, cards.ContainsKey("Facility Code") ? FieldText(fmt, cards["Facility Code"]) : null,
                cards.ContainsKey("Card Number") ? FieldText(fmt, cards["Card Number"]) : "", fmt.FormatName);
            return true;
        }

        //worker of button_userdefinedread
        private void Readuserdefined(TextBox[] boxes)
        {
            UserDefinedFormat fmt = muserdefineobj;
            Dictionary<string, ulong> values;
            if (fmt == null || boxes.Length != fmt.showitems.Count)
            {
                mMainform.DisplayOut("Please select a format first!", Color.Red);
                return;
            }
            if (!ReadByLayout(fmt, out values))
            {
                mMainform.DisplayOut("The card can not be read with the format " + fmt.FormatName + "! " + RalreNo.Properties.Resources.Adjustposition, Color.Red);
                return;
            }
            for (int i = 0; i < fmt.showitems.Count; i++)
            {
                string tag = fmt.showitems.Keys.ElementAt(i);
                if (values.ContainsKey(tag))
                    SetTextBoxString(boxes[i], FieldText(fmt, values[tag]));
            }
            D10ND_CMD.Beep(mMainform.reader, 80);
            mMainform.DisplayOut("Read successfully! " + LayoutLog(fmt, values), Color.Blue);
        }

        //worker of button_userdefinedwrite
        private void Writeuserdefined(TextBox[] boxes)
        {
            UserDefinedFormat fmt = muserdefineobj;
            if (fmt == null || boxes.Length != fmt.showitems.Count)
            {
                MessageBoxShow(this, "Please select a format first!");
                mMainform.DisplayOut("Please select a format first!", Color.Red);
                return;
            }
            var cards = new Dictionary<string, ulong>();
            for (int i = 0; i < fmt.showitems.Count; i++)
            {
                string tag = fmt.showitems.Keys.ElementAt(i);
                ulong v;
                if (!ParseLayoutValue(fmt, tag, GetTextBoxText(boxes[i]), out v))
                {
                    MessageBoxShow(this, "Please enter a valid value of " + tag + "!");
                    mMainform.DisplayOut("The value of " + tag + " is empty or out of range!", Color.Red);
                    return;
                }
                cards.Add(tag, v);
            }
            if (!CheckRepeatinLog(fmt.CardType, LayoutLog(fmt, cards)))
                return;
            if (WriteByLayout(fmt, cards, GetCheckBoxState(checkBox_userdefinedusepwd), GetTextBoxText(textBox_userdefinedpwd), GetCheckBoxState(checkBox_userdefinedlock),
                GetCheckBoxState(checkBox_cardformatwriterexids), GetCheckBoxState(checkBox_readonlyconfig), GetCheckBoxState(checkBox_userdefinedeprint))
                && GetCheckBoxState(checkBox_userdefinedcardnoadd1) && cards.ContainsKey("Card Number"))
            {
                int i = fmt.showitems.Keys.ToList().IndexOf("Card Number");
                ulong next;
                if (ParseLayoutValue(fmt, "Card Number", FieldText(fmt, cards["Card Number"] + 1), out next))
                    SetTextBoxString(boxes[i], FieldText(fmt, next));
            }
        }
        #endregion

        #region Other Format
        //writes a 6-byte Wiegand frame with the "Other Format" layout's id (charges its credits) and reports it
        private bool WriteOtherFormatData(byte[] data, bool usepwd, string pwd, bool writerexids, bool lockflag, string log)
        {
            byte WritePw;
            byte[] passhex;
            int layid;
            if (!GetWritePassword(usepwd, pwd, writerexids, out WritePw, out passhex))
                return false;
            if (!Get_otherformat_layoutid(out layid))
            {
                mMainform.DisplayOut("the Format Can not loaded!NetWork Error!", Color.Red);
                return false;
            }
            if (!WGIDWriteRawData(0, WritePw, passhex, lockflag ? (byte)1 : (byte)0, data, "HID", log, layid))
            {
                mMainform.DisplayOut("Write failed! " + log, Color.Red);
                return false;
            }
            mMainform.DisplayOut("Write successfully! " + log, Color.Blue);
            return true;
        }

        //worker of buttonwriteother
        public void Writehidother()
        {
            ushort fc = 0, dfc = 0;
            uint cn = 0, dcn = 0;
            byte dlen = 0, dparity = 0;
            byte[] data = null;
            int wglen = GetComBoxSeletedIndex(comboBoxwgprotocol) + 24;
            int parity = GetComBoxSeletedIndex(comboBoxParitytype);
            if (ushort.TryParse(GetTextBoxText(textBoxotherfc), out fc) && uint.TryParse(GetTextBoxText(textBoxcardnumberother), out cn) && parity >= 0)
                data = HIDCode.FormatToOther(wglen, parity, fc, cn);
            // FormatToOther cuts a value wider than its field, so the frame is decoded back to see it holds the numbers typed.
            if (data == null || !HIDCode.OtherFormatDecode(ref dlen, ref dparity, ref dfc, ref dcn, data) || dfc != fc || dcn != cn)
            {
                MessageBoxShow(this, "Please check the facility code, the card number, the Wiegand length and the parity type!");
                mMainform.DisplayOut("The facility code or card number is out of range for this Wiegand length!", Color.Red);
                return;
            }
            string log = "Other Format WG" + wglen + " Parity:" + parity + " Facility Code:" + fc + " Card Number:" + cn;
            if (!WriteOtherFormatData(data, GetCheckBoxState(checkBoxpasswordtherformatwd), GetTextBoxText(textBoxpasswordotherformatwd), GetCheckBoxState(checkBox_otherformatwriterexids), GetCheckBoxState(checkBoxlockotherwgdata), log))
                return;
            AfterWrite(GetCheckBoxState(checkBox_readonlyotherformat), GetCheckBoxState(checkBox_eprinthother), fc.ToString(), cn.ToString(), "Other Format");
            if (GetCheckBoxState(checkBoxwgdataadd1))
                SetTextBoxString(textBoxcardnumberother, (cn + 1).ToString());
        }

        //worker of buttonreadrawdata
        public void Readwgdata()
        {
            byte wglen = 0;
            string wgdata = "";
            SetTextBoxString(textBoxrawdata, "");
            var temp = D10ND_CMD.ReadWGIDRawData(mMainform.reader);
            if (temp == null || temp.Length != 6)
            {
                mMainform.DisplayOut(RalreNo.Properties.Resources.failreadwgid + RalreNo.Properties.Resources.Adjustposition, Color.Red);
                return;
            }
            if (HIDCode.WGRawdatadecode(temp, ref wglen, ref wgdata))
            {
                SetTextBoxString(textBoxrawdata, wgdata);
                SetComBoxSelectedIndex(comboBoxrawdatawgprotocol, wglen - 24);
                D10ND_CMD.Beep(mMainform.reader, 80);
                mMainform.DisplayOut(RalreNo.Properties.Resources.readwgidsuc, Color.Blue);
            }
            else
                mMainform.DisplayOut(RalreNo.Properties.Resources.failreadwgid + RalreNo.Properties.Resources.unknownformat, Color.Red);
        }

        //worker of buttonwriterawdata
        public void Writewgdata()
        {
            int wglen = GetComBoxSeletedIndex(comboBoxrawdatawgprotocol) + 24;
            string wgdata = GetTextBoxText(textBoxrawdata);
            byte[] data = new byte[6];
            if (wglen < 24 || wgdata.Length != wglen || !Regex.IsMatch(wgdata, "^[01]*$") || !HIDCode.FormatToWGRawData(ref data, wglen, wgdata))
            {
                MessageBoxShow(this, "The raw data must be " + (wglen < 24 ? "24~40" : wglen.ToString()) + " bits of 0 or 1!");
                mMainform.DisplayOut("The raw data does not match the Wiegand length!", Color.Red);
                return;
            }
            string log = "Raw Data WG" + wglen + " " + wgdata;
            if (!WriteOtherFormatData(data, GetCheckBoxState(checkBoxo_passwordtherformatrd), GetTextBoxText(textBoxpasswordotherformatrd), GetCheckBoxState(checkBox_otherformatrawdatarexidswrite), GetCheckBoxState(checkBoxlockrawdata), log))
                return;
            AfterWrite(GetCheckBoxState(checkBox_readonlyrawdata), false, null, null, null);
        }
        #endregion

        //worker of button_manualanalysis: the first card type that answers (in the auto evaluation's order) is sent to the cloud
        private void Manualanalysis()
        {
            byte[] raw = null;
            string type = null;
            foreach (string t in new[] { "HIDLONG", "HID", "AWID", "EMID", "INDALA", "CASIRUSCO", "IOPROX" })
            {
                type = t;
                raw = ReadRaw(t == "HIDLONG" ? "HID" : t, t == "HIDLONG");
                if (raw != null)
                    break;
            }
            if (raw == null)
            {
                mMainform.DisplayOut("Can not to read the card,Please also adjust the position of your card on decoder.", Color.Red);
                return;
            }
            JObject jo;
            if (!WebHelper.ManualAnalysis(mMainform.token, Utils.byteToHexStr(raw), type, RalreNo.Properties.Settings.Default.company_id, out jo) || jo == null)
            {
                mMainform.DisplayOut("Network is bad!", Color.Red);
                return;
            }
            mMainform.DisplayOut("Manual analysis of " + type + " data " + Utils.byteToHexStr(raw) + ": " + jo["result"], jo["status"]?.ToString() == "OK" ? Color.Blue : Color.Red);
        }

        //opens the log file written by NLog's file target
        private void button_logfile_Click(object sender, EventArgs e)
        {
            var target = LogManager.Configuration?.AllTargets.OfType<FileTarget>().FirstOrDefault();
            string path = target?.FileName.Render(LogEventInfo.CreateNullEvent());
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                mMainform.DisplayOut("There is no log file yet!", Color.Red);
                return;
            }
            try
            {
                Process.Start(path);
            }
            catch (Exception ex)
            {
                MessageBoxShow(this, ex.Message);
            }
        }

        private void Form1_lf_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A card job still running is asked about; No keeps the form open.
            if (mthread != null && mthread.IsAlive
                && DialogResult.Yes != MessageBoxShowyesno(this, "A card operation is still running. Do you want to close anyway?"))
                e.Cancel = true;
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
