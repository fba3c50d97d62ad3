// Stand-in for the Evolis Primacy printer SDK (its helper and the card destinations of EvolisAPI):
// the printer is always "READY", every card move answers success (0) and prints one line to standard
// output; when the environment variable PRINTER_LOG names a file, the line is appended to it too.
using System;
using System.IO;

namespace RalreNo.EvolisPrinter
{
    public static class EvolisHelper
    {
        static void Say(string line)
        {
            line = "Evolis: " + line;
            Console.WriteLine(line);
            string path = Environment.GetEnvironmentVariable("PRINTER_LOG");
            if (!string.IsNullOrEmpty(path))
                File.AppendAllText(path, line + "\n");
        }

        //打印机状态：主状态 / 次状态
        public static int CheckPrinterStatus(string printerName, ref string majorStatus, ref string minorStatus)
        {
            majorStatus = "READY";
            minorStatus = "NONE";
            Say("CheckPrinterStatus READY on " + printerName);
            return 0;
        }

        public static int MoveCardToPosition(string printerName, EvolisAPI.EVOSDK1Enums.EPSDK_CardDestination destination)
        {
            Say("MoveCardToPosition " + destination + " on " + printerName);
            return 0;
        }
    }
}

namespace EvolisAPI
{
    public class EVOSDK1Enums
    {
        //卡片目的位置
        public enum EPSDK_CardDestination
        {
            EPSDK_CD_ContactLessPos,
            EPSDK_CD_EjectCard,
            EPSDK_CD_PrintPos,
            EPSDK_CD_RejectCard
        }
    }
}
