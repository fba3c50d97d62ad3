using DT100;
using NdefLibrary.Ndef;
using Newtonsoft.Json.Linq;
using RalreNo;
using System.Diagnostics;
using System.Freevision;
using System.Freevision.Rexid;
using System.Linq;
using System.Text;
using Xunit;

namespace LFEncoder.Tests
{
    /// <summary>Reader commands through the program's own classes, over the serial line to the reader stand-in.</summary>
    public class ReaderTests
    {
        /// <summary>
        /// Static so that one reader stays open across tests: xUnit builds a new ReaderTests for
        /// every test, and only the first one opens the port.
        /// </summary>
        static RexIDReader reader;
        static readonly byte[] nopwd = new byte[4];

        //每个测试从一张空白、未锁、无密码的卡开始
        public ReaderTests()
        {
            if (reader == null)
            {
                reader = new RexIDReader();
                Assert.True(reader.Open(TestHost.Env("LFENC_PORT")));
            }
            // Runs for every test, even when the reader is already open.
            SetCard("", "", false, "00000000");
        }

        static void SetCard(string type, string data, bool locked, string password)
        {
            JObject c = TestHost.Card;
            c["lf_type"] = type;
            c["lf_data"] = data;
            c["locked"] = locked;
            c["readonly"] = false;
            c["password"] = password;
            TestHost.Card = c;
        }

        [Fact]
        public void WgidWriteThenReadSameBytes()
        {
            byte[] raw = { 0x02, 0x00, 0x4E, 0x61, 0x3C, 0x15 };
            Assert.True(D10ND_CMD.WGIDWriteRawData(reader, 0, 0, nopwd, 0, raw));
            Assert.Equal(raw, D10ND_CMD.ReadWGIDRawData(reader));
        }

        [Fact]
        public void AwidReadGivesTypeAndId()
        {
            SetCard("AWID", "1A0123ABCD", false, "00000000");
            byte type;
            byte[] id;
            Assert.True(D10ND_CMD.AWIDReadID(reader, out type, out id));
            // The first hex byte of "1A0123ABCD" is 0x1A = 26 and becomes the type; the remaining
            // four bytes are the id.
            Assert.Equal(26, type);
            Assert.Equal(new byte[] { 0x01, 0x23, 0xAB, 0xCD }, id);
            // 写入后读回 / written, then read back
            Assert.True(D10ND_CMD.AWIDWriteID(reader, 0, false, nopwd, false, 34, new byte[] { 0x11, 0x22, 0x33, 0x44, 0x55 }));
            Assert.True(D10ND_CMD.AWIDReadID(reader, out type, out id));
            Assert.Equal(34, type);
            Assert.Equal(new byte[] { 0x11, 0x22, 0x33, 0x44, 0x55 }, id);
        }

        [Fact]
        public void FdxbRoundTripThroughForm()
        {
            // FDXB goes through Form1_lf, so the form must be up first; Start opens it only once.
            TestHost.Start();
            byte[] data = { 0x81, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x88 };
            Assert.True(TestHost.Lf.WriteFDXBRawdata(0, 0, nopwd, 0, data));
            Assert.Equal(data, TestHost.Lf.ReadFDXBRawdata());
            Assert.Equal("FDXB", (string)TestHost.Card["lf_type"]);
        }

        [Fact]
        public void HfFrameOfPartOfItsLengthAndOddHexDigits()
        {
            byte[] frame = new HFRequst(0, 0x0A, 0xB0, new byte[] { 1, 2, 3 }).ToBytearray();
            Assert.True(new HFRequst().ByteToPacket(frame));
            // 只收到一半的帧 / a frame read only in part
            Assert.False(new HFRequst().ByteToPacket(frame.Take(9).ToArray()));
            // Spaces are dropped and the odd last digit becomes its own byte: "AB C" gives 0xAB,
            // 0x0C.
            Assert.Equal(new byte[] { 0xAB, 0x0C }, new DataHandle().strToHexByte("AB C"));
        }

        [Fact]
        public void ReadOfOtherTypeFailsInTime()
        {
            SetCard("HID", "02004E613C15", false, "00000000");
            Stopwatch sw = Stopwatch.StartNew();
            Assert.Null(D10ND_CMD.ReadEMID(reader));
            byte[] id;
            Assert.False(D10ND_CMD.INDAPSKReadID(reader, out id));
            Assert.Null(D10ND_CMD.ReadLongWGIDRawData(reader));
            // All three failed reads together must fit in 3 × 800 = 2400 ms.
            Assert.True(sw.ElapsedMilliseconds < 3 * 800, "reads took " + sw.ElapsedMilliseconds + " ms");
        }

        [Fact]
        public void LockedCardOrWrongPasswordRefusesWrite()
        {
            byte[] raw = { 0x02, 0x00, 0x4E, 0x61, 0x3C, 0x15 };
            SetCard("HID", "020000000000", true, "00000000");
            Assert.False(D10ND_CMD.WGIDWriteRawData(reader, 0, 0, nopwd, 0, raw));
            // The stored data is unchanged, so the write was refused before anything was written.
            Assert.Equal("020000000000", (string)TestHost.Card["lf_data"]);

            SetCard("HID", "020000000000", false, "11223344");
            // This password differs from the card's only in its last byte (0x45 against 0x44).
            Assert.False(D10ND_CMD.WGIDWriteRawData(reader, 0, 1, new byte[] { 0x11, 0x22, 0x33, 0x45 }, 0, raw));
            Assert.Equal("020000000000", (string)TestHost.Card["lf_data"]);
            Assert.True(D10ND_CMD.WGIDWriteRawData(reader, 0, 1, new byte[] { 0x11, 0x22, 0x33, 0x44 }, 0, raw));
        }

        [Fact]
        public void PublishLongNdefLeavesWholeMessage()
        {
            TestHost.Start();
            NdefRecord record = new NdefRecord(TypeNameFormatType.Mime, Encoding.ASCII.GetBytes("application/octet-stream"));
            // The (byte) cast wraps, so the 2500 payload bytes cycle through 0..255.
            record.Payload = Enumerable.Range(0, 2500).Select(i => (byte)i).ToArray();
            byte[] message = new NdefMessage { record }.ToByteArray();
            // The check only means something for a message longer than 2 × 1023 = 2046 bytes.
            Assert.True(message.Length > 2 * 1023);
            Assert.True(TestHost.Lf.PublishRecord(record));
            Assert.Equal(Utils.byteToHexStr(message), (string)TestHost.Card["ndef"]);
        }
    }
}
