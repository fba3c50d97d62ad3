/*
 * Holds a byte array with a write offset that the static BUFFER_ helpers fill from the front.
 * BUFFER_INIT or BUFFER_ALIAS sets the array and resets the offset, the appends advance it, and
 * GetData copies out what was written.
 */
using System;

namespace LibNFC4CSharp
{
    public class BUFFERMACRO
    {
        public byte[] buffer;
        public int buffersize;
        public int bufferoffset;
        public static void BUFFER_INIT(BUFFERMACRO buffer, int buffersize)
        {
            buffer.buffer = new byte[buffersize];
            buffer.buffersize = buffersize;
            buffer.bufferoffset = 0;
        }
        public static void BUFFER_APPEND(BUFFERMACRO buffer, byte data)
        {
            // Only the array bounds limit writing; buffersize is not consulted, so a write past
            // the array's end throws IndexOutOfRangeException.
            buffer.buffer[buffer.bufferoffset++] = data;
        }
        public static void BUFFER_APPEND_BYTES(BUFFERMACRO buffer, byte[] data,int offsize,int datalen)
        {
            int cnt = datalen;
            int i = 0;
            while (cnt>0)
            {
                BUFFER_APPEND(buffer, data[i+offsize]);
                i++;
                cnt--;
            }
        }
        public static void BUFFER_APPEND_LE(BUFFERMACRO buffer, byte[] data, int offsize, int datalen)
        {
            // Copies bytes in their given order with no swapping, the same as BUFFER_APPEND_BYTES.
            BUFFER_APPEND_BYTES(buffer, data, offsize, datalen);
        }
        public static int BUFFER_SIZE(BUFFERMACRO buffer)
        {
            return buffer.bufferoffset;
        }
        public static int BUFFER_MAXSIZE(BUFFERMACRO buffer)
        {
            return buffer.buffersize;
        }
        public static void BUFFER_ALIAS(BUFFERMACRO buffer, ref byte[] alias,int size)
        {
            // Appends afterwards write straight into the caller's array, and size may differ from
            // that array's real length.
            buffer.buffer = alias;
            buffer.buffersize = size;
            buffer.bufferoffset = 0;
        }
        public static void BUFFER_CLEAR(BUFFERMACRO buffer)
        {
            // Only the offset is reset; the old bytes stay in the array until they are
            // overwritten.
            buffer.bufferoffset = 0;
        }
        public byte[] GetData()
        {
            byte[] _ret = new byte[bufferoffset];
            Array.Copy(buffer, _ret, bufferoffset);
            return _ret;
        }
    }
}
