using DT100;
using System;
using System.Freevision.Rexid;
using System.Linq;

namespace RalreNo
{
    /// <summary>
    /// LF 编码器命令 / LF encoder commands, over LFRequst(address 0, category, command, data) and
    /// LFResponse; success is Res 1 with the command echoed. HF commands are in D30ND_CMD.
    ///
    /// 命令表 / command table ("hdr" = [card type, password flag, 4 password bytes, lock, 0x01]):
    /// | category          | cmd  | member                        | request data              | reply data              |
    /// |-------------------|------|-------------------------------|---------------------------|-------------------------|
    /// | 0x04 ID           | 0x01 | WGIDWriteRawData              | hdr + 6 raw bytes         | the 6 bytes written     |
    /// | 0x04 ID           | 0x02 | ReadWGIDRawData               | [0x01]                    | 6 raw bytes             |
    /// | 0x04 ID           | 0x03 | Form1_lf.ReadFDXBRawdata      | [0x01]                    | 8 raw bytes             |
    /// | 0x04 ID           | 0x04 | WriteLongWGIDRawData          | hdr + 12 raw bytes        | the 12 bytes written    |
    /// | 0x04 ID           | 0x05 | ReadLongWGIDRawData           | [0x01]                    | 12 raw bytes            |
    /// | 0x04 ID           | 0x06 | AWIDWriteID                   | hdr + format + id bytes   | format + id written     |
    /// | 0x04 ID           | 0x07 | Form1_lf.WriteFDXBRawdata     | hdr + 8 raw bytes         | the 8 bytes written     |
    /// | 0x04 ID           | 0x08 | AWIDReadID                    | [0x01]                    | format + id bytes       |
    /// | 0x04 ID           | 0x09 | WriteEMID                     | hdr + 5 id bytes          | the 5 bytes written     |
    /// | 0x04 ID           | 0x0A | ReadEMID                      | [0x01]                    | 5 id bytes              |
    /// | 0x04 ID           | 0x0B | WriteINDAPSKID                | hdr (type 0) + raw bytes  | the bytes written       |
    /// | 0x04 ID           | 0x0C | INDAPSKReadID                 | [0x01]                    | raw bytes               |
    /// | 0x04 ID           | 0x0D | CasiRusco_WriteID             | hdr + 5 id bytes          | the 5 bytes written     |
    /// | 0x04 ID           | 0x0E | CasiRusco_ReadID              | [0x01]                    | 5 id bytes              |
    /// | 0x04 ID           | 0x0F | IOProxP20DYE_WriteID          | hdr + 4 id bytes          | the 4 bytes written     |
    /// | 0x04 ID           | 0x10 | IOProxP20DYEReadID            | [0x01]                    | 4 id bytes              |
    /// | 0x01 CET5577      | 0x01 | T5577ReadBlock                | [block, pwd flag, 4 pwd]  | 4 block bytes           |
    /// | 0x01 CET5577      | 0x02 | T5577WriteBlock               | [block, pwd flag, 4 pwd, lock, 4 data] | 4 bytes written |
    /// | 0x01 CET5577      | 0x03 | CET5577ToReadOnly             | [0x01]                    | none                    |
    /// | 0x01 CET5577      | 0x04 | CheckCardType                 | [0x01]                    | [card type code 1..7]   |
    /// | 0x00 BOARDCONTROL | 0x04 | Beep (BUZZER_CONTROL)         | [ms high, ms low]         | none                    |
    /// | HF 0x0A ISO14443A | 0xB0 | D30ND_CMD A_Req_Anti_Sel      | [0x52] (request all)      | UID bytes               |
    /// | HF 0xFC NFC       | 0x02 | D30ND_CMD NFC WRITE           | [0xBE, first ≤1023 NDEF bytes] / [0xEE, next] / [0xED] = write staged NDEF to the tag | none |
    /// Reading an ID the card does not hold, or writing a locked / read-only card or with a wrong
    /// password, answers Res 0 (HF: resp 0).
    /// </summary>
    public static class D10ND_CMD
    {
        //发送请求帧，收到完整应答帧后解析，失败返回null
        public static LFResponse SendReturnPacket(RexIDReader reader, LFRequst req, int timeout)
        {
            if (reader == null)
                return null;
            byte[] buf = reader.Exchange(req.PacketToBytearray(), LFResponse.CheckResponsePacketIntegrality, timeout);
            LFResponse res = new LFResponse();
            if (buf == null || !res.ByteToPacket(buf))
                return null;
            return res;
        }

        //发送命令，成功(Res 1)返回应答数据，否则null
        public static byte[] SendReturnData(RexIDReader reader, byte addr, byte cat, byte cmd, byte[] data, int timeout)
        {
            LFResponse res = SendReturnPacket(reader, new LFRequst(addr, cat, cmd, data), timeout);
            if (res == null || res.Res != 0x01 || res.cmdcat != cat || res.cmd != cmd)
                return null;
            return res.packetdata;
        }

        //FDXB格式写ID：hdr + 数据，应答回显写入的数据
        private static bool WriteID(RexIDReader reader, byte cmd, byte cardtype, byte pwd, byte[] password, byte lockstatus, byte[] id)
        {
            byte[] data = new byte[8 + id.Length];
            data[0] = cardtype;
            data[1] = pwd;
            Array.Copy(password, 0, data, 2, 4);
            data[6] = lockstatus;
            data[7] = 0x01;
            Array.Copy(id, 0, data, 8, id.Length);
            byte[] rec = SendReturnData(reader, 0, D10_Cmd_Category.ID, cmd, data, 3000);
            return rec != null && rec.SequenceEqual(id);
        }

