using RalreNo;
using RalreNo.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Freevision;
using System.IO;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using Printer = RalreNo.D10ND_Encoder.Printer;

namespace SyvaNor
{
    public partial class Form1_lf : Form
    {
        #region 写卡并打印 / Program & Print
        //打印表：ID, Format, 各字段, Programmed (同批量模板)
        private DataTable NewPrintTable(UserDefinedFormat fmt)
        {
            DataTable dt = new DataTable(fmt.FormatName);
            DataColumn id = dt.Columns.Add("ID", typeof(int));
            id.AutoIncrement = true;
            id.AutoIncrementSeed = 1;
            id.AutoIncrementStep = 1;
            dt.Columns.Add("Format", typeof(string));
            foreach (string tag in fmt.showitems.Keys)
                dt.Columns.Add(tag, typeof(string));
            dt.Columns.Add("Programmed", typeof(string));
            return dt;
        }

        private void ShowPrintTable(DataTable dt)
        {
            printtable = dt;
            // Mono 的 DataGridView 在 AllCells 列宽模式下换数据源时绘制越界，绑定时先关掉
            dataGridView_print.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dataGridView_print.DataSource = printtable;
            dataGridView_print.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            // A new table always restarts the printed counter, which the worker thread resumes
            // from.
            textBox_printednum.Text = "0";
            mMainform.DisplayOut(dt.Rows.Count + " rows are ready to program and print!", Color.Blue);
        }

        //从卡号到最后卡号，每张卡一行，其它字段按输入
        private void button_printcreatedatatable_Click(object sender, EventArgs e)
        {
            UserDefinedFormat fmt = muserdefineprint;
            if (fmt == null || !fmt.showitems.ContainsKey("Card Number"))
            {
                MessageBoxShow(this, "Please select a format with a Card Number first!");
                return;
            }
            // boxes[i] is matched to the i-th showitems key by position. The panel's text boxes,
            // minus the last-number box, must be in the same order and at least as many.
            TextBox[] boxes = panel2.Controls.OfType<TextBox>().Where(b => b != textBox_pendno).ToArray();
            var values = new Dictionary<string, ulong>();
            for (int i = 0; i < fmt.showitems.Count; i++)
            {
                string tag = fmt.showitems.Keys.ElementAt(i);
                ulong v;
                if (!ParseLayoutValue(fmt, tag, boxes[i].Text.Trim(), out v))
                {
                    MessageBoxShow(this, "Please enter a valid value of " + tag + "!");
                    return;
                }
                values[tag] = v;
            }
            ulong last;
            // Parsed with the Card Number rules. A last number below the first is rejected, so the
            // table always has at least one row.
            if (!ParseLayoutValue(fmt, "Card Number", textBox_pendno.Text.Trim(), out last) || last < values["Card Number"])
            {
                MessageBoxShow(this, "The last card number must be a valid number not less than the Card Number!");
                return;
            }
            DataTable dt = NewPrintTable(fmt);
            // Only the card number changes per row, and every other field repeats the entered
            // value. For example, first 100 and last 102 give 3 rows.
            for (ulong cn = values["Card Number"]; cn <= last; cn++)
            {
                values["Card Number"] = cn;
                // ID is passed as null so AutoIncrement numbers the row. Values follow the column
                // order of NewPrintTable: Format, then fields in showitems order. Programmed gets
                // no value, so the row counts as not yet programmed.
                dt.Rows.Add(new object[] { null, fmt.FormatName }.Concat(fmt.showitems.Keys.Select(t => (object)FieldText(fmt, values[t]))).ToArray());
            }
            ShowPrintTable(dt);
        }

        //从批量模板读入打印表
        private void button_printimportexcel_Click(object sender, EventArgs e)
        {
            UserDefinedFormat fmt = muserdefineprint;
            if (fmt == null)
            {
                MessageBoxShow(this, "Please select a format first!");
                return;
            }
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "Open The BatchProcessing File";
            ofd.Filter = @"Excel|*.xls;*.xlsx";
            if (ofd.ShowDialog() != DialogResult.OK)
                return;
            DataTable dt = ExcelHelper.ExcelToDataTable(ofd.FileName, null, true);
            // The file needs Programmed plus every field of the chosen format. Extra columns are
            // accepted and kept.
            if (dt == null || !dt.Columns.Contains("Programmed") || fmt.showitems.Keys.Any(t => !dt.Columns.Contains(t)))
            {
                MessageBoxShow(this, "The file is not a BatchProcessing file of the format " + fmt.FormatName + "!");
                return;
            }
            ShowPrintTable(dt);
        }

