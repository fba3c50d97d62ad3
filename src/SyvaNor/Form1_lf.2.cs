/*
 * Probes the card on a reader and matches its raw ID against layouts downloaded from the cloud,
 * and loads a chosen layout into one of two input panels. button7 starts a worker thread that
 * fetches, decrypts and parses every layout, then tries a fixed chain of card-type reads and
 * decodes the first successful read against each layout of the same card type, printing one line
 * per candidate format. Each drop-down refills the shared formatnamelist when it opens, and its
 * SelectedIndexChanged handler uses the selected index into that array to fetch, decrypt and parse
 * one layout. The handler then rebuilds a panel with a label, a text box and a range label for
 * each field. Both selection handlers overwrite the same labletag, nums and labelranges arrays,
 * and the Excel template is built from muserdefineobj, so a layout must be loaded in the
 * programming panel first.
 */
using System.Freevision;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RalreNo;
using RalreNo.Properties;
using RalreNo.webhelper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
namespace SyvaNor
{
    public partial class Form1_lf : Form
    {
        /// <summary>
        /// Disables the clicked button, starts the auto evaluation only when no earlier evaluation
        /// thread is still alive and CheckPortOpen accepts the reader port, then re-enables the
        /// button. CheckPortOpen is handed a resource string, and the thread is started only when
        /// it returns true.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Button)sender).Enabled = false;
            // mthread is kept in a field so that this test can see the thread from the previous
            // click; while it is alive, further clicks start nothing and do not start a second
            // probe on the same reader.
            if (mthread == null || !mthread.IsAlive)
            {
                if (mMainform.CheckPortOpen(RalreNo.Properties.Resources.notlinkreader))
                {
                    // The whole download and probe sequence runs on this background thread, so the
                    // network calls and reader commands do not run on the UI thread.
                    mthread = new Thread(new ThreadStart(proximityautoevaluation));
                    mthread.Start();
                }
            }
           