        private static byte[] ReadID(RexIDReader reader, byte cmd)
        {
            return SendReturnData(reader, 0, D10_Cmd_Category.ID, cmd, new byte[] { 0x01 }, 800);
        }

        public static bool WGIDWriteRawData(RexIDReader reader, byte cardtype, byte pwd, byte[] password, byte lockstatus, byte[] rawdata)
        {
            return WriteID(reader, 0x01, cardtype, pwd, password, lockstatus, rawdata);
        }

        public static byte[] ReadWGIDRawData(RexIDReader reader)
        {
            return ReadID(reader, 0x02);
        }

        public static bool WriteLongWGIDRawData(RexIDReader reader, byte cardtype, byte pwd, byte[] password, byte lockstatus, byte[] rawdata)
        {
            return WriteID(reader, 0x04, cardtype, pwd, password, lockstatus, rawdata);
        }

        public static byte[] ReadLongWGIDRawData(RexIDReader reader)
        {
            return ReadID(reader, 0x05);
        }

        //AWID：格式字节在ID之前
        public static bool AWIDWriteID(RexIDReader reader, byte cardtype, bool pwd, byte[] password, bool lockflag, byte cardformat, byte[] bitdata)
        {
            byte[] id = new byte[bitdata.Length + 1];
            id[0] = cardformat;
            Array.Copy(bitdata, 0, id, 1, bitdata.Length);
            return WriteID(reader, 0x06, cardtype, (byte)(pwd ? 1 : 0), password, (byte)(lockflag ? 1 : 0), id);
        }

        public static bool AWIDReadID(RexIDReader reader, out byte cardformat, out byte[] bitdata)
        {
            byte[] rec = ReadID(reader, 0x08);
            cardformat = 0;
            bitdata = null;
            if (rec == null || rec.Length < 2)
                return false;
            cardformat = rec[0];
            bitdata = rec.Skip(1).ToArray();
            return true;
        }

        public static bool WriteEMID(RexIDReader reader, byte cardtype, byte pwd, byte[] password, byte lockstatus, byte[] id)
        {
            return WriteID(reader, 0x09, cardtype, pwd, password, lockstatus, id);
        }

        public static byte[] ReadEMID(RexIDReader reader)
        {
            return ReadID(reader, 0x0A);
        }

        public static bool WriteINDAPSKID(RexIDReader reader, bool pwd, byte[] password, bool lockflag, byte[] rawdata)
        {
            return WriteID(reader, 0x0B, 0, (byte)(pwd ? 1 : 0), password, (byte)(lockflag ? 1 : 0), rawdata);
        }

        public static bool INDAPSKReadID(RexIDReader reader, out byte[] id)
        {
            id = ReadID(reader, 0x0C);
            return id != null;
        }

        public static bool CasiRusco_WriteID(RexIDReader reader, byte cardtype, byte pwd, byte[] password, byte lockstatus, byte[] id)
        {
            return WriteID(reader, 0x0D, cardtype, pwd, password, lockstatus, id);
        }

        public static byte[] CasiRusco_ReadID(RexIDReader reader)
        {
            return ReadID(reader, 0x0E);
        }

        public static bool IOProxP20DYE_WriteID(RexIDReader reader, byte cardtype, byte pwd, byte[] password, byte lockstatus, byte[] id)
        {
            return WriteID(reader, 0x0F, cardtype, pwd, password, lockstatus, id);
        }

        public static bool IOProxP20DYEReadID(RexIDReader reader, out byte[] id)
        {
            id = ReadID(reader, 0x10);
            return id != null;
        }

        //T5577 读块(0..7)，失败返回null
        public static byte[] T5577ReadBlock(RexIDReader reader, byte block, byte pwd, byte[] password)
        {
            byte[] data = new byte[6];
            data[0] = block;
            data[1] = pwd;
            Array.Copy(password, 0, data, 2, 4);
            return SendReturnData(reader, 0, D10_Cmd_Category.CET5577, 0x01, data, 800);
        }

        //T5577 写块(0..7)，lockstatus 1 = 写后锁定
        public static bool T5577WriteBlock(RexIDReader reader, byte block, byte pwd, byte[] password, byte lockstatus, byte[] blockdata)
        {
            byte[] data = new byte[11];
            data[0] = block;
            data[1] = pwd;
            Array.Copy(password, 0, data, 2, 4);
            data[6] = lockstatus;
            Array.Copy(blockdata, 0, data, 7, 4);
            byte[] rec = SendReturnData(reader, 0, D10_Cmd_Category.CET5577, 0x02, data, 3000);
            return rec != null && rec.SequenceEqual(blockdata);
        }

        public static bool CET5577ToReadOnly(RexIDReader reader)
        {
            return SendReturnData(reader, 0, D10_Cmd_Category.CET5577, 0x03, new byte[] { 0x01 }, 3000) != null;
        }

        //返回1成功，cardtype为卡类型代码1..7
        public static int CheckCardType(RexIDReader reader, ref int cardtype)
        {
            byte[] rec = SendReturnData(reader, 0, D10_Cmd_Category.CET5577, 0x04, new byte[] { 0x01 }, 800);
            if (rec == null || rec.Length < 1)
                return 0;
            cardtype = rec[0];
            return 1;
        }

        //蜂鸣 ms 毫秒
        public static bool Beep(RexIDReader reader, int ms)
        {
            return SendReturnData(reader, 0, D10_Cmd_Category.BOARDCONTROL, BOARD_CONTROL_CMD.BUZZER_CONTROL, new byte[] { (byte)(ms / 256), (byte)(ms % 256) }, 800) != null;
        }
    }
}
