/*
 * Enumerations for MIFARE tag work: authentication scheme, key kinds, crypto direction and
 * operation, tag types, DESFire file kinds and NTAG subtypes.
 */
namespace libnfccsharpConsoleApp1.libfreefare
{
    public enum AuthenticationScheme : int
    {
        AS_LEGACY = 0,
        AS_NEW
    }

    public enum MifareClassicKeyType : int
    {
        MFC_KEY_A = 0,
        MFC_KEY_B
    }

    public enum MifareCryptoDirection : int
    {
        MCD_SEND = 0,
        MCD_RECEIVE
    }

    public enum MifareCryptoOperation : int
    {
        MCO_ENCYPHER = 0,
        MCO_DECYPHER
    }

    /// <summary>
    /// MIFARE_KEY_LAST aliases AES128 (3), marking the top of the range 0 to 3.
    /// </summary>
    public enum MifareKeyType : int
    {
        MIFARE_KEY_DES = 0,
        MIFARE_KEY_2K3DES,
        MIFARE_KEY_3K3DES,
        MIFARE_KEY_AES128,
        MIFARE_KEY_LAST = MIFARE_KEY_AES128
    }

    /// <summary>
    /// Zero is FELICA, so a default-initialised value reads as a FeliCa tag rather than as unknown.
    /// </summary>
    public enum freefare_tag_type : int
    {
        FELICA = 0,
        MIFARE_MINI,
        MIFARE_CLASSIC_1K,
        MIFARE_CLASSIC_4K,
        MIFARE_DESFIRE,
        MIFARE_ULTRALIGHT,
        MIFARE_ULTRALIGHT_C,
        NTAG_21x
    }

    public enum mifare_desfire_file_types : int
    {
        MDFT_STANDARD_DATA_FILE = 0,
        MDFT_BACKUP_DATA_FILE,
        MDFT_VALUE_FILE_WITH_BACKUP,
        MDFT_LINEAR_RECORD_FILE_WITH_BACKUP,
        MDFT_CYCLIC_RECORD_FILE_WITH_BACKUP
    }

    /// <summary>
    /// NTAG_UNKNOWN is 0, so an unset subtype defaults to unknown.
    /// </summary>
    public enum ntag_tag_subtype : int
    {
        NTAG_UNKNOWN = 0,
        NTAG_213,
        NTAG_215,
        NTAG_216
    }
}
