using Newtonsoft.Json.Linq;
using RestSharp;
using SyvaNor;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LFEncoder.Tests
{
    /// <summary>
    /// Runs the program as it runs for a user: Form_Main on its own UI thread (Application.Run), pointed by its settings
    /// at the stand-ins that ./test.sh started (env LFENC_CLOUD, LFENC_PORT, LFENC_CARD), signed in and connected.
    /// </summary>
    public static class TestHost
    {
        public const string Email = "demo@example.com", Password = "demo1234";
        public static Form_Main Main;
        public static Form1_lf Lf { get { return Main.lf; } }
        public static readonly List<string> Dialogs = new List<string>();
        static readonly object gate = new object();

        public static string Env(string name)
        {
            string v = Environment.GetEnvironmentVariable(name);
            if (string.IsNullOrEmpty(v))
                throw new InvalidOperationException(name + " is not set: run the tests with ./test.sh");
            return v;
        }

        public static void Start()
        {
            lock (gate)
            {
                if (Main != null)
                    return;
                RalreNo.Properties.Settings.Default.api_url = Env("LFENC_CLOUD");
                RalreNo.webhelper.WebHelper.API_URL = Env("LFENC_CLOUD");
                var shown = new ManualResetEvent(false);
                var ui = new Thread(() =>
                {
                    var f = new Form_Main();
                    f.Shown += (s, e) => shown.Set();
                    Main = f;
                    Application.Run(f);
                });
                ui.SetApartmentState(ApartmentState.STA);
                ui.IsBackground = true;
                ui.Start();
                Assert.True(shown.WaitOne(60000), "Form_Main did not open");
                Assert.True(Ui(() => Main.Login(Email, Password)), "login failed");
                Assert.True(Ui(() => Main.ConnectReader(Env("LFENC_PORT"))), "reader not connected");
            }
        }

        public static void Ui(Action a) { Main.Invoke(a); }
        public static T Ui<T>(Func<T> f) { return (T)Main.Invoke(f); }

        /// <summary>Calls a private member of Form1_lf (a handler) on the UI thread.</summary>
        public static object Call(string method, params object[] args)
        {
            MethodInfo m = typeof(Form1_lf).GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return Ui(() => m.Invoke(Lf, args));
        }

        public static T Field<T>(string name)
        {
            FieldInfo f = typeof(Form1_lf).GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return (T)f.GetValue(Lf);
        }

        /// <summary>Clicks like a user (a message box the handler opens is closed), then waits for the card thread.</summary>
        public static void Click(Button b)
        {
            CloseDialogs();
            UiClosingDialogs(() => { b.PerformClick(); return true; });
            WaitWorker();
        }

        /// <summary>Runs f on the UI thread, closing the message boxes it opens meanwhile.</summary>
        public static T UiClosingDialogs<T>(Func<T> f)
        {
            IAsyncResult ar = Main.BeginInvoke(f);
            while (!ar.AsyncWaitHandle.WaitOne(300))
                CloseDialogs();
            return (T)Main.EndInvoke(ar);
        }

        /// <summary>Waits until Form1_lf's card thread ends, closing (answering No to) message boxes meanwhile.</summary>
        public static void WaitWorker()
        {
            Thread t = Lf.mthread;
            DateTime end = DateTime.Now.AddSeconds(90);
            while (t != null && t.IsAlive && DateTime.Now < end)
            {
                if (!t.Join(300))
                    CloseDialogs();
            }
            Ui(() => Application.DoEvents());
            CloseDialogs();
        }

        public static void CloseDialogs()
        {
            Ui(() =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != Main && f != Lf && f.Modal).ToList())
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    Dialogs.Add(text != null ? (string)text.GetValue(f) : f.Text);
                    f.Close();
                }
            });
        }

        /// <summary>Shows a tab of Form1_lf (tabControl1's page, then tabControl2's): PerformClick does nothing on a hidden tab.</summary>
        public static void ShowTab(string page, string innerpage = null)
        {
            Ui(() =>
            {
                Field<TabControl>("tabControl1").SelectedTab = Field<TabPage>(page);
                if (innerpage != null)
                    Field<TabControl>("tabControl2").SelectedTab = Field<TabPage>(innerpage);
            });
        }

        /// <summary>Puts a writable card of this type and raw data on the reader stand-in.</summary>
        public static void PutCard(string type, string raw, bool locked = false)
        {
            JObject c = Card;
            c["lf_type"] = type;
            c["lf_data"] = raw;
            c["chip"] = 1;
            c["locked"] = locked;
            c["readonly"] = false;
            c["password"] = "00000000";
            Card = c;
        }

        public static string LogText() { return Ui(() => Main.richTextBox_log.Text); }

        public static JObject Card
        {
            get { return JObject.Parse(File.ReadAllText(Env("LFENC_CARD"))); }
            set { File.WriteAllText(Env("LFENC_CARD"), value.ToString()); }
        }

        /// <summary>Sets the credit balance through the cloud stand-in's test-only endpoint.</summary>
        public static void SetBalance(int n)
        {
            var client = new RestClient(Env("LFENC_CLOUD") + "test/balance");
            var request = new RestRequest(Method.POST);
            request.AlwaysMultipartFormData = true;
            request.AddParameter("auth_num", n);
            Assert.Equal(System.Net.HttpStatusCode.OK, client.Execute(request).StatusCode);
        }
    }
}
