/*
 * Wraps a license client for one application's license information. It builds checkout requests
 * for core, auxiliary and add-on licenses, runs the licensing wizard, checks out components, and
 * records product and per-feature results in a LicenseActivationStorage. Component checkout
 * requests are kept in a dictionary keyed by license identifier. Request creation, feature
 * recording and the process-exit checkin all share that dictionary. The blocked-guest flag is read
 * once at construction and gates every checkout path. When it is set, no core request exists and
 * activation reports failure.
 */
using NationalInstruments.Core;
using NationalInstruments.LicenseManagement;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Version = NationalInstruments.LicenseManagement.Version;

namespace NationalInstruments.Licensing
{
    internal class PririZoLicenseClientProxy
    {
        /// <summary>
        /// One client is created with the current culture. All checkouts, checkins, wizard runs and
        /// serial lookups go through it, and its CheckoutResults are read after the wizard and
        /// checkouts.
        /// </summary>
        private readonly Client _client;
        private readonly bool _isBlockedGuest;
        /// <summary>
        /// Stays null for a blocked guest, because it is only built when the guest check passes.
        /// Each public path that uses it tests _isBlockedGuest first.
        /// </summary>
        private readonly CheckoutRequest _coreComponentCheckoutRequest;
        /// <summary>
        /// Holds component checkout requests only, because the package overload never adds to it,
        /// so the exit handler checks in components alone. A later request with the same identifier
        /// replaces the earlier one.
        /// </summary>
        private readonly Dictionary<string, CheckoutRequest> _licensingComponentIdToCheckoutRequestsMapping;
        private readonly ILicenseInfo _licenseInformation;

        public PririZoLicenseClientProxy(ILicenseInfo licenseInformation)
        {
            _licenseInformation = licenseInformation;
            _client = new Client(CultureInfo.CurrentCulture);
            // Read once, so the result holds for the whole lifetime of the proxy.
            _isBlockedGuest = _client.IsBlockedGuest(true);
            _licensingComponentIdToCheckoutRequestsMapping = new Dictionary<string, CheckoutRequest>();
            if (!_isBlockedGuest)
            {
                // Uses the component overload, so the core request is also stored in the mapping
                // and is checked in on exit.
                _coreComponentCheckoutRequest = CreateCheckoutRequest(licenseInformation.CoreComponentLicense);
            }

            // make sure we checkin our components before exiting.
            AppDomain.CurrentDomain.ProcessExit += (s, e) =>
            {
                // Checks in every request in the mapping at exit. This includes requests that
                // ActivateFeature created with fresh identifiers.
                _client.Checkin(_licensingComponentIdToCheckoutRequestsMapping.Values);
            };
        }

        public bool IsProductLicensed()
        {
            if (_isBlockedGuest)
            {
                return false;
            }

            // A demo of this version may start as part of this probe; the request is checked back in
            // straight away.
            CheckoutStatus checkoutStatus = _client.Checkout(new[] { _coreComponentCheckoutRequest }, DemoStartMode.BeginOnlySameVersionDemo).GetStatus(_coreComponentCheckoutRequest);
            _client.Checkin(new[] { _coreComponentCheckoutRequest });
            // Only a full Success counts here. The demo statuses return false, whereas
            // ActivateProduct accepts them as activated.
            return checkoutStatus == CheckoutStatus.Success;
        }

        public bool IsLicenseInformationAvailable()
        {
            // Both core entries are required because the constructor, ActivateProduct and
            // ActivateFeatures read them without null checks.
            return _licenseInformation.CoreComponentLicense != null && _licenseInformation.CorePackageLicense != null;
        }

        public bool ActivateProduct(LicenseActivationStorage licenseActivationStorage)
        {
            // In launch mode, only non-core component requests are checked out after the wizard,
            // and only while the core has not failed.
            return ActivateProduct(licenseActivationStorage, WizardMode.LaunchProduct);
        }

