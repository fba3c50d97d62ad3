// Stand-in for the NdefLibrary NDEF core: base of the vCard record, a MIME record of type "text/x-vCard".
using System.Text;

namespace NdefLibrary.Ndef
{
    public class NdefVcardRecordBase : NdefRecord
    {
        public NdefVcardRecordBase() : base(TypeNameFormatType.Mime, Encoding.ASCII.GetBytes("text/x-vCard"))
        { }

        public NdefVcardRecordBase(NdefRecord other) : base(other)
        { }
    }
}
