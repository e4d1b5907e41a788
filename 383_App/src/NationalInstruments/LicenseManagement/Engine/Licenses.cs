// Stand-in for the licensing engine's licence model, which no part holds: the licence lines that the native licensing
// core reads from the licence files, with only the members the tree calls. The core is not here (NativeLicensing finds
// it unverified and reads nothing), so the engine holds no licence lines; a line built from a record is ranked
// unlicensed, because only the core can tell whether a licence is in force.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using App.Activation;
using Licensing;
using NationalInstruments.LicenseManagement.Engine;

namespace App.Activation
{
    /// <summary>A licence: a feature at a version, with its components, dates and the file it came from.</summary>
    internal class License
    {
        private readonly List<Component> components;

        protected License(string name, LicensingVersion version, DateTimeOffset location, DateTimeOffset expiration, int flags, string vendor, string owner, IEnumerable<Component> components, LicenseFileInfo fileInfo)
        {
            Name = name;
            Version = version;
            Location = location;
            Expiration = expiration;
            Flags = flags;
            Vendor = new LicenseParty(vendor);
            Owner = new LicenseParty(owner);
            this.components = (components ?? Enumerable.Empty<Component>()).ToList();
            FileInfo = fileInfo ?? new LicenseFileInfo(null, LicenseFileType.Main);
            Details = new LicenseDetails(LicenseCategory.Application);
        }

        public LicenseDetails Details { get; }

        /// <summary>The licence's token, product text, namespace and original file, when it was rebuilt from a record.</summary>
        protected string Token { get; set; }

        protected string ProductInfoText { get; set; }

        protected string NameSpace { get; set; }

        protected string OriginalPath { get; set; }

        private string Name { get; }

        private LicensingVersion Version { get; }

        private DateTimeOffset Location { get; }

        private DateTimeOffset Expiration { get; }

        private int Flags { get; }

        private LicenseParty Vendor { get; }

        private LicenseParty Owner { get; }

        private LicenseFileInfo FileInfo { get; }

        public string GetName() => Name;

        public string GetFeature() => Name;

        public string GetFullName() => Name;

        public LicensingVersion GetVersion() => Version;

        public VersionLabel GetVersionLabel() => new VersionLabel(Version);

        public string GetDescription() => Name;

        public DateTimeOffset GetLocation() => Location;

        public DateTimeOffset GetExpiration() => Expiration;

        /// <summary>The expiration, or null for a licence without an end.</summary>
        public DateTimeOffset? GetExpirationDate() => Expiration == ActivationCodeValidator.LicenseUnbound ? (DateTimeOffset?)null : Expiration;

        public int GetFlags() => Flags;

        public LicenseParty GetVendor() => Vendor;

        public LicenseParty GetOwner() => Owner;

        public IEnumerable<Component> GetComponents() => components;

        public LicenseFileInfo GetFileInfo() => FileInfo;

        public LicenseFileInfo GetMetadata() => FileInfo;

        public string GetToken() => Token;

        public ProductInfo GetProductInfo() => new ProductInfo(Name, ProductInfoText);

        public string GetNamespace() => NameSpace;

        public string GetOriginalPath() => OriginalPath;

        public bool IsEnabled() => true;

        /// <summary>Whether the licence is activated on this computer; only the licensing core can tell, so it isn't.</summary>
        public bool IsActivated() => false;

        public override string ToString() => Name + " " + Version;
    }

    /// <summary>The vendor or owner named in a licence.</summary>
    internal sealed class LicenseParty
    {
        private readonly string name;

        public LicenseParty(string name)
        {
            this.name = name;
        }

        public string GetName() => name;
    }
}

namespace NationalInstruments.LicenseManagement.Engine
{
    /// <summary>A licence line: a licence as the engine lists, checks out and activates it.</summary>
    internal class LicenseEntry : License
    {
        private readonly string labels;
        private readonly List<global::Licensing.LicenseKey> keys;

        /// <summary>A licence line rebuilt from a stored record of a licence.</summary>
        public LicenseEntry(string fullName, LicensingVersion version, DateTimeOffset? expirationDate, DateTimeOffset timeCreated, string token, IEnumerable<global::Licensing.LicenseKey> keys, string productInfoText, string labels, string nameSpace, EntryMode mode, string originalPath, EntryMode fileMode, LicenseFileInfo.Timestamp timestamp)
            : base(fullName, version, timeCreated, expirationDate ?? ActivationCodeValidator.LicenseUnbound, 0, null, null, null, new LicenseFileInfo(originalPath, LicenseFileType.Main))
        {
            Token = token;
            this.keys = (keys ?? Enumerable.Empty<global::Licensing.LicenseKey>()).ToList();
            ProductInfoText = productInfoText;
            this.labels = labels;
            NameSpace = nameSpace;
            OriginalPath = originalPath;
        }

