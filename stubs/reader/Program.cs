// Stand-in for the USB reader device (LF encoder with its HF/NFC side): listens on its end of the
// pty pair and answers the LFRequst/HFRequst frames of src/DT100 (command table in
// src/RalreNo/D10ND_CMD.cs) from a card kept in a JSON file, read fresh at every command and
// written back after a write.
// Usage: ReaderStandIn.exe <tty path> <card json path>
using DT100;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;

namespace ReaderStandIn
{
    static class Program
    {
        static string cardfile;
        static byte[] ndefstage = new byte[0]; //0xBE/0xEE 帧暂存的 NDEF，0xED 时写入卡
        //ID 读命令 -> 卡须持有的类型；ID 写命令 -> 写后卡的类型
        static readonly Dictionary<byte, string> reads = new Dictionary<byte, string> {
            { 0x02, "HID" }, { 0x03, "FDXB" }, { 0x05, "HIDLONG" }, { 0x08, "AWID" },
            { 0x0A, "EMID" }, { 0x0C, "INDALA" }, { 0x0E, "CASIRUSCO" }, { 0x10, "IOPROX" } };
        static readonly Dictionary<byte, string> writes = new Dictionary<byte, string> {
            { 0x01, "HID" }, { 0x07, "FDXB" }, { 0x04, "HIDLONG" }, { 0x06, "AWID" },
            { 0x09, "EMID" }, { 0x0B, "INDALA" }, { 0x0D, "CASIRUSCO" }, { 0x0F, "IOPROX" } };

        static void Main(string[] args)
        {
            cardfile = args[1];
            SerialPort port = new SerialPort(args[0], 115200, Parity.None, 8, StopBits.One);
            port.Open();
            Console.WriteLine("ready");
            List<byte> buf = new List<byte>();
            while (true)
            {
                buf.Add((byte)port.ReadByte());
                while (buf.Count > 0 && buf[0] != LFRequst.Begin && buf[0] != HFRequst.SOP)
                    buf.RemoveAt(0);
                if (buf.Count < 6)
                    continue;
                int need = buf[0] == LFRequst.Begin ? buf[4] * 256 + buf[5] + 8 : buf[1] * 256 + buf[2] + 4;
                if (buf.Count < need)
                    continue;
                byte[] frame = buf.Take(need).ToArray();
                buf.RemoveRange(0, need);
                byte[] reply = frame[0] == LFRequst.Begin ? Lf(frame) : Hf(frame);
                if (reply != null)
                    port.Write(reply, 0, reply.Length);
            }
        }

        static byte[] Lf(byte[] frame)
        {
            LFRequst req = new LFRequst();
            if (!req.ByteToPacket(frame))
                return null;
            JObject card = JObject.Parse(File.ReadAllText(cardfile));
            byte[] d = req.packetdata, outd = new byte[0];
            bool ok = false, store = false;
            JArray blocks = (JArray)card["blocks"];
            if (req.cmdcat == D10_Cmd_Category.ID && reads.ContainsKey(req.cmd))
            {
                ok = (string)card["lf_type"] == reads[req.cmd];
                if (ok)
                    outd = Bytes((string)card["lf_data"]);
            }
            else if (req.cmdcat == D10_Cmd_Category.ID && writes.ContainsKey(req.cmd) && d.Length > 8)
            {
                ok = store = CanWrite(card, d[1], d);
                outd = d.Skip(8).ToArray();
                if (ok)
                {
                    card["lf_type"] = writes[req.cmd];
                    card["lf_data"] = Hex(outd);
                }
            }
            else if (req.cmdcat == D10_Cmd_Category.CET5577 && req.cmd == 0x01 && d.Length == 6 && d[0] < 8)
            {
                ok = PasswordOk(card, d[1], d);
                outd = Bytes((string)blocks[d[0]]);
            }
            else if (req.cmdcat == D10_Cmd_Category.CET5577 && req.cmd == 0x02 && d.Length == 11 && d[0] < 8)
            {
                ok = store = CanWrite(card, d[1], d);
                outd = d.Skip(7).ToArray();
                if (ok)
                    blocks[d[0]] = Hex(outd);
            }
            else if (req.cmdcat == D10_Cmd_Category.CET5577 && req.cmd == 0x03)
            {
                ok = true;
                card["readonly"] = true;
                File.WriteAllText(cardfile, card.ToString());
            }
            else if (req.cmdcat == D10_Cmd_Category.CET5577 && req.cmd == 0x04)
            {
                ok = true;
                outd = new byte[] { (byte)(int)card["chip"] };
            }
            else if (req.cmdcat == D10_Cmd_Category.BOARDCONTROL && req.cmd == BOARD_CONTROL_CMD.BUZZER_CONTROL)
                ok = true;
            if (store)
            {
                //写入成功：锁定字节1则锁卡，密码标志1则卡以此密码保护
                if (d[6] == 1)
                    card["locked"] = true;
                if (d[1] == 1)
                    card["password"] = Hex(d.Skip(2).Take(4).ToArray());
                File.WriteAllText(cardfile, card.ToString());
            }
            if (!ok)
                outd = new byte[0];
            //应答帧：BE addr cat cmd Res len_h len_l data xor ED
            byte[] r = new byte[9 + outd.Length];
            r[0] = LFResponse.Begin;
            r[1] = req.address;
            r[2] = req.cmdcat;
            r[3] = req.cmd;
            r[4] = (byte)(ok ? 1 : 0);
            r[5] = (byte)(outd.Length / 256);
            r[6] = (byte)(outd.Length % 256);
            outd.CopyTo(r, 7);
            for (int i = 0; i < 7 + outd.Length; i++)
                r[7 + outd.Length] ^= r[i];
            r[8 + outd.Length] = LFResponse.End;
            return r;
        }