            // The sleep runs on the UI thread, so the button stays disabled for about half a
            // second only, not for the length of the evaluation, which the IsAlive check covers
            // instead.
            Thread.Sleep(500);
            ((System.Windows.Forms.Button)sender).Enabled = true;
        }
        /// <summary>
        /// Works in two phases. First it builds maybeformatlist from every cloud layout that
        /// downloads, decrypts and parses. Then it probes the card in a fixed order: long WGID (12
        /// bytes), short WGID (6 bytes), AWID, EMID (5 bytes), INDALA PSK, CasiRusco (5 bytes) and
        /// IOProx (4 bytes). The first read that succeeds picks the branch, and no later read is
        /// tried. Each branch except EMID decodes the raw bytes with every layout of that CardType
        /// and prints one line per layout that decodes. When no layout decodes, it prints an
        /// unknown-format message and shows the HIGHLY_RECOMMENDED resource text.
        /// </summary>
        private void proximityautoevaluation()
        {
            mMainform.DisplayOut("Auto evaluation is Starting! ", Color.Blue);
            bool isok;
            // Holds only layouts whose DecodeFormatString succeeded. If the download fails or
            // throws, it stays empty or partly filled, and a recognised card then lands in that
            // branch's "Format is unknown" message.
            List<UserDefinedFormat> maybeformatlist = new List<UserDefinedFormat>();
            byte[] result;
            byte rectype;
            try
            {
                 // The key and IV are passed unchanged to AesCrypto.formatdecode for every
                 // layout's data field below.
                 string secretd = "YOUR_SECRET_KEY";
                 string secretiv = "YOUR_SECRET_IV";
                mMainform.DisplayOut("Downloading all available format files from cloud ....! Please Wait...", Color.Blue);
                JObject jo;
                // GetLayoutList reports success through its return value and hands back the reply
                // as a JObject. When it returns false, the whole loading block is skipped,
                // maybeformatlist stays empty, and the "were loaded" message is still printed.
                isok = WebHelper.GetLayoutList(mMainform.token, Settings.Default.company_id, out jo);
                if (isok)
                {
                    // 工作线程用自己的列表，不动下拉框选择所用的 formatnamelist / the worker keeps its own list
                    LayoutList[] formatnamelist = JsonConvert.DeserializeObject<LayoutList[]>(jo["result"].ToString());
                    if (formatnamelist != null)
                    {
                        for (int i = 0; i < formatnamelist.Length; i++)
                        {
                            // Sends one detail request per layout, one after another. A failed
                            // request prints a network error for that layout, and the loop then
                            // continues with the next one instead of stopping.
                            isok = WebHelper.GetLayoutDetail(mMainform.token, formatnamelist[i].id, Settings.Default.company_id, out jo); ;
                            if (isok)
                            {
                                // Only a status of exactly "OK" is used. Any other status skips
                                // the layout without a message.
                                if (jo["status"].ToString() == "OK")
                                {
                                    // The layout text arrives encrypted in result.data and is
                                    // decrypted here into the format string that the
                                    // UserDefinedFormat constructor takes.
                                    string layoutstr = AesCrypto.formatdecode(jo["result"]["data"].ToString(), secretd, secretiv);
                                    UserDefinedFormat userfromat = new UserDefinedFormat(layoutstr);
                                    // The title becomes the first word of every result line
                                    // printed for this layout.
                                    userfromat.FormatName = formatnamelist[i].title;
                                    // Layouts whose format string does not parse are left out, so
                                    // they can never be offered as candidates.
                                    if (userfromat.DecodeFormatString())
                                        maybeformatlist.Add(userfromat);
                                }
                            }
                            else
                            {
                                mMainform.DisplayOut("the Format Files Can not loaded!NetWork Error!", Color.Red);
                            }
                        }
                    }
                }
                    mMainform.DisplayOut("the Format Files were loaded!", Color.Blue);


            }
            catch (Exception ex)
            {
                // Any exception during loading, such as a missing JSON member or a decryption
                // error, is shown in a message box. Probing still goes on with the layouts added
                // so far.
                MessageBoxShow(this, ex.Message);
            }
            // First probe: only a reply of exactly 12 bytes counts as a long WGID read. Null or
            // any other length falls through to the short WGID read.
            result = D10ND_CMD.ReadLongWGIDRawData(mMainform.reader);
            if (result != null && result.Length == 12)
            {
                // Collects one text line per layout that decodes this card. The printing and
                // decoding blocks below repeat this pattern for each card type.
                List<string> resultstrs = new List<string>();
                foreach (UserDefinedFormat uf in maybeformatlist)
                {
                    // Only HID layouts marked IsLongFormat are tried against the 12-byte data; the
                    // short HID layouts are tried only in the 6-byte branch.
                    if (uf.CardType == "HID"
                        && uf.IsLongFormat)
                    {
                        Dictionary<string, ulong> restr;
                        // On success, restr maps each field name to its decoded value.
                        if (uf.UserDefinedFormatDecode(result, out restr))
                        {
                            String temps = uf.FormatName;
                            // Builds the line as the format name followed by " key:value" for each
                            // field. For example, FormatName "Layout A" with {"Facility":12, "Card
                            // Number":345} gives "Layout A Facility:12 Card Number:345" when HEX
                            // is false. When HEX is true, "x2" gives lowercase hex of at least two
                            // digits, so the values print as "0c" and "159".
                            for (int i = 0; i < restr.Count; i++)
                            {
                                // ElementAt walks the key collection from the start for each
                                // index, so the fields appear in the dictionary's own enumeration
                                // order.
                                string key = restr.Keys.ElementAt(i);
                                temps += " ";
                                temps += key;
                                temps += ":";
                                if (uf.HEX)
                                    temps += restr[key].ToString("x2");
                                else
                                    temps += restr[key].ToString();
                            }
                            resultstrs.Add(temps);
                        }
                    }

                }
                // When at least one layout matched, a header and then every candidate line are
                // printed. Otherwise the unknown-format message and the recommendation box are
                // shown.
                if (resultstrs.Count > 0)
                {
                    mMainform.DisplayOut("this card is WGID Comparable type,it could be the following format:", Color.Blue);
                    foreach (string str in resultstrs)
                    {
                        mMainform.DisplayOut(str, Color.Blue);
                    }
                }
                else
                {
                    mMainform.DisplayOut("this card is WGID Comparable type,But the Format is unknown!", Color.Blue);
                    mMainform.MessageBoxShow(RalreNo.Properties.Resources.HIGHLY_RECOMMENDED);
                }
            }
            else
            {
                // Reached only when the long read returned null or a length other than 12. Only a
                // reply of exactly 6 bytes is accepted as a short WGID read.
                result = D10ND_CMD.ReadWGIDRawData(mMainform.reader);
                if (result != null && result.Length == 6)
                {
                    List<string> resultstrs = new List<string>();
                    foreach (UserDefinedFormat uf in maybeformatlist)
                    {
                        // Mirrors the long branch but only tries HID layouts that are not
                        // IsLongFormat.
                        if (uf.CardType == "HID" &&
                            !uf.IsLongFormat)
                        {
                            Dictionary<string, ulong> restr ;
                            if (uf.UserDefinedFormatDecode(result, out restr))
                            {
                                String temps = uf.FormatName;
                                for (int i = 0; i < restr.Count; i++)
                                {
                                    string key = restr.Keys.ElementAt(i);
                                    temps += " ";
                                    temps += key;
                                    temps += ":";
                                    if (uf.HEX)
                                        temps += restr[key].ToString("x2");
                                    else
                                        temps += restr[key].ToString();
                                }
                                resultstrs.Add(temps);
                            }
                        }
                    }
                    if (resultstrs.Count > 0)
                    {
                        mMainform.DisplayOut("this card is WGID Comparable type,it could be the following format:", Color.Blue);
                        foreach (string str in resultstrs)
                        {
                            mMainform.DisplayOut(str, Color.Blue);
                        }
                    }
                    else
                    {
                        mMainform.DisplayOut("this card is WGID Comparable type,But the Format is unknown! ", Color.Blue);
                        mMainform.MessageBoxShow(RalreNo.Properties.Resources.HIGHLY_RECOMMENDED);
                    }
                }
                else
                {
                    // The AWID read reports success by its return value and hands back a record
                    // type byte next to the ID bytes.
                    isok = D10ND_CMD.AWIDReadID(mMainform.reader,out rectype, out result);
                    if (isok)
                    {
                        List<string> resultstrs = new List<string>();
                        foreach (UserDefinedFormat uf in maybeformatlist)
                        {
                            if (uf.CardType == "AWID")
                            {
                                Dictionary<string, ulong> restr;
                                // Each AWID layout receives the record type in front of the data.
                                // For example, rectype 0x1A with data {01, 02, 03, 04} becomes the
                                // 5-byte array {1A, 01, 02, 03, 04}. The array is rebuilt for
                                // every layout in the loop.
                                byte[] awidbytes = new byte[result.Length + 1];
                                awidbytes[0] = rectype;
                                Array.Copy(result, 0, awidbytes, 1, result.Length);
                                if (uf.UserDefinedFormatDecode(awidbytes, out restr))
                                {
                                    String temps = uf.FormatName;
                                    for (int i = 0; i < restr.Count; i++)
                                    {
                                        string key = restr.Keys.ElementAt(i);
                                        temps += " ";
                                        temps += key;
                                        temps += ":";
                                        // From this branch on, values are always written in
                                        // decimal, whatever the layout's HEX flag holds.
                                        temps += restr[key].ToString();
                                    }
                                    resultstrs.Add(temps);
                                }
                            }
                        }
                        if (resultstrs.Count > 0)
                        {
                            mMainform.DisplayOut("this card is AWD Comparable type,it could be the following format:", Color.Blue);
                            foreach (string str in resultstrs)
                            {
                                mMainform.DisplayOut(str, Color.Blue);
                            }
                        }
                        else
                        {
                            mMainform.DisplayOut("this card is AWD Comparable type,But the Format is unknown! ", Color.Blue);
                            mMainform.MessageBoxShow(RalreNo.Properties.Resources.HIGHLY_RECOMMENDED);
                        }
                    }
                    else
                    {
                        // Only a reply of exactly 5 bytes counts as EMID. The ID is printed as hex
                        // through Utils.byteToHexStr and is not matched against any layout.
                        result = D10ND_CMD.ReadEMID(mMainform.reader);
                        if (result != null && result.Length == 5)
                        {
                            mMainform.DisplayOut("this card is EMID type,ID is " + Utils.byteToHexStr(result), Color.Blue);
                        }
                        else
                        {

                            // The INDALA PSK read reports success by its return value, and its
                            // bytes go to the decoder unchanged, with no length check here.
                            isok = D10ND_CMD.INDAPSKReadID(mMainform.reader, out result);

                            if (isok)
                            {
                                List<string> resultstrs = new List<string>();
                                foreach (UserDefinedFormat uf in maybeformatlist)
                                {
                                    if (uf.CardType == "INDALA" )
                                    {
                                        Dictionary<string, ulong> restr;

                                        if (uf.UserDefinedFormatDecode(result, out restr))
                                        {
                                            String temps = uf.FormatName;
                                            for (int i = 0; i < restr.Count; i++)
                                            {
                                                string key = restr.Keys.ElementAt(i);
                                                temps += " ";
                                                temps += key;
                                                temps += ":";
                                                temps += restr[key].ToString();
                                            }
                                            resultstrs.Add(temps);
                                        }
                                    }
                                }
                                if (resultstrs.Count > 0)
                                {
                                    mMainform.DisplayOut("this card is IND Comparable type,it could be the following format:", Color.Blue);
                                    foreach (string str in resultstrs)
                                    {
                                        mMainform.DisplayOut(str, Color.Blue);
                                    }
                                }
                                else
                                {
                                    mMainform.DisplayOut("this card is IND Comparable type,But the Format is unknown! ", Color.Blue);
                                    mMainform.MessageBoxShow(RalreNo.Properties.Resources.HIGHLY_RECOMMENDED);
                                }

                            }
                            else
                            {
                                // Reached only after the INDALA read failed. A reply of exactly 5
                                // bytes counts as CasiRusco and is decoded with the CASIRUSCO
                                // layouts.
                                result = D10ND_CMD.CasiRusco_ReadID(mMainform.reader);
                                if (result != null && result.Length == 5)
                                {
                                    List<string> resultstrs = new List<string>();
                                    foreach (UserDefinedFormat uf in maybeformatlist)
                                    {
                                        if (uf.CardType == "CASIRUSCO")
                                        {
                                            Dictionary<string, ulong> restr ;
                                            if (uf.UserDefinedFormatDecode(result, out restr))
                                            {
                                                String temps = uf.FormatName;
                                                for (int i = 0; i < restr.Count; i++)
                                                {
                                                    string key = restr.Keys.ElementAt(i);
                                                    temps += " ";
                                                    temps += key;
                                                    temps += ":";
                                                    temps += restr[key].ToString();
                                                }
                                                resultstrs.Add(temps);
                                            }
                                        }
                                    }

                                    if (resultstrs.Count > 0)
                                    {
                                        mMainform.DisplayOut("this card is CR Comparable type,it could be the following format:", Color.Blue);
                                        foreach (string str in resultstrs)
                                        {
                                            mMainform.DisplayOut(str, Color.Blue);
                                        }
                                    }
                                    else
                                    {
                                        mMainform.DisplayOut("this card is CR Comparable type,But the Format is unknown!", Color.Blue);
                                        mMainform.MessageBoxShow(RalreNo.Properties.Resources.HIGHLY_RECOMMENDED);
                                    }

                                }
                                else
                                {
                                    // Last probe: IOProx needs both a successful read and exactly
                                    // 4 bytes. Otherwise the red "cannot be analyzed" message is
                                    // printed and nothing else is shown.
                                    isok = D10ND_CMD.IOProxP20DYEReadID(mMainform.reader, out result);
                                    if (isok && result.Length == 4)
                                    {
                                        List<string> resultstrs = new List<string>();
                                        foreach (UserDefinedFormat uf in maybeformatlist)
                                        {
                                            if (uf.CardType == "IOPROX")
                                            {
                                                Dictionary<string, ulong> restr;
                                                if (uf.UserDefinedFormatDecode(result, out restr))
                                                {
                                                    String temps = uf.FormatName;
                                                    for (int i = 0; i < restr.Count; i++)
                                                    {
                                                        string key = restr.Keys.ElementAt(i);
                                                        temps += " ";
                                                        temps += key;
                                                        temps += ":";
                                                        temps += restr[key].ToString();
                                                    }
                                                    resultstrs.Add(temps);
                                                }
                                            }
                                        }
                                        if (resultstrs.Count > 0)
                                        {
                                            mMainform.DisplayOut("this card is IOProx Comparable type,it could be the following format:", Color.Blue);
                                            foreach (string str in resultstrs)
                                            {
                                                mMainform.DisplayOut(str, Color.Blue);
                                            }
                                        }
                                        else
                                        {
                                            mMainform.DisplayOut("this card is IOProx Comparable type,But the Format is unknown! ", Color.Blue);
                                            mMainform.MessageBoxShow(RalreNo.Properties.Resources.HIGHLY_RECOMMENDED);
                                        }
                                    }
                                    else
                                        mMainform.DisplayOut("The type and format of this card cannot be analyzed!Or Can not to read the card,Please also adjust the position of your card on decoder. ", Color.Red);
                                }
                            }

                        }
                    }
                }
            }
            


        }
        /// <summary>
        /// Loads the chosen layout for the programming panel and builds one label, one input box
        /// and one range label per field. The SelectedIndex is used as an index into
        /// formatnamelist. This assumes the list has not been replaced since the drop-down filled
        /// the items, and the other drop-down also overwrites formatnamelist.
        /// </summary>
        private void comboBox_userdefinedformat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The try covers the network call, the indexing of formatnamelist by SelectedIndex and
            // the building of the controls. For example, an index of -1 or an index past the end
            // of a replaced array throws and is shown as a message box.
            try
            {
                string secretd = "YOUR_SECRET_KEY";
                string secretiv = "YOUR_SECRET_IV";
                JObject jo;
                // The layout id is taken from the formatnamelist entry at the selected index, the
                // same array whose titles filled this drop-down.
                bool isok = WebHelper.GetLayoutDetail(mMainform.token, formatnamelist[comboBox_userdefinedformat.SelectedIndex].id, Settings.Default.company_id, out jo);
                if (isok)
                {
                    if (jo["status"].ToString() == "OK")
                    {
                        string layoutstr = AesCrypto.formatdecode(jo["result"]["data"].ToString(), secretd, secretiv);
                        // muserdefineobj is replaced before parsing, so a failed parse below must
                        // reset it to null to keep an unparsed layout from being used for
                        // programming or the template.
                        muserdefineobj = new UserDefinedFormat(layoutstr);
                        muserdefineobj.FormatName = formatnamelist[comboBox_userdefinedformat.SelectedIndex].title;
                        muserdefineobj.layoutidandtile = formatnamelist[comboBox_userdefinedformat.SelectedIndex];
                        // license_num is shown as the cost per write. This panel always uses the
                        // singular "credit", while the print panel picks the plural when the
                        // number is above 1.
                        label_programcost.Text = jo["result"]["license_num"].ToString() + " credit per each write";
                    }
                    else
                    {
                        mMainform.DisplayOut("the Format Can not loaded!", Color.Red);
                        return;
                    }
                }
                else
                {
                    mMainform.DisplayOut("the Format Can not loaded!NetWork Error!", Color.Red);
                    return;
                }
               
                    // When parsing fails, the label and panel1 are cleared as well, so no input
                    // boxes from an earlier layout remain beside a null muserdefineobj.
                    if (!muserdefineobj.DecodeFormatString())
                    {
                        MessageBoxShow(this, "the Format File is incorrect!");
                        mMainform.DisplayOut("the Format File is incorrect!", Color.Red);
                        muserdefineobj = null;
                        label104.Text = "";
                        panel1.Controls.Clear();
                        return;
                    }
                    label104.Text = "Format:" + formatnamelist[comboBox_userdefinedformat.SelectedIndex].title;
                    // These arrays are shared with the print panel's handler, so they always
                    // describe whichever panel was built last.
                    labletag = new Label[muserdefineobj.showitems.Count];
                    labelranges = new Label[muserdefineobj.showitems.Count];
                    nums = new TextBox[muserdefineobj.showitems.Count];
                    string longtag = "";
                    // Finds the longest tag by character count, and on a tie the earlier tag is
                    // kept. For tags "Facility" and "Card Number", longtag ends as "Card Number".
                    for (int i = 0; i < muserdefineobj.showitems.Count; i++)
                    {
                        string tag = muserdefineobj.showitems.Keys.ElementAt(i);
                        if (i == 0)
                            longtag = tag;
                        else
                        {
                            if (tag.Length > longtag.Length)
                                longtag = tag;
                        }
                    }
                    for (int i = 0; i < muserdefineobj.showitems.Count; i++)
                    {
                       string tag = muserdefineobj.showitems.Keys.ElementAt(i);
                                labelranges[i] = new Label();
                                labletag[i] = new Label();
                                nums[i] = new TextBox();
                                ulong range;
                                // Chooses the largest value and input length per field. A HEX EMID
                                // field allows 1099511627775 in 10 characters, and any other HEX
                                // field allows 99999999 in 8 characters. A decimal field allows
                                // 2^n − 1, where n is the Count of that field's entry in
                                // showitems.
                                if (muserdefineobj.HEX && muserdefineobj.CardType == "EMID")
                                {
                                    range = 1099511627775;
                                    nums[i].MaxLength = 10;
                                }
                                else if (muserdefineobj.HEX )
                                {
                                    range = 99999999;
                                    nums[i].MaxLength = 8;
                                }
                                else
                                {
                                    // For a decimal field with Count 16, this gives 65535, so
                                    // MaxLength is 5. With Count 24, it gives 16777215 and
                                    // MaxLength 8.
                                    range = (ulong)(Math.Pow(2.0, (double)muserdefineobj.showitems[tag].Count) - 1);
                                    nums[i].MaxLength = range.ToString().Length;
                                }
                                // With "X10", the EMID range is written as ten uppercase hex
                                // digits, giving "0~FFFFFFFFFF". All other fields show the decimal
                                // range, such as "0~65535".
                                if (muserdefineobj.HEX && muserdefineobj.CardType == "EMID")
                                    labelranges[i].Text = "0~" + range.ToString("X10");
                                else
                                    labelranges[i].Text = "0~" + range.ToString();
                                labletag[i].Text = tag;
                                SizeF size;
                                // Every tag label is measured with the longest tag's text in its
                                // own font, and that size is its starting size before AutoSize is
                                // switched on.
                                using (Graphics g = labletag[i].CreateGraphics()) size = g.MeasureString(longtag, labletag[i].Font);
                                labletag[i].Size = size.ToSize();
                                labletag[i].AutoSize = true;
                                labletag[i].TextAlign = ContentAlignment.MiddleLeft;
                                labletag[i].Left = 5;
                                // Rows are 50 pixels apart from a top of 5, so field 0 sits at 5,
                                // field 1 at 55 and field 2 at 105. The tag, the box and the range
                                // label of a row share that top.
                                labletag[i].Top = 5 + i * 50;
                                nums[i].Size = new System.Drawing.Size(100, 22);
                                // Each control is placed 5 pixels to the right of the previous
                                // one. The order matters, because each Right value depends on the
                                // size already set on the control to its left.
                                nums[i].Left = labletag[i].Right + 5;
                                nums[i].Top = 5 + i * 50;
                                labelranges[i].Left = nums[i].Right + 5;
                                labelranges[i].Top = 5 + i * 50;

                    }
                    // The panel is cleared before the new controls are added, so the controls of
                    // the previous layout do not pile up; they are disposed, releasing their handles.
                    foreach (Control c in panel1.Controls.OfType<Control>().ToArray()) c.Dispose();
                    panel1.Controls.Clear();
                    // The new controls are added only after all three arrays are filled and laid
                    // out, so the panel never holds half a row.
                    panel1.Controls.AddRange(labletag);
                    panel1.Controls.AddRange(nums);
                    panel1.Controls.AddRange(labelranges);
                    mMainform.DisplayOut("the Format File was loaded!", Color.Blue);

            }
            catch (Exception ex)
            {
                MessageBoxShow(this, ex.Message);
            }
        }
        /// <summary>
        /// Re-reads the layout list from the cloud every time the list opens. Item i of the
        /// drop-down is the title of formatnamelist[i], which the selection handler relies on. The
        /// items are cleared first, so a failed request leaves an empty list. Assigning
        /// formatnamelist also replaces the array used by the print panel's drop-down.
        /// </summary>
        private void comboBox_userdefinedformat_DropDown(object sender, EventArgs e)
        {
            DirectoryInfo dirinfo = new DirectoryInfo(Settings.Default.layoutdir);
            JObject jo;
            bool isok = WebHelper.GetLayoutList(mMainform.token, Settings.Default.company_id, out jo);
            comboBox_userdefinedformat.Items.Clear();
            if (isok)
            {
                 // This assignment replaces the shared array that both selection handlers index.
                 formatnamelist = JsonConvert.DeserializeObject<LayoutList[]>(jo["result"].ToString());
                if (formatnamelist != null)
                {
                    for (int i = 0; i < formatnamelist.Length; i++)
                    {
                        comboBox_userdefinedformat.Items.Add(formatnamelist[i].title);
                    }
                }

            }
        }
        /// <summary>
        /// Writes an Excel template for the layout loaded in the programming panel. It has an
        /// auto-numbered ID column, a Format column, one text column per field of muserdefineobj,
        /// three sample rows and a trailing Programmed column. The check only looks at the
        /// drop-down's selection, and if muserdefineobj is null the field loop throws, which the
        /// catch shows as a message box.
        /// </summary>
        private void button_Template_Click(object sender, EventArgs e)
        {
            if (comboBox_userdefinedformat.Items.Count > 0 && comboBox_userdefinedformat.SelectedIndex >= 0)
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Title = "Save The BatchProcessing Template";
                sfd.Filter = @"Excel|*.xls";
                DialogResult dr = sfd.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    // The title at the selected index names both the DataTable and the sheet
                    // passed to ExcelHelper, and it fills the Format column.
                    string tableName = formatnamelist[comboBox_userdefinedformat.SelectedIndex].title;
                    DataTable dt = new DataTable(tableName);//新建DataTable
                    DataColumn dc = new DataColumn("ID", Type.GetType("System.Int32"));
                    dt.Columns.Add(dc);
                    dt.Columns[0].AutoIncrement = true;//设置自动增号
                    dt.Columns[0].AutoIncrementSeed = 1;//设置开始数字
                    dt.Columns[0].AutoIncrementStep = 1;//设置步长
                    try
                    {
                        dt.Columns.Add("Format", Type.GetType("System.String"));
                        // One column is added per field name, in showitems' key order, so the
                        // template columns follow the panel's rows.
                        for (int i = 0; i < muserdefineobj.showitems.Count; i++)
                        {
                            string tag = muserdefineobj.showitems.Keys.ElementAt(i);
                            dt.Columns.Add(tag, Type.GetType("System.String"));
                        }
                        object[] param1 = new object[dt.Columns.Count];
                        object[] param2 = new object[dt.Columns.Count];
                        object[] param3 = new object[dt.Columns.Count];
                        // Fills the three sample rows. ID is left null so that auto-increment
                        // numbers the rows 1, 2 and 3, and Format holds the title. Field column i
                        // gets i, N+i and 2N+i, where N is the column count. For two fields, N is
                        // 4: the first field gets 2, 6 and 10, and the second gets 3, 7 and 11.
                        // These numbers are stored as text in the string columns.
                        for (int i = 0; i < dt.Columns.Count; i++)
                        {
                            if (i == 0)
                            {
                                param1[i] = null;
                                param2[i] = null;
                                param3[i] = null;
                            }
                            else if (i == 1)
                            {
                                param1[i] = tableName;
                                param2[i] = tableName;
                                param3[i] = tableName;
                            }
                            else
                            {
                                param1[i] = i;
                                param2[i] = dt.Columns.Count + i;
                                param3[i] = dt.Columns.Count * 2 + i;
                            }
                        }
                        dt.Rows.Add(param1);
                        dt.Rows.Add(param2);
                        dt.Rows.Add(param3);
                        // Programmed is added after the sample rows, so it is the last column and
                        // stays empty in all three of them.
                        dt.Columns.Add("Programmed", Type.GetType("System.String"));
                        // Saving counts as successful only when DataTableToExcel returns a value
                        // greater than 2.
                        if (ExcelHelper.DataTableToExcel(dt, tableName, true, sfd.FileName) > 2)
                            mMainform.DisplayOut("the Templse File was Saved!", Color.Blue);
                        else
                            mMainform.DisplayOut("Failed To Save!", Color.Red);
                    }
                    catch (Exception ex)
                    {
                        MessageBoxShow(this, ex.Message);
                    }

                }
            }
            else
            {
                MessageBoxShow(this, "Please Select a Format to Generate the template!");
                mMainform.DisplayOut("Please Select a Format to Generate the template!", Color.Red);
            }

        }
        /// <summary>
        /// Stores a chosen folder as the layout directory. Nothing is saved when the dialog is
        /// cancelled or returns an empty path. Settings.Default.Save persists the value for later
        /// runs of the program.
        /// </summary>
        private void button_layoutdirectory_Click(object sender, EventArgs e)
        {

            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = "Please Select The directory of layout files ";

            DialogResult dr = fbd.ShowDialog();
            if (dr == DialogResult.OK)
            {
                if (string.IsNullOrEmpty(fbd.SelectedPath))
                {
                    MessageBox.Show(this, "The folder path cannot be empty!", "Prompt");
                    return;
                }
                Settings.Default.layoutdir = fbd.SelectedPath;
                Settings.Default.Save();
                mMainform.DisplayOut("The directory of layout files was set!", Color.Blue);
            }
        }
        /// <summary>
        /// Loads the chosen layout into the print panel. It follows the programming panel's handler
        /// but writes muserdefineprint, label9 and panel2, pluralises the credit text, and ties
        /// textBox_pendno's length to the "Card Number" field. It also keeps four fixed controls in
        /// panel2 below the field rows.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string secretd = "YOUR_SECRET_KEY";
                string secretiv = "YOUR_SECRET_IV";
                JObject jo;
                // As in the other panel, the selected index is used directly into formatnamelist,
                // which either drop-down may have reloaded last.
                bool isok = WebHelper.GetLayoutDetail(mMainform.token, formatnamelist[comboBox1.SelectedIndex].id, Settings.Default.company_id, out jo);
                if (isok)
                {
                    if (jo["status"].ToString() == "OK")
                    {
                        String layoutstr = AesCrypto.formatdecode(jo["result"]["data"].ToString(), secretd, secretiv);
                        muserdefineprint = new UserDefinedFormat(layoutstr);
                        muserdefineprint.FormatName = formatnamelist[comboBox1.SelectedIndex].title;
                        muserdefineprint.layoutidandtile = formatnamelist[comboBox1.SelectedIndex];
                        // int.Parse throws when license_num is not a whole number, and the catch
                        // shows that as a message box. Otherwise "credits" is used for values
                        // above 1 and "credit" for 1 or less.
                        int res = int.Parse(jo["result"]["license_num"].ToString());
                        if (res > 1)
                        {
                            label_printcredite.Text = jo["result"]["license_num"].ToString() + " credits per each write";
                        }
                        else
                            label_printcredite.Text = jo["result"]["license_num"].ToString() + " credit per each write";
                    }
                    else
                    {
                        mMainform.DisplayOut("the Format Can not loaded!", Color.Red);
                        return;
                    }
                }
                else
                {
                    mMainform.DisplayOut("the Format Can not loaded!NetWork Error!", Color.Red);
                    return;
                }

               
                    // A layout that fails to parse resets muserdefineprint to null and clears
                    // panel2, which also removes the four fixed controls until a layout loads
                    // successfully.
                    if (!muserdefineprint.DecodeFormatString())
                    {
                        MessageBoxShow(this, "the Format File is incorrect!");
                        mMainform.DisplayOut("the Format File is incorrect!", Color.Red);
                        muserdefineprint = null;
                        label9.Text = "";
                        panel2.Controls.Clear();
                        return;
                    }
                label9.Text = "Format:" + formatnamelist[comboBox1.SelectedIndex].title;
                labletag = new Label[muserdefineprint.showitems.Count];
                labelranges = new Label[muserdefineprint.showitems.Count];
                nums = new TextBox[muserdefineprint.showitems.Count];
                string longtag = "";
                for (int i = 0; i < muserdefineprint.showitems.Count; i++)
                {
                    string tag = muserdefineprint.showitems.Keys.ElementAt(i);
                    if (i == 0)
                        longtag = tag;
                    else
                    {
                        if (tag.Length > longtag.Length)
                            longtag = tag;
                    }
                }
                for (int i = 0; i < muserdefineprint.showitems.Count; i++)
                {
                    string tag = muserdefineprint.showitems.Keys.ElementAt(i);
                    labelranges[i] = new Label();
                    labletag[i] = new Label();
                    nums[i] = new TextBox();
                    ulong range;
                    if (muserdefineprint.HEX && muserdefineprint.CardType == "EMID")
                    {
                        range = 1099511627775;
                        nums[i].MaxLength = 10;
                        // Only a field named exactly "Card Number" also sets textBox_pendno's
                        // MaxLength, using the same length as that field's own box.
                        if (tag == "Card Number")
                            textBox_pendno.MaxLength = 10;
                    }
                    else if (muserdefineprint.HEX )
                    {
                        range = 99999999;
                        nums[i].MaxLength = 8;
                        if (tag == "Card Number")
                            textBox_pendno.MaxLength = 8;
                    }
                    else
                    {
                        range = (ulong)(Math.Pow(2.0, (double)muserdefineprint.showitems[tag].Count) - 1);
                        nums[i].MaxLength = range.ToString().Length;
                        if (tag == "Card Number")
                            textBox_pendno.MaxLength = range.ToString().Length;
                    }
                    if (muserdefineprint.HEX && muserdefineprint.CardType == "EMID")
                        labelranges[i].Text = "0~" + range.ToString("X10");
                    else
                        labelranges[i].Text = "0~" + range.ToString();
                    labletag[i].Text = tag;
                    SizeF size;
                    using (Graphics g = labletag[i].CreateGraphics()) size = g.MeasureString(longtag, labletag[i].Font);
                    labletag[i].Size = size.ToSize();
                    labletag[i].AutoSize = true;
                    labletag[i].TextAlign = ContentAlignment.MiddleLeft;
                    labletag[i].Left = 5;
                    labletag[i].Top = 5 + i * 50;
                    nums[i].Size = new System.Drawing.Size(100, 22);
                    nums[i].Left = labletag[i].Right + 5;
                    nums[i].Top = 5 + i * 50;
                    labelranges[i].Left = nums[i].Right + 5;
                    labelranges[i].Top = 5 + i * 50;

                }
                // Disposes every control in panel2 except the four fixed controls. These are kept
                // alive because they are placed and added back after the Clear below, while the
                // old field rows are freed.
                foreach (Control c in panel2.Controls.OfType<Control>().Except(new Control[] { label97, textBox_pendno, button_printcreatedatatable, button_printimportexcel }).ToArray()) c.Dispose();
                panel2.Controls.Clear();
                panel2.Controls.AddRange(labletag);
                panel2.Controls.AddRange(nums);
                panel2.Controls.AddRange(labelranges);
                SizeF stringSize;
                using (Graphics g = label97.CreateGraphics()) stringSize = g.MeasureString(label97.Text, label97.Font);
                label97.Size = stringSize.ToSize();
                label97.AutoSize = true;
                label97.TextAlign = ContentAlignment.MiddleLeft;
                label97.Left = 5;
                // The fixed controls start one row below the last field. With three fields,
                // label97 and textBox_pendno get a top of 5 + 3 × 50 = 155.
                label97.Top = 5 + labletag.Length * 50;
                textBox_pendno.Size = new Size(100, 22);
                textBox_pendno.Left = label97.Right + 5;
                textBox_pendno.Top = 5 + labletag.Length * 50;
                button_printcreatedatatable.Left = 5;
                // Both buttons are stacked 50 pixels apart below the text box and sit at the left
                // edge of the panel.
                button_printcreatedatatable.Top = textBox_pendno.Top + 50;
                button_printimportexcel.Left = 5;
                button_printimportexcel.Top = button_printcreatedatatable.Top + 50;
                // The four fixed controls are added back after the field rows, so they come after
                // the field rows in panel2's control collection.
                panel2.Controls.Add(label97);
                panel2.Controls.Add(textBox_pendno);
                panel2.Controls.Add(button_printcreatedatatable);
                panel2.Controls.Add(button_printimportexcel);
                mMainform.DisplayOut("the Format File was loaded!", Color.Blue);

            }
            catch (Exception ex)
            {
                MessageBoxShow(this, ex.Message);
            }
        }
        /// <summary>
        /// Does the same as the programming panel's drop-down for comboBox1. It reloads the list
        /// from the cloud on every open and replaces the shared formatnamelist, so that item i of
        /// this drop-down matches formatnamelist[i] for its selection handler.
        /// </summary>
        private void comboBox1_DropDown(object sender, EventArgs e)
        {
            DirectoryInfo dirinfo = new DirectoryInfo(Settings.Default.layoutdir);
            JObject jo;
            bool isok = WebHelper.GetLayoutList(mMainform.token, Settings.Default.company_id, out jo);
            comboBox1.Items.Clear();
            if (isok)
            {
                 // This assignment replaces the array that the programming panel's selection and
                 // template handlers also index.
                 formatnamelist = JsonConvert.DeserializeObject<LayoutList[]>(jo["result"].ToString());
                if (formatnamelist != null)
                {
                    for (int i = 0; i < formatnamelist.Length; i++)
                    {
                        comboBox1.Items.Add(formatnamelist[i].title);
                    }
                }
            }
        }
    }
}