        //打印机设置：打印机、位置 A/B (mm)、字体、打印格式、只写卡、背景图
        private void button_printersettings_Click(object sender, EventArgs e)
        {
            var s = Settings.Default;
            Font font = s.printfont;
            using (Form dlg = new Form { Text = "Printer Settings", ClientSize = new Size(470, 330), FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false, StartPosition = FormStartPosition.CenterParent })
            {
                ComboBox printer = new ComboBox { Width = 300 };
                foreach (string p in PrinterSettings.InstalledPrinters)
                    printer.Items.Add(p);
                printer.Text = s.printer;
                // Maximum is set before Value, and Math.Min clamps old settings, because
                // NumericUpDown throws when Value exceeds Maximum. 85.6 × 54 mm is the ID-1 card
                // size.
                NumericUpDown a = new NumericUpDown { DecimalPlaces = 1, Increment = 0.5m, Maximum = 85.6m, Value = Math.Min(s.A, 85.6m), Width = 80 };
                NumericUpDown b = new NumericUpDown { DecimalPlaces = 1, Increment = 0.5m, Maximum = 54m, Value = Math.Min(s.B, 54m), Width = 80 };
                Button fontbutton = new Button { Text = font.Name + ", " + font.SizeInPoints + "pt", Width = 300 };
                fontbutton.Click += (o, ev) =>
                {
                    using (FontDialog fd = new FontDialog { Font = font })
                        if (fd.ShowDialog(dlg) == DialogResult.OK)
                        {
                            font = fd.Font;
                            fontbutton.Text = font.Name + ", " + font.SizeInPoints + "pt";
                        }
                };
                TextBox format = new TextBox { Text = s.print_format, Width = 300 };
                Label hint = new Label { Text = "[@FC] facility code, [@CN] card number ([@CN:R] full width, [@CN:8] 8 digits), [@DDDY] day of year + last digit of year, [@column] a column of the table", Size = new Size(300, 45) };
                CheckBox only = new CheckBox { Text = "Only program the card, do not print", Checked = s.onlyprogram, AutoSize = true };
                TextBox bg = new TextBox { Text = s.backgroundimage, Width = 260 };
                Button bgbutton = new Button { Text = "...", Width = 35 };
                bgbutton.Click += (o, ev) =>
                {
                    using (OpenFileDialog ofd = new OpenFileDialog { Filter = "Images|*.bmp;*.jpg;*.jpeg;*.png" })
                        if (ofd.ShowDialog(dlg) == DialogResult.OK)
                            bg.Text = ofd.FileName;
                };
                Control[] rows = { printer, a, b, fontbutton, format, hint, only, bg };
                string[] names = { "Printer:", "A (mm from left):", "B (mm from top):", "Font:", "Print format:", "", "", "Background image:" };
                int y = 12;
                for (int i = 0; i < rows.Length; i++)
                {
                    dlg.Controls.Add(new Label { Text = names[i], Location = new Point(12, y + 3), AutoSize = true });
                    rows[i].Location = new Point(150, y);
                    dlg.Controls.Add(rows[i]);
                    // The hint label is 45 px tall, so its row gets 48 px instead of the usual 32.
                    y += rows[i] == hint ? 48 : 32;
                }
                // Placed after the loop because bg.Top is only known once the loop has laid out
                // the rows.
                bgbutton.Location = new Point(415, bg.Top - 1);
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(290, y + 8) };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(375, y + 8) };
                dlg.Controls.AddRange(new Control[] { bgbutton, ok, cancel });
                dlg.AcceptButton = ok;
                dlg.CancelButton = cancel;
                // On Cancel nothing is saved, including a font already picked in the font dialog.
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                s.printer = printer.Text.Trim();
                s.A = a.Value;
                s.B = b.Value;
                s.printfont = font;
                s.print_format = format.Text;
                s.onlyprogram = only.Checked;
                s.backgroundimage = bg.Text.Trim();
                s.Save();
                mMainform.DisplayOut("The printer settings were saved!", Color.Blue);
            }
        }

        private void button_startprint_Click(object sender, EventArgs e)
        {
            if (printtable == null || muserdefineprint == null)
            {
                MessageBoxShow(this, "Please select a format and create or import the table first!");
                return;
            }
            StartBatchThread((Button)sender, ProgramAndPrintRows);
        }

        //当前这张卡完成后停止；也结束打印后等待打印机空闲的循环
        private void button_stopprint_Click(object sender, EventArgs e)
        {
            mthreadcanceller.Cancel();
            printcheckexit = true;
        }

        //工作线程：逐行（未写入的行）写卡并打印，出错即停
        private void ProgramAndPrintRows()
        {
            UserDefinedFormat fmt = muserdefineprint;
            DataTable table = printtable;
            int printed;
            // Continues the count shown in the box. If the box does not parse, the count starts
            // from 0.
            int.TryParse(GetTextBoxText(textBox_printednum), out printed);
            // Cancellation is checked only between rows, so a card already being programmed always
            // completes.
            for (int i = 0; i < table.Rows.Count && !mthreadcanceller.IsCancellationRequested; i++)
            {
                DataRow row = table.Rows[i];
                // Rows with any text in Programmed are skipped, so starting again after a stop or
                // failure resumes at the first unprogrammed row. DBNull converts to "".
                if (Convert.ToString(row["Programmed"]).Trim() != "")
                    continue;
                var cards = new Dictionary<string, ulong>();
                if (!RowToCards(fmt, row, i, cards))
                    return;
                string log = LayoutLog(fmt, cards);
                SetTextBoxString(textBox_nowprintno, cards.ContainsKey("Card Number") ? FieldText(fmt, cards["Card Number"]) : "");
                // Cleared per row so a failure message carries only this row's driver text.
                Printer.RetMsg.Clear();
                uint ret;
                try
                {
                    ret = RexidProgramAndPrint(mMainform.reader, Settings.Default.printer, fmt, fmt.CardType, log, GetCheckBoxState(checkBox_printlock), cards, row);
                }
                catch (Exception ex)
                {
                    //打印机驱动/打印队列的异常（如此机没有 Windows 打印队列）只结束本次运行，不让程序退出
                    Printer.RetMsg.Append(ex.Message);
                    // Any nonzero result ends the run. An exception is turned into a failure code
                    // instead of escaping the worker thread.
                    ret = uint.MaxValue;
                }
                if (ret != 0)
                {
                    // The failed row stays unprogrammed, so the next start retries it.
                    mMainform.DisplayOut("Row " + (i + 1) + " failed! Code:" + ret + " " + Printer.RetMsg, Color.Red);
                    return;
                }
                // Invoke waits for the UI thread, so the row's display is updated before the next
                // card starts.
                this.Invoke(new deleupdatetabledis(updatebatchtabledis), new object[] { table, dataGridView_print, i });
                SetTextBoxString(textBox_printednum, (++printed).ToString());
                mMainform.DisplayOut("Row " + (i + 1) + " was programmed and printed! " + log, Color.Blue);
            }
            if (mthreadcanceller.IsCancellationRequested)
                mMainform.DisplayOut("The print run was stopped!", Color.Blue);
            else
                mMainform.DisplayOut("All rows were programmed and printed!", Color.Blue);
        }
        #endregion

        #region 打印机 / printers
        //Windows 打印队列里的这台打印机，没有时为 null
        private ManagementObject FindPrinter(string name)
        {
            // Win32_Printer is a WMI class, so this lookup works only where WMI is available.
            // Names are compared exactly, including case.
            using (var searcher = new ManagementObjectSearcher("SELECT Name, PrinterStatus, WorkOffline FROM Win32_Printer"))
                return searcher.Get().Cast<ManagementObject>().FirstOrDefault(p => (string)p["Name"] == name);
        }

        //打印机存在且未脱机
        private bool CheckPrinter(string name)
        {
            ManagementObject p = FindPrinter(name);
            // A printer that is missing or marked offline both count as not ready.
            return p != null && !(bool)p["WorkOffline"];
        }

        //Win32_Printer.PrinterStatus 1..7
        private PrinterStatus GetPrinterPrinterStatus(string name)
        {
            ManagementObject p = FindPrinter(name);
            // A printer that is not found reports 未知 rather than throwing.
            return p == null ? PrinterStatus.未知 : (PrinterStatus)Convert.ToInt32(p["PrinterStatus"]);
        }

        //打印页：背景图（若有）铺满卡面，文字画在 A/B 毫米处
        private void pd_PrintPage_GeneralPrint(object sender, PrintPageEventArgs e)
        {
            string bg = Settings.Default.backgroundimage;
            // In millimetres, the A/B settings map straight to page positions. PageBounds stays in
            // hundredths of an inch, so × 0.254 converts it; 337 × 0.254 ≈ 85.6 mm.
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;
            // A missing image file is skipped silently, and the text is still printed.
            if (!string.IsNullOrEmpty(bg) && File.Exists(bg))
                using (Image img = Image.FromFile(bg))
                    e.Graphics.DrawImage(img, 0, 0, e.PageBounds.Width * 0.254f, e.PageBounds.Height * 0.254f);
            e.Graphics.DrawString(printingstr, Settings.Default.printfont, Brushes.Black, (float)Settings.Default.A, (float)Settings.Default.B);
        }

        //Seaory/Kalicnp 文档属性：横向、正面；有背景图用彩色带，否则只用黑色带
        private void FillDocPropertyFromUI(ref CalroVik.SEAORY_DOC_PROP pro)
        {
            string bg = Settings.Default.backgroundimage;
            pro.nOrientation = 2;
            // Uses the same test as the print page, so a colour ribbon is chosen exactly when the
            // background will actually be drawn.
            pro.nRibbonType = !string.IsNullOrEmpty(bg) && File.Exists(bg) ? 0 : 1;
            pro.nPrintSide = 0;
        }
        #endregion
    }
}
