// Stand-in for the licence client library's data types and enums (NationalInstruments.LicenseManagement.ClientInteraction
// and .Activation): only the members the tree calls.
namespace NationalInstruments.LicenseManagement.ClientInteraction
{
    public enum CheckoutStatus { Success, FullDemoSuccess, DemoSuccess, Failure }

    public enum RequestType { Component, Package, Family, CoreComponent }

    public enum DemoStartMode { BeginAnyVersionDemo, BeginOnlySameVersionDemo, DoNotBeginDemo, BrowseAll, DoNothing, LaunchMostRecentlyUsed, NoDemo, UseExtendedDemo }

    public enum WizardMode { LaunchProduct, ActivateRequest, ActivateAll, ExtendEvaluationRequest, ValueEditing, CustomerActivationNetwork, EnterCode }

    public enum VlaPolicyStatus { Success, NotSupported, Timeout, Failure }

    public enum MultipleActivationResult { Success, PartialSuccess, Failure, FailureNetwork, FailureCanceled, FailureUnknown }

    public enum ActivationResult { Success, Failure, FailureLicenseFileNotPresent, Canceled, ServerError, NetworkConnectionError, UnknownError }

    public enum WizardAction { NoAction, Failure, Continue, Close, Cancel, Back, Save, ViewLicenseFeedback }

    public enum SourceOfActivation { Installer, Application, LicensingWizard, LicenseManagerGraphicalInterface, ProductInstallingOrLicenseManagerCommandLineActivation, Other }

    public enum TypeOfActivation { SingleProductActivation, LicenseSelectionWizardActivation }

    /// <summary>In rising rank: the grants, then the denials (DeniedTimeout &gt; DeniedServer &gt; DeniedLocal).</summary>
    public enum UpdateServiceResult { GrantedLocal, GrantedServer, GrantedCriticalOnly, GrantedNoNotifications, DeniedLocal, DeniedServer, DeniedTimeout }

    /// <summary>What a licence server says about itself.</summary>
    public class ServerInfo
    {
        public ServerInfo(string serverName, string information)
        {
            ServerName = serverName;
            Information = information;
        }

        public string ServerName { get; }

        public string Information { get; }
    }

    public struct Version : System.IComparable<Version>
    {
        public Version(short major, short minor, short tiny)
        {
            Major = major;
            Minor = minor;
            Tiny = tiny;
        }

