using RalreNo;
using SyvaNor;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Freevision;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace LFEncoder.Tests
{
    /// <summary>Batch tab: Excel import, batch write, automatic batch write, batch read to a file.</summary>
    public class BatchTests
    {
        /// <summary>
        /// The layout title is used as the lookup key, as the table and sheet name, and as the
        /// Format cell of every template row.
        /// </summary>
        const string Title = "HID H10301 26-bit";
        readonly UserDefinedFormat fmt;

        public BatchTests()
        {
            TestHost.Start();
            // the batch tab is shown, as a user clicks its buttons there
            TestHost.ShowTab("tabPage_HDProx", "tabPage_batch");
            // Each test gets a new instance, so a missing layout fails every test here, before any
            // button is clicked.
            fmt = TestHost.Lf.LoadLayoutByTitle(Title);
            Assert.NotNull(fmt);
        }

        // the shape button_Template_Click saves: ID (auto), Format, one column per field of the layout, Programmed (empty)
        string SaveTemplate(params ulong[][] rows)
        {
            DataTable dt = new DataTable(Title);
            DataColumn id = dt.Columns.Add("ID", typeof(int));
            id.AutoIncrement = true;
            id.AutoIncrementSeed = 1;
            dt.Columns.Add("Format");
            // The columns follow the order of showitems, so each row's values must be given in
            // that order: facility code, then card number.
            foreach (string tag in fmt.showitems.Keys)
                dt.Columns.Add(tag);
            foreach (ulong[] r in rows)
                dt.Rows.Add(new object[] { null, Title }.Concat(r.Select(v => (object)v.ToString())).ToArray());
            // Added after the rows are filled, so every row holds DBNull here, meaning not yet
            // programmed.
            dt.Columns.Add("Programmed");
            // A new file name per call, so tests never read each other's workbook.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            // The count includes the header row: 2 data rows give 3.
            Assert.True(ExcelHelper.DataTableToExcel(dt, Title, true, path) > rows.Length);
            return path;
        }

        void Import(params ulong[][] rows)
        {
            string path = SaveTemplate(rows);
            Assert.True(TestHost.Ui(() => TestHost.Lf.ImportBatchFile(path)));
        }

        string Raw(ulong fc, ulong cn)
        {
            return Utils.byteToHexStr(fmt.FormatToUserDefinedFormat(new Dictionary<string, ulong> { { "Facility Code", fc }, { "Card Number", cn } }));
        }

        static string Programmed(int i)
        {
            // Convert.ToString turns DBNull into "", so an unprogrammed row reads as an empty
            // string.
            return TestHost.Ui(() => Convert.ToString(TestHost.Lf.batchcodetable.Rows[i]["Programmed"]));
        }

        static Button B(string name) { return TestHost.Field<Button>(name); }

        static void Wait(Func<bool> done)
        {
            // Polls for at most 150 × 200 ms = 30 s, then asserts once more, so a timeout fails
            // the test.
            for (int i = 0; i < 150 && !done(); i++)
                Thread.Sleep(200);
            Assert.True(done());
        }

        /// <summary>
        /// A file that does not exist yet counts as zero lines, so polling can start before the
        /// read loop creates it.
        /// </summary>
        static int Lines(string file) { return File.Exists(file) ? File.ReadAllLines(file).Length : 0; }

        [Fact]
        public void ImportsSavedTemplate_RefusesOtherFile()
        {
            Import(new ulong[] { 12, 345 }, new ulong[] { 12, 346 });
            Assert.Equal(2, TestHost.Ui(() => TestHost.Lf.batchcodetable.Rows.Count));
            Assert.Equal("346", TestHost.Ui(() => TestHost.Lf.batchcodetable.Rows[1]["Card Number"].ToString()));
            // The grid's placeholder new row is not counted, so the grid shows exactly the
            // imported rows.
            Assert.Equal(2, TestHost.Ui(() => TestHost.Field<DataGridView>("dataGridView1").Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow)));

            string txt = Path.GetTempFileName();
            File.WriteAllText(txt, "not a sheet");
            Assert.False(TestHost.Ui(() => TestHost.Lf.ImportBatchFile(txt)));
            // A failed import leaves the previously imported table in place.
            Assert.Equal(2, TestHost.Ui(() => TestHost.Lf.batchcodetable.Rows.Count));
        }

        [Fact]
        public void BatchWrite_TwoRows_ThenNoneLeft()
        {
            TestHost.SetBalance(10);
            // The card starts with FC 1 / CN 1, so any write is visible as a change of lf_data.
            TestHost.PutCard("HID", Raw(1, 1));
            Import(new ulong[] { 20, 1001 }, new ulong[] { 21, 1002 });
            // Each click programs only the first row that is still unprogrammed.
            TestHost.Click(B("button_batchwrite"));
            Assert.NotEqual("", Programmed(0));
            Assert.Equal("", Programmed(1));
            TestHost.Click(B("button_batchwrite"));
            Assert.NotEqual("", Programmed(1));
            Assert.Equal(Raw(21, 1002), TestHost.Card["lf_data"].ToString(), ignoreCase: true);

            TestHost.Click(B("button_batchwrite"));
            Assert.Contains("No row left", TestHost.LogText());
        }

        [Fact]
        public void BatchWrite_NoCredit_RowStaysUnprogrammed()
        {
            TestHost.SetBalance(0);
            TestHost.PutCard("HID", Raw(1, 1));
            Import(new ulong[] { 22, 2001 });
            // Cleared so the assertion sees only dialogs raised by this click.
            TestHost.Dialogs.Clear();
            TestHost.Click(B("button_batchwrite"));
            Assert.Equal("", Programmed(0));
            Assert.Contains(TestHost.Dialogs, d => d != null && d.Contains("balance"));
        }

        [Fact]
        public void BatchWrite_RowNotFittingLayout_IsRefused()
        {
            TestHost.SetBalance(10);
            TestHost.PutCard("HID", Raw(1, 1));
            // 256 needs 9 bits, but the layout's facility code holds 0~255, so the row is refused
            // and the card keeps FC 1 / CN 1.
            Import(new ulong[] { 256, 1 });   // 8-bit facility code
            TestHost.Click(B("button_batchwrite"));
            Assert.Equal("", Programmed(0));
            Assert.Contains("Facility Code does not fit", TestHost.LogText());
            Assert.Equal(Raw(1, 1), TestHost.Card["lf_data"].ToString(), ignoreCase: true);
        }

        [Fact]
        public void AutoWrite_CardAfterCard_StopsOnStop()
        {
            TestHost.SetBalance(10);
            TestHost.PutCard("HID", Raw(1, 1));
            Import(new ulong[] { 30, 3001 }, new ulong[] { 30, 3002 }, new ulong[] { 30, 3003 });
            // The automatic write keeps running after the click, so progress is polled with Wait.
            TestHost.Ui(() => B("button_batautowrite").PerformClick());
            Wait(() => Programmed(0) != "");
            TestHost.PutCard("HID", Raw(1, 1));   // the next card
            Wait(() => Programmed(1) != "");
            Thread.Sleep(1500);   // same card stays on the reader: nothing more is written
            Assert.Equal("", Programmed(2));

            // Stopping must end the worker thread within 5 s.
            Stopwatch sw = Stopwatch.StartNew();
            TestHost.Click(B("button_stopbatautowrite"));
            Assert.False(TestHost.Lf.mthread.IsAlive);
            Assert.True(sw.ElapsedMilliseconds < 5000);
            Assert.Equal("", Programmed(2));
            // The card holds the second row; the third row was never written.
            Assert.Equal(Raw(30, 3002), TestHost.Card["lf_data"].ToString(), ignoreCase: true);
        }

        [Fact]
        public void BatchRead_TwoCards_TwoLines()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            TestHost.PutCard("HID", Raw(40, 4001));
            // The drop-down handler fills the list, and the selection sets muserbatchread.
            TestHost.Call("comboBox_batchreadselectformat_DropDown", null, EventArgs.Empty);
            TestHost.Ui(() =>
            {
                ComboBox cb = TestHost.Field<ComboBox>("comboBox_batchreadselectformat");
                cb.SelectedIndex = cb.Items.IndexOf(Title);
            });
            Assert.Equal(Title, TestHost.Lf.muserbatchread.FormatName);
            TestHost.Lf.batchreadfilepath = file;

            TestHost.Ui(() => B("button_batchstartread").PerformClick());
            // Each card placed on the reader adds one line to the file.
            Wait(() => Lines(file) == 1);
            TestHost.PutCard("HID", Raw(40, 4002));
            Wait(() => Lines(file) == 2);
            Thread.Sleep(1000);
            TestHost.Click(B("button_batchstopread"));
            Assert.False(TestHost.Lf.mthread.IsAlive);

            string[] lines = File.ReadAllLines(file);
            Assert.Equal(2, lines.Length);
            Assert.Contains("Card Number:4001", lines[0]);
            Assert.Contains("Card Number:4002", lines[1]);
        }
    }
}
