/*
 * Packs a 12-bit application code into bits 0 to 11 and a 52-bit identification code into bits 12
 * to 63 of a 64-bit buffer, and reads them back the same way. Both fields are written and read
 * most significant bit first, so IndustrialIDDecode reverses IndustrialIDToBytes for values that
 * fit their widths.
 */
using System.Freevision;

namespace Jaltalin
{
    public class IndustrialID
    {
        private ushort Applicationcode;
        private ulong Identificationcode;

        public IndustrialID()
        {
            Applicationcode = 0;
            Identificationcode = 0;
        }
        public IndustrialID(ushort Appcode, ulong identicode)
        {
            this.Applicationcode = Appcode;
            this.Identificationcode = identicode;
        }

        /// <summary>
        /// 数据的64位布局和编码规则的描述，位"0"为最高有效位(MSB)，起始索引=0
        /// 按位"0"编码，例如，源数据位"f"位于索引“0”处
        /// </summary>
        /// <param name="data64bit"></param>
        /// <returns></returns>
        public bool IndustrialIDDecode(byte[] data64bit)
        {

            BitBuffer bitArray = new System.Freevision.BitBuffer(data64bit, true);
            for (int i = 0; i < 12; i++) //位0到位11
            {
                // Buffer bit 0 becomes position 11 of Applicationcode, so the first bit read is
                // the most significant.
                Utils.SetBitStatus(ref Applicationcode, (11 - i), bitArray.GetBitAtIndex(i));
            }
            for (int i = 0; i < 52; i++) //位12到位63
            {
                Utils.SetBitStatus(ref Identificationcode, (51 - i), bitArray.GetBitAtIndex(12 + i));
            }
            // No field is checked, so decoding always reports success.
            return true;
        }


        /// <summary>
        /// 编码为64位字节数组。
        /// </summary>
        public byte[] IndustrialIDToBytes()
        {
            BitBuffer bitArray = new BitBuffer(64, true);
            for (int i = 0; i < 12; i++) //位0到位11
            {
                // Only the low 12 bits are encoded, so an application code of 4096 becomes 0.
                bitArray.SetBitAtIndex(i, Utils.GetBitStatus(Applicationcode, (11 - i)));
            }
            for (int i = 0; i < 52; i++)//位12到位63
            {
                // Identification codes above 2^52 - 1 (4503599627370495) lose their upper bits.
                bitArray.SetBitAtIndex(12 + i, Utils.GetBitStatus(Identificationcode, (51 - i)));
            }
            return bitArray.GetBitBuffer();
        }

        /// <summary>
        /// 应用代码
        /// </summary>
        public ushort ApplicationCode
        {
            get
            {
                return Applicationcode;
            }
            set
            {
                Applicationcode = value;
            }
        }
        /// <summary>
        /// 识别代码:具有特定含义
        /// </summary>
        public ulong IdentificationCode
        {
            get
            {
                return Identificationcode;
            }
            set
            {
                Identificationcode = value;
            }
        }
    }
}