        /// <summary>A licence line as the native core reports it.</summary>
        protected LicenseEntry(string feature, LicensingVersion version, Model model, DateTimeOffset location, int flags, string vendor, string owner, IEnumerable<Component> components, LicenseFileInfo source, IEnumerable<LicenseProperty> properties)
            : base(feature, version, location, ActivationCodeValidator.LicenseUnbound, flags, vendor, owner, components, source)
        {
            keys = new List<global::Licensing.LicenseKey>();
            Properties = (properties ?? Enumerable.Empty<LicenseProperty>()).ToList();
        }

        public enum EntryMode
        {
            Default,
        }

        public IEnumerable<LicenseProperty> Properties { get; } = Enumerable.Empty<LicenseProperty>();

        public string GetLabels() => labels;

        public string GetProductName() => GetName();

        public string GetPackageName() => GetName();

        public string GetDisplayName() => ProductInfoText ?? GetName();

        public string GetDetails() => ProductInfoText;

        public App.Activation.LicenseKey GetKey() => new App.Activation.LicenseKey(GetName(), GetVersion());

        /// <summary>The licence key the line names, or null for a line without one.</summary>
        public App.Activation.LicenseKey GetLicenseKey() => null;

        public LicenseDates GetDates() => new LicenseDates(GetExpirationDate());

        public bool IsValid() => true;

        public bool IsSelectable() => IsEnabled();

        /// <summary>Every licence line that isn't activated needs activation.</summary>
        public bool NeedsActivation() => !IsActivated();

        /// <summary>The licence sets the line belongs to: a set stands for itself.</summary>
        public IEnumerable<LicenseEntry> l() => new[] { this };
    }

    internal sealed class ProductInfo
    {
        private readonly string text;

        public ProductInfo(string name, string text)
        {
            Name = name;
            this.text = text;
        }

        public string Name { get; }

        public string GetText() => text;
    }

    internal sealed class LicenseDates
    {
        public LicenseDates(DateTimeOffset? endDate)
        {
            EndDate = endDate;
        }

        public DateTimeOffset? EndDate { get; }
    }

    /// <summary>Where a licence comes from.</summary>
    internal abstract class LicenseSource
    {
        public abstract LicenseFileType GetFileType();

        /// <summary>Whether the user installed the licence file.</summary>
        public abstract bool c();

        /// <summary>The licence lines from this source.</summary>
        public abstract IEnumerable<LicenseEntry> b();

        /// <summary>A licence file.</summary>
        internal abstract class FileSource : LicenseSource
        {
            /// <summary>The file's path.</summary>
            public abstract string B();
        }
    }

    /// <summary>The licence file a licence line came from.</summary>
    internal class LicenseFileInfo : LicenseSource.FileSource, IEquatable<LicenseFileInfo>
    {
        private readonly string path;
        private readonly LicenseFileType fileType;

        public LicenseFileInfo(string path, LicenseFileType fileType)
        {
            this.path = path;
            this.fileType = fileType;
        }

        public override string B() => path;

        public override LicenseFileType GetFileType() => fileType;

        public override bool c() => path != null && path.StartsWith(LicensePaths.LicenseManagerDirectory(), StringComparison.OrdinalIgnoreCase);

        public override IEnumerable<LicenseEntry> b() => LicenseQueries.GetLicenseEntries().Where(x => Equals(x.GetFileInfo()));

        /// <summary>A package licence file lists the licences of one installed package.</summary>
        public bool IsPackage() => fileType == LicenseFileType.Main;

        /// <summary>A standalone licence file holds licences installed on their own.</summary>
        public bool IsStandalone() => fileType != LicenseFileType.Main;

        /// <summary>How the file's licences stand; only the licensing core can tell, so nothing is said.</summary>
        public string GetActivationState(CultureInfo culture) => string.Empty;

        public bool Equals(LicenseFileInfo other) => other != null && StringComparer.OrdinalIgnoreCase.Equals(path, other.path) && fileType == other.fileType;

        public override bool Equals(object obj) => Equals(obj as LicenseFileInfo);

        public override int GetHashCode() => StringComparer.OrdinalIgnoreCase.GetHashCode(path ?? string.Empty);

