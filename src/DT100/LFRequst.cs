/*
 * Builds, serialises and parses command frames laid out as 0xBE, address, cmdcat, cmd, a two-byte
 * big-endian data length, the data, an XOR byte and 0xED. A frame is data length + 8 bytes, and
 * its XOR covers every byte from the 0xBE start through the last data byte. The data constructor
 * fills every field and the checksum for sending, and PacketToBytearray writes the fields out in
 * frame order. ByteToPacket reads a received frame back into the fields and reports whether it is
 * well formed.
 */
using System;

namespace DT100
{
    public class LFRequst
    {
        public const byte Begin = 0xBE;
        public const byte End = 0xED;
        public byte begin;   //帧头
        public byte address; //地址
        public byte cmdcat;  //命令分类
        public byte cmd;     //命令词
        public byte len_h;   //长度高
        public byte len_l;   //长度低
        public byte[] packetdata; //参数
        public byte xor;          //校验
        public byte end;          //结束
        public LFRequst()
        {
            begin = 0;
            address = 0;
            cmdcat = 0;
            cmd = 0;
            len_h = 0;
            len_l = 0;
            packetdata = null;
            xor = 0;
            end = 0;
        }
        public LFRequst(byte address, byte cmdcat, byte cmd, byte[] data)
        {
            // The checksum starts from the start byte and is folded with each field as it is set,
            // covering the same range ByteToPacket recomputes.
            this.xor = LFRequst.Begin;
            begin = Begin;
            this.address = address;
            this.xor ^= address;
            this.cmdcat = cmdcat;
            this.xor ^= cmdcat;
            this.cmd = cmd;
            this.xor ^= cmd;            
            // Null data is sent as no data. For 300 data bytes the length is len_h 0x01, len_l 0x2C.
            data = data ?? new byte[0];
            // If this block throws, the message is only written to the console and end stays 0.
            try
            {
                len_h = (byte)((data.Length) / 256);
                this.xor ^= len_h;
                len_l = (byte)((data.Length) % 256);
                this.xor ^= len_l;
                packetdata = new byte[data.Length];
                Array.Copy(data, 0, packetdata, 0, data.Length);
                for (int i = 0; i < data.Length; i++)
                {
                    this.xor ^= packetdata[i];
                }
                this.end = LFRequst.End;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// 字节转数据包
        /// </summary>
        /// <param name="buffer"></param>
        public bool ByteToPacket(byte[] buffer)
        {            
            byte tmpxor = 0;
            if (buffer == null || buffer.Length < 8)
                return false;
            begin = buffer[0];
            address = buffer[1];
            cmdcat = buffer[2];
            cmd = buffer[3];
            len_h = buffer[4];
            len_l = buffer[5];
            // With length 2, data is buffer[6..7], the XOR is buffer[8] and the end byte is
            // buffer[9], so 10 bytes are needed; longer buffers are accepted and the extra bytes
            // ignored.
            if ((len_h * 256 + len_l) + 8 > buffer.Length)//命令帧
                return false;
            if ((len_h * 256 + len_l) > 0)
            {
                packetdata = new byte[len_h * 256 + len_l];
                for (int i = 0; i < (len_h * 256 + len_l); i++)
                {
                    packetdata[i] = buffer[6 + i];
                }
            }
            else
            {
                packetdata = new byte[0];
            }
            xor = buffer[6 + (len_h * 256 + len_l)];
            end = buffer[7 + (len_h * 256 + len_l)];

            for (int i = 0; i < (6 + (len_h * 256 + len_l)); i++)
            {
                tmpxor ^= (buffer[i]);
            }
            // Start, end and checksum are tested only after every field is overwritten, so a
            // failed parse leaves the rejected frame's values in the object.
            if (begin != LFRequst.Begin)
                return false;
            if (end != LFRequst.End)
                return false;
            if (xor != tmpxor)
                return false;
            return true;
        }
        /// <summary>
        /// Writes the stored len_h, len_l and xor as they are rather than deriving them from
        /// packetdata, so they must match it. packetdata must not be null, which rules out the
        /// parameterless constructor unless ByteToPacket ran first.
        /// </summary>
        public byte[] PacketToBytearray()
        {
            byte[] buffer = new byte[8 + this.packetdata.Length];
            buffer[0] = this.begin;
            buffer[1] = this.address;
            buffer[2] = this.cmdcat;
            buffer[3] = this.cmd;
            buffer[4] = this.len_h;
            buffer[5] = this.len_l;
            Array.Copy(this.packetdata, 0, buffer, 6, this.packetdata.Length);
            buffer[6 + this.packetdata.Length] = this.xor;
            buffer[7 + this.packetdata.Length] = this.end;
            return buffer;
        }
    }
}