        /// <summary>
        /// Steps run in this order: read the add-on files, build both request lists, run the wizard
        /// with the core-side list, check out components, then read the core status from the
        /// client. Any status other than Failure counts as activated. A blocked guest or a Failure
        /// status falls through to OnFailedProductActivation.
        /// </summary>
        public bool ActivateProduct(LicenseActivationStorage licenseActivationStorage, WizardMode licensingWizardMode)
        {
            if (!_isBlockedGuest)
            {
                // Get add-on license information.
                var addonLicenseInformation = GetAddonLicensesToActivate(_licenseInformation);

                // we initialize checkout requests before starting the licensing wizard to avoid interfering with tracking of
                // the checkout state; if we initialize these after the fact, then the licensing wizard will cause the checkout
                // of all necessary components
                var packageCheckoutRequests = CreateCheckoutRequestsForCoreLicenses(_licenseInformation, addonLicenseInformation);
                // This also registers the auxiliary and non-core add-on components in the mapping,
                // which ActivateFeatures later indexes by identifier.
                var componentCheckoutRequests = CreateCheckoutRequestsForNonCoreLicenses(_licenseInformation, addonLicenseInformation);

                // first start the wizard and then checkout any additional packages that may have been added by the wizard
                StartLicensingWizard(packageCheckoutRequests.AsReadOnly(), licensingWizardMode);

                // activate the extended evaluation; don't checkout more when not needed
                if (licensingWizardMode == WizardMode.LaunchProduct)
                {
                    // in the case where the core component is not licensed we can skip checkout as well
                    if (_client.CheckoutResults.GetStatus(_coreComponentCheckoutRequest) != CheckoutStatus.Failure)
                    {
                        // Launch mode checks out only non-core components, and only when the core
                        // has not failed; other modes also check out package requests.
                        CheckoutLicensedComponents(componentCheckoutRequests);
                    }
                }
                else
                {
                    // CheckoutLicensedComponents still filters this concatenated list to
                    // Component-typed requests.
                    CheckoutLicensedComponents(packageCheckoutRequests.Concat(componentCheckoutRequests));
                }

                // Results are read from the client rather than from a checkout return value. This
                // works even when the launch branch skipped checkout.
                var checkoutResults = _client.CheckoutResults;
                var productCheckoutStatus = checkoutResults.GetStatus(_coreComponentCheckoutRequest);
                if (productCheckoutStatus != CheckoutStatus.Failure)
                {
                    string serialNumber = null;
                    // The serial number stays null when the lookup returns false.
                    if (_client.GetSerialNumber(_licenseInformation.CorePackageLicense.Name, new Version(_licenseInformation.CorePackageLicense.Version), out SerialNumberInfo serialInfo))
                    {
                        serialNumber = serialInfo.SerialNumber;
                    }

                    // IsDemo is true only for the two demo success statuses. Success, and any
                    // other non-failure status, give false.
                    ProductLicenseActivationInfo productLicenseActivationInformation = new ProductLicenseActivationInfo
                    {
                        IsDemo = productCheckoutStatus == CheckoutStatus.FullDemoSuccess || productCheckoutStatus == CheckoutStatus.DemoSuccess,
                        CanExtendDemo = checkoutResults.CanExtendDemo(_coreComponentCheckoutRequest),
                        IsVolumeLicense = checkoutResults.IsCheckoutFromServer(_coreComponentCheckoutRequest),
                        SerialNumber = serialNumber,
                        ExpirationDate = checkoutResults.WhenDoesSuccessExpire(_coreComponentCheckoutRequest),
                    };

                    // The storage learns of product success before any feature status is recorded.
                    licenseActivationStorage.OnSuccessfulProductActivation(productLicenseActivationInformation);
                    // Feature statuses are taken from the same results object used for the product
                    // status.
                    ActivateFeatures(licenseActivationStorage, _licenseInformation, addonLicenseInformation, checkoutResults);

                    return true;
                }
            }

            // Reached both for a blocked guest and for a core Failure status.
            licenseActivationStorage.OnFailedProductActivation();
            return false;
        }

        private CheckoutResults CheckoutLicensedComponents(IEnumerable<CheckoutRequest> checkoutRequests)
        {
            // Only requests whose RequestType is Component are sent; all others in the sequence
            // are dropped. No demo is started.
            return _client.Checkout(checkoutRequests.Where(request => request.RequestType == RequestType.Component), DemoStartMode.DoNotBeginDemo);
        }

