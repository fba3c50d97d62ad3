using System.Data;
using System.Net.Sockets;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using NLog;
using PrintDocument = System.Drawing.Printing.PrintDocument;
using Timer = System.Threading.Timer;

namespace SyvaNor
{
    public partial class Form1_lf : Form
    {
        /// <summary>
        /// This is a single static logger shared by every instance of the form and named after this
        /// class.
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// These delegate types match the helper signatures for Control.Invoke, so background
        /// threads can read or change controls on the UI thread.
        /// </summary>
        /// <summary>
        /// The member values are set explicitly from 1 to 7, so renumbering or reordering them
        /// changes what an integer status code maps to.
        /// </summary>
        private enum PrinterStatus
        {
            其他 = 1,
            未知 = 2,
            空闲 = 3,
            打印 = 4,
            预热 = 5,
            停止打印 = 6,
            脱机 = 7
        }

        public delegate void delegate_display(string m, System.Drawing.Color s);

        private delegate DialogResult delemessagere(IWin32Window owner, string msg);

        private delegate void delesetcheckboxstate(CheckBox box, bool state);

        public delegate void deleshowmessagebox(IWin32Window owner, string str);

        public delegate void deleupdatetabledis(DataTable table, DataGridView grid, int firstdisplayindex);
    }
}
