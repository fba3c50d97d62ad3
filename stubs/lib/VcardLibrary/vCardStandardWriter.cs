// Stand-in for the VcardLibrary writer: writes a vCard as vCard 3.0 text (CRLF lines; FN and N escaped, TEL, EMAIL, URL as they are).
using System.Collections.Generic;
using System.IO;
using Thought.vCards;

namespace VcardLibrary
{
    public class vCardStandardWriter
    {
        public void Write(vCard card, TextWriter output)
        {
            output.Write("BEGIN:VCARD\r\nVERSION:3.0\r\n");
            output.Write("N:" + Escape(card.FamilyName) + ";" + Escape(card.GivenName) + ";;;\r\n");
            output.Write("FN:" + Escape(card.FormattedName) + "\r\n");
            foreach (vCardPhone phone in card.Phones)
                output.Write("TEL:" + phone.FullNumber + "\r\n");
            foreach (vCardEmailAddress email in card.EmailAddresses)
                output.Write("EMAIL;TYPE=" + email.EmailType.ToString().ToUpperInvariant() + ":" + email.Address + "\r\n");
            foreach (vCardWebsite site in card.Websites)
            {
                var types = new List<string>();
                if ((site.WebsiteType & vCardWebsiteTypes.Personal) != 0)
                    types.Add("HOME");
                if ((site.WebsiteType & vCardWebsiteTypes.Work) != 0)
                    types.Add("WORK");
                output.Write("URL" + (types.Count > 0 ? ";TYPE=" + string.Join(",", types) : "") + ":" + site.Url + "\r\n");
            }
            output.Write("END:VCARD\r\n");
        }

        private static string Escape(string value)
        {
            return (value ?? "").Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\r\n", "\\n").Replace("\n", "\\n");
        }
    }
}
