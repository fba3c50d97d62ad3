/*
 * Enumerations used when reading and writing vCard data: access class, delivery address and email
 * kinds, value encoding, output format, gender and writer options.
 */
using System;

namespace VcardLibrary
{
    public enum vCardAccessClassification : int
    {
        Unknown = 0,
        Public,
        Private,
        Confidential
    }

    /// <summary>
    /// Bit flags, so kinds combine: Home plus Postal is 20, and Default (0) means no flag is set.
    /// </summary>
    [Flags]
    public enum vCardDeliveryAddressTypes : int
    {
        Default = 0,
        Domestic = 1,
        International = 2,
        Postal = 4,
        Parcel = 8,
        Home = 16,
        Work = 32
    }

    public enum vCardEmailAddressType : int
    {
        Internet = 0,
        AOL,
        AppleLink,
        AttMail,
        CompuServe,
        eWorld,
        IBMMail,
        MCIMail,
        PowerShare,
        Prodigy,
        Telex,
        X400
    }

    public enum vCardEncoding : int
    {
        Unknown = 0,
        Escaped,
        Base64,
        QuotedPrintable
    }

    public enum vCardFormat : int
    {
        Text = 0,
        JabberXml,
        Rdf,
        hCard
    }

    public enum vCardGender : int
    {
        Unknown = 0,
        Female,
        Male
    }

    /// <summary>
    /// IgnoreCommas is the only option bit; None means no options at all.
    /// </summary>
    [Flags]
    public enum vCardStandardWriterOptions : int
    {
        None = 0,
        IgnoreCommas = 1
    }
}
