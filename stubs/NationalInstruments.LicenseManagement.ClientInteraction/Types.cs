// Stand-in for the licence client library's data types and enums (NationalInstruments.LicenseManagement.ClientInteraction
// and .Activation): only the members the tree calls.
namespace NationalInstruments.LicenseManagement.ClientInteraction
{
    public enum CheckoutStatus { Success, FullDemoSuccess, DemoSuccess, Failure }

    public enum RequestType { Component, Package, Family }

    public enum DemoStartMode { BeginAnyVersionDemo, BeginOnlySameVersionDemo, DoNotBeginDemo }

    public enum WizardMode { LaunchProduct, ActivateRequest, ActivateAll, ExtendEvaluationRequest }

    public enum VlaPolicyStatus { Success, NotSupported, Timeout, Failure }

    public enum MultipleActivationResult { Success, PartialSuccess, Failure, FailureNetwork, FailureCanceled, FailureUnknown }

    public enum ActivationResult { Success, Failure, FailureLicenseFileNotPresent, Canceled, ServerError, NetworkConnectionError, UnknownError }

    public struct Version
    {
        public Version(short major, short minor, short tiny)
        {
            Major = major;
            Minor = minor;
            Tiny = tiny;
        }

        public short Major { get; }

        public short Minor { get; }

        public short Tiny { get; }
    }

    public struct CheckoutRequest
    {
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
        public string ServerName { get; }

        public int? ServerPolicyVersion { get; }

        public int? ResultInt { get; }

        public string ResultString { get; }

        public VlaPolicyStatus Status { get; }
    }
}

namespace NationalInstruments.LicenseManagement.Activation
{
    /// <summary>The signed-in user; the stand-in never has one.</summary>
    public class UserInfo
    {
        public string FirstName { get; }

        public string LastName { get; }

        public string Organization { get; }
    }
}
