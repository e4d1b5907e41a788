// The licensing engine's value types and result codes that the engine files use and no part holds:
// only the members and values the tree calls.
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;

namespace NationalInstruments.LicenseManagement.Engine
{
    /// <summary>A licence version, laid out as three shorts for the native licensing core.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LicensingVersion : IComparable<LicensingVersion>
    {
        public LicensingVersion(short major, short minor, short tiny)
        {
            Major = major;
            Minor = minor;
            Tiny = tiny;
        }

        /// <summary>Reads "major[.minor[.tiny]]"; missing parts are zero.</summary>
        public LicensingVersion(string version)
        {
            short[] parts = (version ?? string.Empty).Split('.').Where(x => x.Length != 0).Select(x => short.Parse(x, CultureInfo.InvariantCulture)).ToArray();
            Major = parts.Length > 0 ? parts[0] : (short)0;
            Minor = parts.Length > 1 ? parts[1] : (short)0;
            Tiny = parts.Length > 2 ? parts[2] : (short)0;
        }

        public short Major { get; }

        public short Minor { get; }

        public short Tiny { get; }

        public static implicit operator string(LicensingVersion version) => version.ToString();

        public static bool operator ==(LicensingVersion left, LicensingVersion right) => left.CompareTo(right) == 0;

        public static bool operator !=(LicensingVersion left, LicensingVersion right) => left.CompareTo(right) != 0;

        public static bool operator <(LicensingVersion left, LicensingVersion right) => left.CompareTo(right) < 0;

        public static bool operator >(LicensingVersion left, LicensingVersion right) => left.CompareTo(right) > 0;

        public static bool operator <=(LicensingVersion left, LicensingVersion right) => left.CompareTo(right) <= 0;

        public static bool operator >=(LicensingVersion left, LicensingVersion right) => left.CompareTo(right) >= 0;

        public int CompareTo(LicensingVersion other)
        {
            int result = Major.CompareTo(other.Major);
            if (result == 0)
            {
                result = Minor.CompareTo(other.Minor);
            }

            return result != 0 ? result : Tiny.CompareTo(other.Tiny);
        }

        public override bool Equals(object obj) => obj is LicensingVersion other && this == other;

        public override int GetHashCode() => (Major << 20) ^ (Minor << 10) ^ Tiny;

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", Major, Minor, Tiny);
    }

    /// <summary>A licensed component: a name at a version. Names compare ignoring case.</summary>
    public sealed class Component : IEquatable<Component>
    {
        public Component(string name, LicensingVersion version, bool isVersionInherited)
        {
            Name = name;
            Version = version;
            IsVersionInherited = isVersionInherited;
        }

        public string Name { get; }

        public LicensingVersion Version { get; }

        /// <summary>Set when the component takes its version from the licence that holds it.</summary>
        public bool IsVersionInherited { get; }

        public string DisplayName => Name + " " + Version;

        public bool Equals(Component other) => other != null && StringComparer.OrdinalIgnoreCase.Equals(Name, other.Name) && Version == other.Version;

        public override bool Equals(object obj) => Equals(obj as Component);

        public override int GetHashCode() => StringComparer.OrdinalIgnoreCase.GetHashCode(Name ?? string.Empty) ^ Version.GetHashCode();

        public override string ToString() => DisplayName;
    }

    /// <summary>A product or component name at a version, as product metadata is keyed.</summary>
    internal sealed class ComponentKey : IEquatable<ComponentKey>
    {
        public ComponentKey(string name, LicensingVersion version)
        {
            Name = name;
            Version = version;
        }

        public string Name { get; }

        public LicensingVersion Version { get; }

        public static bool operator ==(ComponentKey left, ComponentKey right) => ReferenceEquals(left, right) || (!ReferenceEquals(left, null) && left.Equals(right));

        public static bool operator !=(ComponentKey left, ComponentKey right) => !(left == right);

        public bool Equals(ComponentKey other) => !ReferenceEquals(other, null) && StringComparer.OrdinalIgnoreCase.Equals(Name, other.Name) && Version == other.Version;

        public override bool Equals(object obj) => Equals(obj as ComponentKey);

        public override int GetHashCode() => StringComparer.OrdinalIgnoreCase.GetHashCode(Name ?? string.Empty) ^ Version.GetHashCode();

        public override string ToString() => Name + " " + Version;
    }

    /// <summary>A licence feature at a version, as the native core names a licence.</summary>
    internal sealed class LicenseIdentifier : IEquatable<LicenseIdentifier>
    {
        public LicenseIdentifier(string feature, LicensingVersion version)
        {
            Feature = feature;
            Version = version;
        }

