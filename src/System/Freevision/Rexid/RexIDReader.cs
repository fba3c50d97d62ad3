using System.Diagnostics;
using System.IO.Ports;
using System.Threading;

namespace System.Freevision.Rexid
{
    /// <summary>
    /// 读写器串口连接 / the reader's serial connection (115200 8N1). Exchange sends one request frame
    /// and reads until the reply is whole; one exchange at a time, since worker threads share it.
    /// </summary>
    public class RexIDReader
    {
        private SerialPort port;
        private readonly object exchangelock = new object();

        public bool IsOpen
        {
            get { return port != null && port.IsOpen; }
        }

        public bool Open(string portName)
        {
            // Any earlier port is closed first, so a failed Open leaves the reader closed.
            Close();
            try
            {
                port = new SerialPort(portName, 115200, System.IO.Ports.Parity.None, 8, StopBits.One);
                port.Open();
                return true;
            }
            catch (Exception)
            {
                port = null;
                return false;
            }
        }

        public void Close()
        {
            // Close takes the exchange lock, so it waits for a running Exchange instead of closing
            // the port under it.
            lock (exchangelock)
            {
                if (port != null && port.IsOpen)
                    port.Close();
                port = null;
            }
        }

        //发送请求并接收完整应答，超时返回null
        public byte[] Exchange(byte[] request, Func<byte[], bool> isWhole, int timeoutMs)
        {
            lock (exchangelock)
            {
                if (!IsOpen)
                    return null;
                try
                {
                    // Without this, bytes left over from an earlier timed-out reply would be
                    // prepended to this reply.
                    port.DiscardInBuffer();   //丢弃残留数据
                    port.Write(request, 0, request.Length);
                    byte[] buffer = new byte[0];
                    Stopwatch sw = Stopwatch.StartNew();
                    // The timeout covers the whole reply, not each chunk. An idle port is polled
                    // every 2 ms.
                    while (sw.ElapsedMilliseconds < timeoutMs)
                    {
                        int n = port.BytesToRead;
                        if (n == 0)
                        {
                            Thread.Sleep(2);
                            continue;
                        }
                        byte[] chunk = new byte[n];
                        n = port.Read(chunk, 0, n);
                        int old = buffer.Length;
                        Array.Resize(ref buffer, old + n);
                        Array.Copy(chunk, 0, buffer, old, n);
                        // isWhole sees the whole accumulated buffer after each chunk. Any port
                        // exception, such as an unplugged device, returns null like a timeout.
                        if (isWhole(buffer))
                            return buffer;
                    }
                }
                catch (Exception)
                {
                }
                return null;
            }
        }
    }
}
