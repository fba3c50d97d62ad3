using System.Linq;
using System.Text;
using System.IO;

using NdefLibrary.Ndef;

using VcardLibrary;

namespace NdefLibraryWin.Ndef
{
    public class NdefVcardRecord : NdefVcardRecordBase
    {
        private vCard _contactData;
        /// <summary>
        /// Every assignment rebuilds Payload. Changing the vCard object after assigning it does not
        /// update the payload until it is assigned again.
        /// </summary>
        public vCard ContactData
        {
            get { return _contactData; }
            set { _contactData = value;AssemblePayload(); }
        }

        public NdefVcardRecord() : base() { }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other"></param>
        public NdefVcardRecord(NdefRecord other)
            : base(other)
        {
            vCardStandardReader reader = new vCardStandardReader();
            // The other record's payload is parsed as UTF-8. Assigning ContactData then
            // re-serialises it, so the payload can differ byte-for-byte from the source.
            ContactData = reader.Read(new StringReader(Encoding.UTF8.GetString(_payload, 0, _payload.Length)));
        }

        public NdefVcardRecord(vCard contact):base()
        {
            ContactData = contact;
        }

        public NdefVcardRecord(string vCardString) : base()
        {
            vCardStandardReader reader = new vCardStandardReader();
            ContactData = reader.Read(new StringReader(vCardString));
        }

        public NdefVcardRecord(byte[] vCardByte) : base()
        {
            vCardStandardReader reader = new vCardStandardReader();
            ContactData = reader.Read(new StringReader(Encoding.UTF8.GetString(vCardByte, 0, vCardByte.Length)));
        }

        /// <summary>
        /// Re-assemble the base class' Payload from the wrapper class' representation of same.
        /// </summary>
        private void AssemblePayload()
        {
            // StreamWriter(Stream) writes UTF-8 without a byte order mark, which matches the UTF-8
            // decoding used by the constructors.
            vCardStandardWriter writer = new vCardStandardWriter();
            MemoryStream ms = new MemoryStream();
            StreamWriter sw = new StreamWriter(ms);
            writer.Write(ContactData, sw);
            // Flush before ToArray, otherwise text still buffered in the writer would be missing
            // from the payload.
            sw.Flush();
            Payload = ms.ToArray();
        }
    }
}
