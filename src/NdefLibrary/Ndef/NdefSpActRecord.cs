namespace NdefLibrary.Ndef
{
    using System.Linq;
    using System.Text;


    /// <summary>
    /// This class represents a Smart Poster NDEF 'action' record. This record does not
    /// contain any payload but contains a single byte 'action control byte'. It may be 
    /// present to describe what action should be taken on the Smart Poster payload 
    /// (e.g., launch a browser, view contact information, or send a phone call). If no 
    /// 'action' record is included within the Smart Poster, then the action should be 
    /// assumed to be 'do the action'.
    /// </summary>
    public class NdefSpActRecord : NdefRecord
    {
        /// <summary>
        /// A new action record carries one zero byte, which NfcAction reads back as DoAction.
        /// </summary>
        public NdefSpActRecord() :
            base(TypeNameFormatType.NfcRtd, RecordType)
        {
            _payload = new byte[1]; // Smart Poster Action Records always contain 1 byte payload
        }

        public NdefSpActRecord(NdefRecord other) : base(other)
        { }

        /// <summary>
        /// Returns true of the passed NdefRecord contains RecordType (Type="act")
        /// </summary>
        /// <param name="record">
        /// NdefRecord
        /// </param>
        /// <returns>
        /// bool
        /// </returns>
        public static bool IsRecordType(NdefRecord record)
        {
            // A record with no type is not an action record; this returns false instead of passing
            // null to SequenceEqual.
            if (record.Type == null)
                return false;

            // Both must hold: the format is NfcRtd and the type is exactly the three ASCII bytes
            // "act".
            return record.TypeNameFormat == TypeNameFormatType.NfcRtd && RecordType.SequenceEqual(record.Type);
        }

        /// <summary>
        /// Gets or sets the NFC Action Type. The Action Type specifies a recommendation
        /// of what should be done with this NDEF record/message.
        /// </summary>
        public NfcActionType NfcAction
        {
            get
            {
                // A payload that is not exactly one byte is read as DoAction, the same as if no
                // action record were present.
                if (Payload == null || 1 != Payload.Length)
                    return NfcActionType.DoAction;
                // Rfu (3) is a defined value and comes back as Rfu. Any byte not defined in
                // NfcActionType, such as 7, is reported as DoAction (0).
                return (NfcActionType)(System.Enum.IsDefined(typeof(NfcActionType), (int)Payload[0]) ? Payload[0] : 0);
            }

            set
            {
                // The enum value is cast straight to one byte, which replaces the whole payload.
                this.Payload = new[] { (byte)value };
            }
        }

        #region DefaultValues

        /// <summary>
        /// Specifies the Action Control Byte  for a Smart Poster
        /// </summary>
        public enum NfcActionType
        {
            /// <summary>
            /// the Smart Poster URL should open or execute
            /// </summary>
            DoAction = 0x00,

            /// <summary>
            /// the Smart Poster URL should be saved for later action without opening
            /// </summary>
            SaveForLater = 0x01,

            /// <summary>
            /// the Smart Poster URL should be enabled for editing
            /// </summary>
            OpenForEditing = 0x02,

            /// <summary>
            /// RFU
            /// </summary>
            Rfu = 0x03
        };

        /// <summary>
        /// local record type 
        /// </summary>
        private static readonly byte[] RecordType = Encoding.ASCII.GetBytes("act");

        #endregion DefaultValues
    }
}
