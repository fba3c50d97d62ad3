using System;
using System.Freevision;

namespace Jaltalin
{
    /// <summary>
    /// Holds the fields of a 64-bit animal identity code; AnimalDecode fills them and AnimalToBytes
    /// packs them back using the same bit positions.
    /// </summary>
    public class AnimalID
    {
        private bool animalflag;
        private ushort reserved;
        private bool datablock;
        private ushort countryID;
        private System.UInt64 nationalid;

        public AnimalID()
        {
            // Defaults to the animal layout so a new instance encodes with bit 0 set.
            animalflag = true;
            reserved = 0;
            countryID = 0;
            nationalid = 0;
            datablock = false;
        }
        public AnimalID(bool flag, ushort reserve, bool databloc, ushort country, System.UInt64 national)
        {
            animalflag = flag;
            reserved = reserve;
            datablock = databloc;
            countryID = country;
            nationalid = national;
        }

        /// <summary>
        /// Data 64 bit description , bit "0" MSB, start Bit-Index = 0
        /// enconding by bit "0", i.g source data bit "f" inbit pos "0"
        /// </summary>
        /// <param name="data64bit"></param>
        public bool AnimalDecode(byte[] data64bit)
        {
            // Bit index 0 is the most significant bit of the code, so field values are read MSB
            // first.
            BitBuffer bitArray = new System.Freevision.BitBuffer(data64bit, true);

            animalflag = bitArray.GetBitAtIndex(0); //Bit 0 to bit 0
            // A cleared bit 0 means the code is not an animal ID; decoding stops and the remaining
            // fields keep their previous values.
            if (!animalflag)
            {
                return false;
            }
            for (int i = 0; i < 14; i++)	//Bit 1 to bit 14
            {
                // Source bit 1 lands in reserved bit 13, so the first bit read becomes the field's
                // top bit.
                System.Freevision.Utils.SetBitStatus(ref reserved, (13 - i), bitArray.GetBitAtIndex(1 + i));
            }
            datablock = bitArray.GetBitAtIndex(15); 	//Bit 15 to bit 15 
            for (int i = 0; i < 10; i++)	//Bit 16 to bit 25 
            {
                System.Freevision.Utils.SetBitStatus(ref countryID, (9 - i), bitArray.GetBitAtIndex(16 + i));
            }
            // The national ID takes the last 38 bits, so values up to 2^38 - 1 (274877906943)
            // round-trip.
            for (int i = 0; i < 38; i++)// Bit 26 to bit 63
            {
                System.Freevision.Utils.SetBitStatus(ref nationalid, (37 - i), bitArray.GetBitAtIndex(26 + i));
            }
            // Reserved and the data block bit are stored as read; nothing here checks them.
            return true;
        }

        /// <summary>
        /// Encodes the animal ID into 64 bits.
        /// </summary>
        public byte[] AnimalToBytes()
        {
            BitBuffer bitArray = new BitBuffer(64, true);
            bitArray.SetBitAtIndex(0, animalflag); //Bit 0 to bit 0
            for (int i = 0; i < 14; i++)	//Bit 1 to bit 14
            {
                // Only the low 14 bits of reserved are written; higher bits are dropped.
                bitArray.SetBitAtIndex(1 + i, Utils.GetBitStatus(reserved, (13 - i)));
            }
            bitArray.SetBitAtIndex(15, datablock); 	//Bit 15 to bit 15 
            for (int i = 0; i < 10; i++)	//Bit 16 to bit 25 
            {
                // Only the low 10 bits of countryID fit, so 1023 is the largest country value that
                // survives encoding; 1024 would encode as 0.
                bitArray.SetBitAtIndex(16 + i, Utils.GetBitStatus(countryID, (9 - i)));
            }
            for (int i = 0; i < 38; i++)// Bit 26 to bit 63
            {
                // National ID bits above bit 37 are silently discarded.
                bitArray.SetBitAtIndex(26 + i, Utils.GetBitStatus(nationalid, (37 - i)));
            }
            return bitArray.GetBitBuffer();
        }

        /// <summary>
        /// Animal flag. Value shall be set to "1" for an animal ID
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
        /// Additional data block. Value shall be set:  "0" - additional data block is missing, "1" - additional data block is available
        /// </summary>
        public bool DataBlock
        {
            get
            {
                return datablock;
            }
            set
            {
                datablock = value;
            }
        }
        /// <summary>
        /// Reserved value should be set to “0” in any case
        /// </summary>
        public ushort Reserved
        {
            get
            {
                return reserved;
            }
            set
            {
                reserved = value;
            }
        }

        /// <summary>
        /// Country ID
        /// </summary>
        public ushort CountryID
        {
            get
            {
                return countryID;
            }
            set
            {
                countryID = value;
            }
        }

        /// <summary>
        /// National ID
        /// </summary>
        public ulong NationalID
        {
            get
            {
                return nationalid;
            }
            set
            {
                nationalid = value;
            }
        }
    }
}
