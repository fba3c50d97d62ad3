// Stand-in for the NdefLibrary NDEF core: an NDEF message (list of records) and its NFC Forum byte form.
using System.Collections.Generic;
using System.IO;

namespace NdefLibrary.Ndef
{
    public class NdefMessage : List<NdefRecord>
    {
        /// <summary>
        /// NDEF bytes: per record a header (MB 0x80 first record, ME 0x40 last record, CF 0x20 never,
        /// SR 0x10 when the payload is shorter than 256 bytes, IL 0x08 never: no ID, TNF low 3 bits),
        /// type length, payload length (1 byte if SR, else 4 bytes big-endian), type, payload.
        /// An empty message gives an empty array.
        /// </summary>
        public byte[] ToByteArray()
        {
            var ms = new MemoryStream();
            for (int i = 0; i < Count; i++)
            {
                byte[] type = this[i].Type ?? new byte[0];
                byte[] payload = this[i].Payload ?? new byte[0];
                bool sr = payload.Length < 256;
                int header = (int)this[i].TypeNameFormat & 0x07;
                if (i == 0) header |= 0x80;
                if (i == Count - 1) header |= 0x40;
                if (sr) header |= 0x10;
                ms.WriteByte((byte)header);
                ms.WriteByte((byte)type.Length);
                if (sr)
                    ms.WriteByte((byte)payload.Length);
                else
                    for (int s = 24; s >= 0; s -= 8)
                        ms.WriteByte((byte)(payload.Length >> s));
                ms.Write(type, 0, type.Length);
                ms.Write(payload, 0, payload.Length);
            }
            return ms.ToArray();
        }
    }
}
