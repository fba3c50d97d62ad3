using System;

namespace DT100
{
    public class DT100_Protocol
    {
        public const byte DT100_HEADER = 0x55;
        public const byte DT100_NO_ERROR = 0;
        public const byte DT100_ERROR = 1;
        private const byte HEADER_OFFSET = 0;
        private const byte LENGTH_H_OFFSET = 1;
        private const byte LENGTH_L_OFFSET = 2;
        private const byte CMD_CATEGORY_OFFSET = 3;
        private const byte CMD_OFFSET = 4;
        /// <summary>
        /// In requests the data starts at byte 5. In replies byte 5 holds the response code, so
        /// reply data moves to byte 6.
        /// </summary>
        private const byte TXDATA_OFFSET = 5;
        private const byte RESPONSE_OFFSET = 5;
        private const byte RXDATA_OFFSET = 6;

        public const byte DT100_MODULE_TRANSFER = 0x01;
        public const byte DT100_BOARD_CONTROL   = 0x02;
        public const byte DT100_SET_MODULE = 0x01;
        public const byte DT100_GET_MODULE = 0x02;
        public const byte DT100_LED_CONTROL= 0x03;
        public const byte DT100_BUZZER_CONTROL = 0x04;

        public const int DT_100_PACKAGE_LENGTH_NO_DATA = 6;

        private DataHandle DataProcess =new DataHandle();

        /// <summary>
        /// 封装为主控板通讯包
        /// </summary>
        /// <param name="CmdCategory">发送命令类型</param>
        /// <param name="Cmd">发送命令</param>
        /// <param name="InData">需要封装的数据</param>
        /// <param name="OutData">发送缓冲</param>
        public void ToPackage( byte CmdCategory, byte Cmd,  byte[] InData, out byte[] OutData)
        {
            // Frame layout: 55, length high, length low, category, command, data, checksum, for
            // Len + 6 bytes. The length field counts data bytes only. For example, 3 data bytes
            // give 00 03 and a 9-byte frame.
            int Len = InData.Length;
            OutData = new byte[Len + 6];
            OutData[HEADER_OFFSET] = DT100_HEADER;
            OutData[LENGTH_H_OFFSET] = (byte)(Len / 256);
            OutData[LENGTH_L_OFFSET] = (byte)(Len % 256);            
            OutData[CMD_CATEGORY_OFFSET] = CmdCategory;
            OutData[CMD_OFFSET] = Cmd;

            // The checksum is the XOR of the data bytes only, not the header. Module-transfer
            // frames carry no checksum and their last byte stays 0.
            if( CmdCategory != DT100_MODULE_TRANSFER)
            {
                OutData[TXDATA_OFFSET + Len] =
                    DataProcess.LRCCal(InData, 0, Len - 1);
            }

            DataProcess.ByteCopy(InData, 0, OutData, TXDATA_OFFSET, Len); //放置帧数据
            
        }

        /// <summary>
        /// 解包主控板通讯包
        /// </summary>
        /// <param name="InData">传入缓冲数据</param>
        /// <param name="CmdCategory">返回的命令类型</param>
        /// <param name="Cmd">返回的命令</param>
        /// <param name="Response">返回的命令响应值，正常为DT100_NO_ERROR</param>
        /// <param name="OutData">数据缓冲区</param>
        /// <returns>解包成功标志</returns>
        public bool FromPackage( byte[] InData,out byte CmdCategory, out byte Cmd, out byte Response,
            byte[] OutData)
        {
            CmdCategory = 0;
            Cmd = 0;
            Response = 0;
            if (InData[0] != DT100_HEADER)//帧头错
                return false;
            // The reply length counts data bytes only. Data occupies bytes 6 to 5 + Len, and the
            // XOR of those bytes sits at 6 + Len.
            int Len = InData[1] * 256 + InData[2];
            CmdCategory = InData[CMD_CATEGORY_OFFSET];     //命令类型
            Cmd = InData[CMD_OFFSET];                       //得到命令
            Response = InData[RESPONSE_OFFSET];             //得到命令响应值
            // Module-transfer replies skip the checksum and are accepted as long as the header
            // matches.
            if (CmdCategory != DT100_MODULE_TRANSFER ) { 
                if (!DataProcess.LRCCheck(InData, RXDATA_OFFSET, RXDATA_OFFSET + Len - 1,
                    InData[RXDATA_OFFSET + Len] ))
                {                    
                    return false;
                }
        
            }
            // OutData is supplied by the caller and must hold at least Len bytes.
            DataProcess.ByteCopy(InData, RXDATA_OFFSET, OutData, 0, Len);
            return true;
        }
    }

