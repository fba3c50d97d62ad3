using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using RalreNo.webhelper;

namespace System.Freevision
{
    /// <summary>
    /// 用户自定义格式（云端 layout）。格式字符串是明文 JSON 文档：
    /// {"CardType":"HID","BitLength":26,"HEX":false,"IsLongFormat":false,
    ///  "Fields":{"Facility Code":[1,...,8],"Card Number":[9,...,24]},
    ///  "Parity":[{"ParityType":true,"Paritylocation":0,"Paritybits":[1,...,12]}],
    ///  "Constant":[{"staticbit":true,"Constantlocation":0}]}
    /// 位号 0 = 第一个发送的数据位；字段的位号按从高位到低位列出。
    /// ParityType true = 偶校验（所覆盖的位加校验位共有偶数个 1），false = 奇校验；校验按列表顺序计算。
    /// A user-defined layout read from a plain JSON document (above). Bit 0 is the first data bit sent;
    /// a field lists its bit positions from its most significant bit down.
    /// </summary>
    public class UserDefinedFormat
    {
        private string formatstring;
        private List<Parity> paritys;
        private List<Constant> constants;
        private int bitlength;
        public string FormatName;
        public LayoutList layoutidandtile;
        public string CardType;
        public bool IsLongFormat;
        public bool HEX;
        //字段名 -> 其位号（Count = 位数），保持文档中的顺序 / field name -> its bit positions, in document order
        public Dictionary<string, List<int>> showitems;

        public UserDefinedFormat(string layout)
        {
            formatstring = layout;
        }

        //解析格式字符串，文档不合法时返回 false / parses the layout; false on a bad document
        public bool DecodeFormatString()
        {
            try
            {
                JObject jo = JObject.Parse(formatstring);
                CardType = (string)jo["CardType"];
                bitlength = (int)jo["BitLength"];
                HEX = (bool?)jo["HEX"] ?? false;
                IsLongFormat = (bool?)jo["IsLongFormat"] ?? false;
                showitems = jo["Fields"].ToObject<Dictionary<string, List<int>>>();
                paritys = jo["Parity"]?.ToObject<List<Parity>>() ?? new List<Parity>();
                constants = jo["Constant"]?.ToObject<List<Constant>>() ?? new List<Constant>();
                // An unsupported card type, a bit length outside its range, or no fields rejects
                // the document.
                if (FrameLength() == 0 || showitems.Count == 0)
                    return false;
                List<int> all = new List<int>();
                foreach (List<int> bits in showitems.Values)
                {
                    // A field wider than 64 bits would not fit the ulong value it decodes to.
                    if (bits.Count == 0 || bits.Count > 64)
                        return false;
                    all.AddRange(bits);
                }
                foreach (Parity p in paritys)
                {
                    all.Add(p.Paritylocation);
                    all.AddRange(p.Paritybits);
                }
                foreach (Constant c in constants)
                    all.Add(c.Constantlocation);
                // Every bit position must lie in 0..bitlength-1. Overlapping positions are not
                // checked.
                return all.TrueForAll(b => b >= 0 && b < bitlength);
            }
            catch
            {
                return false;
            }
        }

        //卡类型对应的原始数据字节数，长度不支持时为 0 / raw byte count the card type's reader returns; 0 if the length does not fit
        private int FrameLength()
        {
            switch (CardType)
            {
                case "HID":
                    if (IsLongFormat)
                        return bitlength >= 1 && bitlength <= 84 ? 12 : 0;   //09 E0 头, 标记位在 95-len
                    return bitlength >= 24 && bitlength <= 40 ? 6 : 0;      //HIDCode.FormatToWGRawData 的范围
                case "AWID":
                    return bitlength >= 1 && bitlength <= 255 ? 1 + Utils.NumberForBitsToBytes(bitlength) : 0;
                case "EMID":
                case "CASIRUSCO":
                    return bitlength >= 1 && bitlength <= 40 ? 5 : 0;
                case "IOPROX":
                    return bitlength >= 1 && bitlength <= 32 ? 4 : 0;
                case "INDALA":
                    return bitlength >= 1 && bitlength <= 64 ? Utils.NumberForBitsToBytes(bitlength) : 0;
                default:
                    return 0;
            }
        }

        //数据位 i 在原始帧中的位号：AWID 左对齐于类型字节之后，其余右对齐 / frame bit index of data bit i
        private int FrameBit(int frame, int i)
        {
            // In a right-aligned frame, an EMID of 34 bits in 5 bytes starts at frame bit 6 and
            // ends at bit 39. AWID data starts at the MSB of byte 1.
            return CardType == "AWID" ? 8 + i : frame * 8 - bitlength + i;
        }