        /// <summary>A licence file on this computer.</summary>
        internal sealed class LocalFile : LicenseFileInfo
        {
            public LocalFile(string path)
                : base(path, LicenseFileType.Main)
            {
            }

            public string GetId() => B();
        }

        /// <summary>When a licence file was written.</summary>
        internal sealed class Timestamp
        {
            public DateTimeOffset Value { get; } = DateTimeOffset.UtcNow;
        }
    }

    /// <summary>The metadata of a product at a version: its description, version label, pictures and help link.</summary>
    internal sealed class LicenseMatch
    {
        private readonly LocalizedText description;
        private readonly VersionLabel versionLabel;
        private readonly LocalizedText helpLink;

        public LicenseMatch(ComponentKey key, LocalizedText description, VersionLabel versionLabel, LocalizedText helpLink)
        {
            Key = key;
            this.description = description;
            this.versionLabel = versionLabel;
            this.helpLink = helpLink;
        }

        private ComponentKey Key { get; }

        public ComponentKey GetKey() => Key;

        public LocalizedText GetDescription() => description;

        public VersionLabel GetVersionLabel() => versionLabel;

        public LocalizedText GetHelpLink() => helpLink;

        /// <summary>The product's pictures are not in the tree.</summary>
        public Image GetImage() => null;

        public Image GetIcon() => null;

        public Image GetThumbnail() => null;

        public override string ToString() => Key?.ToString();
    }

    /// <summary>The family a bundle of licences is sold as: its licence key and description.</summary>
    internal sealed class FamilyMatch
    {
        private readonly App.Activation.LicenseKey key;
        private readonly LocalizedText description;

        public FamilyMatch(App.Activation.LicenseKey key, LocalizedText description)
        {
            this.key = key;
            this.description = description;
        }

        public App.Activation.LicenseKey GetKey() => key;

        public LocalizedText GetDescription() => description;
    }

    /// <summary>The licences sold together as one family.</summary>
    internal sealed class BundleEntry
    {
        private readonly FamilyMatch match;

        public BundleEntry(FamilyMatch match, IEnumerable<License> licenses)
        {
            this.match = match;
            Licenses = licenses.ToList();
        }

        public IEnumerable<License> Licenses { get; }

        public FamilyMatch GetMatch() => match;
    }

    /// <summary>
    /// How far a licence is in force. Telling needs the licensing core, which is not here: every licence ranks
    /// unlicensed, and no ranking action succeeds.
    /// </summary>
    internal sealed class LicenseRank : IComparable<LicenseRank>
    {
        private readonly LicensingStatus status;

        public LicenseRank()
        {
            status = LicensingStatus.Unlicensed;
        }

        public LicenseRank(License license)
            : this()
        {
        }

        public enum ActionResult
        {
            Success,
            Failure,
        }

        public LicensingStatus GetStatus() => status;

        public ActionResult GetResult() => status == LicensingStatus.Licensed ? ActionResult.Success : ActionResult.Failure;

        public int CompareTo(LicenseRank other) => other == null ? 1 : status.CompareTo(other.status);
    }

    /// <summary>Orders licences by name, then version; licences of the same name and version are equal.</summary>
    internal sealed class LicenseComparer : IComparer<License>, IEqualityComparer<License>
    {
        public static readonly LicenseComparer Instance = new LicenseComparer();

        public int Compare(License x, License y)
        {
            if (ReferenceEquals(x, y))
            {
                return 0;
            }

            if (x == null || y == null)
            {
                return x == null ? -1 : 1;
            }

            int result = StringComparer.OrdinalIgnoreCase.Compare(x.GetName(), y.GetName());
            return result != 0 ? result : x.GetVersion().CompareTo(y.GetVersion());
        }

        public bool Equals(License x, License y) => Compare(x, y) == 0;

        public int GetHashCode(License obj) => StringComparer.OrdinalIgnoreCase.GetHashCode(obj.GetName() ?? string.Empty) ^ obj.GetVersion().GetHashCode();
    }

    /// <summary>A licence's evaluation. No evaluation starts or extends without the licensing core.</summary>
    public sealed class DemoInfo
    {
        internal DemoInfo(License license)
        {
        }

        public bool CanExtendDemo => false;

        public bool HasInitialDemoStarted() => false;

        public bool IsInitialDemoAvailable() => false;

        public bool IsExtendedDemoAvailable() => false;
    }

    /// <summary>Where and for which computer a licence was activated.</summary>
    internal sealed class ActivationInfo
    {
        private readonly string computerId;

        public ActivationInfo(string computerId)
        {
            this.computerId = computerId;
        }

        public string GetComputerId() => computerId;
    }
}
