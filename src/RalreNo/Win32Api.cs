using System;
using System.Runtime.InteropServices;

namespace RalreNo
{
    //gdi32 打印机设备环境 / printer device context of gdi32
    public class Win32Api
    {
        /// <summary>
        /// CharSet.Unicode matches the W entry point. Every DC that CreateDCW returns must be
        /// released with DeleteDC.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr CreateDCW(string lpszDriver, string lpszDevice, string lpszOutput, IntPtr lpInitData);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteDC(IntPtr hdc);
    }
}