        //校验位应有的值 / the value the parity bit must hold
        private bool ParityValue(Parity p, bool[] bits)
        {
            // The parity bit itself is skipped even when it is listed in Paritybits.
            int ones = 0;
            foreach (int b in p.Paritybits)
                if (b != p.Paritylocation && bits[b])
                    ones++;
            // Even parity over 3 ones returns true, since the bit must be 1 to make 4 ones. Odd
            // parity over 3 ones returns false.
            return (ones % 2 == 1) == p.ParityType;
        }

        //原始数据 -> 各字段的值；长度、常量位或校验位不对时返回 false / raw bytes -> field values
        public bool UserDefinedFormatDecode(byte[] rawdata, out Dictionary<string, ulong> values)
        {
            values = new Dictionary<string, ulong>();
            int frame = FrameLength();
            // The raw data must be exactly the frame length of the card type.
            if (rawdata == null || frame == 0 || rawdata.Length != frame)
                return false;
            bool[] bits = new bool[bitlength];
            if (CardType == "HID")
            {
                byte wglen = 0;
                string wgdata = "";
                // The WG bit string must have exactly bitlength characters.
                if (!HIDCode.WGRawdatadecode(rawdata, ref wglen, ref wgdata) || wglen != bitlength)
                    return false;
                for (int i = 0; i < bitlength; i++)
                    bits[i] = wgdata[i] == '1';
            }
            else
            {
                // For AWID, the first byte must equal the bit length.
                if (CardType == "AWID" && rawdata[0] != bitlength)
                    return false;
                BitBuffer buffer = new BitBuffer(rawdata, true);
                for (int i = 0; i < bitlength; i++)
                    bits[i] = buffer.GetBitAtIndex(FrameBit(frame, i));
            }
            // Constants are checked before parity. A constant mismatch rejects the frame even when
            // the parity is right.
            foreach (Constant c in constants)
                if (bits[c.Constantlocation] != c.staticbit)
                    return false;
            foreach (Parity p in paritys)
                if (bits[p.Paritylocation] != ParityValue(p, bits))
                    return false;
            foreach (KeyValuePair<string, List<int>> item in showitems)
            {
                ulong v = 0;
                // The first listed position becomes the most significant bit. Positions [1,2,3]
                // holding 1,0,1 give 5.
                foreach (int b in item.Value)
                    v = (v << 1) | (bits[b] ? 1ul : 0ul);
                values.Add(item.Key, v);
            }
            return true;
        }

        //各字段的值 -> 该卡类型写卡命令所用的原始数据 / field values -> the raw bytes the card type's writer takes
        public byte[] FormatToUserDefinedFormat(Dictionary<string, ulong> values)
        {
            // values must hold every field name, or a KeyNotFoundException is thrown. Only bit
            // positions 0..Count-1 of each value are read.
            bool[] bits = new bool[bitlength];
            foreach (Constant c in constants)
                bits[c.Constantlocation] = c.staticbit;
            foreach (KeyValuePair<string, List<int>> item in showitems)
            {
                for (int k = 0; k < item.Value.Count; k++)
                    bits[item.Value[k]] = Utils.GetBitStatus(values[item.Key], item.Value.Count - 1 - k);
            }
            // Parity is computed after fields and constants, and in list order. A later parity can
            // cover a bit that an earlier one has just set.
            foreach (Parity p in paritys)
                bits[p.Paritylocation] = ParityValue(p, bits);

            int frame = FrameLength();
            byte[] rawdata = new byte[frame];
            // Short HID frames are built by HIDCode. Long HID and the other card types are laid
            // out bit by bit below.
            if (CardType == "HID" && !IsLongFormat)
            {
                string wgdata = "";
                foreach (bool b in bits)
                    wgdata += b ? "1" : "0";
                HIDCode.FormatToWGRawData(ref rawdata, bitlength, wgdata);
                return rawdata;
            }
            BitBuffer buffer = new BitBuffer(rawdata, true);
            if (CardType == "HID")
            {
                //长格式：头 09 E0，数据前一位为长度标记（与 HIDCode.CheckWGLength 相对）
                rawdata[0] = 0x09;
                rawdata[1] = 0xE0;
                buffer.SetBitAtIndex(95 - bitlength, true);
            }
            else if (CardType == "AWID")
                rawdata[0] = (byte)bitlength;
            // Bits outside the data area stay 0, since the array is new.
            for (int i = 0; i < bitlength; i++)
                buffer.SetBitAtIndex(FrameBit(frame, i), bits[i]);
            return rawdata;
        }
    }
}
