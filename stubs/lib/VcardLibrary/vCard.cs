// Stand-in for the VcardLibrary contact model: only the fields a vCard round trip through
// NdefVcardRecord needs (names, phones, e-mail addresses, web sites).
using System.Collections.Generic;
using Thought.vCards;

namespace VcardLibrary
{
    public class vCard
    {
        public string FormattedName { get; set; } = "";   // FN
        public string FamilyName { get; set; } = "";      // N, 1st component
        public string GivenName { get; set; } = "";       // N, 2nd component
        public List<vCardPhone> Phones { get; } = new List<vCardPhone>();
        public List<vCardEmailAddress> EmailAddresses { get; } = new List<vCardEmailAddress>();
        public List<vCardWebsite> Websites { get; } = new List<vCardWebsite>();
    }

    public class vCardPhone
    {
        public string FullNumber { get; set; }
    }

    public class vCardEmailAddress
    {
        public string Address { get; set; }
        public vCardEmailAddressType EmailType { get; set; }
    }

    public class vCardWebsite
    {
        public string Url { get; set; }
        public vCardWebsiteTypes WebsiteType { get; set; }
    }
}