        private AddonLicenseInformation GetAddonLicensesToActivate(ILicenseInfo licenseInformation)
        {
            // Re-reads the add-on .ali files on every call, so files added since the last
            // activation are picked up. A missing folder yields empty collections.
            return AddonLicenseHelper.GetAddonLicenseInformation(licenseInformation);
        }

        public bool ActivateFeature(LicenseActivationStorage licenseActivationStorage, FeatureInfo featureInfo)
        {
            // Any stored status, whatever its value, returns true without a checkout.
            if (licenseActivationStorage.TryGetFeatureStatus(featureInfo.FeatureName, out _))
            {
                return true;
            }

            // A fresh GUID identifier is used, so each call adds a new mapping entry that is
            // checked in at exit. The three-argument constructor marks the license non-core.
            ComponentLicenseInformation componnetLicenseInformation = new ComponentLicenseInformation(featureInfo.LicenseName, Guid.NewGuid().ToString(), featureInfo.LicenseVersion);

            CheckoutRequest checkoutRequest = CreateCheckoutRequest(componnetLicenseInformation);
            CheckoutResults checkoutResults = _client.Checkout(Enumerable.Repeat(checkoutRequest, 1), DemoStartMode.DoNotBeginDemo);
            ActivateFeature(licenseActivationStorage, featureInfo.FeatureName, componnetLicenseInformation.Identifier, checkoutRequest, checkoutResults);

            // Returns true for any status but Failure, including statuses for which the private
            // overload records nothing.
            return checkoutResults.GetStatus(checkoutRequest) != CheckoutStatus.Failure;
        }

        public IEnumerable<LicensePackage> GetPackageInfosForComponent(string licenseName, string licenseVersion)
        {
            // The client query runs immediately, but the projection to LicensePackage runs only
            // when the result is enumerated.
            return _client.GetPackageInfoForComponent(licenseName, new Version(licenseVersion)).Select(CreateLicensingPackageInfo);
        }

        private static LicensePackage CreateLicensingPackageInfo(PackageInfo packageInfo)
        {
            return new LicensePackage(packageInfo.PackageName, packageInfo.DisplayName);
        }

        private CheckoutResults StartLicensingWizard(ReadOnlyCollection<CheckoutRequest> checkoutRequests, WizardMode wizardMode)
        {
            // The application version string is parsed into the tool version passed to the wizard,
            // together with the application prefix.
            var toolVersion = new Version(_licenseInformation.ApplicationVersion);
            var customWizardInfo = new CustomWizardInfo(wizardMode, _licenseInformation.ApplicationPrefix, toolVersion, DemoStartMode.DoNotBeginDemo);
            // The wizard's out value is discarded. ActivateProduct reads _client.CheckoutResults
            // afterwards instead of this return value.
            return _client.StartLicensingWizard(checkoutRequests, customWizardInfo, CultureInfo.CurrentUICulture, out _);
        }

        private CheckoutRequest CreateCheckoutRequest(ComponentLicenseInformation componentLicenseInformation)
        {
            // The cast keeps the numeric enum value, so LicenseRequestType and RequestType must
            // match member by member. ComponentLicenseInformation never assigns RequestType, so
            // this is always LicenseRequestType.Component, value 0.
            var requestType = (RequestType)componentLicenseInformation.RequestType;

            // The indexer overwrites, so a duplicate identifier replaces the earlier request.
            // Reading the entry back returns the new request.
            _licensingComponentIdToCheckoutRequestsMapping[componentLicenseInformation.Identifier] =
                new CheckoutRequest(
                    componentLicenseInformation.Name,
                    new Version(componentLicenseInformation.Version),
                    requestType);

            return _licensingComponentIdToCheckoutRequestsMapping[componentLicenseInformation.Identifier];
        }

        private CheckoutRequest CreateCheckoutRequest(PackageLicenseInformation packageLicenseInformation)
        {
            var requestType = (RequestType)packageLicenseInformation.RequestType;

            // The package request is not stored in the mapping, so it is not checked in at exit.
            return new CheckoutRequest(
                    packageLicenseInformation.Name,
                    new Version(packageLicenseInformation.Version),
                    requestType);
        }