        /// <summary>Reads "major[.minor[.tiny]]"; missing parts are zero, and text that is not a version throws.</summary>
        public Version(string version)
        {
            string[] parts = version.Split('.');
            if (parts.Length > 3)
            {
                throw new System.FormatException(version);
            }

            Major = short.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture);
            Minor = parts.Length > 1 ? short.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture) : (short)0;
            Tiny = parts.Length > 2 ? short.Parse(parts[2], System.Globalization.CultureInfo.InvariantCulture) : (short)0;
        }

        public short Major { get; }

        public short Minor { get; }

        public short Tiny { get; }

        public static bool operator ==(Version left, Version right) => left.CompareTo(right) == 0;

        public static bool operator !=(Version left, Version right) => left.CompareTo(right) != 0;

        public static bool operator <(Version left, Version right) => left.CompareTo(right) < 0;

        public static bool operator >(Version left, Version right) => left.CompareTo(right) > 0;

        public static bool operator <=(Version left, Version right) => left.CompareTo(right) <= 0;

        public static bool operator >=(Version left, Version right) => left.CompareTo(right) >= 0;

        public int CompareTo(Version other)
        {
            int result = Major.CompareTo(other.Major);
            if (result == 0)
            {
                result = Minor.CompareTo(other.Minor);
            }

            return result != 0 ? result : Tiny.CompareTo(other.Tiny);
        }

        public override bool Equals(object obj) => obj is Version other && this == other;

        public override int GetHashCode() => (Major << 20) ^ (Minor << 10) ^ Tiny;

        public override string ToString() => Major + "." + Minor + "." + Tiny;
    }

    public struct CheckoutRequest
    {
        public CheckoutRequest(string requestName, Version version, RequestType requestType)
            : this(requestName, version, requestType, null)
        {
        }

        public CheckoutRequest(string requestName, Version version, RequestType requestType, string clientId)
        {
            RequestName = requestName;
            Version = version;
            RequestType = requestType;
            ClientId = clientId;
        }

        public string RequestName { get; }

        public Version Version { get; }

        public RequestType RequestType { get; }

        public string ClientId { get; }

        public static bool operator ==(CheckoutRequest left, CheckoutRequest right) => left.Equals(right);

        public static bool operator !=(CheckoutRequest left, CheckoutRequest right) => !left.Equals(right);

        public override bool Equals(object obj) => obj is CheckoutRequest other && RequestName == other.RequestName && Version == other.Version && RequestType == other.RequestType && ClientId == other.ClientId;

        public override int GetHashCode() => (RequestName ?? string.Empty).GetHashCode() ^ Version.GetHashCode() ^ (int)RequestType;
    }

    public struct CustomWizardInfo
    {
        public CustomWizardInfo(WizardMode wizardMode, string productName, Version productVersion, DemoStartMode demoStartMode)
        {
            WizardMode = wizardMode;
            ProductName = productName;
            ProductVersion = productVersion;
            DemoStartMode = demoStartMode;
        }

        public WizardMode WizardMode { get; }

        public string ProductName { get; }

        public Version ProductVersion { get; }

        public DemoStartMode DemoStartMode { get; }
    }

    public struct PackageActivationRequest
    {
        public PackageActivationRequest(string packageName, Version packageVersion, string serialNumber)
        {
            PackageName = packageName;
            PackageVersion = packageVersion;
            SerialNumber = serialNumber;
        }

        public string PackageName { get; }

        public Version PackageVersion { get; }

        public string SerialNumber { get; }
    }

    public struct SerialNumberInfo
    {
        public SerialNumberInfo(string licenseName, Version version, string serialNumber)
            : this(licenseName, version, serialNumber, null)
        {
        }

        public SerialNumberInfo(string licenseName, Version version, string serialNumber, string productDisplayName)
        {
            LicenseName = licenseName;
            Version = version;
            SerialNumber = serialNumber;
            ProductDisplayName = productDisplayName;
        }

        public string LicenseName { get; }

        public Version Version { get; }

        public string SerialNumber { get; }

        public string ProductDisplayName { get; }
    }

    public struct PackageInfo
    {
        public PackageInfo(string packageName, Version packageVersion, string productName, string displayName)
        {
            PackageName = packageName;
            PackageVersion = packageVersion;
            ProductName = productName;
            DisplayName = displayName;
        }

        public string PackageName { get; }

        public Version PackageVersion { get; }

        public string ProductName { get; }

        public string DisplayName { get; }
    }

    public struct ComponentInfo
    {
        public string ComponentName { get; }

        public string ComponentVersion { get; }
    }

    public struct VlaPolicyResult
    {
        public VlaPolicyResult(string serverName, int? serverPolicyVersion, int? resultInt, string resultString, VlaPolicyStatus status)
        {
            ServerName = serverName;
            ServerPolicyVersion = serverPolicyVersion;
            ResultInt = resultInt;
            ResultString = resultString;
            Status = status;
        }

        public string ServerName { get; }

        public int? ServerPolicyVersion { get; }

        public int? ResultInt { get; }

        public string ResultString { get; }

        public VlaPolicyStatus Status { get; set; }
    }
}

namespace NationalInstruments.LicenseManagement.Activation
{
    /// <summary>The signed-in user; the stand-in never has one, callers build one from names they are given.</summary>
    public class UserInfo
    {
        public UserInfo(string profileId, string firstName, string lastName, string organization, string email)
        {
            ProfileId = profileId;
            FirstName = firstName;
            LastName = lastName;
            Organization = organization;
            EmailAddress = email;
        }

        public string ProfileId { get; }

        public string FirstName { get; }

        public string LastName { get; }

        public string Organization { get; }

        public string EmailAddress { get; }
    }
}
