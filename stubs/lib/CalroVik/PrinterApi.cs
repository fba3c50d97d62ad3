// Stand-in for the Seaory / Kalicnp card printer SDK (CalroVik.PrinterApi and its document properties):
// every call answers success (0) and prints one line to standard output; when the environment variable
// PRINTER_LOG names a file, the line is appended to it too. The Windows spooler side of printing
// (PrintDocument, DEVMODE, printer DC) is Windows' own and is not stood in for.
using System;
using System.Collections.Generic;
using System.IO;

namespace CalroVik
{
    //打印文档属性，SOY_PR_ModifyDocumentPropertiesW 把它写进打印机的 DEVMODE
    public struct SEAORY_DOC_PROP
    {
        public int nOrientation;   //1 纵向 portrait, 2 横向 landscape
        public int nRibbonType;    //0 彩色 YMCKO, 1 黑色 K
        public int nPrintSide;     //0 正面 front, 1 反面 back
    }

    public static class PrinterApi
    {
        //SOY_PR_ExecCommandW 的命令 (as Form1_lf.3.cs names them in its log lines)
        static readonly Dictionary<uint, string> commands = new Dictionary<uint, string>
        {
            { 1u, "move card to hopper" }, { 3u, "move card to contactless position" },
            { 6u, "reject card" }, { 10u, "move card to prepare position" }
        };

        static void Say(string line)
        {
            line = "Seaory: " + line;
            Console.WriteLine(line);
            string path = Environment.GetEnvironmentVariable("PRINTER_LOG");
            if (!string.IsNullOrEmpty(path))
                File.AppendAllText(path, line + "\n");
        }

        public static uint SOY_PR_SetLogLevel(int level)
        {
            Say("SetLogLevel " + level);
            return 0;
        }

        public static uint SOY_PR_ExecCommandW(string printerName, uint cmd)
        {
            string name;
            Say("ExecCommand " + cmd + " (" + (commands.TryGetValue(cmd, out name) ? name : "unknown") + ") on " + printerName);
            return 0;
        }

        public static uint SOY_PR_ModifyDocumentPropertiesW(string printerName, IntPtr hdc, ref SEAORY_DOC_PROP prop, IntPtr devmode)
        {
            Say("ModifyDocumentProperties orientation=" + prop.nOrientation + " ribbon=" + prop.nRibbonType + " side=" + prop.nPrintSide + " on " + printerName);
            return 0;
        }

        public static uint SOY_PR_GetPrinterStatusW(string printerName, ref uint status)
        {
            status = 0;
            Say("GetPrinterStatus 0 (ready) on " + printerName);
            return 0;
        }
    }
}
