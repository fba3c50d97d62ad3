// Stand-in for the NdefLibrary NDEF core: the NFC Forum URI record (well-known type "U").
using System;
using System.Text;

namespace NdefLibrary.Ndef
{
    public class NdefUriRecord : NdefRecord
    {
        /// <summary>
        /// URI identifier codes of the NFC Forum URI RTD: payload byte 0 is the index of the prefix.
        /// </summary>
        private static readonly string[] UriPrefixes =
        {
            "", "http://www.", "https://www.", "http://", "https://", "tel:", "mailto:",
            "ftp://anonymous:anonymous@", "ftp://ftp.", "ftps://", "sftp://", "smb://", "nfs://", "ftp://",
            "dav://", "news:", "telnet://", "imap:", "rtsp://", "urn:", "pop:", "sip:", "sips:", "tftp:",
            "btspp://", "btl2cap://", "btgoep://", "tcpobex://", "irdaobex://", "file://", "urn:epc:id:",
            "urn:epc:tag:", "urn:epc:pat:", "urn:epc:raw:", "urn:epc:", "urn:nfc:"
        };

        public NdefUriRecord() : base(TypeNameFormatType.NfcRtd, new byte[] { (byte)'U' })
        {
            _payload = new byte[1];
        }

        /// <summary>
        /// Set: the longest matching prefix becomes its code, the rest is stored as UTF-8.
        /// Get: prefix of the code (unknown codes as no prefix) + the rest.
        /// </summary>
        public string Uri
        {
            get
            {
                if (Payload == null || Payload.Length == 0)
                    return string.Empty;
                string prefix = Payload[0] < UriPrefixes.Length ? UriPrefixes[Payload[0]] : "";
                return prefix + Encoding.UTF8.GetString(Payload, 1, Payload.Length - 1);
            }
            set
            {
                int code = 0;
                for (int i = 1; i < UriPrefixes.Length; i++)
                    if (value.StartsWith(UriPrefixes[i], StringComparison.Ordinal) && UriPrefixes[i].Length > UriPrefixes[code].Length)
                        code = i;
                byte[] rest = Encoding.UTF8.GetBytes(value.Substring(UriPrefixes[code].Length));
                var payload = new byte[rest.Length + 1];
                payload[0] = (byte)code;
                Array.Copy(rest, 0, payload, 1, rest.Length);
                Payload = payload;
            }
        }
    }
}
