using DT100;
using System.Freevision.Rexid;

namespace RalreNo
{
    /// <summary>
    /// HF/NFC 命令 / HF commands over HFRequst and HFResponse (resp 1 = success); the commands
    /// are in the table of D10ND_CMD.
    /// </summary>
    public static class D30ND_CMD
    {
        //帧序号，HFRequst.ToBytearray 每次加一
        public static byte SEQ;

        //返回应答的resp(1 = 成功)，无应答或帧错返回0
        public static byte SendDataReturn(RexIDReader reader, byte cmdcat, byte cmd, byte addr, byte[] data, out byte[] rec, int timeout)
        {
            rec = null;
            if (reader == null)
                return 0;
            byte[] buf = reader.Exchange(new HFRequst(addr, cmdcat, cmd, data).ToBytearray(), HFResponse.CheckResponsePacketIntegrality, timeout);
            HFResponse res = new HFResponse();
            if (buf == null || !res.ByteToPacket(buf) || res.cmdcat != cmdcat || res.cmd != cmd)
                return 0;
            rec = res.packetdata;
            return res.resp;
        }
    }
}
