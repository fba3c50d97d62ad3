namespace System.Freevision
{
    /// <summary>
    /// 位与十六进制工具。位号 0 = 最低位 (LSB)。
    /// Bit and hex helpers; bit number 0 is the least significant bit of the value.
    /// </summary>
    public static class Utils
    {
        public static bool GetBitStatus(byte value, int bit)
        {
            return ((value >> bit) & 1) != 0;
        }
        public static bool GetBitStatus(ushort value, int bit)
        {
            return ((value >> bit) & 1) != 0;
        }
        public static bool GetBitStatus(uint value, int bit)
        {
            return ((value >> bit) & 1u) != 0;
        }
        public static bool GetBitStatus(ulong value, int bit)
        {
            return ((value >> bit) & 1ul) != 0;
        }

        public static void SetBitStatus(ref byte value, int bit, bool status)
        {
            value = (byte)(status ? value | (1 << bit) : value & ~(1 << bit));
        }
        public static void SetBitStatus(ref ushort value, int bit, bool status)
        {
            value = (ushort)(status ? value | (1 << bit) : value & ~(1 << bit));
        }
        public static void SetBitStatus(ref uint value, int bit, bool status)
        {
            value = status ? value | (1u << bit) : value & ~(1u << bit);
        }
        public static void SetBitStatus(ref ulong value, int bit, bool status)
        {
            value = status ? value | (1ul << bit) : value & ~(1ul << bit);
        }

        //位数所需的字节数 / bytes needed to hold the given number of bits
        public static int NumberForBitsToBytes(int bits)
        {
            return (bits + 7) / 8;
        }

        //"0A1B" -> {0x0A,0x1B}; 长度为奇数或含非十六进制字符时返回 null
        public static byte[] strToHexByte(string hexString)
        {
            if (hexString == null || hexString.Length % 2 != 0)
                return null;
            byte[] result = new byte[hexString.Length / 2];
            for (int i = 0; i < result.Length; i++)
            {
                if (!byte.TryParse(hexString.Substring(i * 2, 2), Globalization.NumberStyles.AllowHexSpecifier, null, out result[i]))
                    return null;
            }
            return result;
        }

        //{0x0A,0x1B} -> "0A1B"
        public static string byteToHexStr(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", "");
        }

        //两个数组长度和内容都相同时返回 true / true when both arrays hold the same bytes
        public static bool CheckTwoByteArray(byte[] a, byte[] b)
        {
            if (a == null || b == null || a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                    return false;
            }
            return true;
        }
    }
}