        /// <summary>
        /// Builds the list handed to the wizard in this order: core package, auxiliary packages,
        /// add-on packages, the core component, then add-on components flagged core. For example,
        /// one auxiliary package, one add-on package and one core add-on component give five
        /// requests.
        /// </summary>
        private List<CheckoutRequest> CreateCheckoutRequestsForCoreLicenses(ILicenseInfo licenseInformation, AddonLicenseInformation addonLicenseInformation)
        {
            var checkoutRequests = new List<CheckoutRequest>
                {
                    CreateCheckoutRequest(licenseInformation.CorePackageLicense)
                };

            checkoutRequests.AddRange(licenseInformation.AuxiliaryPackageLicenses.Select(CreateCheckoutRequest));
            checkoutRequests.AddRange(addonLicenseInformation.PackageLicenses.Select(CreateCheckoutRequest));
            // Reuses the request built in the constructor, so the later status lookups on
            // _coreComponentCheckoutRequest refer to this same object.
            checkoutRequests.Add(_coreComponentCheckoutRequest);

            // add core add-on component license checkout requests
            checkoutRequests.AddRange(addonLicenseInformation.ComponentLicenses.Where(c => c.IsCoreLicense).Select(CreateCheckoutRequest));

            return checkoutRequests;
        }

        private List<CheckoutRequest> CreateCheckoutRequestsForNonCoreLicenses(ILicenseInfo licenseInformation, AddonLicenseInformation addonLicenseInformation)
        {
            // these components are activated right away without the need for a reboot unlike Package licenses
            var checkoutRequests = new List<CheckoutRequest>();
            // Adds the auxiliary components, then the add-on components not flagged core. Each one
            // is registered in the mapping as it is created.
            checkoutRequests.AddRange(licenseInformation.AuxiliaryComponentLicenses.Select(CreateCheckoutRequest));
            checkoutRequests.AddRange(addonLicenseInformation.ComponentLicenses.Where(c => !c.IsCoreLicense).Select(CreateCheckoutRequest));
            return checkoutRequests;
        }

        private void ActivateFeature(LicenseActivationStorage licenseActivationStorage, string featureName, string featureIdentifier, CheckoutRequest checkoutRequest, CheckoutResults checkoutResults)
        {
            // Success records Licensed and either demo status records Evaluation. Any other status
            // leaves the storage unchanged.
            switch (checkoutResults.GetStatus(checkoutRequest))
            {
                case CheckoutStatus.Success:
                    licenseActivationStorage.SetFeatureStatus(featureName, featureIdentifier, LicenseStatus.Licensed);
                    break;
                case CheckoutStatus.DemoSuccess:
                case CheckoutStatus.FullDemoSuccess:
                    licenseActivationStorage.SetFeatureStatus(featureName, featureIdentifier, LicenseStatus.Evaluation);
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Records the core component first, then each auxiliary and add-on component, all against
        /// one results object. The mapping lookups find their entries because ActivateProduct built
        /// every one of these requests just before this call.
        /// </summary>
        private void ActivateFeatures(LicenseActivationStorage licenseActivationStorage, ILicenseInfo licenseInformation, AddonLicenseInformation addonLicenseInformation, CheckoutResults checkoutResults)
        {
            ActivateFeature(licenseActivationStorage, licenseInformation.CoreComponentLicense.Name, licenseInformation.CoreComponentLicense.Identifier, _coreComponentCheckoutRequest, checkoutResults);

            foreach (var componentLicense in licenseInformation.AuxiliaryComponentLicenses)
            {
                ActivateFeature(licenseActivationStorage, componentLicense.Name, componentLicense.Identifier, _licensingComponentIdToCheckoutRequestsMapping[componentLicense.Identifier], checkoutResults);
            }

            // Activate featurified components from add-on license files
            foreach (var productAddOnLicense in addonLicenseInformation.ComponentLicenses)
            {
                ActivateFeature(licenseActivationStorage, productAddOnLicense.Name, productAddOnLicense.Identifier, _licensingComponentIdToCheckoutRequestsMapping[productAddOnLicense.Identifier], checkoutResults);
            }
        }
    }
}
