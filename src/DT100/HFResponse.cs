/*
 * Parses and checks response frames that start with 0xAA. After the start byte come a two-byte
 * big-endian length, then seq, devid, cmdcat, cmd and resp, then the data and one XOR byte. The
 * length counts the five header bytes after it plus the data, so a whole frame is length + 4
 * bytes. CheckResponsePacketIntegrality only tests a raw buffer for completeness and checksum,
 * while ByteToPacket also fills the fields.
 */
namespace DT100
{
    public class HFResponse
    {
        public const byte SOP = 0xAA;
        public byte sop;
        public byte len_h;
        public byte len_l;
        public byte seq;
        public byte devid;
        public byte cmdcat;
        public byte cmd;
        public byte resp;
        public byte[] packetdata;
        public byte xor;
        public HFResponse()
        {
            sop = HFResponse.SOP;
            len_h = 0;
            len_l = 0;
            seq = RalreNo.D30ND_CMD.SEQ;
            devid = 0;
            cmdcat = 0;
            cmd = 0;
            resp = 0;
            packetdata = null;
            xor = 0;
        }
        /// <summary>
        /// 字节转数据包
        /// </summary>
        /// <param name="buffer"></param>
        public bool ByteToPacket(byte[] buffer)
        {            
            byte tmpxor = 0x0;

            if (buffer == null || buffer.Length < 9) return false;

            len_h = buffer[1];
            len_l = buffer[2];
            seq = buffer[3];
            devid = buffer[4];
            cmdcat = buffer[5];
            cmd = buffer[6];
            resp = buffer[7];
            // E.g. len_h 0, len_l 7 gives two data bytes at buffer[8..9] and the XOR at
            // buffer[10], so at least 11 bytes are needed.
            if ((len_h * 256 + len_l) < 5 || (len_h * 256 + len_l) + 4 > buffer.Length)//命令帧
                return false;
            // Past the check above the length is at least 5, so this branch always runs and
            // packetdata is set before its Length is read below.
            if ((len_h * 256 + len_l) > 0)
            {
                packetdata = new byte[len_h * 256 + len_l - 5];
                for (int i = 0; i < (len_h * 256 + len_l - 5); i++)
                {
                    packetdata[i] = buffer[8 + i];
                }
            }
            xor = buffer[8 + packetdata.Length];
            for (int i = 1; i < 8 + packetdata.Length; i++)
            {
                tmpxor ^= (buffer[i]);
            }
            // The start byte and checksum are tested only after parsing, so a false return can
            // still leave the fields overwritten.
            if (buffer[0] != SOP)
                return false;
            if (xor != tmpxor)
                return false;
            return true;
        }
        public static bool CheckResponsePacketIntegrality(byte[] buffer)
        {
            byte tmpxor = 0x0;
            if (buffer == null) return false;
            if (buffer.Length == 0) return false;
            if (buffer[0] != SOP)
                return false;
            if (buffer.Length < 9)
                return false;
            if (buffer.Length < (buffer[1] * 256 + buffer[2] + 4))
                return false;//包不完整则重新接收
            // The XOR runs over indexes 1 to length+2, leaving out the 0xAA start byte, and is
            // compared to the byte at length+3.
            for (int i = 1; i < (buffer[1] * 256 + buffer[2] + 3); i++)
            {
                tmpxor ^= (buffer[i]);
            }
            if (tmpxor != buffer[buffer[1] * 256 + buffer[2] + 3])
                return false;
            return true;
        }
    }
}
