using System.Freevision;
namespace RalreNo

{
    public class AWID
    {
        public static void AWID26BIT_Format( byte fc, ushort cardnumber,out byte cardformat,out byte [] bitdata)
        {
            byte leftparitybitcount = 0;
            byte rightparitybitcount = 0;
            cardformat = 26;
            bitdata = new byte[4];
            BitBuffer buffer = new BitBuffer(bitdata, true);
            for (int i = 0; i < 8; i++)
            {
                buffer.SetBitAtIndex(1 + i, Utils.GetBitStatus(fc, 7 - i));
            }
            for (int i = 0; i < 16; i++)
            {
                buffer.SetBitAtIndex(9 + i, Utils.GetBitStatus(cardnumber, 15 - i));
            }
            for (int i = 0; i < 12; i++)
            {
                leftparitybitcount += (byte)(buffer.GetBitAtIndex(1 + i) ? 1 : 0);
                rightparitybitcount += (byte)(buffer.GetBitAtIndex(13 + i) ? 1 : 0);
            }
            leftparitybitcount = (leftparitybitcount % 2 == 0) ? (byte)0 : (byte)1;
            rightparitybitcount = (rightparitybitcount % 2 == 0) ? (byte)1 : (byte)0;
            buffer.SetBitAtIndex(0, leftparitybitcount == 0 ? false : true);
            buffer.SetBitAtIndex(25, rightparitybitcount == 0 ? false : true);
        }
        public static bool AWID26BIT_Decode(byte cardformat, byte[] bitdata, out byte fc, out ushort cardnumber)
        {
            byte leftparitybitcount = 0;
            byte rightparitybitcount = 0;
            fc = 0;
            cardnumber = 0;
            if (cardformat != 26)
                return false;
            if (bitdata.Length != 4)
                return false;
            BitBuffer buffer = new BitBuffer(bitdata, true);
            for (int i = 0; i < 8; i++)
            {
                Utils.SetBitStatus(ref fc, 7 - i, buffer.GetBitAtIndex(1 + i));
            }
            for (int i = 0; i < 16; i++)
            {
                Utils.SetBitStatus(ref cardnumber, 15 - i, buffer.GetBitAtIndex(9 + i));
            }
            for (int i = 0; i < 13; i++)
            {
                leftparitybitcount += (byte)(buffer.GetBitAtIndex(0 + i) ? 1 : 0);
                rightparitybitcount += (byte)(buffer.GetBitAtIndex(13 + i) ? 1 : 0);
            }
            if (leftparitybitcount % 2 != 0) return false;
            if (rightparitybitcount % 2 != 1) return false;
            return true;
        }
        public static void AWIDRBH50_Format( ushort fc, uint cardnumber, out byte cardformat, out byte[] bitdata)
        {
            byte leftparitybitcount = 0;
            byte rightparitybitcount = 0;
             cardformat = 50;
            bitdata = new byte[7];
            BitBuffer buffer = new BitBuffer(bitdata, true);
            for (int i = 0; i < 16; i++)
            {
                buffer.SetBitAtIndex(1 + i, Utils.GetBitStatus(fc, 15 - i));
            }
            for (int i = 0; i < 32; i++)
            {
                buffer.SetBitAtIndex(17 + i, Utils.GetBitStatus(cardnumber, 31 - i));
            }
            for (int i = 0; i < 24; i++)
            {
                leftparitybitcount += (byte)(buffer.GetBitAtIndex(1 + i) ? 1 : 0);
                rightparitybitcount += (byte)(buffer.GetBitAtIndex(25 + i) ? 1 : 0);
            }
            leftparitybitcount = (leftparitybitcount % 2 == 0) ? (byte)0 : (byte)1;
            rightparitybitcount = (rightparitybitcount % 2 == 0) ? (byte)1 : (byte)0;
            buffer.SetBitAtIndex(0, leftparitybitcount == 0 ? false : true);
            buffer.SetBitAtIndex(49, rightparitybitcount == 0 ? false : true);
        }
        public static bool AWIDRBH50_Decode(byte cardformat, byte[] bitdata, out ushort fc, out uint cardnumber)
        {
            byte leftparitybitcount = 0;
            byte rightparitybitcount = 0;
            fc = 0;
            cardnumber = 0;
            if (cardformat != 50)
                return false;
            if (bitdata.Length !=7)
                return false;
            BitBuffer buffer = new BitBuffer(bitdata, true);
            for (int i = 0; i < 16; i++)
            {
                Utils.SetBitStatus(ref fc, 15 - i, buffer.GetBitAtIndex(1 + i));
            }
            for (int i = 0; i < 32; i++)
            {
                Utils.SetBitStatus(ref cardnumber, 31 - i, buffer.GetBitAtIndex(17 + i));
            }
            for (int i = 0; i < 25; i++)
            {
                leftparitybitcount += (byte)(buffer.GetBitAtIndex(0 + i) ? 1 : 0);
                rightparitybitcount += (byte)(buffer.GetBitAtIndex(25 + i) ? 1 : 0);
            }
            if (leftparitybitcount % 2 != 0) return false;
            if (rightparitybitcount % 2 != 1) return false;
            return true;
        }
        public static bool Rawdatadecode(byte[] bitdata, byte cardformat, ref string wgdata)
        {
            if(bitdata.Length != Utils.NumberForBitsToBytes(cardformat))
            {
                  return false;
            }
             BitBuffer buffer = new BitBuffer(bitdata, true);
             wgdata = "";
            for (int i = 0; i < cardformat; i++)
            {
                if (buffer.GetBitAtIndex(i))
                {
                    wgdata = wgdata + "1";
                }
                else
                {
                    wgdata = wgdata + "0";
                }
            }
            return true;
        }

    }



}
