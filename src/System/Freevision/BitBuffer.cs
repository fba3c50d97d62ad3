namespace System.Freevision
{
    /// <summary>
    /// 按位访问字节数组。直接包装调用者的数组，写入即落在该数组中。
    /// msbFirst = true: 位 0 是第 0 字节的最高位 (MSB)；false: 位 0 是第 0 字节的最低位。
    /// Bit view over a byte array; it wraps the caller's array, so writes land in it.
    /// </summary>
    public class BitBuffer
    {
        private readonly byte[] buffer;
        private readonly bool msbFirst;

        public BitBuffer(byte[] data, bool msbFirst)
        {
            buffer = data;
            this.msbFirst = msbFirst;
        }
        public BitBuffer(int bits, bool msbFirst) : this(new byte[(bits + 7) / 8], msbFirst)
        {
        }

        private int Mask(int index)
        {
            return msbFirst ? 0x80 >> (index % 8) : 1 << (index % 8);
        }
        public bool GetBitAtIndex(int index)
        {
            return (buffer[index / 8] & Mask(index)) != 0;
        }
        public void SetBitAtIndex(int index, bool value)
        {
            if (value)
                buffer[index / 8] |= (byte)Mask(index);
            else
                buffer[index / 8] &= (byte)~Mask(index);
        }

        //返回被包装的数组本身 / the wrapped array itself
        public byte[] GetBitBuffer()
        {
            return buffer;
        }
        public void ClearBitBuffer()
        {
            Array.Clear(buffer, 0, buffer.Length);
        }
    }
}
