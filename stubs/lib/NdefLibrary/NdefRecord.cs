// Stand-in for the NdefLibrary NDEF core: one NDEF record (type name format, type, payload).
// Only the members the program's records (NdefSp*Record, NdefVcardRecord) and Form1_lf use.
namespace NdefLibrary.Ndef
{
    /// <summary>
    /// NFC Forum Type Name Format (TNF) values, the low 3 bits of a record header.
    /// </summary>
    public enum TypeNameFormatType : byte
    {
        Empty = 0x00,
        NfcRtd = 0x01,      // NFC Forum well-known type
        Mime = 0x02,        // RFC 2046 media type
        Uri = 0x03,         // absolute URI
        ExternalRtd = 0x04, // NFC Forum external type
        Unknown = 0x05,
        Unchanged = 0x06,
        Reserved = 0x07
    }

    public class NdefRecord
    {
        protected byte[] _payload;

        public TypeNameFormatType TypeNameFormat { get; set; }

        public byte[] Type { get; set; }

        public byte[] Payload
        {
            get { return _payload; }
            set { _payload = value; }
        }

        public NdefRecord(TypeNameFormatType tnf, byte[] type)
        {
            TypeNameFormat = tnf;
            Type = type;
        }

        /// <summary>
        /// 复制构造 / copy: takes the other record's format, type and payload (arrays are shared, not cloned).
        /// </summary>
        public NdefRecord(NdefRecord other)
        {
            TypeNameFormat = other.TypeNameFormat;
            Type = other.Type;
            _payload = other._payload;
        }
    }
}
