/*
 * Parses and checks response frames shaped like the request frames but with a result byte Res
 * after cmd. The layout is 0xBE, address, cmdcat, cmd, Res, a big-endian data length, the data, an
 * XOR byte and 0xED, data length + 9 bytes in all, and the XOR covers the start byte through the
 * last data byte. ByteToPacket fills the fields from a buffer, while
 * CheckResponsePacketIntegrality only decides whether a receive buffer holds one complete, valid
 * frame yet.
 */
namespace DT100
{
    public class LFResponse
    {
        public const byte Begin = 0xBE;
        public const byte End = 0xED;
        public byte begin;   //帧头
        public byte address; //极化头，区分是否是X100的返回
        public byte cmdcat;  //命令分类
        public byte cmd;     //命令词
        public byte Res;     //成功与否
        public byte len_h;   //长度高
        public byte len_l;   //长度低
        public byte[] packetdata; //参数
        public byte xor;          //校验
        public byte end;          //结束
        public LFResponse()
        {
            begin = 0;
            address = 0;
            cmdcat = 0;
            cmd = 0;
            Res = 0;
            len_h = 0;
            len_l = 0;
            packetdata = null;
            xor = 0;
            end = 0;
        }
        /// <summary>
        /// 字节转数据包
        /// </summary>
        /// <param name="buffer"></param>
        public bool ByteToPacket(byte[] buffer)
        {            
            byte tmpxor = 0;
            if (buffer == null || buffer.Length < 9)
                return false;
            begin = buffer[0];
            address = buffer[1];
            cmdcat = buffer[2];
            cmd = buffer[3];
            Res = buffer[4];
            len_h = buffer[5];
            len_l = buffer[6];
            // E.g. length 0 puts the XOR at buffer[7] and the end byte at buffer[8], so the 9-byte
            // minimum is a frame with no data.
            if ((len_h * 256 + len_l) + 9 > buffer.Length)//命令帧
                return false;
            if ((len_h * 256 + len_l) > 0)
            {
                packetdata = new byte[len_h * 256 + len_l];
                for (int i = 0; i < (len_h * 256 + len_l); i++)
                {
                    packetdata[i] = buffer[7 + i];
                }
            }
            else
            {
                packetdata = new byte[0];
            }
            xor = buffer[7 + (len_h * 256 + len_l)];
            end = buffer[8 + (len_h * 256 + len_l)];

            for (int i = 0; i < (7 + (len_h * 256 + len_l)); i++)
            {
                tmpxor ^= (buffer[i]);
            }
            // These checks come after all fields are overwritten, so a false return leaves the
            // rejected frame's values in place.
            if (begin != LFResponse.Begin)
                return false;
            if (end != LFResponse.End)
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
            if (buffer[0] != LFResponse.Begin)
                return false;
            if (buffer.Length < 9)
                return false;
            // A short buffer returns false just like a corrupt one, so the result alone does not
            // tell an incomplete frame from a bad one.
            if (buffer.Length < (buffer[5] * 256 + buffer[6] + 9))
                return false;//包不完整则重新接收
            if (buffer[(buffer[5] * 256 + buffer[6] + 8)] != LFResponse.End)//结束符不正确，不是一个符合协议的包
                return false;                                               //严谨定义，只有最后结束符是对的，才是一个完整的，正确的包
            for (int i = 0; i < (buffer[5] * 256 + buffer[6] + 7); i++)
            {
                tmpxor ^= (buffer[i]);
            }
            if (tmpxor != buffer[(buffer[5] * 256 + buffer[6] + 7)])
                return false;
            return true;
        }
    }
}
