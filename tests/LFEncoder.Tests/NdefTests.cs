using System.Linq;
using System.Text;
using NdefLibrary.Ndef;
using NdefLibraryWin.Ndef;
using Thought.vCards;
using VcardLibrary;
using Xunit;

public class NdefTests
{
    [Fact]
    public void UriRecordMessageBytes()
    {
        var message = new NdefMessage { new NdefUriRecord { Uri = "https://www.example.com/x" } };
        // MB|ME|SR + TNF well-known, type length 1, payload length 14, "U", prefix code 02 ("https://www.")
        var expected = new byte[] { 0xD1, 0x01, 0x0E, 0x55, 0x02 }.Concat(Encoding.ASCII.GetBytes("example.com/x"));
        Assert.Equal(expected, message.ToByteArray());
        // A scheme with no prefix code keeps its full text.
        Assert.Equal("tel:+123", new NdefUriRecord { Uri = "tel:+123" }.Uri);
        // An empty message serialises to zero bytes, not an empty record.
        Assert.Empty(new NdefMessage().ToByteArray());
    }

    [Fact]
    public void LongPayloadUsesFourByteLength()
    {
        // A 300-byte payload exceeds 255, so the record cannot use SR and takes a 4-byte length.
        var mime = new NdefSpMimeTypeRecord { NfcMimeType = new string('a', 300) };
        var message = new NdefMessage { mime, new NdefSpActRecord() };
        byte[] bytes = message.ToByteArray();
        // first record: MB, no SR, TNF 1; length 00 00 01 2C; type "t"
        Assert.Equal(new byte[] { 0x81, 0x01, 0x00, 0x00, 0x01, 0x2C, (byte)'t' }, bytes.Take(7));
        // second record follows the 300 payload bytes: ME|SR, TNF 1, "act", one zero byte
        Assert.Equal(new byte[] { 0x51, 0x03, 0x01, (byte)'a', (byte)'c', (byte)'t', 0x00 }, bytes.Skip(307));
    }

    [Fact]
    public void VcardRoundTripThroughRecord()
    {
        // The name mixes a non-ASCII letter, an apostrophe, a comma and a semicolon, so escaping
        // must survive the round trip.
        var card = new vCard { FormattedName = "Zoë O'Neil, Jr.", FamilyName = "O'Neil; Jr", GivenName = "Zoë" };
        card.Phones.Add(new vCardPhone { FullNumber = "+1 555 0100" });
        card.EmailAddresses.Add(new vCardEmailAddress { Address = "zoe@example.com", EmailType = vCardEmailAddressType.AOL });
        card.Websites.Add(new vCardWebsite { Url = "https://example.com/zoe", WebsiteType = vCardWebsiteTypes.Work });
        var record = new NdefVcardRecord(card);
        Assert.Equal(TypeNameFormatType.Mime, record.TypeNameFormat);
        Assert.Equal("text/x-vCard", Encoding.ASCII.GetString(record.Type));

        // The record is re-parsed through a plain NdefRecord copy, as a record read back from a
        // tag would be.
        vCard back = new NdefVcardRecord(new NdefRecord(record)).ContactData;
        Assert.Equal(card.FormattedName, back.FormattedName);
        Assert.Equal(card.FamilyName, back.FamilyName);
        Assert.Equal(card.GivenName, back.GivenName);
        Assert.Equal("+1 555 0100", back.Phones.Single().FullNumber);
        Assert.Equal(vCardEmailAddressType.AOL, back.EmailAddresses.Single().EmailType);
        Assert.Equal("zoe@example.com", back.EmailAddresses.Single().Address);
        Assert.Equal(vCardWebsiteTypes.Work, back.Websites.Single().WebsiteType);
        Assert.Equal(card.Websites[0].Url, back.Websites.Single().Url);
    }
}
