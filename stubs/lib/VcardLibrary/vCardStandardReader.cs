// Stand-in for the VcardLibrary reader: parses vCard 2.1/3.0 text (BEGIN:VCARD ... END:VCARD) into a vCard.
// Reads FN, N (escaped text), TEL, EMAIL, URL (taken as written); other properties are skipped. No quoted-printable or base64 decoding.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Thought.vCards;

namespace VcardLibrary
{
    public class vCardStandardReader
    {
        public vCard Read(TextReader reader)
        {
            var card = new vCard();
            // 折行展开 / unfold: a line starting with a space or tab continues the previous line
            var lines = new List<string>();
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                if (line.Length > 0 && (line[0] == ' ' || line[0] == '\t') && lines.Count > 0)
                    lines[lines.Count - 1] += line.Substring(1);
                else
                    lines.Add(line);
            }
            foreach (string l in lines)
            {
                int colon = l.IndexOf(':');
                if (colon < 0)
                    continue;
                string value = l.Substring(colon + 1);
                string[] parts = l.Substring(0, colon).Split(';');
                string name = parts[0].Substring(parts[0].IndexOf('.') + 1).ToUpperInvariant(); // drops a group "item1."
                // TYPE=A,B (3.0) or bare A;B (2.1)
                var types = new List<string>();
                for (int i = 1; i < parts.Length; i++)
                {
                    int eq = parts[i].IndexOf('=');
                    if (eq < 0 || parts[i].Substring(0, eq).Equals("TYPE", StringComparison.OrdinalIgnoreCase))
                        types.AddRange(parts[i].Substring(eq + 1).ToUpperInvariant().Split(','));
                }
                switch (name)
                {
                    case "END":
                        return card;
                    case "FN":
                        card.FormattedName = Unescape(value);
                        break;
                    case "N":
                        List<string> n = SplitEscaped(value);
                        card.FamilyName = n[0];
                        card.GivenName = n.Count > 1 ? n[1] : "";
                        break;
                    case "TEL":
                        card.Phones.Add(new vCardPhone { FullNumber = value });
                        break;
                    case "EMAIL":
                        var email = new vCardEmailAddress { Address = value };
                        foreach (string t in types)
                            if (Enum.TryParse(t, true, out vCardEmailAddressType et))
                                email.EmailType = et;
                        card.EmailAddresses.Add(email);
                        break;
                    case "URL":
                        var site = new vCardWebsite { Url = value };
                        if (types.Contains("WORK"))
                            site.WebsiteType |= vCardWebsiteTypes.Work;
                        if (types.Contains("HOME") || types.Contains("PERSONAL"))
                            site.WebsiteType |= vCardWebsiteTypes.Personal;
                        card.Websites.Add(site);
                        break;
                }
            }
            return card;
        }

        /// <summary>
        /// Splits a structured value at the ';' not preceded by '\' and unescapes each component.
        /// </summary>
        private static List<string> SplitEscaped(string value)
        {
            var result = new List<string>();
            var sb = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '\\' && i + 1 < value.Length)
                    sb.Append(value[i]).Append(value[++i]);
                else if (value[i] == ';')
                {
                    result.Add(Unescape(sb.ToString()));
                    sb.Clear();
                }
                else
                    sb.Append(value[i]);
            }
            result.Add(Unescape(sb.ToString()));
            return result;
        }

        /// <summary>
        /// \\ \; \, \n (or \N) back to the characters they stand for.
        /// </summary>
        private static string Unescape(string value)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '\\' && i + 1 < value.Length)
                {
                    char c = value[++i];
                    sb.Append(c == 'n' || c == 'N' ? '\n' : c);
                }
                else
                    sb.Append(value[i]);
            }
            return sb.ToString();
        }
    }
}
