using System;
using System.Linq;
using System.Text;


namespace NdefLibrary.Ndef
{
    public class NdefSpMimeTypeRecord : NdefRecord
    {
        /// <summary>
        /// The record starts with an empty payload, so NfcMimeType reads as an empty string.
        /// </summary>
        public NdefSpMimeTypeRecord() :base(TypeNameFormatType.NfcRtd, RecordType)
        {
            _payload = new byte[0];
        }

        public NdefSpMimeTypeRecord(NdefRecord other) : base(other)
        { }

        /// <summary>
        /// Returns true of the passed NdefRecord contains RecordType (Type="t")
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
            // "t".
            return record.TypeNameFormat == TypeNameFormatType.NfcRtd && RecordType.SequenceEqual(record.Type);
        }

        /// <summary>
        /// Gets or sets the MIMEType. The MIMEType specifies a string of MIMEType
        /// </summary>
        public string NfcMimeType
        {
            // The payload is UTF-8 text with no length prefix or terminator. A null payload reads
            // as an empty string.
            get { return Payload == null ? string.Empty : Encoding.UTF8.GetString(Payload, 0, Payload.Length); }
            // The value must not be null, because Encoding.GetBytes throws on a null string.
            set { Payload = Encoding.UTF8.GetBytes(value); }
        }

        /// <summary>
        /// local record type 
        /// </summary>
        private static readonly byte[] RecordType = Encoding.ASCII.GetBytes("t");
    }
}