        static byte[] Hf(byte[] frame)
        {
            HFRequst req = new HFRequst();
            if (!req.ByteToPacket(frame))
                return null;
            JObject card = JObject.Parse(File.ReadAllText(cardfile));
            byte[] d = req.packetdata, outd = new byte[0];
            bool ok = false;
            if (req.cmdcat == CET632_Cmd_Category.ISO14443A && req.cmd == ISO14443A_CMD.A_Req_Anti_Sel)
            {
                outd = Bytes((string)card["hf_uid"]);
                ok = outd.Length > 0;
            }
            else if (req.cmdcat == CET632_Cmd_Category.NFC_FUNCTION && req.cmd == NFC_FUNCTION.WRITE && d.Length > 0)
            {
                ok = true;
                if (d[0] == 0xBE)
                    ndefstage = d.Skip(1).ToArray();
                else if (d[0] == 0xEE)
                    ndefstage = ndefstage.Concat(d.Skip(1)).ToArray();
                else if (d[0] == 0xED)
                {
                    card["ndef"] = Hex(ndefstage);
                    File.WriteAllText(cardfile, card.ToString());
                }
                else
                    ok = false;
            }
            //应答帧：AA len_h len_l seq devid cat cmd resp data xor(len_h..data)
            int len = 5 + outd.Length;
            byte[] r = new byte[9 + outd.Length];
            r[0] = HFResponse.SOP;
            r[1] = (byte)(len / 256);
            r[2] = (byte)(len % 256);
            r[3] = req.seq;
            r[4] = req.devid;
            r[5] = req.cmdcat;
            r[6] = req.cmd;
            r[7] = (byte)(ok ? 1 : 0);
            outd.CopyTo(r, 8);
            for (int i = 1; i < 8 + outd.Length; i++)
                r[8 + outd.Length] ^= r[i];
            return r;
        }

        //卡未设密码(00000000)，或带了正确密码
        static bool PasswordOk(JObject card, byte flag, byte[] d)
        {
            string pw = (string)card["password"];
            return pw == "00000000" || (flag == 1 && string.Equals(Hex(d.Skip(2).Take(4).ToArray()), pw, StringComparison.OrdinalIgnoreCase));
        }

        static bool CanWrite(JObject card, byte flag, byte[] d)
        {
            return !(bool)card["locked"] && !(bool)card["readonly"] && PasswordOk(card, flag, d);
        }

        static byte[] Bytes(string hex)
        {
            hex = hex ?? "";
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        }

        static string Hex(byte[] b)
        {
            return string.Concat(b.Select(x => x.ToString("X2")));
        }
    }
}
