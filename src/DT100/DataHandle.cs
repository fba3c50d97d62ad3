using System;
using System.Text;


namespace DT100
{
    public class DataHandle
    {

        /// <summary>
        /// This XORs every byte from From to To, both inclusive. For example, 01 ^ 02 ^ 04 = 07.
        /// When To &lt; From the loop does not run and the result is 0.
        /// </summary>
        public byte LRCCal(byte[] dat, int From,int To)
        {
            byte val=0;
            for (int i = From; i <= To; i++)
            {                
                val = (byte)(val ^ dat[i]);
            }
            return val;
        }

        public bool LRCCheck(byte[] dat, int From, int To,byte CheckVal)
        {
            if (LRCCal(dat, From, To) == CheckVal)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Only negative offsets and counts are checked. A range past the end of either array
        /// throws IndexOutOfRangeException partway through, after earlier bytes have been copied.
        /// </summary>
        public void ByteCopy(byte[] From, int FromOffset, byte[] To, int ToOffset, int Cnt)
        {
            if (From == null || To == null)
            {
                throw (new ArgumentException());
            }
            if (FromOffset < 0 || ToOffset < 0 || Cnt < 0)
            {
                throw (new ArgumentException());
            }
            for (int i = 0; i < Cnt; i++)
                To[ToOffset + i] = From[FromOffset + i];
        }

        public byte[] strToHexByte(string hexString)
        {
            // Spaces are stripped first, so "0a ff" and "0AFF" both give {0x0A, 0xFF}. An odd last
            // digit is a byte of its own, so "ABC" gives {0xAB, 0x0C}.
            hexString = hexString.Replace(" ", "");
            if ((hexString.Length % 2) != 0)
                hexString += " ";
            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2).Trim(), 16);
            return returnBytes;
        }
        public string byteToHexStr(byte[] bytes)
        {
            string returnStr = "";
            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    // Every byte is followed by a space, including the last one. For example,
                    // {0x0A, 0xFF} gives "0A FF ". A null array gives "".
                    returnStr += bytes[i].ToString("X2") + " ";
                }
            }
            return returnStr;
        }

        public string byteToHexStrNoSpace(byte[] bytes)
        {
            string returnStr = "";
            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    returnStr += bytes[i].ToString("X2");
                }
            }
            return returnStr;
        }

        //Decimal To Byte Array
        public void DecToByteArray(long Value, int Len, out byte[] ByteArray, bool LowFirst)
        {
            ByteArray = new byte[Len];
            byte[] temp = new byte[Len];
            for (int i = 0; i < Len; i++)
            {
                // Only the low Len bytes of Value are kept. With Value 0x1234 and Len 2, LowFirst
                // gives {34, 12} and otherwise gives {12, 34}.
                temp[i] = (byte)(Value >> (8 * i));
            }
            if (LowFirst)
            {
                Array.Copy(temp, ByteArray, Len);
            }
            else
            {
                for (int i = 0; i < Len; i++)
                    ByteArray[i] = temp[Len - 1 - i];
            }
        }


        //String To Byte Array
        public byte[] StringToByte(string str)
        {
            // Encoding.Default is the machine's ANSI code page on .NET Framework, so the bytes for
            // non-ASCII text depend on system locale.
            return System.Text.Encoding.Default.GetBytes(str);
        }

        //Byte Array To Decimal
        public long  ByteArrayToDec(byte[] ByteArray, bool LowFirst)
        {
            int Len = ByteArray.Length;
            byte[] temp = new byte[Len];
            long Value = 0;
            // This is the inverse of DecToByteArray. {12, 34} with LowFirst false gives 0x1234.
            if (!LowFirst)
            {
                for (int i = 0; i < Len; i++)
                    temp[i] = ByteArray[Len - 1 - i];
            }
            else
            {
                Array.Copy(ByteArray, temp, Len);
            }

            for (int i = 0; i < Len; i++)
                Value += ((long)temp[i]) << (8 * i);
            return  Value;
        }


        //取字符串长度时需要将中文考虑长度。
        public int StringLengthGet(string str)
        {
            int len = 0;
            for (int i = 0; i < str.Length; i++)
            {
                // Characters from U+3000 to U+9FFF, which covers CJK ideographs and kana, count as
                // two. For example, two such characters plus "ab" gives 6.
                if (str[i] >= 0x3000 && str[i] <= 0x9fff)
                    len += 2;
                else
                    len++;
            }
            return len;
        }
    }
}
