using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

[assembly: InternalsVisibleTo("LFEncoder.Tests")]

namespace SyvaNor
{
    static class Program
    {
        /// <summary>
        /// 程序入口：云端地址取自设置，然后打开主窗口。
        /// </summary>
        [STAThread]
        static void Main()
        {
            RalreNo.webhelper.WebHelper.API_URL = RalreNo.Properties.Settings.Default.api_url;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form_Main());
        }
    }
}
