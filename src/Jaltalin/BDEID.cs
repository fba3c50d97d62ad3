/*
 * Converts a 64-bit identifier between a byte array and four fields: a flag bit, a
 * transponder-type bit, a 10-bit manufacturer code and a 22-bit serial number, with a fixed 30-bit
 * block between them. BDEDecode reads the fields from a BitBuffer and returns false if the flag is
 * set or the fixed block differs. BDEToBytes writes the same layout back, so decoding its output
 * succeeds only while AnimalFlag is false.
 */
using System.Freevision;

namespace Jaltalin
{
    public class BDEID
    {
        private bool animalflag;
        private bool typeoftransponder;
        /// <summary>
        /// Fixed content of bits 2 to 31. Read as a 30-bit field, most significant first, 0x400000
        /// (bit 22) lands on buffer bit 9, and every other bit in that range is zero.
        /// </summary>
        private const uint reserved = 0x400000;
        private ushort manufacturercode;
        private uint serialnumber;

        public BDEID()
        {
            animalflag = false;
            typeoftransponder = false;
            manufacturercode = 0;
            serialnumber = 0;
        }
        public BDEID(bool flag, bool type, ushort mancode, uint serialcode)
        {
            animalflag = flag;
            typeoftransponder = type;
            manufacturercode = mancode;
            serialnumber = serialcode;
        }

        /// <summary>
        /// 描述数据的64位布局和编码规则，位"0"为最高有效位(MSB)，起始索引=0
        /// 按位"0"进行编码，例如源数据位"f"对应位索引"0"
        /// </summary>
        /// <param name="data64bit"></param>
        public bool BDEDecode(byte[] data64bit)
        {

            BitBuffer bitArray = new System.Freevision.BitBuffer(data64bit, true);
            // This local shadows the constant field, so the bits read from the input can be
            // compared against the constant below.
            uint reserved = 0;
            animalflag = bitArray.GetBitAtIndex(0);//位0
            // A set flag ends decoding with false; animalflag already holds the read value, and
            // the other fields keep their previous values.
            if (animalflag)
            {
                return false;
            }

            typeoftransponder = bitArray.GetBitAtIndex(1);  //位1
            for (int i = 0; i < 30; i++) //位2到位31
            {
                // Bit 2 goes to position 29 and bit 31 to position 0, so earlier buffer bits are
                // more significant.
                System.Freevision.Utils.SetBitStatus(ref reserved, (29 - i), bitArray.GetBitAtIndex(2 + i));
            }
            // typeoftransponder has already been overwritten here even when this returns false.
            if (reserved != 0x400000)//保留位规则
            {
                return false;
            }
            for (int i = 0; i < 10; i++)	//位32到位41
            {
                System.Freevision.Utils.SetBitStatus(ref manufacturercode, (9 - i), bitArray.GetBitAtIndex(32 + i));
            }
            for (int i = 0; i < 22; i++)//位42到位63
            {
                System.Freevision.Utils.SetBitStatus(ref serialnumber, (21 - i), bitArray.GetBitAtIndex(42 + i));
            }
            return true;
        }


        /// <summary>
        /// 编码为64位字节数组。
        /// </summary>
        public byte[] BDEToBytes()
        {
            // The buffer is created with the same second argument as in BDEDecode and filled in
            // the order the decoder reads it.
            BitBuffer bitArray = new BitBuffer(64, true);
            bitArray.SetBitAtIndex(0, animalflag);//位0
            bitArray.SetBitAtIndex(1, typeoftransponder); //位1
            for (int i = 0; i < 30; i++) //位2到位31
            {
                // This uses the constant field, since no local shadows it here.
                bitArray.SetBitAtIndex(2 + i, Utils.GetBitStatus(reserved, (29 - i)));
            }
            for (int i = 0; i < 10; i++)	//位32到位41
            {
                // Only the low 10 bits are written, so a code above 1023 loses its upper bits;
                // 1025 encodes as 1.
                bitArray.SetBitAtIndex(32 + i, Utils.GetBitStatus(manufacturercode, (9 - i)));
            }
            for (int i = 0; i < 22; i++)//位42到位63
            {
                bitArray.SetBitAtIndex(42 + i, Utils.GetBitStatus(serialnumber, (21 - i)));
            }
            return bitArray.GetBitBuffer();
        }

        /// <summary>
        /// Animal属性标志。值应设置为：“0”
        /// </summary>
        public bool AnimalFlag
        {
            get
            {
                return animalflag;
            }
            set
            {
                animalflag = value;
            }
        }
        /// <summary>
        /// 转发器类型。值应设置为:
        /// "0"-转发器符合ISO 11784和ISO 11785(FDX-B转发器)
        /// "1"-转发器不符合ISO 11784和ISO 11785(非FDX-B转发器
        /// </summary>
        public bool TypeOfTransponder
        {
            get
            {
                return typeoftransponder;
            }
            set
            {
                typeoftransponder = value;
            }
        }

        /// <summary>
        /// 制造商代码.(见Note 2)
        /// </summary>
        public ushort ManufacturerCode
        {
            get
            {
                return manufacturercode;
            }
            set
            {
                manufacturercode = value;
            }
        }
        /// <summary>
        /// 序列号:标识转发器，尽可能位于全球标识标记上、阅读器、附属项目等。
        /// </summary>
        public uint SerialNumber
        {
            // Only values from 0 to 4194303 survive a round trip, because 22 bits are encoded.
            get
            {
                return serialnumber;
            }
            set
            {
                serialnumber = value;
            }
        }
    }
}
