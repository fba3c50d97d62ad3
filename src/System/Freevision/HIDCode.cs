/*
 * Converts facility-code and card-number fields to and from raw bit frames. It uses 6-byte buffers
 * read as 48 bits for frames of 24 to 40 bits, and 12-byte buffers read as 96 bits for the 48-bit
 * Corporate 1000 layout. Encoders fill a 0/1 byte array with parity and field bits, then copy it
 * so the frame ends at the last bit, behind marker bits that encode its length. Decoders other
 * than Corporate1000_48bitDecode get that length from CheckWGLength, reject a wrong one, check
 * parity where the layout has it, then extract fields. FormatToOther and OtherFormatDecode handle
 * any length 24..40 through a table of field widths.
 */
namespace System.Freevision
{
    internal class HIDCode
    {
        /// <summary>
        /// Frame layout: index 0 is even parity over 1..12, 1..8 are the FC bits, 9..24 are the 16
        /// card bits, and 25 is odd parity over 13..24. Example: FC = 1 and Cardnumber = 1 set
        /// indexes 8 and 24, so parity1 becomes 1 (two ones, even) and parity2 becomes 0 (one one,
        /// odd).
        /// </summary>
        public static byte[] FormatToH10301(byte FC, ushort Cardnumber)
        {
            int parity1 = 0;
            int parity2 = 0;
            byte[] buffer = new byte[6];
            byte[] databuffer = new byte[26];
            for (int i = 0; i < 8; i++)
            {
                databuffer[1 + i] = (byte)(Utils.GetBitStatus(FC, (7 - i)) ? 1 : 0);
            }
            for (int i = 0; i < 16; i++)
            {
                databuffer[9 + i] = (byte)(Utils.GetBitStatus(Cardnumber, (15 - i)) ? 1 : 0);
            }
            for (int i = 0; i < 12; i++)
            {
                parity1 += databuffer[1 + i];
                parity2 += databuffer[13 + i];
            }
            // parity1 turns the leading group even and parity2 turns the trailing group odd, which
            // are the weights H10301Decode requires.
            parity1 = (parity1 % 2 == 0 ? 0 : 1);
            parity2 = (parity2 % 2 != 0 ? 0 : 1);
            databuffer[0] = (byte)parity1;
            databuffer[25] = (byte)parity2;
            Array.Clear(buffer, 0, 6);
            // These header bytes hold the length markers that CheckWGLength reads back as 26: bits
            // 10 and 21, where 21 = 47 - 26. The loop below then writes the frame from bit 22.
            buffer[0] = 0;
            buffer[1] = 32;
            buffer[2] = 4;
            BitBuffer bit = new BitBuffer(buffer, true);
            // Bit i takes frame index i - 22, so the 26-bit frame occupies bits 22..47.
            for (int i = 22; i < 48; i++)
            {
                bit.SetBitAtIndex(i, databuffer[i - 22] == 1 ? true : false);
            }
            return bit.GetBitBuffer();
        }
        /// <summary>
        /// Frame layout: index 0 is even parity over 1..18, 1..35 are the low 35 bits of Cardnumber
        /// MSB-first, and 36 is odd parity over 18..35. Index 18 is counted in both groups, and
        /// higher bits of Cardnumber are ignored.
        /// </summary>
        public static byte[] FormatToH10302(ulong Cardnumber)
        {
            int parity1 = 0;
            int parity2 = 0;
            byte[] buffer = new byte[6];
            byte[] databuffer = new byte[37];
            for (int i = 0; i < 35; i++)
            {
                databuffer[1 + i] = (byte)(Utils.GetBitStatus(Cardnumber, (34 - i)) ? 1 : 0);
            }
            for (int i = 0; i < 18; i++)
            {
                parity1 += databuffer[1 + i];
                parity2 += databuffer[18 + i];
            }
            parity1 = (parity1 % 2 == 0 ? 0 : 1);
            parity2 = (parity2 % 2 != 0 ? 0 : 1);
            databuffer[0] = (byte)parity1;
            databuffer[36] = (byte)parity2;
            // No marker bytes are written. With none present, CheckWGLength's first set bit is a
            // frame bit at index 11 or later, or there is none, and both cases report 37.
            Array.Clear(buffer, 0, 6);
            BitBuffer bit = new BitBuffer(buffer, true);
            // 48 - 37 = 11, so frame index 0 goes to bit 11 and index 36 to bit 47.
            for (int i = 11; i < 48; i++)
            {
                bit.SetBitAtIndex(i, databuffer[i - 11] == 1 ? true : false);
            }
            return bit.GetBitBuffer();
        }
        /// <summary>
        /// Delegates with length 37 and parity mode 4 (half-split, front even, back odd). Table row
        /// 13 limits FC to 16 bits and Cardnumber to its low 19 bits.
        /// </summary>
        public static byte[] FormatToH10304(ushort FC, uint Cardnumber)
        {
            return FormatToOther(37, 4, FC, Cardnumber);
        }
        /// <summary>
        /// Frame layout without parity: indexes 0..12 hold the low 13 FC bits and 13..26 the low 14
        /// Cardnumber bits, both MSB-first. The frame is written at bits 21..47, behind header
        /// markers at bits 10 and 20 (47 - 27).
        /// </summary>
        public static byte[] FormatToH10307(ushort FC, ushort Cardnumber)
        {
            byte[] buffer = new byte[6];
            byte[] databuffer = new byte[27];
            for (int i = 0; i < 13; i++)
            {
                databuffer[i] = (byte)(Utils.GetBitStatus(FC, (12 - i)) ? 1 : 0);
            }
            for (int i = 0; i < 14; i++)
            {
                databuffer[13 + i] = (byte)(Utils.GetBitStatus(Cardnumber, (13 - i)) ? 1 : 0);
            }
            Array.Clear(buffer, 0, 6);
            buffer[0] = 0;
            buffer[1] = 32;
            buffer[2] = 8;
            BitBuffer bit = new BitBuffer(buffer, true);
            for (int i = 21; i < 48; i++)
            {
                bit.SetBitAtIndex(i, databuffer[i - 21] == 1 ? true : false);
            }
            return bit.GetBitBuffer();
        }
        /// <summary>
        /// Frame layout: index 0 is a fixed 1, 1..32 hold the converted card value MSB-first, and
        /// 33..36 are four parity bits; the frame is written at bits 11..47.
        /// </summary>
        public static byte[] FormatToH10320(uint Cardnumber)
        {
            int parity1 = 0;
            int parity2 = 0;
            int parity3 = 0;
            int parity4 = 0;
            byte[] buffer = new byte[6];
            byte[] databuffer = new byte[37];
            // The number is formatted as at least eight decimal digits and passed through
            // Utils.strToHexByte. The byte order is then reversed and BitConverter.ToUInt32 reads
            // the first four bytes in machine byte order. H10320Decode pairs with this through
            // byteToHexStr and uint.Parse.
            string a = Cardnumber.ToString("d8");
            byte[] temp = Utils.strToHexByte(a);
            Array.Reverse(temp);
            Cardnumber = BitConverter.ToUInt32(temp, 0);
            databuffer[0] = 1;
            for (int i = 0; i < 32; i++)
            {
                databuffer[1 + i] = (byte)(Utils.GetBitStatus(Cardnumber, (31 - i)) ? 1 : 0);
            }
            // i steps 0, 4, ..., 32, so each sum covers eight data indexes plus one of 33..36,
            // which are still 0 here. For example, parity1 takes 1, 5, ..., 29 and 33.
            for (int i = 0; i < 36; i += 4)
            {
                parity1 += databuffer[1 + i];
                parity2 += databuffer[2 + i];
                parity3 += databuffer[3 + i];
                parity4 += databuffer[4 + i];
            }
            // The second column is made odd and the other three even, matching H10320Decode.
            parity1 = (parity1 % 2 == 0 ? 0 : 1);
            parity2 = (parity2 % 2 != 0 ? 0 : 1);
            parity3 = (parity3 % 2 == 0 ? 0 : 1);
            parity4 = (parity4 % 2 == 0 ? 0 : 1);
            databuffer[33] = (byte)parity1;
            databuffer[34] = (byte)parity2;
            databuffer[35] = (byte)parity3;
            databuffer[36] = (byte)parity4;
            Array.Clear(buffer, 0, 6);
            // Header bytes 9 and 64, together with the fixed 1 at bit 11, give markers at bits 4
            // and 7 that CheckWGLength reads as 40. They also produce the 0x50 top nibble of byte
            // 1 that H10320Decode checks.
            buffer[0] = 9;
            buffer[1] = 64;
            BitBuffer bit = new BitBuffer(buffer, true);
            for (int i = 11; i < 48; i++)
            {
                bit.SetBitAtIndex(i, databuffer[i - 11] == 1 ? true : false);
            }
            return bit.GetBitBuffer();
        }
        /// <summary>
        /// Derives the frame length from marker bits. For 6 bytes it scans bits 4..47 and records
        /// the first two set bits as 1-based positions n + 1, where bit = n + 4. A second marker at
        /// bit 47 - L gives postbit 44 - L, so 44 - postbit = L; for example, L = 26 sets bit 21,
        /// so n = 17 and postbit = 18. The 12-byte branch accepts only the 0x09/0xE0 header and
        /// uses the first set bit from bit 11 on.
        /// </summary>
        public static bool CheckWGLength(ref byte WGLength, byte[] rawdata)
        {
            BitBuffer rawdatabit = new BitBuffer(rawdata, true);
            byte prebit = 0;
            byte postbit = 0;
            int bitNum = 0;
            if (rawdata.Length == 6)
            {
                for (int n = 0; n < 44; n++)
                {
                    if (rawdatabit.GetBitAtIndex(n + 4))
                    {
                        if (bitNum == 0)
                        {
                            prebit = (byte)(n + 1);
                            bitNum++;
                        }
                        else
                        {
                            postbit = (byte)(n + 1);
                            bitNum++;
                        }
                    }

                    if (bitNum == 2)
                    {
                        break;//find top2 bit
                    }
                }

                // prebit 1 is a first marker at bit 4 (lengths 38..40); prebit 7 is one at bit 10
                // (lengths 24..36). WGLength is assigned before its range test, so a rejected
                // value still reaches the caller.
                if (prebit == 1)
                {
                    WGLength = (byte)(44 - postbit);//get wg format bit num,38~40
                    if (WGLength <= 37) return false;//check bit num
                }
                else if (prebit == 7)
                {
                    WGLength = (byte)(44 - postbit);//get wg format bit num,24~36
                    if (WGLength < 24) return false;//check bit num
                }
                else if (prebit > 7 || prebit == 0)
                {
                    // A first set bit at 11 or later (prebit 8 and up), or no set bit at all,
                    // means no markers, which is the 37-bit case. prebit 2..6, a first set bit at
                    // 5..9, falls through to false.
                    WGLength = 37;//parity is wrong,so preferred to H10302(37bit)
                }
                else return false;//the top bit is wrong,get bit num fail
            }
            else if (rawdata.Length == 12)
            {
                //HID 1000
                if (rawdata[0] != 0x09 || (rawdata[1] & 0xE0) != 0xE0) return false;
                bitNum = 0;
                // Starting at 11 skips bits 0..10, where the 0x09 and 0xE0 header bits sit. 95 -
                // bitNum is the length, so the marker at bit 47 that FormatToCorporate1000_48bit
                // writes before its frame at 48..95 gives 48.
                for (int n = 11; n < 96; n++)
                {
                    if (rawdatabit.GetBitAtIndex(n))
                    {
                        bitNum = n;
                        break;
                    }
                }

                // The scan starts at 11, so bitNum is 0 only when no set bit was found.
                if (bitNum == 0) return false;

                WGLength = (byte)(95 - bitNum);//get wg format bit num,48

            }
            else return false;
            return true;
        }
        /// <summary>
        /// Accepts only length 26, with the frame at bits 22..47. Bits 22..34 (leading parity plus
        /// 12 data bits) must have even weight and 35..47 odd, as FormatToH10301 writes. FC comes
        /// from 23..30 and Cardnumber from 31..46; on every false return both are left untouched.
        /// </summary>
        public static bool H10301Decode(byte[] rawdata, ref byte FC, ref ushort Cardnumber)
        {
            byte WGLength = 0;
            byte parity1 = 0;
            byte parity2 = 0;

            BitBuffer rawdatabit = new BitBuffer(rawdata, true);

            Boolean bStatus = CheckWGLength(ref WGLength, rawdata);
            
            if (!bStatus) return false;
            if (WGLength != 26) return false;

            for (int n = 0; n < 13; n++)
            {
                parity1 = (byte)(parity1 + (rawdatabit.GetBitAtIndex(n + 22) ? 1 : 0));
                parity2 = (byte)(parity2 + (rawdatabit.GetBitAtIndex(n + 35) ? 1 : 0));
            }
            if ((parity1 % 2) != 0) return false;
            if (parity2 % 2 != 1) return false;


            for (int i = 0; i < 8; i++)
            {
                Utils.SetBitStatus(ref FC, (7 - i), rawdatabit.GetBitAtIndex(i + 23));
            }

            for (int i = 0; i < 16; i++)
            {
                Utils.SetBitStatus(ref Cardnumber, (15 - i), rawdatabit.GetBitAtIndex(i + 31));
            }


            return true;
        }
        /// <summary>
        /// Accepts only length 37, with the frame at bits 11..47. Bits 11..29 must be even and
        /// 29..47 odd, 19 bits each, with bit 29 (frame index 18) in both groups, as FormatToH10302
        /// writes. The number is read from bits 12..46.
        /// </summary>
        public static bool H10302Decode(byte[] rawdata, ref ulong Cardnumber)
        {
            byte WGLength = 0;
            byte parity1 = 0;
            byte parity2 = 0;

            BitBuffer rawdatabit = new BitBuffer(rawdata, true);
            Boolean bStatus = CheckWGLength(ref WGLength, rawdata);
            if (!bStatus) return false;
            if (WGLength != 37) return false;

            for (int n = 0; n < 19; n++)
            {
                parity1 = (byte)(parity1 + (rawdatabit.GetBitAtIndex(n + 11) ? 1 : 0));
                parity2 = (byte)(parity2 + (rawdatabit.GetBitAtIndex(n + 29) ? 1 : 0));
            }
            if ((parity1 % 2) != 0) return false;
            if (parity2 % 2 != 1) return false;

            // Zeroed first because the loop writes only bits 0..34 of the 64-bit value.
            Cardnumber = 0;
            for (int i = 0; i < 35; i++)
            {
                Utils.SetBitStatus(ref Cardnumber, (34 - i), rawdatabit.GetBitAtIndex(i + 12));
            }
            return true;
        }
        /// <summary>
        /// 27-bit frames carry no parity, so only the length is checked. FC is read from bits
        /// 21..33 and Cardnumber from 34..47. Neither is zeroed first, and only FC bits 0..12 and
        /// Cardnumber bits 0..13 are written.
        /// </summary>
        public static bool H10307Decode(byte[] rawdata, ref ushort FC, ref ushort Cardnumber)
        {
            byte WGLength = 0;
            BitBuffer rawdatabit = new BitBuffer(rawdata, true);
            string wgdata = "";
            bool bStatus = WGRawdatadecode(rawdata, ref WGLength, ref wgdata);
            if (!bStatus) return bStatus;
            if (WGLength != 27) return false;

            for (int i = 0; i < 13; i++)
            {
                Utils.SetBitStatus(ref FC, (12 - i), rawdatabit.GetBitAtIndex(i + 21));
            }

            for (int i = 0; i < 14; i++)
            {
                Utils.SetBitStatus(ref Cardnumber, (13 - i), rawdatabit.GetBitAtIndex(i + 34));
            }
            return true;
        }
        /// <summary>
        /// Accepts only length 37 with the 0x40 flag, meaning bits 11..29 are even and 29..47 odd;
        /// the low table-check bits of Parity are not looked at. A frame from FormatToH10302 passes
        /// too, since it has the same parity groups. FC and Cardnumber come out with row-13 widths,
        /// 16 and 19 bits.
        /// </summary>
        public static bool H10304Decode(byte[] rawdata, ref ushort FC, ref uint Cardnumber)
        {
            byte WGLen = 0;
            byte Parity = 0;

            if (OtherFormatDecode(ref WGLen, ref Parity, ref FC, ref Cardnumber, rawdata))
            {
                if ((Parity & 0x40) == 0x40 && WGLen == 37) //It is H10304
                {
                    return true;
                }
                else return false;
            }
            else return false;
        }
        /// <summary>
        /// Needs length 40 and 0x50 in the top nibble of byte 1, which FormatToH10320's header and
        /// start bit give. Each parity sum takes nine bits spaced four apart, starting at 12, 13,
        /// 14 or 15: eight data bits plus its parity bit at 44..47.
        /// </summary>
        public static bool H10320Decode(byte[] rawdata, ref uint Cardnumber)
        {
            byte WGLength = 0;
            byte parity1 = 0;
            byte parity2 = 0;
            byte parity3 = 0;
            byte parity4 = 0;
            BitBuffer rawdatabit = new BitBuffer(rawdata, true);
            bool bStatus = CheckWGLength(ref WGLength, rawdata);
            if (!bStatus) return false;
            if (WGLength != 40) return false;
            if ((rawdata[1] & 0xf0) != 0x50) return false;

            for (int n = 0; n < 36; n += 4)
            {
                parity1 = (byte)(parity1 + (rawdatabit.GetBitAtIndex(n + 12) ? 1 : 0));
                parity2 = (byte)(parity2 + (rawdatabit.GetBitAtIndex(n + 13) ? 1 : 0));
                parity3 = (byte)(parity3 + (rawdatabit.GetBitAtIndex(n + 14) ? 1 : 0));
                parity4 = (byte)(parity4 + (rawdatabit.GetBitAtIndex(n + 15) ? 1 : 0));
            }
            if ((parity1 % 2) != 0) return false;
            if (parity2 % 2 != 1) return false;
            if ((parity3 % 2) != 0) return false;
            if ((parity4 % 2) != 0) return false;

            Cardnumber = 0;
            // The 32 data bits at 12..43 are copied into a separate 32-bit buffer. Its hex text is
            // then parsed as a decimal number, pairing with the digit formatting in
            // FormatToH10320.
            BitBuffer newbitbuff = new BitBuffer(32, true);

            for (int i = 0; i < 32; i++)
            {
                newbitbuff.SetBitAtIndex(i, rawdatabit.GetBitAtIndex(i + 12));
            }

            string a = Utils.byteToHexStr(newbitbuff.GetBitBuffer());
            Cardnumber = uint.Parse(a);
            return true;
        }
        /// <summary>
        /// Decodes lengths 24..40; any other length returns false. The table row is indexed by
        /// WGLEN-24 and gives the FC and card-number bit counts. PARITY returns 64 when the
        /// half-split check gives even/odd, plus 0..3 from the table-based check.
        /// </summary>
        public static bool OtherFormatDecode(ref byte WGLEN, ref byte PARITY, ref ushort FC, ref uint Cardnumber, byte[] Rawdata)
        {
            byte parity1_stat = 0;
            byte parity2_stat = 0;
            byte parity1 = 0;
            byte parity2 = 0;
            byte parityTemp = 0;
            // Row k describes length k + 24 as {FC bits, card bits}. Each row's widths plus two
            // parity bits equal its length; for example, row 2 {8,16} is 26 and row 13 {16,19} is
            // 37.
            byte[,] FCcardnumberbit = new byte[17, 2] {

                {6,16},
                {7,16},
                {8,16},
                {8,17},
                {8,18},
                {8,19},
                {8,20},
                {8,21},
                {14,16},
                {14,17},
                {16,16},
                {13,20},
                {15,19},
                {16,19},
                {16,20},
                {16,21},
                {16,22}
            };
            BitBuffer rawdatabit = new BitBuffer(Rawdata, true);

            // Lengths above 40 would run past the 17 rows; examples are 48 from a 12-byte frame,
            // or 44 when a second marker is missing.
            if (!CheckWGLength(ref WGLEN, Rawdata) || WGLEN > 40)
            {
                return false;
            }
            // Half of the WGLEN - 2 data bits, rounded up: 26 gives 12, and 37 gives 18.
            parity1_stat = parity2_stat = (byte)((WGLEN - 2) / 2 + (((WGLEN - 2) % 2) == 0 ? 0 : 1));

            parity1 = 0;
            parity2 = 0;
            // With n <= stat, each side counts stat + 1 bits including its parity bit: forward
            // from the frame start at 48 - WGLEN and backward from 47. For 26 that is bits 22..34
            // and 35..47, the same groups H10301Decode checks.
            for (int n = 0; n <= parity1_stat; n++)
            {
                parity1 = (byte)(parity1 + (rawdatabit.GetBitAtIndex(48 - WGLEN + n) ? 1 : 0));
            }
            for (int n = 0; n <= parity2_stat; n++)
            {
                parity2 = (byte)(parity2 + (rawdatabit.GetBitAtIndex(47 - n) ? 1 : 0));
            }
            // parityTemp numbers the front/back weights: 0 is odd/odd, 1 odd/even, 2 even/odd and
            // 3 even/even. FormatToOther takes the same numbering as its parity argument.
            if (((parity1 % 2) == 1) && ((parity2 % 2) == 1)) parityTemp = 0;
            else if (((parity1 % 2) == 1) && ((parity2 % 2) == 0)) parityTemp = 1;
            else if (((parity1 % 2) == 0) && ((parity2 % 2) == 1)) parityTemp = 2;
            else if (((parity1 % 2) == 0) && ((parity2 % 2) == 0)) parityTemp = 3;
            else return false;

            if (parityTemp != 2)
            {
                PARITY = 0;
            }
            else PARITY = 64;

            // This second pass uses the table widths: the front group is the parity bit plus the
            // FC field, and the back group is the card field plus trailing parity. For 26 these
            // are bits 22..30 and 31..47.
            parity1_stat = FCcardnumberbit[WGLEN - 24, 0];
            parity2_stat = FCcardnumberbit[WGLEN - 24, 1];
            parity1 = 0;
            parity2 = 0;
            parityTemp = 0;
            for (int n = 0; n <= parity1_stat; n++)
            {
                parity1 = (byte)(parity1 + (rawdatabit.GetBitAtIndex(48 - WGLEN + n) ? 1 : 0));
            }
            for (int n = 0; n <= parity2_stat; n++)
            {
                parity2 = (byte)(parity2 + (rawdatabit.GetBitAtIndex(47 - n) ? 1 : 0));
            }
            if (((parity1 % 2) == 1) && ((parity2 % 2) == 1)) parityTemp = 0;
            else if (((parity1 % 2) == 1) && ((parity2 % 2) == 0)) parityTemp = 1;
            else if (((parity1 % 2) == 0) && ((parity2 % 2) == 1)) parityTemp = 2;
            else if (((parity1 % 2) == 0) && ((parity2 % 2) == 0)) parityTemp = 3;
            else return false;
            PARITY += parityTemp;

            FC = 0;
            Cardnumber = 0;
            // FC is shifted in from frame index 1 onward, so it comes out MSB-first. Cardnumber
            // bit n comes from bit 46 - n, because the card field's low bit sits just before the
            // trailing parity bit.
            for (int n = 0; n < parity1_stat; n++)
            {
                FC = (ushort)(FC << 1);
                FC = (ushort)(FC + (rawdatabit.GetBitAtIndex(48 - WGLEN + 1 + n) ? 1 : 0));
            }
            for (int n = 0; n < parity2_stat; n++)
            {
                Utils.SetBitStatus(ref Cardnumber, n, rawdatabit.GetBitAtIndex(46 - n));
            }
            return true;
        }
        /// <summary>
        /// Returns null for a length outside 24..40 or a parity code outside 0..4. resultdata holds
        /// the frame: index 0 is leading parity, the table-width FC follows MSB-first from 1, the
        /// card field ends at WGLEN - 2 with its low bit there, and trailing parity sits at WGLEN -
        /// 1. The frame is then copied so it ends at bit 47, behind the markers CheckWGLength
        /// reads.
        /// </summary>
        public static byte[] FormatToOther(int WGLEN, int parity, ushort FC, uint Cardnumber)
        {
            byte[] resultdata = new byte[WGLEN];
            BitBuffer data = new BitBuffer(48, true);
            int i;
            byte parity1_stat = 0;
            byte parity2_stat = 0;
            byte parity1 = 0;
            byte parity2 = 0;
            byte[,] FCcardnumberbit = new byte[17, 2] {

                {6,16},
                {7,16},
                {8,16 },
                {8,17},
                {8,18},
                {8,19},
                {8,20},
                {8,21},
                {14,16},
                {14,17},
                {16,16},
                {13,20},
                {15,19},
                {16,19},
                {16,20},
                {16,21},
                {16,22}
            };
            data.ClearBitBuffer();

            // Markers are bit 4 plus bit 47 - WGLEN for lengths 38..40, bit 10 plus bit 47 - WGLEN
            // for 24..36, and none for 37. For example, 30 sets bits 10 and 17, and its frame
            // starts at 18.
            if (WGLEN >= 38 && WGLEN <= 40)
            {
                data.SetBitAtIndex(4, true);
                data.SetBitAtIndex(47 - WGLEN, true);
            }
            else if (WGLEN >= 24 && WGLEN <= 36)
            {
                data.SetBitAtIndex(10, true);
                data.SetBitAtIndex(47 - WGLEN, true);
            }
            else if (WGLEN == 37)
            { }
            else return null;

            parity1_stat = FCcardnumberbit[WGLEN - 24, 0];
            parity2_stat = FCcardnumberbit[WGLEN - 24, 1];

            i = 0;
            while (i < parity1_stat)
            {
                resultdata[1 + i] = (byte)(Utils.GetBitStatus(FC, (int)(parity1_stat - i - 1)) ? 1 : 0);

                i++;
            }
            i = 0;
            while (i < parity2_stat)
            {
                // Card bit i goes to index WGLEN - 2 - i, so bits beyond the table width are
                // dropped. For 26, bit 0 lands at 24 and bit 15 at 9, right after the 8 FC bits at
                // 1..8.
                resultdata[WGLEN - 2 - i] = (byte)(Utils.GetBitStatus(Cardnumber, i) ? 1 : 0);
                i++;
            }
            // Mode 4 ignores the table and splits the WGLEN - 2 data bits into halves rounded up,
            // making the front even and the back odd. For odd WGLEN the middle index is in both
            // halves; for example, 37 sums 1..18 and 35..18.
            if (parity == 4)
            {
                parity1_stat = parity2_stat = (byte)((WGLEN - 2) / 2 + (((WGLEN - 2) % 2) == 0 ? 0 : 1));

                i = 0;
                while (i < parity1_stat)
                {
                    parity1 = (byte)(parity1 + resultdata[1 + i]);
                    i++;
                }
                i = 0;
                while (i < parity2_stat)
                {
                    parity2 = (byte)(parity2 + resultdata[WGLEN - 2 - i]);
                    i++;
                }
                parity1 = (byte)((parity1 % 2) == 0 ? 0 : 1);
                parity2 = (byte)((parity2 % 2) == 0 ? 1 : 0);
            }
            else
            {
                i = 0;
                while (i < parity1_stat)
                {
                    parity1 = (byte)(parity1 + resultdata[1 + i]);
                    i++;
                }
                i = 0;
                while (i < parity2_stat)
                {
                    parity2 = (byte)(parity2 + resultdata[WGLEN - 2 - i]);
                    i++;
                }
                // Codes 0..3 sum only the FC and card fields. They choose the parity bits so the
                // front/back weights are odd/odd, odd/even, even/odd and even/even, the numbering
                // OtherFormatDecode reports.
                if (parity == 0)//even odd
                {
                    parity1 = (byte)((parity1 % 2) == 0 ? 1 : 0);
                    parity2 = (byte)((parity2 % 2) == 0 ? 1 : 0);
                }
                else if (parity == 1)//even even
                {
                    parity1 = (byte)((parity1 % 2) == 0 ? 1 : 0);
                    parity2 = (byte)((parity2 % 2) == 0 ? 0 : 1);
                }
                else if (parity == 2)//odd odd
                {
                    parity1 = (byte)((parity1 % 2) == 0 ? 0 : 1);
                    parity2 = (byte)((parity2 % 2) == 0 ? 1 : 0);
                }
                else if (parity == 3)//odd even
                {
                    parity1 = (byte)((parity1 % 2) == 0 ? 0 : 1);
                    parity2 = (byte)((parity2 % 2) == 0 ? 0 : 1);
                }
                else return null;
            }

            resultdata[0] = parity1;
            resultdata[WGLEN - 1] = parity2;
            i = 0;
            // Frame index WGLEN - 1 - i goes to bit 47 - i, so frame index 0 sits at 48 - WGLEN.
            while (i < WGLEN)
            {
                data.SetBitAtIndex(47 - i, (resultdata[WGLEN - 1 - i] == 1 ? true : false));
                i++;
            }
            return data.GetBitBuffer();
        }
        /// <summary>
        /// Returns the frame as '0'/'1' characters, with the first character holding the first
        /// frame bit. Reading starts at bit 48 - wglen in a 6-byte buffer and at 96 - wglen in a
        /// 12-byte one (bits 48..95 for length 48). When CheckWGLength fails, wgdata keeps its old
        /// value, though wglen may already be overwritten.
        /// </summary>
        public static bool WGRawdatadecode(byte[] rawdata, ref byte wglen, ref string wgdata)
        {
            if (!CheckWGLength(ref wglen, rawdata))
            {
                return false;
            }

            BitBuffer bitdata = new BitBuffer(rawdata, true);
            wgdata = "";
            if (rawdata.Length == 6)//wg40 or less
            {
                for (int i = 0; i < wglen; i++)
                {
                    if (bitdata.GetBitAtIndex(48 - wglen + i))
                    {
                        wgdata = wgdata + "1";
                    }
                    else
                    {
                        wgdata = wgdata + "0";
                    }
                }
            }
            else if (rawdata.Length == 12)//wg89 ex HID corporater1000  48bit
            {
                for (int i = 0; i < wglen; i++)
                {
                    if (bitdata.GetBitAtIndex(96 - wglen + i))
                    {
                        wgdata = wgdata + "1";
                    }
                    else
                    {
                        wgdata = wgdata + "0";
                    }
                }
            }
            else return false;
            return true;
        }
        /// <summary>
        /// Writes a 6-byte frame from a bit string. The markers match FormatToOther, then character
        /// i goes to bit 48 - WGLEN + i: '1' sets the bit and any other character clears it. A
        /// wgdata shorter than WGLEN makes Substring throw ArgumentOutOfRangeException, and lengths
        /// outside 24..40 return false before any frame bit is written.
        /// </summary>
        public static bool FormatToWGRawData(ref byte[] rawdata, int WGLEN, string wgdata)
        {
            BitBuffer data = new BitBuffer(rawdata, true);
            data.ClearBitBuffer();

            if (WGLEN >= 38 && WGLEN <= 40)
            {
                data.SetBitAtIndex(4, true);
                data.SetBitAtIndex(47 - WGLEN, true);
            }
            else if (WGLEN >= 24 && WGLEN <= 36)
            {
                data.SetBitAtIndex(10, true);
                data.SetBitAtIndex(47 - WGLEN, true);
            }
            else if (WGLEN == 37)
            { }
            else return false;

            for (int i = 0; i < WGLEN; i++)
            {
                if (wgdata.Substring(i, 1) == "1")
                {
                    data.SetBitAtIndex(48 - WGLEN + i, true);
                }
                else
                {
                    data.SetBitAtIndex(48 - WGLEN + i, false);
                }
            }
            return true;
        }
        /// <summary>
        /// Accepts only length 35, with the frame at bits 13..47 copied to parity[0..34]. The
        /// 1-based lists pick parity[2,3,5,6,...,32,33] and parity[1,2,4,5,...,31,32]. The first
        /// group plus parity[1] must be even, the second plus parity[34] odd, and all 35 bits odd.
        /// FC is parity[2..13] and Cardnumber is parity[14..33]; neither is zeroed, and only their
        /// low 12 and 20 bits are written.
        /// </summary>
        public static bool Corporate1000_35bitDecode(byte[] rawdata, ref ushort FC, ref uint Cardnumber)
        {
            byte WGLength = 0;
            byte parity1 = 0;
            byte parity2 = 0;
            byte count = 0;
            byte[] indexpar1 = new byte[] { 3, 4, 6, 7, 9, 10, 12, 13, 15, 16, 18, 19, 21, 22, 24, 25, 27, 28, 30, 31, 33, 34 };
            byte[] indexpar2 = new byte[] { 2, 3, 5, 6, 8, 9, 11, 12, 14, 15, 17, 18, 20, 21, 23, 24, 26, 27, 29, 30, 32, 33 };
            byte[] parity = new byte[35];
            BitBuffer rawdatabit = new BitBuffer(rawdata, true);
            Boolean bStatus = CheckWGLength(ref WGLength, rawdata);

            if (!bStatus) return false;
            if (WGLength != 35) return false;

            for (int i = 0; i < 35; i++)
            {
                parity[i] = rawdatabit.GetBitAtIndex(13 + i) ? (byte)1 : (byte)0;
            }
            for (int i = 0; i < 22; i++)
            {
                parity1 += parity[indexpar1[i] - 1];
                parity2 += parity[indexpar2[i] - 1];
            }
            parity1 += parity[1];
            parity2 += parity[34];
            if ((parity1 % 2) != 0) return false;
            if (parity2 % 2 != 1) return false;

            for (int i = 0; i < 35; i++)
                count += parity[i];

            if (count % 2 != 1) return false;

            for (int i = 0; i < 12; i++)
            {
                Utils.SetBitStatus(ref FC, 11 - i, (parity[2 + i] == 1 ? true : false));
            }

            for (int i = 0; i < 20; i++)
            {
                Utils.SetBitStatus(ref Cardnumber, 19 - i, (parity[14 + i] == 1 ? true : false));
            }

            return true;
        }
        /// <summary>
        /// Parity bits are set in a fixed order. First parity[1] comes from the indexpar1 group,
        /// then parity[34] from indexpar2, which includes the just-set parity[1], so parity[34]
        /// depends on it. Last, parity[0] is computed over 1..34 so the whole frame has odd weight.
        /// </summary>
        public static byte[] FormatToCorporate1000_35bit(ushort FC, uint Cardnumber)
        {
            byte[] buffer = new byte[6];
            byte parity1 = 0;
            byte parity2 = 0;
            byte count = 0;
            byte[] indexpar1 = new byte[] { 3, 4, 6, 7, 9, 10, 12, 13, 15, 16, 18, 19, 21, 22, 24, 25, 27, 28, 30, 31, 33, 34 };
            byte[] indexpar2 = new byte[] { 2, 3, 5, 6, 8, 9, 11, 12, 14, 15, 17, 18, 20, 21, 23, 24, 26, 27, 29, 30, 32, 33 };
            byte[] parity = new byte[35];
            BitBuffer rawdatabit = new BitBuffer(buffer, true);

            for (int i = 0; i < 12; i++)
            {
                parity[2 + i] = (byte)(Utils.GetBitStatus(FC, 11 - i) ? 1 : 0);
            }

            for (int i = 0; i < 20; i++)
            {
                parity[14 + i] = (byte)(Utils.GetBitStatus(Cardnumber, 19 - i) ? 1 : 0);
            }

            for (int i = 0; i < 22; i++)
            {
                parity1 += parity[indexpar1[i] - 1];
            }
            parity[1] = (parity1 % 2) != 0 ? (byte)1 : (byte)0;

            for (int i = 0; i < 22; i++)
            {
                parity2 += parity[indexpar2[i] - 1];
            }
            parity[34] = (parity2 % 2) == 1 ? (byte)0 : (byte)1;

            for (int i = 0; i < 34; i++)
            {
                count += parity[1 + i];
            }
            parity[0] = (count % 2) == 1 ? (byte)0 : (byte)1;//bit0 parity is bit1~34 count is odd number

            // Header byte 0x28 holds markers at bits 10 and 12 (47 - 35), which CheckWGLength
            // reads as 35. The frame goes to bits 13..47.
            Array.Clear(buffer, 0, 6);
            buffer[0] = 0x00;
            buffer[1] = 0x28;

            for (int i = 0; i < 35; i++)
            {
                rawdatabit.SetBitAtIndex(13 + i, parity[i] == 1 ? true : false);
            }
            return buffer;
        }
        /// <summary>
        /// rawdata[2..23] holds the low 22 bits of CompanyIDCode and [24..46] the low 23 bits of
        /// CardIDNumber, both MSB-first. rawdata[1] makes the index1 positions
        /// (rawdata[3,4,6,7,...,45,46]) even and rawdata[47] makes the index2 positions
        /// (rawdata[2,3,5,6,...,44,45]) odd. rawdata[0] makes all 48 bits odd, so it must be
        /// computed last.
        /// </summary>
        public static byte[] FormatToCorporate1000_48bit(uint CompanyIDCode, uint CardIDNumber)
        {
            int num1 = 0;
            int num2 = 0;
            int num3 = 0;
            byte[] buffer = new byte[12];
            byte[] rawdata = new byte[48];
            byte[] index1 = new byte[30] { 4, 5, 7, 8, 10, 11, 13, 14, 16, 17, 19, 20, 22, 23, 25, 26, 28, 29, 31, 32, 34, 35, 37, 38, 40, 41, 43, 44, 46, 47 };
            byte[] index2 = new byte[30] { 3, 4, 6, 7, 9, 10, 12, 13, 15, 16, 18, 19, 21, 22, 24, 25, 27, 28, 30, 31, 33, 34, 36, 37, 39, 40, 42, 43, 45, 46 };
            for (int i = 0; i < 22; i++)
            {
                rawdata[2 + i] = (byte)(Utils.GetBitStatus(CompanyIDCode, 21 - i) ? 1 : 0);
            }
            for (int i = 0; i < 23; i++)
            {
                rawdata[24 + i] = (byte)(Utils.GetBitStatus(CardIDNumber, 22 - i) ? 1 : 0);
            }
            for (int i = 0; i < 30; i++)
            {
                num1 += rawdata[index1[i] - 1];
            }
            num1 = ((num1 % 2) == 0 ? 0 : 1);
            rawdata[1] = (byte)num1;
            for (int i = 0; i < 30; i++)
            {
                num2 += rawdata[index2[i] - 1];
            }
            num2 = ((num2 % 2) != 0 ? 0 : 1);
            rawdata[47] = (byte)num2;
            for (int i = 0; i < 47; i++)
            {
                num3 += rawdata[1 + i];
            }
            num3 = ((num3 % 2) != 0 ? 0 : 1);
            rawdata[0] = (byte)num3;
            Array.Clear(buffer, 0, 12);
            // Corporate1000_48bitDecode matches these six bytes exactly, and CheckWGLength sees
            // the 0x09/0xE0 header and the marker at bit 47. The frame fills bits 48..95.
            buffer[0] = 9;
            buffer[1] = 224;
            buffer[2] = 0;
            buffer[3] = 0;
            buffer[4] = 0;
            buffer[5] = 1;
            BitBuffer bit = new BitBuffer(buffer, true);
            for (int i = 48; i < 96; i++)
            {
                bit.SetBitAtIndex(i, (rawdata[i - 48] == 1 ? true : false));
            }
            return bit.GetBitBuffer();
        }
        /// <summary>
        /// Instead of calling CheckWGLength, requires the first six bytes to equal
        /// FormatToCorporate1000_48bit's header. It then reads bits 48..95 into buffer1 and checks
        /// the encoder's three parity rules. Both outputs are zeroed before extraction, and on a
        /// false return they are untouched.
        /// </summary>
        public static bool Corporate1000_48bitDecode(byte[] rawdata, ref uint CompanyIDCode, ref uint CardIDNumber)
        {
            int num1 = 0;
            int num2 = 0;
            int num3 = 0;
            byte[] buffer1 = new byte[48];
            byte[] index1 = new byte[30] { 4, 5, 7, 8, 10, 11, 13, 14, 16, 17, 19, 20, 22, 23, 25, 26, 28, 29, 31, 32, 34, 35, 37, 38, 40, 41, 43, 44, 46, 47 };
            byte[] index2 = new byte[30] { 3, 4, 6, 7, 9, 10, 12, 13, 15, 16, 18, 19, 21, 22, 24, 25, 27, 28, 30, 31, 33, 34, 36, 37, 39, 40, 42, 43, 45, 46 };
            BitBuffer rawdatabit = new BitBuffer(rawdata, true);
            if (rawdata[0] != 0x09 || rawdata[1] != 0xE0 || rawdata[2] != 0x00 || rawdata[3] != 0x00 || rawdata[4] != 0x00 || rawdata[5] != 0x01) return false;

            for (int i = 0; i < 48; i++)
            {
                buffer1[i] = rawdatabit.GetBitAtIndex(48 + i) ? (byte)1 : (byte)0;
            }
            for (int i = 0; i < 30; i++)
            {
                num1 += (buffer1[index1[i] - 1] == 0 ? 0 : 1);
            }
            num1 += buffer1[1];
            if (num1 % 2 != 0) return false;

            for (int i = 0; i < 30; i++)
            {
                num2 += buffer1[index2[i] - 1] > 0 ? 1 : 0;
            }
            num2 += buffer1[47];
            if (num2 % 2 != 1) return false;

            for (int i = 0; i < 48; i++)
            {
                num3 += buffer1[i] > 0 ? 1 : 0;
            }
            if (num3 % 2 != 1) return false;

            CompanyIDCode = 0;
            for (int i = 0; i < 22; i++)
            {
                Utils.SetBitStatus(ref CompanyIDCode, (21 - i), (buffer1[2 + i] > 0 ? true : false));
            }
            CardIDNumber = 0;
            for (int i = 0; i < 23; i++)
            {
                Utils.SetBitStatus(ref CardIDNumber, (22 - i), (buffer1[24 + i] > 0 ? true : false));
            }

            return true;
        }
    }
}
