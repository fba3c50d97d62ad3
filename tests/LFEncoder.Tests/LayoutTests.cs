using System;
using System.Collections.Generic;
using System.Freevision;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace LFEncoder.Tests
{
    //云端 layout 与 UserDefinedFormat / cloud layouts and UserDefinedFormat
    public class LayoutTests
    {
        /// <summary>
        /// For example, Bits(1, 3) gives "1,2,3".
        /// </summary>
        static string Bits(int from, int to) => string.Join(",", Enumerable.Range(from, to - from + 1));

        //H10301 的 layout，可附加常量位 / the H10301 layout, with optional constant bits
        static UserDefinedFormat H26(string constants = "")
        {
            // Bit 0 holds parity over bits 1–12, bits 1–8 hold the FC, bits 9–24 the card number,
            // and bit 25 holds parity over 13–24.
            var uf = new UserDefinedFormat("{\"CardType\":\"HID\",\"BitLength\":26,\"HEX\":false,\"IsLongFormat\":false," +
                $"\"Fields\":{{\"Facility Code\":[{Bits(1, 8)}],\"Card Number\":[{Bits(9, 24)}]}}," +
                $"\"Parity\":[{{\"ParityType\":true,\"Paritylocation\":0,\"Paritybits\":[{Bits(1, 12)}]}}," +
                $"{{\"ParityType\":false,\"Paritylocation\":25,\"Paritybits\":[{Bits(13, 24)}]}}],\"Constant\":[{constants}]}}");
            Assert.True(uf.DecodeFormatString());
            return uf;
        }

        static Dictionary<string, ulong> Card(ulong fc, ulong cn) => new Dictionary<string, ulong> { { "Facility Code", fc }, { "Card Number", cn } };

        [Fact]
        public void Hid26LayoutWritesH10301AndDecodesBack()
        {
            var uf = H26();
            // The cases cover zero, each field's maximum (255, 65535) and alternating bit
            // patterns.
            foreach (var (fc, cn) in new[] { (0, 0), (1, 1), (123, 45678), (255, 65535), (0x5A, 0x0F0F) })
            {
                byte[] raw = uf.FormatToUserDefinedFormat(Card((ulong)fc, (ulong)cn));
                // The generic layout must produce the same bytes as the dedicated H10301 encoder.
                Assert.Equal(HIDCode.FormatToH10301((byte)fc, (ushort)cn), raw);
                Assert.True(uf.UserDefinedFormatDecode(raw, out var back));
                // Decoding returns the fields in layout order.
                Assert.Equal(new[] { "Facility Code", "Card Number" }, back.Keys);
                Assert.Equal(new ulong[] { (ulong)fc, (ulong)cn }, back.Values);
            }
        }

        [Fact]
        public void FlippedParityBitFailsToDecode()
        {
            var uf = H26();
            foreach (int bit in new[] { 22, 47 })   //首尾校验位 / leading and trailing parity bits
            {
                byte[] raw = uf.FormatToUserDefinedFormat(Card(123, 45678));
                // Bits count from the MSB of byte 0: bit 22 is byte 2, mask 0x80 >> 6 = 0x02.
                raw[bit / 8] ^= (byte)(0x80 >> (bit % 8));
                Assert.False(uf.UserDefinedFormatDecode(raw, out _));
            }
        }

        [Fact]
        public void WrongConstantOrLengthFails()
        {
            var fixedbit = H26("{\"staticbit\":true,\"Constantlocation\":1}");   //FC 最高位固定为 1
            Assert.True(fixedbit.UserDefinedFormatDecode(fixedbit.FormatToUserDefinedFormat(Card(0x80, 7)), out _));
            // This frame is built without the constant, so the top FC bit is 0 and the constant
            // check rejects it.
            Assert.False(fixedbit.UserDefinedFormatDecode(H26().FormatToUserDefinedFormat(Card(0x01, 7)), out _));

            var uf = H26();
            byte[] raw = uf.FormatToUserDefinedFormat(Card(1, 2));
            // A frame cut to 5 bytes is refused.
            Assert.False(uf.UserDefinedFormatDecode(raw.Take(5).ToArray(), out _));
            Assert.False(uf.UserDefinedFormatDecode(new byte[] { 0, 0x28, 0, 0, 0, 3 }, out _));   //35 位帧 / a 35-bit frame
            // A layout naming bit 30 in a 26-bit frame is refused.
            Assert.False(new UserDefinedFormat("{\"CardType\":\"HID\",\"BitLength\":26,\"Fields\":{\"Card Number\":[30]}}").DecodeFormatString());
            Assert.False(new UserDefinedFormat(null).DecodeFormatString());
        }

        [Fact]
        public void LayoutDropDownAndSelectionFillPanel()
        {
            TestHost.Start();
            var combo = TestHost.Field<ComboBox>("comboBox_userdefinedformat");
            var panel = TestHost.Field<Panel>("panel1");
            TestHost.Call("comboBox_userdefinedformat_DropDown", combo, EventArgs.Empty);
            var items = TestHost.Ui(() => combo.Items.Cast<string>().ToList());
            Assert.Contains("Other Format", items);
            TestHost.Ui(() => combo.SelectedIndex = items.IndexOf("HID H10301 26-bit"));   //也触发所接的事件 / also raises the wired event
            // Running the handler a second time must still leave exactly two boxes, so it replaces
            // the panel's controls rather than adding to them.
            TestHost.Call("comboBox_userdefinedformat_SelectedIndexChanged", combo, EventArgs.Empty);
            var texts = TestHost.Ui(() => panel.Controls.OfType<Label>().Select(l => l.Text).ToList());
            Assert.Equal(2, TestHost.Ui(() => panel.Controls.OfType<TextBox>().Count()));
            // The labels show names first, then ranges: 8 bits give 0~255 and 16 bits give
            // 0~65535.
            Assert.Equal(new[] { "Facility Code", "Card Number", "0~255", "0~65535" }, texts);
            Assert.Equal("1 credit per each write", TestHost.Ui(() => TestHost.Field<Label>("label_programcost").Text));
        }

        [Fact]
        public void DecreaseAuthRefusedUntilBalanceSet()
        {
            TestHost.Start();
            TestHost.SetBalance(0);
            //余额不足时窗体弹出提示框，关掉它 / the refusal shows a message box: close it
            var refused = Task.Run(() => TestHost.Lf.DecreaseAuth("WGIDProx", "test", 1));
            while (!refused.Wait(200))
                TestHost.CloseDialogs();
            // -2 means refused for lack of credit; 0 means the credit was taken.
            Assert.Equal(-2, refused.Result);
            TestHost.SetBalance(3);
            Assert.Equal(0, TestHost.Lf.DecreaseAuth("WGIDProx", "test", 1));
            // The balance is left at 0 for whatever runs next.
            TestHost.SetBalance(0);
        }
    }
}