    public class HF_Protocol
    {
        //data index in inputstring
            private const byte HEADER = 0xAA;
            private const byte HEADER_OFFSET = 0;
            private const byte LENGTH_H_OFFSET = HEADER_OFFSET + 1;
            private const byte LENGTH_L_OFFSET = LENGTH_H_OFFSET + 1;
            private const byte SEQ_OFFSET = LENGTH_L_OFFSET + 1;
            private const byte DEV_ID_OFFSET = SEQ_OFFSET + 1;
            private const byte CMD_CATEGORY_OFFSET = DEV_ID_OFFSET + 1;
            private const byte CMD_OFFSET = CMD_CATEGORY_OFFSET + 1;
            /// <summary>
            /// Requests put data right after the command at byte 7. Replies put a response code
            /// there and start data at byte 8.
            /// </summary>
            private const byte TXDATA_OFFSET = CMD_OFFSET + 1;
            private const byte RXDATA_OFFSET = CMD_OFFSET + 2;
            private const byte RESPONSE_OFFSET = CMD_OFFSET + 1;

            public const int HF_PACKAGE_LENGTH_NO_DATA = RXDATA_OFFSET;

            public byte SeqNum = 0;
            public byte DevID = 0;
            public byte CmdCategory = 0;
            public byte Cmd = 0;


           private DataHandle DataProcess = new DataHandle();

            public void ToPackage(byte[] InData, out byte[] OutData)
            {
                int Len = InData.Length;
                OutData = new byte[Len + RXDATA_OFFSET];
                OutData[HEADER_OFFSET] = HEADER;
                // The length field counts seq, device id, category, command and data, which is Len
                // + 4. For example, 3 data bytes give 00 07 and an 11-byte frame with the checksum
                // at index 10.
                OutData[LENGTH_H_OFFSET] = (byte)((Len + CMD_OFFSET - LENGTH_L_OFFSET) / 256);
                OutData[LENGTH_L_OFFSET] = (byte)((Len + CMD_OFFSET - LENGTH_L_OFFSET) % 256);
                OutData[SEQ_OFFSET] = SeqNum;
                OutData[DEV_ID_OFFSET] = DevID;
                OutData[CMD_CATEGORY_OFFSET] = CmdCategory;
                OutData[CMD_OFFSET] = Cmd;
                DataProcess.ByteCopy(InData, 0, OutData, TXDATA_OFFSET, Len); //放置帧数据
                // The checksum XORs everything from the length high byte through the last data
                // byte. The 0xAA header is excluded.
                OutData[TXDATA_OFFSET + Len] = DataProcess.LRCCal(OutData, LENGTH_H_OFFSET, TXDATA_OFFSET + Len - 1);
            }

            public bool FromPackage(byte[] _InData,out byte SeqNum, out byte DevID, out byte CmdCategory
                , out byte Cmd,out byte Response, out byte[] OutData)
            {
                // The reply length field also counts the response byte, so subtracting 5 leaves
                // the data length.
                var Len = _InData[1] * 256 + _InData[2] - 5;
                OutData = new byte[Len];
                SeqNum = _InData[3];
                DevID=_InData[4];
                CmdCategory = _InData[5];
                Cmd=_InData[6];
                Response = _InData[7];
                // This covers the same span as ToPackage, from the length high byte up to the
                // checksum, which here includes the response byte.
                if (!DataProcess.LRCCheck(_InData, LENGTH_H_OFFSET, RXDATA_OFFSET + Len - 1, _InData[RXDATA_OFFSET + Len]))
                {
                    return false;
                }
                else
                {
                    DataProcess.ByteCopy(_InData, RXDATA_OFFSET, OutData, 0, Len);
                    return true;
                }            
            }
    }
    #region HF Frame Protocol
    public class HFRequst
    {
        public const byte SOP = 0xAA;
        public byte sop;
        public byte len_h;
        public byte len_l;
        public byte seq;
        public byte devid;
        public byte cmdcat;
        public byte cmd;
        public byte[] packetdata;
        public byte xor;

