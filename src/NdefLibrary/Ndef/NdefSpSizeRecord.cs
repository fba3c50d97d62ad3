namespace NdefLibrary.Ndef
{
    using System.Linq;
    using System.Text;

    /// <summary>
    /// This class represents a Smart Poster NDEF 'size' record. This record does not
    /// contain any payload but contains 4 bytes which specify the size in bytes of the encoded 
    /// object that the Smart Poster identifies.
    /// </summary>
    public class NdefSpSizeRecord : NdefRecord
    {
        /// <summary>
        /// local record type 
        /// </summary>
        private static readonly byte[] RecordType = Encoding.ASCII.GetBytes("s");


        /// <summary>
        /// A new size record carries four zero bytes, so NfcSize starts at 0.
        /// </summary>
        public NdefSpSizeRecord() :
            base(TypeNameFormatType.NfcRtd, RecordType)
        {
            _payload = new byte[4]; // Smart Poster Size Records always contain 4 byte payload
        }

        public NdefSpSizeRecord(NdefRecord other) : base(other)
        { }

        /// <summary>
        /// Returns true of the passed NdefRecord contains RecordType (Type="s")
        /// </summary>
        /// <param name="record">
        /// NdefRecord
        /// </param>
        /// <returns>
        /// bool
        /// </returns>
        public static bool IsRecordType(NdefRecord record)
        {
            if (record.Type == null)
                return false;

            // Both must hold: the format is NfcRtd and the type is exactly the single ASCII byte
            // "s".
            return record.TypeNameFormat == TypeNameFormatType.NfcRtd && RecordType.SequenceEqual(record.Type);
        }

        /// <summary>
        /// Gets or sets the NFC Size. The NFC Size identifies the size in bytes of the encoded
        /// object that the Smart Poster identifies.
        /// </summary>
        public uint NfcSize
        {
            get
            {
                // A payload that is not exactly four bytes reads as 0, which looks the same as a
                // real size of zero.
                if (Payload == null || 4 != Payload.Length) 
                    return 0;

                // The payload is a big-endian 32-bit value. For example, bytes 00 01 11 70 give
                // 0x00011170 = 70000.
                return ((uint)Payload[0] << 24) | ((uint)Payload[1] << 16) | ((uint)Payload[2] << 8) | Payload[3];
            }

            set
            {
                // This writes the most significant byte first, so 70000 is stored as 00 01 11 70.
                // It always replaces the payload with exactly four bytes.
                Payload = new[]
                              {
                                  (byte)(value >> 24),
                                  (byte)(value >> 16),
                                  (byte)(value >> 8),
                                  (byte)(value & 0xFF)
                              };
            }
        }
    }
}