        public string Feature { get; }

        public LicensingVersion Version { get; }

        public bool Equals(LicenseIdentifier other) => other != null && StringComparer.OrdinalIgnoreCase.Equals(Feature, other.Feature) && Version == other.Version;

        public override bool Equals(object obj) => Equals(obj as LicenseIdentifier);

        public override int GetHashCode() => StringComparer.OrdinalIgnoreCase.GetHashCode(Feature ?? string.Empty) ^ Version.GetHashCode();
    }

    /// <summary>A key and value that the native core reports with a licence.</summary>
    internal sealed class LicenseProperty
    {
        public LicenseProperty(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; }

        public string Value { get; }
    }

    /// <summary>The details of a licence that decide where it is listed.</summary>
    internal sealed class LicenseDetails
    {
        public LicenseDetails(LicenseCategory category)
        {
            Category = category;
        }

        public LicenseCategory Category { get; }
    }

    /// <summary>How to reach the administrator of a licence server.</summary>
    internal sealed class AdminInfo
    {
        public AdminInfo(string name, string email, string phone, string url)
        {
            Name = name;
            Email = email;
            Phone = phone;
            Url = url;
        }

        public string Name { get; }

        public string Email { get; }

        public string Phone { get; }

        public string Url { get; }

        public static bool IsNullOrEmpty(AdminInfo adminInfo)
        {
            return adminInfo == null || (string.IsNullOrEmpty(adminInfo.Name) && string.IsNullOrEmpty(adminInfo.Email) && string.IsNullOrEmpty(adminInfo.Phone) && string.IsNullOrEmpty(adminInfo.Url));
        }
    }

    /// <summary>The outcome of a checkout, from the native core or a licence server.</summary>
    public enum CheckoutResult
    {
        Success,
        SuccessUsingDemoLicense,
        SuccessUsingFullDemoLicense,
        GeneralFailure,
        FeatureNotFound,
        Unactivated,
        LicenseExpired,
        InvalidLicenseFile,
        ClockRollback,
        ClockDifference,
        LicenseLockedForDifferentMachine,
        LicenseLockedForDifferentUser,
        DongleMissing,
        NoPermission,
        NetworkServerUnavailable,
        NoSeatsAvailable,
        VersionRequestedTooHigh,
        BorrowUnsupported,
        BorrowTooLong,
        BorrowExpired,
        BlockedPackage,
        IncompatibleServerVersion,
        PermissionNotProvided,
    }

    internal static class CheckoutResultExtensions
    {
        /// <summary>
        /// The native core's result codes are not in the tree, so no code is known: every one is reported unknown,
        /// which the caller turns into a general failure.
        /// </summary>
        public static CheckoutResult? ToCheckoutResult(this int code)
        {
            return null;
        }
    }

    public enum LicensingStatus
    {
        Unlicensed,
        Evaluation,
        Licensed,
        Activated,
        Backup,
        Success,
    }

    public enum ApplyActivationCodeStatus
    {
        Success,
        InvalidCode,
        NoMatchingLicense,
        NoChange,
        DateExpired,
        DateWorseThanCurrentLicense,
        NotOnServer,
        InvalidPermissions,
        UnableToConnectToNationalInstrumentsRegistrationManager,
        Failed,
    }

    internal enum DemoMode
    {
        DoNotStartDemo,
        StartAnyDemo,
        StartDemoWithExactVersion,
    }

    /// <summary>The native core's licence model code (no values are named in the tree).</summary>
    internal enum Model
    {
    }

    internal enum LicenseCategory
    {
        Application,
    }

    internal enum MetaDataOrigin
    {
        Generated,
    }

    public enum LicenseFileType
    {
        Main,
    }

    internal enum GroupVisibility
    {
        Public,
    }

    /// <summary>A user's or computer's membership in a server group.</summary>
    public enum GroupMembershipStatus
    {
        NotAMember,
        NotMember,
        Member,
        MemberOfGroup,
        Joined,
        Pending,
        PendingMembership,
        RequestMembership,
        RequestPermissionForGroup,
        NoPermissionForGroup,
        AvailableOnServer,
        RemoteAssetMember,
        Ineligible,
    }

    /// <summary>The kind of a server group: the user's or the computer's.</summary>
    public enum GroupType
    {
        User,
        Computer,
    }

    internal enum QueryResult
    {
        Success,
        Timeout,
        Failure,
    }
}
