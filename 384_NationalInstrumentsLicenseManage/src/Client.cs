using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.LicenseManagement
{
    /// <summary> Calls license management tokens and activation utilities. </summary>
    public sealed class Client
    {
        /// <summary>
        /// All work is delegated to this internal client; this class only converts public types to
        /// internal ones and back.
        /// </summary>
        private readonly ClientInteraction.Client _interactionClient;
        /// <summary>
        /// Overwritten by every checkout, checkin and wizard call, so it reflects only the most
        /// recent of those calls on this instance.
        /// </summary>
        private CheckoutResults _checkoutResults;

        /// <summary> Initializes an instance of the client class. </summary>
        /// <param name="locale"> The caller locale. </param>
        public Client(CultureInfo locale)
        {
            _interactionClient = ClientInteraction.Client.CreateClient(locale);
        }

        /// <summary> Gets the directory where license files and activation cache are stored. </summary>
        public static string LicenseFileDirectory
        {
            get { return ClientInteraction.Client.LicenseFileDirectory; }
        }

        /// <summary> Gets the path where all the product info files are stored. </summary>
        public static string ProductInfoDirectory
        {
            get { return ClientInteraction.Client.ProductInfoDirectory; }
        }

        /// <summary> Gets the path to the License Manager silent Activation Utility. </summary>
        public static string LicenseManagerCmdLinePath
        {
            get { return ClientInteraction.Client.LicenseManagerCmdLinePath; }
        }

        /// <summary> Gets the checkout results from the most recent checkout or checkin. </summary>
        public CheckoutResults CheckoutResults
        {
            get { return _checkoutResults; }
            private set { _checkoutResults = value; }
        }

        /// <summary> Gets the ID for the computer. </summary>
        /// <returns>The ID for the computer.</returns>
        public string GetComputerId()
        {
            return ClientInteraction.Client.GetComputerId();
        }

        /// <summary> Checkout a license. </summary>
        /// <param name="checkoutRequest">The license to check out.</param>
        /// <param name="demoStartMode">Determines how a demo is started.</param>
        /// <returns> The results of the checkout. </returns>
        public CheckoutResults Checkout(CheckoutRequest checkoutRequest, DemoStartMode demoStartMode)
        {
            // The single-request overloads wrap the request in a one-element array and share the
            // enumerable path, so both behave the same.
            return Checkout(new[] { checkoutRequest }, demoStartMode);
        }

        /// <summary> Checkout a license. </summary>
        /// <param name="checkoutRequests">The licenses to check out.</param>
        /// <param name="demoStartMode">Determines how a demo is started.</param>
        /// <returns> The results of the checkout. </returns>
        public CheckoutResults Checkout(IEnumerable<CheckoutRequest> checkoutRequests, DemoStartMode demoStartMode)
        {
            // Select is lazy, so conversion happens when the internal client enumerates the
            // sequence, and a null element throws at that point rather than here.
            var checkoutRequestsToSend = checkoutRequests.Select(c => c.ToInternalCheckoutRequest());
            var internalDemoStartMode = demoStartMode.ToInternalDemoStartMode();

            // The property is set before it is returned, so a later read of CheckoutResults gives
            // this same result until the next checkout, checkin or wizard call.
            CheckoutResults = new CheckoutResults(_interactionClient.Checkout(checkoutRequestsToSend, internalDemoStartMode));
            return CheckoutResults;
        }

        /// <summary> Checkout a license bypassing the survey, and ORL checks. </summary>
        /// <param name="checkoutRequest">The license to check out.</param>
        /// <returns> The results of the checkout. </returns>
        public CheckoutResults CheckoutUsingServerProduct(CheckoutRequest checkoutRequest)
        {
            return CheckoutUsingServerProduct(new[] { checkoutRequest });
        }

        /// <summary> Checkout a list of licenses bypassing the survey, and ORL checks. </summary>
        /// <param name="checkoutRequests">The licenses to check out.</param>
        /// <returns> The results of the checkout. </returns>
        public CheckoutResults CheckoutUsingServerProduct(IEnumerable<CheckoutRequest> checkoutRequests)
        {
            // Same lazy conversion as Checkout; no demo start mode is passed on this path.
            var checkoutRequestsToSend = checkoutRequests.Select(c => c.ToInternalCheckoutRequest());

            CheckoutResults = new CheckoutResults(_interactionClient.CheckoutUsingServerProduct(checkoutRequestsToSend));
            return CheckoutResults;
        }

        /// <summary> Checkin a license. </summary>
        /// <param name="checkinRequest">The license to check in.</param>
        public void Checkin(CheckoutRequest checkinRequest)
        {
            Checkin(new[] { checkinRequest });
        }

        /// <summary> Checkin licenses. </summary>
        /// <param name="checkinRequests">The licenses to check in.</param>
        public void Checkin(IEnumerable<CheckoutRequest> checkinRequests)
        {
            var checkinRequestsToSend = checkinRequests.Select(c => c.ToInternalCheckoutRequest());

            // Checkin returns nothing, so the results are read back from the internal client after
            // the call has finished; swapping these two lines would capture the state from before
            // the checkin.
            _interactionClient.Checkin(checkinRequestsToSend);
            CheckoutResults = new CheckoutResults(_interactionClient.CheckoutResults);
        }

        /// <summary> Checkin a license bypassing the survey, and ORL checks. </summary>
        /// <param name="checkinRequest">The license to check in.</param>
        public void CheckinUsingServerProduct(CheckoutRequest checkinRequest)
        {
            CheckinUsingServerProduct(new[] { checkinRequest });
        }

        /// <summary> Checkin a list of licenses bypassing the survey, and ORL checks. </summary>
        /// <param name="checkinRequests">The licenses to check in.</param>
        public void CheckinUsingServerProduct(IEnumerable<CheckoutRequest> checkinRequests)
        {
            var checkinRequestsToSend = checkinRequests.Select(c => c.ToInternalCheckoutRequest());

            // The order matters for the same reason as in Checkin: results are only read after the
            // internal checkin completes.
            _interactionClient.CheckinUsingServerProduct(checkinRequestsToSend);
            CheckoutResults = new CheckoutResults(_interactionClient.CheckoutResults);
        }

        /// <summary>Attempts to retrieve the VLA policy value from the local license server(s).</summary>
        /// <param name="policyGuid">The name of the policy.</param>
        /// <param name="clientPolicyVersion">The client's policy version.</param>
        /// <param name="timeout">The number of milliseconds to wait for a response.</param>
        /// <returns>An IEnumerable{VlaPolicyResult} object.</returns>
        public IEnumerable<VlaPolicyResult> GetVlaPolicyValue(string policyGuid, int clientPolicyVersion, long timeout)
        {
            // ToArray materializes the results immediately, so the server query and conversion
            // happen once here and not again on each enumeration by the caller.
            return _interactionClient
                .GetVlaPolicyValue(policyGuid, clientPolicyVersion, timeout)
                .Select(result => result.ToVlaPolicyResult())
                .ToArray();
        }


        /// <summary>Returns if the license file blocks guests.</summary>
        /// <param name="showUI">If true, this method may display UI containing information.</param>
        /// <returns>The IsBlockedGuest value in the license file in use. False is returned if no non-demo license is available.</returns>
        public bool IsBlockedGuest(bool showUI)
        {
            return _interactionClient.IsBlockedGuest(showUI);
        }

        /// <summary> Calls the license Activation Wizard. May be called multiple times with each call being cumulative. </summary>
        /// <param name="checkoutRequests">The software component to activate. Update may not be checked out by this call. If null or empty, scan only activation is done.</param>
        /// <param name="customInfo">Optional configuration for the wizard, ignored if null.</param>
        /// <param name="locale">The locale of the caller.</param>
        /// <returns>Same as CheckoutResults. Call GetActivationResult on the WizardResponse parameter to determine if any of
        /// the requests were not activated by the wizard. Activation can be done by extending the license evaluation period,
        /// but the full activation would be successful.</returns>
        /// <param name="wizardResponse"> Out parameter, true, wizard can continue; otherwise false, it will need to be shown in the UI Thread.</param>
        public CheckoutResults StartLicensingWizard(IReadOnlyList<CheckoutRequest> checkoutRequests, CustomWizardInfo customInfo, CultureInfo locale, out WizardResponse wizardResponse)
        {
            // ToList forces conversion now because the wizard takes a concrete list; a null
            // checkoutRequests is treated as empty, as the documentation allows.
            var internalRequests = (checkoutRequests ?? Enumerable.Empty<CheckoutRequest>()).Select(cr => cr.ToInternalCheckoutRequest()).ToList();
            // Converting a null customInfo dereferences it inside the converter, so a null value
            // does not reach the wizard as null.
            var internalCustomInfo = customInfo.ToInternalCustomWizardInfo();

            ClientInteraction.WizardResponse internalWizardResponse;
            CheckoutResults = new CheckoutResults(_interactionClient.StartLicensingWizard(internalRequests, internalCustomInfo, locale, out internalWizardResponse));
            // The public response wraps the internal one instead of copying it, so its properties
            // read through to the internal object.
            wizardResponse = new WizardResponse(internalWizardResponse);

            return CheckoutResults;
        }

        /// <summary>Get all the information about packages that are available for a component.</summary>
        /// <param name="componentName">The component name.</param>
        /// <param name="componentVersion">The component version.</param>
        /// <returns>An enumerable list of package information.</returns>
        public IEnumerable<PackageInfo> GetPackageInfoForComponent(string componentName, Version componentVersion)
        {
            // Unlike GetVlaPolicyValue, the result is left lazy, so each enumeration converts the
            // package infos again.
            return _interactionClient.GetPackageInfoForComponent(componentName, componentVersion.ToInternalVersion()).Select(pi => pi.ToPackageInfo());
        }

        /// <summary>Activate one ore more packages.</summary>
        /// <param name="packageActivationRequests">List of package activation requests.</param>
        /// <param name="sendEmailConfirmation">Send email confirmation after successful activation.</param>
        /// <param name="forceLogin">Force login even if silent activation is desired.</param>
        /// <param name="packageActivationResults">Mapping of the results of each package activation attempt.</param>
        /// <returns>Activation result.</returns>
        /// <remarks>This API may ask user to sign in, if activation is attempted for the first time.</remarks>
        public MultipleActivationResult ActivatePackagesSilently(
            IReadOnlyList<PackageActivationRequest> packageActivationRequests,
            bool sendEmailConfirmation,
            bool forceLogin,
            out IList<ActivationResult> packageActivationResults)
        {
            var internalPackageActivationRequests =
                packageActivationRequests.Select(ar => ar.ToInternalPackageActivationRequest()).ToList();

            IList<ClientInteraction.ActivationResult> internalActivationResults;

            var result = _interactionClient.ActivatePackagesSilently(internalPackageActivationRequests, sendEmailConfirmation, forceLogin, out internalActivationResults)
                .ToMultipleActivationResult();

            // The out list is converted only after the internal call returns; its order follows
            // the internal results.
            packageActivationResults = internalActivationResults.Select(r => r.ToActivationResult()).ToList();
            return result;
        }

        /// <summary>Get the latest version of the specified license serial number from License Manager.</summary>
        /// <param name="licenseName">Name of license.</param>
        /// <param name="version">Version of product (can be null for wildcard).</param>
        /// <param name="serialNumberInfo">Out parameter that contains information about the serial number found, is null if return value is false.</param>
        /// <returns>True, if serial number info was found, otherwise false.</returns>
        public bool GetSerialNumber(string licenseName, Version version, out SerialNumberInfo serialNumberInfo)
        {
            ClientInteraction.SerialNumberInfo internalSerialNumberInfo;
            var success = _interactionClient.GetSerialNumber(licenseName, version.ToInternalVersion(), out internalSerialNumberInfo);

            // Conversion runs even when success is false; the converter reads members of the
            // internal info, so a null one would throw here instead of producing a null out value.
            serialNumberInfo = internalSerialNumberInfo.ToSerialNumberInfo();
            return success;
        }

        /// <summary>Get the latest version of the specified license from the server currently being checked out for server checkout.</summary>
        /// <param name="licenseName">Name of license.</param>
        /// <param name="version">Version of product (can be null for wildcard).</param>
        /// <param name="serialNumberInfo">Out parameter that contains information about the serial number found, is null if return value is false.</param>
        /// <returns>True, if serial number info was found, otherwise false.</returns>
        public bool GetSerialNumberForServerCheckout(string licenseName, Version version, out SerialNumberInfo serialNumberInfo)
        {
            ClientInteraction.SerialNumberInfo internalSerialNumberInfo;
            var success = _interactionClient.GetSerialNumberForServerCheckout(licenseName, version.ToInternalVersion(), out internalSerialNumberInfo);

            // Same as GetSerialNumber: the out value is converted whatever the success flag says.
            serialNumberInfo = internalSerialNumberInfo.ToSerialNumberInfo();
            return success;
        }

        /// <summary>Adds or Updates the specified serial number information.</summary>
        /// <param name="serialNumberInfo">The serial number to update.</param>
        public void SetSerialNumber(SerialNumberInfo serialNumberInfo)
        {
            _interactionClient.SetSerialNumber(serialNumberInfo.ToInternalSerialNumberInfo());
        }

        /// <summary>Get the list of all serial numbers in the cache.</summary>
        /// <returns>List containing all serial numbers.</returns>
        public IEnumerable<SerialNumberInfo> GetAllSerialNumberInfo()
        {
            // Lazy projection: callers that enumerate more than once convert the cache contents
            // again each time.
            return _interactionClient.GetSerialNumbers().Select(serialNumberInfo => serialNumberInfo.ToSerialNumberInfo());
        }

        /// <summary>Get all the components that are in a license file.</summary>
        /// <param name="licenseFilePath">Path to the license file.</param>
        /// <returns>An enumerable list of component detail.</returns>
        public IEnumerable<ComponentInfo> GetComponentInfoFromLicense(string licenseFilePath)
        {
            return _interactionClient.GetComponentInfoFromLicense(licenseFilePath).Select(componentInfo => componentInfo.ToComponentInfo());
        }

        /// <summary> This method clears the cached serial numbers and license information, so that it is re-read from product info and license manager cache. </summary>
        /// <remarks> This method MUST be called after updating the license metadata in the package admin, and updating the products in license service's database. </remarks>
        public void ReloadLicenseInformation()
        {
            _interactionClient.ReloadLicenseInformation();
        }

        /// <summary> Gets the current user's first name</summary>
        /// <param name="currentUserInfo">The current users first name, last name, organization.</param>
        /// <returns>Returns true if the current user has been activated.</returns>
        public bool GetCurrentUserInfo(out UserInfo currentUserInfo)
        {
            Activation.UserInfo internalUserInfo;
            // This is a static call on the internal client, so the result does not depend on this
            // instance's locale.
            var success = ClientInteraction.Client.GetCurrentUserInfo(out internalUserInfo);
            if (success)
            {
                currentUserInfo = new UserInfo(internalUserInfo.FirstName, internalUserInfo.LastName, internalUserInfo.Organization);
                return success;
            }

            // On failure the caller gets a UserInfo with all fields null instead of a null
            // reference.
            currentUserInfo = new UserInfo(null, null, null);
            return success;
        }

        /// <summary> Get license order line id from service or locally removed. </summary>
        /// <param name="licenseName">The license to look for.</param>
        /// <param name="licenseVersion">The version to look for, can be null.</param>
        /// <returns> The license order line id. </returns>
        public string GetEntitlementLineId(string licenseName, Version licenseVersion)
        {
            return _interactionClient.GetEntitlementLineId(licenseName, licenseVersion.ToInternalVersion());
        }

        /// <summary> Attaches the given collection for collecting compliance data in JSON format. All compliance data
        /// collected by the LicenseManagementClient will be transferred to the collection as JSON-formated strings </summary>
        /// <param name="complianceDataConsumer">The collection for collecting compliance data. </param>
        public void AddComplianceDataConsumer(IProducerConsumerCollection<string> complianceDataConsumer)
        {
            // Registered on the static internal client, so the consumer receives data for the
            // whole process and not just this instance.
            ClientInteraction.Client.AddComplianceDataConsumer(complianceDataConsumer);
        }

        /// <summary> Gets the offline activation code cached on the client machine for the given license entitlement.</summary>
        /// <param name="licenseName">The license to look for.</param>
        /// <param name="licenseVersion">The version to look for, can be null.</param>
        /// <returns> The activation code. </returns>
        public string GetActivationCode(string licenseName, Version licenseVersion)
        {
            return _interactionClient.GetActivationCode(licenseName, licenseVersion.ToInternalVersion());
        }
    }
}
