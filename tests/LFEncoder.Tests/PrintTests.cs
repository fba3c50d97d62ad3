using RalreNo.Properties;
using System;
using System.Collections.Generic;
using System.Freevision;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LFEncoder.Tests
{
    /// <summary>Program & Print tab: table from the entered numbers, run with the printer SDK stand-ins (they log to PRINTER_LOG).</summary>
    public class PrintTests : IDisposable
    {
        const string Title = "HID H10301 26-bit";
        /// <summary>
        /// xUnit creates one instance per test, so each test gets its own printer log.
        /// </summary>
        readonly string printerlog = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");

        public PrintTests()
        {
            TestHost.Start();
            // Set before any printer call, so every logged line goes to this test's file.
            Environment.SetEnvironmentVariable("PRINTER_LOG", printerlog);
            // on the tab (its buttons click only when shown), the layout chosen in the combo fills panel2 with its field boxes
            TestHost.ShowTab("tabPage1");
            var combo = TestHost.Field<ComboBox>("comboBox1");
            TestHost.Call("comboBox1_DropDown", combo, EventArgs.Empty);
            TestHost.Ui(() => combo.SelectedIndex = combo.Items.IndexOf(Title));
            Assert.Equal(Title, TestHost.Ui(() => TestHost.Lf.muserdefineprint?.FormatName));
            // With this format, FC 12 / CN 100 prints as "FC:12 No.00100"; the card number is
            // padded to five digits.
            Settings.Default.print_format = "FC:[@FC] No.[@CN:R]";
            Settings.Default.backgroundimage = "";
        }

        public void Dispose()
        {
            // Settings.Default is shared by all tests, so the only-program switch is turned off
            // after each one.
            Settings.Default.onlyprogram = false;
        }

        static string Raw(ulong fc, ulong cn)
        {
            var fmt = TestHost.Lf.muserdefineprint;
            return Utils.byteToHexStr(fmt.FormatToUserDefinedFormat(new Dictionary<string, ulong> { { "Facility Code", fc }, { "Card Number", cn } }));
        }

        // enters the facility code, the first and the last card number and presses the button
        static void MakeTable(string fc, string first, string last)
        {
            TestHost.Ui(() =>
            {
                // The last-number box also sits in panel2; excluding it leaves boxes[0] as the FC
                // and boxes[1] as the first card number.
                var boxes = TestHost.Field<Panel>("panel2").Controls.OfType<TextBox>().Where(b => b.Name != "textBox_pendno").ToArray();
                boxes[0].Text = fc;
                boxes[1].Text = first;
                TestHost.Field<TextBox>("textBox_pendno").Text = last;
            });
            TestHost.Click(TestHost.Field<Button>("button_printcreatedatatable"));
        }

        static string Programmed(int i) { return TestHost.Ui(() => Convert.ToString(TestHost.Lf.printtable.Rows[i]["Programmed"])); }

        string[] Printed() { return File.Exists(printerlog) ? File.ReadAllLines(printerlog) : new string[0]; }

        [Fact]
        public void Suprint_TwoRows_ProgrammedAndPrinted()
        {
            TestHost.SetBalance(10);
            TestHost.PutCard("HID", Raw(1, 1), false);
            Settings.Default.printer = "Suprint SUP300";
            Settings.Default.onlyprogram = false;
            var before = TestHost.Lf.printtable;
            MakeTable("12", "100", "99");   // reversed: refused, the table stays
            // A refused range must not replace the table object.
            Assert.Same(before, TestHost.Lf.printtable);
            Assert.Contains(TestHost.Dialogs, d => d.StartsWith("The last card number"));
            MakeTable("12", "100", "101");
            Assert.Equal(2, TestHost.Ui(() => TestHost.Lf.printtable.Rows.Count));

            TestHost.Click(TestHost.Field<Button>("button_startprint"));
            // One click runs every row of the table.
            Assert.NotEqual("", Programmed(0));
            Assert.NotEqual("", Programmed(1));
            // The card is left holding the last row's number.
            Assert.Equal(Raw(12, 101), TestHost.Card["lf_data"].ToString(), ignoreCase: true);
            string[] text = Printed().Where(l => l.Contains("TextOut")).ToArray();
            Assert.Equal(2, text.Length);
            Assert.EndsWith("text=FC:12 No.00100", text[0]);
            Assert.EndsWith("text=FC:12 No.00101", text[1]);
            Assert.Equal("2", TestHost.Ui(() => TestHost.Field<TextBox>("textBox_printednum").Text));
            // After the run, the printed count is 2 and the current number is the last one, 101.
            Assert.Equal("101", TestHost.Ui(() => TestHost.Field<TextBox>("textBox_nowprintno").Text));
        }

        [Fact]
        public void Suprint_CardNotProgrammed_StopsWith401408()
        {
            TestHost.SetBalance(10);
            // The setup matches the other tests except for the last argument; with true,
            // programming fails.
            TestHost.PutCard("HID", Raw(1, 1), true);
            Settings.Default.printer = "Suprint SUP300";
            Settings.Default.onlyprogram = false;
            MakeTable("12", "200", "201");
            TestHost.Click(TestHost.Field<Button>("button_startprint"));
            Assert.Equal("", Programmed(0));
            Assert.Equal("", Programmed(1));
            Assert.Contains("Code:401408 RexID Program Error!", TestHost.LogText());
            Assert.Single(Printed().Where(l => l.Contains("HopperCardLoading")));   // the second card was not fed
            // The one card that was fed is ejected once after the failure.
            Assert.Single(Printed().Where(l => l.Contains("CardEjectFromMultiHopper")));
            Assert.DoesNotContain(Printed(), l => l.Contains("TextOut"));
        }

        [Fact]
        public void Suprint_OnlyProgram_EjectsEachCard()
        {
            TestHost.SetBalance(10);
            TestHost.PutCard("HID", Raw(1, 1), false);
            Settings.Default.printer = "Suprint SUP300";
            Settings.Default.onlyprogram = true;
            MakeTable("5", "400", "401");
            TestHost.Click(TestHost.Field<Button>("button_startprint"));
            // 每张卡之后打印机句柄已关，第二张卡才能再打开 / the handle is closed after each card, so the second card opens it again
            Assert.NotEqual("", Programmed(1));
            Assert.Equal(Raw(5, 401), TestHost.Card["lf_data"].ToString(), ignoreCase: true);
            // Two cards give two eject lines.
            Assert.Equal(2, Printed().Count(l => l.Contains("EjectToStacker: card ejected to the front stacker")));
            Assert.DoesNotContain(Printed(), l => l.Contains("TextOut"));
        }

        [Fact]
        public void Seaory_OnlyProgram_NoPrinting()
        {
            TestHost.SetBalance(10);
            TestHost.PutCard("HID", Raw(1, 1), false);
            Settings.Default.printer = "Seaory S2";
            Settings.Default.onlyprogram = true;
            MakeTable("7", "300", "300");
            TestHost.Click(TestHost.Field<Button>("button_startprint"));
            Assert.NotEqual("", Programmed(0));
            Assert.Equal(Raw(7, 300), TestHost.Card["lf_data"].ToString(), ignoreCase: true);
            // Seaory only moves the card to the contactless position and back to the hopper, in
            // that order, with no print commands.
            Assert.Equal(new[] { "Seaory: ExecCommand 3 (move card to contactless position) on Seaory S2", "Seaory: ExecCommand 1 (move card to hopper) on Seaory S2" },
                Printed().Where(l => l.Contains("ExecCommand")));
        }
    }
}
