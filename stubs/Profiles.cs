// Stand-in for the profiles of L2.Business (ProfileManager, ProfileDefinition and its
// allocations) and their server, which can't be had: the profiles are read from the stand-in data
// and WriteProfiles saves them back to it.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using L2.Business.AccountManagement;
using L2.StandIn;

namespace L2.Business
{
    /// <summary>One account of a profile and the quantity dealt on it.</summary>
    public class ProfileAllocation
    {
        public ProfileAllocation(string account, decimal quantity)
        {
            Account = account;
            Quantity = quantity;
        }

        public string Account { get; set; }
        public decimal Quantity { get; set; }
    }

    /// <summary>A named split of a deal across several of the user's accounts of one site type.</summary>
    public class ProfileDefinition : IAllocationIdentifier
    {
        public enum ProfileStatus
        {
            Approved,
            Rejected
        }

        public ProfileDefinition()
        {
            Allocations = new List<ProfileAllocation>();
        }

        public ProfileDefinition(string account) : this()
        {
            Account = account;
        }

        public ProfileDefinition(ProfileDefinition profile) : this(profile.Account)
        {
            SiteType = profile.SiteType;
            Verify = profile.Verify;
            Allocations = profile.Allocations.Select(a => new ProfileAllocation(a.Account, a.Quantity)).ToList();
        }

        /// <summary>The profile's name.</summary>
        public string Account { get; set; }

        /// <summary>The abbreviated site type (AccountSiteType).</summary>
        public string SiteType { get; set; }

        public string SiteTypeFullText
        {
            get { return AccountSiteType.FullText(SiteType); }
        }

        public ProfileStatus Verify { get; set; }

        public List<ProfileAllocation> Allocations { get; set; }

        /// <summary>The profile's allocations to its accounts.</summary>
        public List<ProfileAllocation> map
        {
            get { return Allocations; }
        }

        /// <summary>The total quantity across the profile's accounts.</summary>
        public decimal CumulativeQuantity
        {
            get { return Allocations.Sum(a => a.Quantity); }
        }

        public override string ToString()
        {
            return Account;
        }
    }

    /// <summary>The user's stored profiles.</summary>
    public class ProfileManager : IProfileManager
    {
        private static readonly ProfileManager _instance = new ProfileManager();
        private List<ProfileDefinition> _profiles;

        private ProfileManager()
        {
            StandInData.Loaded += (sender, e) => _profiles = null;
        }

        public static ProfileManager Instance
        {
            get { return _instance; }
        }

        public List<ProfileDefinition> Profiles
        {
            get { return _profiles ?? (_profiles = Read()); }
        }

        public bool HasProfile(string name)
        {
            return Profiles.Any(p => p.Account == name);
        }

        /// <summary>Stores the profile, replacing a stored one of the same name.</summary>
        public void AddProfile(ProfileDefinition profile)
        {
            Profiles.RemoveAll(p => p.Account == profile.Account);
            Profiles.Add(profile);
            StandInData.Print("Profiles", "stored {0} ({1} accounts, total {2})", profile.Account, profile.Allocations.Count, profile.CumulativeQuantity);
        }

        public void RenameProfile(string oldName, string newName)
        {
            foreach (ProfileDefinition profile in Profiles.Where(p => p.Account == oldName))
                profile.Account = newName;
            StandInData.Print("Profiles", "renamed {0} to {1}", oldName, newName);
        }

        public void DeleteProfile(string name)
        {
            Profiles.RemoveAll(p => p.Account == name);
            StandInData.Print("Profiles", "deleted {0}", name);
        }

        /// <summary>Saves the profiles back to the data file they were read from.</summary>
        public void WriteProfiles()
        {
            XElement root = StandInData.Document.Root;
            root.Elements("Profiles").Remove();
            root.Add(new XElement("Profiles", Profiles.Select(p =>
                new XElement("Profile",
                    new XAttribute("name", p.Account ?? string.Empty),
                    new XAttribute("siteType", p.SiteType ?? string.Empty),
                    new XAttribute("status", p.Verify),
                    p.Allocations.Select(a => new XElement("Allocation",
                        new XAttribute("account", a.Account),
                        new XAttribute("quantity", a.Quantity.ToString(CultureInfo.InvariantCulture))))))));
            StandInData.Save();
            StandInData.Print("Profiles", "wrote {0} profiles to {1}", Profiles.Count, StandInData.FilePath);
        }

        private static List<ProfileDefinition> Read()
        {
            XElement profiles = StandInData.Document.Root.Element("Profiles");
            if (profiles == null) return new List<ProfileDefinition>();
            return profiles.Elements("Profile").Select(p => new ProfileDefinition(StandInData.Attribute(p, "name"))
            {
                SiteType = StandInData.Attribute(p, "siteType"),
                Verify = StandInData.Attribute(p, "status") == "Rejected" ? ProfileDefinition.ProfileStatus.Rejected : ProfileDefinition.ProfileStatus.Approved,
                Allocations = p.Elements("Allocation").Select(a => new ProfileAllocation(
                    StandInData.Attribute(a, "account"),
                    decimal.Parse(StandInData.Attribute(a, "quantity"), CultureInfo.InvariantCulture))).ToList()
            }).ToList();
        }
    }
}
