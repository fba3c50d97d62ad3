using System.Data;
using System.Freevision;
using System.IO;
using LibNFC4CSharp;
using RalreNo;
using Xunit;

namespace LFEncoder.Tests
{
    // Card-number codecs (HIDCode, AWID over BitBuffer/Utils), AesCrypto and ExcelHelper.
    public class CodecTests
    {
        /// <summary>
        /// H10301 packs the 26-bit frame into 6 bytes; a single flipped parity bit must make
        /// decoding fail.
        /// </summary>
        [Fact]
        public void H10301_FrameBitsAndRoundTrip()
        {
            // FC 1, card 1: marker bits 10 and 21, leading parity 1 (bit 22), FC bit 30, card bit 46, trailing parity 0.
            Assert.Equal(new byte[] { 0x00, 0x20, 0x06, 0x02, 0x00, 0x02 }, HIDCode.FormatToH10301(1, 1));
            byte[] raw = HIDCode.FormatToH10301(123, 45678);
            byte fc = 0; ushort card = 0;
            Assert.True(HIDCode.H10301Decode(raw, ref fc, ref card));
            Assert.Equal(123, fc);
            Assert.Equal(45678, card);
            raw[5] ^= 0x01; // flip the trailing parity bit
            Assert.False(HIDCode.H10301Decode(raw, ref fc, ref card));
        }

        /// <summary>
        /// These cases run from 26 to 40 bits; card 3000000 needs 22 bits.
        /// </summary>
        [Theory]
        [InlineData(26, 0, 100, 5000)]
        [InlineData(34, 2, 1234, 56789)]
        [InlineData(37, 3, 65000, 400000)]
        [InlineData(40, 1, 4321, 3000000)]
        public void OtherFormat_RoundTrip(int len, int parity, int fc, int card)
        {
            byte[] raw = HIDCode.FormatToOther(len, parity, (ushort)fc, (uint)card);
            byte wglen = 0, par = 0; ushort outFc = 0; uint outCard = 0;
            Assert.True(HIDCode.OtherFormatDecode(ref wglen, ref par, ref outFc, ref outCard, raw));
            Assert.Equal(len, wglen);
            // Only the low six bits of the returned parity byte are compared with the value given.
            Assert.Equal(parity, par & 0x3F);
            Assert.Equal(fc, outFc);
            Assert.Equal((uint)card, outCard);
        }

        [Fact]
        public void H10304_RoundTrip()
        {
            ushort fc = 0; uint card = 0;
            Assert.True(HIDCode.H10304Decode(HIDCode.FormatToH10304(777, 123456), ref fc, ref card));
            Assert.Equal(777, fc);
            Assert.Equal(123456u, card);
            // a 48-bit Corporate 1000 frame (12 bytes) is not H10304
            Assert.False(HIDCode.H10304Decode(HIDCode.FormatToCorporate1000_48bit(1, 1), ref fc, ref card));
        }

        [Fact]
        public void BufferAppendLe_FromOffsetForLength()
        {
            BUFFERMACRO buf = new BUFFERMACRO();
            BUFFERMACRO.BUFFER_INIT(buf, 8);
            // Only bytes 1 and 2 of the source (offset 1, length 2) are appended, giving {2, 3}.
            BUFFERMACRO.BUFFER_APPEND_LE(buf, new byte[] { 1, 2, 3, 4 }, 1, 2);
            Assert.Equal(new byte[] { 2, 3 }, buf.GetData());
        }

        [Fact]
        public void Awid26_RoundTripAndParityFault()
        {
            AWID.AWID26BIT_Format(200, 65000, out byte format, out byte[] bits);
            Assert.True(AWID.AWID26BIT_Decode(format, bits, out byte fc, out ushort card));
            Assert.Equal(200, fc);
            Assert.Equal(65000, card);
            bits[0] ^= 0x80; // flip the leading parity bit
            Assert.False(AWID.AWID26BIT_Decode(format, bits, out fc, out card));
        }

        [Fact]
        public void Aes_RoundTripAndBadCipherText()
        {
            string cipher = AesCrypto.Encrypt("credits:100", "YOUR_SECRET_KEY", "YOUR_IV");
            Assert.Equal("credits:100", AesCrypto.Decrypt(cipher, "YOUR_SECRET_KEY", "YOUR_IV"));
            // Decrypt returns null both for text that is not base64 and for base64 too short to be
            // a cipher block.
            Assert.Null(AesCrypto.Decrypt("not base64 !", "YOUR_SECRET_KEY", "YOUR_IV"));
            Assert.Null(AesCrypto.Decrypt("AAAA", "YOUR_SECRET_KEY", "YOUR_IV"));
        }

        [Theory]
        [InlineData(".xls")]
        [InlineData(".xlsx")]
        public void Excel_WriteThenRead(string ext)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("FC");
            dt.Columns.Add("Card");
            for (int i = 1; i <= 3; i++)
                dt.Rows.Add(i, 1000 + i);
            // A fixed name per extension; the file is deleted at the end.
            string file = Path.Combine(Path.GetTempPath(), "codec_test" + ext);
            // Header row plus 3 data rows gives 4.
            Assert.Equal(4, ExcelHelper.DataTableToExcel(dt, "layout", true, file));
            DataTable back = ExcelHelper.ExcelToDataTable(file, null, true);
            Assert.Equal(new[] { "FC", "Card" }, new[] { back.Columns[0].ColumnName, back.Columns[1].ColumnName });
            Assert.Equal(3, back.Rows.Count);
            // Cells come back as strings.
            Assert.Equal("1003", back.Rows[2]["Card"]);
            File.WriteAllText(file, "not a workbook");
            // Content that is not a workbook gives null rather than an exception.
            Assert.Null(ExcelHelper.ExcelToDataTable(file, null, true));
            File.Delete(file);
        }
    }
}
