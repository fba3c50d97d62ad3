using SyvaNor;
using System;
using System.Freevision;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace LFEncoder.Tests
{
    /// <summary>Single-card jobs of Form1_lf, clicked like a user against the reader and cloud stand-ins.</summary>
    public class SingleCardTests
    {
        /// <summary>
        /// Every test clears readonly and locked, but keeps the card type and data left by the test
        /// before it.
        /// </summary>
        public SingleCardTests()
        {
            TestHost.Start();
            var c = TestHost.Card;
            c["readonly"] = false;
            c["locked"] = false;
            TestHost.Card = c;
        }

        static T F<T>(string name) { return TestHost.Field<T>(name); }
        static void Set(string box, string text) { TestHost.Ui(() => F<Control>(box).Text = text); }
        static string Text(string box) { return TestHost.Ui(() => F<Control>(box).Text); }
        static void Click(string button) { TestHost.Click(F<Button>(button)); }
        static void Tab(string page) { TestHost.ShowTab("tabPage_HDProx", page); }
        static TextBox[] Boxes() { return F<Panel>("panel1").Controls.OfType<TextBox>().ToArray(); }
        /// <summary>
        /// label_credit belongs to Form_Main, not Form1_lf, so Field cannot reach it.
        /// </summary>
        static string Credits() { return TestHost.Ui(() => ((Label)typeof(Form_Main).GetField("label_credit", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(TestHost.Main)).Text); }
        /// <summary>
        /// Returns only the log text added while a ran; this relies on the log growing and never
        /// being cleared in between.
        /// </summary>
        static string NewLog(Action a) { int n = TestHost.LogText().Length; a(); return TestHost.LogText().Substring(n); }

        //selects the 26-bit layout through the drop-down's handlers and fills its two boxes
        static void Layout26(string fc, string cn)
        {
            Tab("Userdefined");
            var combo = F<ComboBox>("comboBox_userdefinedformat");
            // The list is filled by the DropDown handler; if it were not, IndexOf would give -1
            // and nothing would be selected.
            TestHost.Call("comboBox_userdefinedformat_DropDown", combo, EventArgs.Empty);
            TestHost.Ui(() => combo.SelectedIndex = combo.Items.IndexOf("HID H10301 26-bit"));
            TestHost.Ui(() => { Boxes()[0].Text = fc; Boxes()[1].Text = cn; });
        }

        [Fact]
        public void WriteByLayoutThenReadBackIntoBoxes()
        {
            TestHost.SetBalance(5);
            Layout26("12", "345");
            Assert.Contains("Write successfully!", NewLog(() => Click("button_userdefinedwrite")));
            Assert.Equal("HID", (string)TestHost.Card["lf_type"]);
            Assert.Equal(Utils.byteToHexStr(HIDCode.FormatToH10301(12, 345)), ((string)TestHost.Card["lf_data"]).ToUpper());
            // The balance was 5 and one write costs one credit.
            Assert.Equal("Credits: 4", Credits());

            TestHost.Ui(() => { Boxes()[0].Text = ""; Boxes()[1].Text = ""; });
            Click("button_userdefinedread");
            Assert.Equal(new[] { "12", "345" }, TestHost.Ui(() => Boxes().Select(b => b.Text).ToArray()));
        }

        [Fact]
        public void WriteByLayoutRefusedForCreditAndRange()
        {
            string before = TestHost.Card.ToString();
            // 70000 is more than the 16-bit card number of the 26-bit layout can hold (at most
            // 65535).
            Layout26("12", "70000");
            Assert.Contains("Card Number is empty or out of range", NewLog(() => Click("button_userdefinedwrite")));
            // The whole card JSON is compared, so any field the refused write touched would fail
            // this check.
            Assert.Equal(before, TestHost.Card.ToString());

            TestHost.SetBalance(0);
            Layout26("12", "347");
            // Cleared so that the Contains below sees only dialogs from this click.
            TestHost.Dialogs.Clear();
            Assert.Contains("Write failed!", NewLog(() => Click("button_userdefinedwrite")));
            Assert.Contains(TestHost.Dialogs, d => d.Contains("balance is running low"));
            Assert.Equal("Credits: 0", Credits());
        }

        [Fact]
        public void OtherFormat37BitWriteThenRead()
        {
            TestHost.SetBalance(5);
            Tab("tabPage_otherformat");
            TestHost.Ui(() => { F<ComboBox>("comboBoxwgprotocol").SelectedIndex = 37 - 24; F<ComboBox>("comboBoxParitytype").SelectedIndex = 0; });
            Set("textBoxotherfc", "4660");
            Set("textBoxcardnumberother", "300000");
            Assert.Contains("Write successfully!", NewLog(() => Click("buttonwriteother")));
            Set("textBoxotherfc", "");
            Set("textBoxcardnumberother", "");
            TestHost.Ui(() => F<ComboBox>("comboBoxwgprotocol").SelectedIndex = 0);
            Click("buttonreadother");
            Assert.Equal("4660", Text("textBoxotherfc"));
            Assert.Equal("300000", Text("textBoxcardnumberother"));
            Assert.Equal(13, TestHost.Ui(() => F<ComboBox>("comboBoxwgprotocol").SelectedIndex));
        }

        [Fact]
        public void RawWiegandWriteThenRead()
        {
            // 26 characters, matching the protocol at index 2.
            const string bits = "10000110000000001010110010";
            TestHost.SetBalance(5);
            Tab("tabPage_otherformat");
            TestHost.Ui(() => F<ComboBox>("comboBoxrawdatawgprotocol").SelectedIndex = 2);
            // "1012" has the wrong length and a digit that is not 0 or 1.
            Set("textBoxrawdata", "1012");
            Assert.Contains("does not match", NewLog(() => Click("buttonwriterawdata")));
            Set("textBoxrawdata", bits);
            Assert.Contains("Write successfully!", NewLog(() => Click("buttonwriterawdata")));
            TestHost.Ui(() => F<ComboBox>("comboBoxrawdatawgprotocol").SelectedIndex = 5);
            Click("buttonreadrawdata");
            Assert.Equal(bits, Text("textBoxrawdata"));
            Assert.Equal(2, TestHost.Ui(() => F<ComboBox>("comboBoxrawdatawgprotocol").SelectedIndex));
        }

        [Fact]
        public void AutoEvaluationAndManualAnalysisNameTheCard()
        {
            var c = TestHost.Card;
            c["lf_type"] = "HID";
            c["lf_data"] = Utils.byteToHexStr(HIDCode.FormatToH10301(33, 4444));
            TestHost.Card = c;
            Assert.Contains("HID H10301 26-bit Facility Code:33 Card Number:4444", NewLog(() => Click("button7")));
            Assert.Contains("received card data " + (string)c["lf_data"] + " (id HID)", NewLog(() => Click("button_manualanalysis")));
        }

        [Fact]
        public void ReadOnlyLogFileAndClosing()
        {
            Click("button_cet5577toreadonly");
            var card = TestHost.Card;
            Assert.True((bool)card["readonly"]);
            card["readonly"] = false;
            TestHost.Card = card;

            // Path of NLog's first file target. It is deleted so that the handler takes its "no
            // log file yet" branch; without NLog configuration nothing is deleted.
            var log = NLog.LogManager.Configuration?.AllTargets.OfType<NLog.Targets.FileTarget>().FirstOrDefault()?.FileName.Render(NLog.LogEventInfo.CreateNullEvent());
            if (log != null && File.Exists(log))
                File.Delete(log);
            Assert.Contains("no log file yet", NewLog(() => TestHost.Call("button_logfile_Click", null, EventArgs.Empty)));

            //a running card thread: closing asks, and No keeps the form open
            var args = new FormClosingEventArgs(CloseReason.UserClosing, false);
            // A live mthread makes the form act as if a card job is running.
            TestHost.Lf.mthread = new Thread(() => Thread.Sleep(5000));
            TestHost.Lf.mthread.Start();
            // Run off the test thread: the handler blocks in a modal box, and closing that box
            // stands for answering No.
            var closing = Task.Run(() => TestHost.Call("Form1_lf_FormClosing", TestHost.Lf, args));
            while (!closing.Wait(300))
                TestHost.CloseDialogs();
            Assert.True(args.Cancel);
            // Joined so that the next test's WaitWorker does not wait for this thread.
            TestHost.Lf.mthread.Join();
        }
    }
}
