// Stand-in for the licence client library's Client (NationalInstruments.LicenseManagement.ClientInteraction),
// which talks to the licence service. No licence service is here: every checkout, wizard and activation is
// refused, nothing is found, and no key or code is made.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.LicenseManagement.Activation;

namespace NationalInstruments.LicenseManagement.ClientInteraction
{
    /// <summary>Stand-in licence client: the licence service is not available, so it refuses.</summary>
    public sealed class Client
    {
        private readonly CultureInfo locale;

        private Client(CultureInfo locale)
        {
            this.locale = locale;
            CheckoutResults = new CheckoutResults(Enumerable.Empty<CheckoutRequest>());
        }

        /// <summary>No licence service is installed, so there is no licence file directory.</summary>
        public static string LicenseFileDirectory => null;

        /// <summary>No licence service is installed, so there is no product info directory.</summary>
        public static string ProductInfoDirectory => null;

        /// <summary>No activation utility is installed.</summary>
        public static string LicenseManagerCmdLinePath => null;

        /// <summary>The results of the most recent checkout, checkin or wizard call.</summary>
        public CheckoutResults CheckoutResults { get; private set; }

        public static Client CreateClient(CultureInfo locale)
        {
            return new Client(locale);
        }

        /// <summary>The locale the client was created with.</summary>
        public CultureInfo GetLocale()
        {
            return locale;
        }

        /// <summary>No computer ID is made without the licence service.</summary>
        public static string GetComputerId()
        {
            return string.Empty;
        }

        /// <summary>No user is signed in: there is no sign-in service.</summary>
        public static bool GetCurrentUserInfo(out UserInfo userInfo)
        {
            userInfo = null;
            return false;
        }

        /// <summary>The stand-in produces no compliance data, so the consumer receives nothing.</summary>
        public static void AddComplianceDataConsumer(IProducerConsumerCollection<string> complianceDataConsumer)
        {
        }

        public CheckoutResults Checkout(IEnumerable<CheckoutRequest> checkoutRequests, DemoStartMode demoStartMode)
        {
            return CheckoutResults = new CheckoutResults(checkoutRequests);
        }

        public CheckoutResults CheckoutUsingServerProduct(IEnumerable<CheckoutRequest> checkoutRequests)
        {
            return CheckoutResults = new CheckoutResults(checkoutRequests);
        }

        /// <summary>Nothing was checked out, so the checked-in requests stay refused.</summary>
        public void Checkin(IEnumerable<CheckoutRequest> checkinRequests)
        {
            CheckoutResults = new CheckoutResults(checkinRequests);
        }

        public void CheckinUsingServerProduct(IEnumerable<CheckoutRequest> checkinRequests)
        {
            CheckoutResults = new CheckoutResults(checkinRequests);
        }

        /// <summary>No volume licence server answers.</summary>
        public IEnumerable<VlaPolicyResult> GetVlaPolicyValue(string policyGuid, int clientPolicyVersion, long timeout)
        {
            return Enumerable.Empty<VlaPolicyResult>();
        }

        /// <summary>False: no non-demo licence is available.</summary>
        public bool IsBlockedGuest(bool showUI)
        {
            return false;
        }

        /// <summary>The wizard cannot activate anything: the requests are refused and no activation is attempted.</summary>
        public CheckoutResults StartLicensingWizard(IEnumerable<CheckoutRequest> checkoutRequests, CustomWizardInfo customInfo, CultureInfo locale, out WizardResponse wizardResponse)
        {
            wizardResponse = new WizardResponse();
            return CheckoutResults = new CheckoutResults(checkoutRequests);
        }

        public IEnumerable<PackageInfo> GetPackageInfoForComponent(string componentName, Version componentVersion)
        {
            return Enumerable.Empty<PackageInfo>();
        }

        /// <summary>Every package activation is refused.</summary>
        public MultipleActivationResult ActivatePackagesSilently(IEnumerable<PackageActivationRequest> packageActivationRequests, bool sendEmailConfirmation, bool forceLogin, out IList<ActivationResult> packageActivationResults)
        {
            packageActivationResults = packageActivationRequests.Select(request => ActivationResult.Failure).ToList();
            return MultipleActivationResult.Failure;
        }

        public bool GetSerialNumber(string licenseName, Version version, out SerialNumberInfo serialNumberInfo)
        {
            serialNumberInfo = default(SerialNumberInfo);
            return false;
        }

        public bool GetSerialNumberForServerCheckout(string licenseName, Version version, out SerialNumberInfo serialNumberInfo)
        {
            serialNumberInfo = default(SerialNumberInfo);
            return false;
        }

        /// <summary>There is no licence service cache to store the serial number in.</summary>
        public void SetSerialNumber(SerialNumberInfo serialNumberInfo)
        {
        }

        public IEnumerable<SerialNumberInfo> GetSerialNumbers()
        {
            return Enumerable.Empty<SerialNumberInfo>();
        }

        public IEnumerable<ComponentInfo> GetComponentInfoFromLicense(string licenseFilePath)
        {
            return Enumerable.Empty<ComponentInfo>();
        }

        public void ReloadLicenseInformation()
        {
        }

        public string GetEntitlementLineId(string licenseName, Version licenseVersion)
        {
            return null;
        }

        public string GetActivationCode(string licenseName, Version licenseVersion)
        {
            return null;
        }
    }
}