        public HFRequst()
        {
            sop = 0xAA;
            len_h = 0x00;
            len_l = 0x00;
            seq = RalreNo.D30ND_CMD.SEQ;
            devid = 0x00;
            cmdcat = 0x00;
            cmd = 0x00;
            packetdata = null;
            xor = 0x00;
        }

        public HFRequst(byte devid, byte cmdcat, byte cmd, byte[] data)
        {
            seq = RalreNo.D30ND_CMD.SEQ;

            sop = 0xAA;
            this.devid = devid;
            this.cmdcat = cmdcat;
            this.cmd = cmd;
            data = data ?? new byte[0];

            try
            {
                // The length field counts seq, device id, category and command plus the data, the
                // same as HF_Protocol.ToPackage.
                len_h = (byte)((data.Length + 4) / 256);
                len_l = (byte)((data.Length + 4) % 256);
                packetdata = new byte[data.Length];
                Array.Copy(data, 0, packetdata, 0, data.Length);
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        public bool ByteToPacket(byte[] buffer)
        {
            byte checksum = 0;

            if (buffer.Length < 8)
                return false;

            // The fields are overwritten before any check, so they change even when this returns
            // false.
            sop = buffer[0];
            len_h = buffer[1];
            len_l = buffer[2];
            seq = buffer[3];
            devid = buffer[4];
            cmdcat = buffer[5];
            cmd = buffer[6];

            // A whole frame is the length plus SOP, the two length bytes and the XOR.
            if ((len_h * 256 + len_l) + 4 > buffer.Length)
                return false;

            if ((len_h * 256 + len_l) > 0)
            {
                // The 4 header bytes counted in the length field (seq, devid, cmdcat, cmd) are
                // subtracted to get the data length. The data then starts at buffer index 7.
                packetdata = new byte[len_h * 256 + len_l - 4];

                for (int index = 0; index < len_h * 256 + len_l - 4; index++)
                {
                    packetdata[index] = buffer[7 + index];
                }
            }

            xor = buffer[7 + packetdata.Length];
            // The XOR covers buffer indices 1 through 6 + data length, everything except the 0xAA
            // start byte and the checksum itself.
            for (int i = 1; i < 7 + packetdata.Length; i++)
            {
                checksum ^= buffer[i];
            }

            if (sop != 0xAA)
                return false;
            if (xor != checksum)
                return false;

            return true;
        }

        public byte[] ToBytearray()
        {
            xor = 0;

            // Each call takes the next shared sequence number, wrapping from 255 to 0. Serialising
            // the same request twice therefore produces frames with different seq values.
            seq = RalreNo.D30ND_CMD.SEQ = (byte)(RalreNo.D30ND_CMD.SEQ + 1);
            xor ^= seq;

            xor ^= devid;
            xor ^= cmdcat;
            xor ^= cmd;

            try
            {
                len_h = (byte)((packetdata.Length + 4) / 256);
                xor ^= len_h;

                len_l = (byte)((packetdata.Length + 4) % 256);
                xor ^= len_l;

                for (int i = 0; i < packetdata.Length; i++)
                {
                    xor ^= packetdata[i];
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            // Frame size is the 7 header bytes, the data and 1 checksum byte. For example, 3 data
            // bytes give an 11-byte buffer.
            byte[] buffer = new byte[8 + packetdata.Length];
            buffer[0] = sop;
            buffer[1] = len_h;
            buffer[2] = len_l;
            buffer[3] = seq;
            buffer[4] = devid;
            buffer[5] = cmdcat;
            buffer[6] = cmd;
            Array.Copy(packetdata, 0, buffer, 7, packetdata.Length);
            buffer[7 + packetdata.Length] = xor;

            return buffer;
        }
    }
    #endregion
}
