/*
 * Uses the license manager client to check out, activate and report licenses for the product
 * described by an ILicenseInfo. Each component checkout request is kept in a map by identifier.
 * This lets ActivateFeatures look up the same request objects that went into the wizard, and lets
 * the process-exit handler check every one of them back in. ActivateProduct loads add-on licenses,
 * builds the full request list and runs the wizard. It then records the product result and each
 * feature result in the activation storage. ActivateFeature does a separate one-off checkout for a
 * single feature.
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
    internal sealed class IxriDexLicenseClientProxy : LicenseClientProxy
    {
        private readonly Client _client;
        /// <summary>
        /// Maps a component license identifier to the latest checkout request created for it; a
        /// later request with the same identifier replaces the earlier one, and the values are what
        /// gets checked in at process exit.
        /// </summary>
        private readonly Dictionary<string, CheckoutRequest> _licensingComponentIdToCheckoutRequestsMapping;
        private readonly bool _isBlockedGuest;
        /// <summary>
        /// Stays null for a blocked guest because the constructor skips creating it, so
        /// IsProductLicensed and ActivateProduct test _isBlockedGuest before touching it.
        /// </summary>
        private readonly CheckoutRequest _coreComponentCheckoutRequest;

        public IxriDexLicenseClientProxy(ILicenseInfo licenseInformation) : base(licenseInformation)
        {
            _client = new Client(CultureInfo.CurrentCulture);
            _isBlockedGuest = _client.IsBlockedGuest(true);
            _licensingComponentIdToCheckoutRequestsMapping = new Dictionary<string, CheckoutRequest>();
            if (!_isBlockedGuest)
            {
                // Goes through the component overload, so the core request also lands in the map
                // and is checked in on process exit.
                _coreComponentCheckoutRequest = CreateCheckoutRequest(licenseInformation.CoreComponentLicense);
            }
            // still checkin on process exit
            AppDomain.CurrentDomain.ProcessExit += (s, e) => _client.Checkin(_licensingComponentIdToCheckoutRequestsMapping.Values);
        }

        public override bool IsSupportedIxriDexInstalled => true;

        public override bool IsProductLicensed()
        {
            if (!_isBlockedGuest)
            {
                // Checks out without starting a demo and checks the request straight back in, so
                // this only probes the license; demo or any other non-Success status yields false.
                var results = _client.Checkout(new[] { _coreComponentCheckoutRequest }, DemoStartMode.DoNotBeginDemo);
                var status = results.GetStatus(_coreComponentCheckoutRequest);
                _client.Checkin(new[] { _coreComponentCheckoutRequest });
                return status == CheckoutStatus.Success;
            }
            return false;
        }

        public override bool ActivateProduct(LicenseActivationStorage licenseActivationStorage)
        {
            if (!_isBlockedGuest)
            {
                // Must precede CreateCheckoutRequests, which reads the add-on package and
                // component lists that this fills from the add-on license files.
                UpdateAddonLicensesToActivate();

                // Recreating the auxiliary and add-on component requests replaces their map
                // entries, so the objects sent to the wizard are the same ones ActivateFeatures
                // later looks up.
                var checkoutRequests = CreateCheckoutRequests(LicenseInformation);
                var checkoutResults = StartLicensingWizard(checkoutRequests.AsReadOnly());
                var status = checkoutResults.GetStatus(_coreComponentCheckoutRequest);

                // Anything other than Failure counts as activated, so DemoSuccess, for example,
                // still returns true but with IsDemo set.
                if (status != CheckoutStatus.Failure)
                {
                    // Stays null when the client has no serial number for the core package and
                    // version.
                    string serialNumber = null;
                    if (_client.GetSerialNumber(LicenseInformation.CorePackageLicense.Name,
                        new Version(LicenseInformation.CorePackageLicense.Version), out SerialNumberInfo snInfo))
                    {
                        serialNumber = snInfo.SerialNumber;
                    }
                    var productActivationInfo = new ProductLicenseActivationInfo
                    {
                        IsDemo = status == CheckoutStatus.DemoSuccess || status == CheckoutStatus.FullDemoSuccess,
                        CanExtendDemo = checkoutResults.CanExtendDemo(_coreComponentCheckoutRequest),
                        IsVolumeLicense = checkoutResults.IsCheckoutFromServer(_coreComponentCheckoutRequest),
                        SerialNumber = serialNumber,
                        ExpirationDate = checkoutResults.WhenDoesSuccessExpire(_coreComponentCheckoutRequest)
                    };
                    licenseActivationStorage.OnSuccessfulProductActivation(productActivationInfo);
                    // Product info is stored first, then each feature's status from the same
                    // wizard results.
                    ActivateFeatures(licenseActivationStorage, LicenseInformation, checkoutResults);
                    return true;
                }
            }
            // Reached both for a blocked guest and for a failed core checkout.
            licenseActivationStorage.OnFailedProductActivation();
            return false;
        }

        public override bool ActivateFeature(LicenseActivationStorage licenseActivationStorage, FeatureInfo featureInfo)
        {
            // Any status already stored for the feature, whatever its value, ends the call as
            // success without a checkout.
            if (licenseActivationStorage.TryGetFeatureStatus(featureInfo.FeatureName, out LicenseStatus status))
            {
                return true;
            }

            // A fresh GUID as identifier gives each call its own map entry, so repeated calls for
            // one feature never replace each other's requests and all are checked in at exit.
            var componentLicenseInformation = new ComponentLicenseInformation(featureInfo.LicenseName, Guid.NewGuid().ToString(), featureInfo.LicenseVersion);
            var checkoutRequest = CreateCheckoutRequest(componentLicenseInformation);
            var results = _client.Checkout(Enumerable.Repeat(checkoutRequest, 1), DemoStartMode.DoNotBeginDemo);

            ActivateFeature(licenseActivationStorage, featureInfo.FeatureName, componentLicenseInformation.Identifier, checkoutRequest, results);

            // Demo results count as success here, matching ActivateProduct.
            return results.GetStatus(checkoutRequest) != CheckoutStatus.Failure;
        }

        public override bool IsLicenseInformationAvailable() => LicenseInformation.CoreComponentLicense != null && LicenseInformation.CorePackageLicense != null;

        public override string GetDisplayNameForLicense(string licenseName, string licenseVersion)
        {
            var packageForComponent = _client?.GetPackageInfoForComponent(licenseName, new Version(licenseVersion));
            // Falls back to the plain license name when the client knows no package for it; with
            // several packages the first one's display name is used.
            if (packageForComponent == null || !packageForComponent.Any())
            {
                return licenseName;
            }

            return packageForComponent.First().DisplayName;
        }

        private CheckoutResults StartLicensingWizard(ReadOnlyCollection<CheckoutRequest> checkoutRequests)
        {
            WizardResponse operationResult;
            // Runs the wizard in activation-request mode for the application's prefix and version,
            // without starting a demo.
            var arguments = new CustomWizardInfo(WizardMode.ActivateRequest, LicenseInformation.ApplicationPrefix,
                new Version(LicenseInformation.ApplicationVersion), DemoStartMode.DoNotBeginDemo);

            return _client.StartLicensingWizard(checkoutRequests, arguments, CultureInfo.CurrentUICulture, out operationResult);
        }

        private CheckoutRequest CreateCheckoutRequest(ComponentLicenseInformation componentLicenseInformation)
        {
            var licenseRequestType = componentLicenseInformation.RequestType;
            // Assigning by identifier overwrites any earlier request for that identifier rather
            // than throwing on duplicates.
            _licensingComponentIdToCheckoutRequestsMapping[componentLicenseInformation.Identifier] =
                new CheckoutRequest(componentLicenseInformation.Name, new Version(componentLicenseInformation.Version), (RequestType)licenseRequestType);
            return _licensingComponentIdToCheckoutRequestsMapping[componentLicenseInformation.Identifier];
        }

        /// <summary>
        /// Unlike the component overload, package requests are not stored in the map, so they are
        /// not checked in at exit.
        /// </summary>
        private CheckoutRequest CreateCheckoutRequest(PackageLicenseInformation packageLicenseInformation)
        {
            var licenseRequestType = packageLicenseInformation.RequestType;
            return new CheckoutRequest(packageLicenseInformation.Name, new Version(packageLicenseInformation.Version), (RequestType)licenseRequestType);
        }

        private List<CheckoutRequest> CreateCheckoutRequests(ILicenseInfo licenseInformation)
        {
            // Packages come first (core, auxiliary, add-on), then components (core, auxiliary,
            // add-on).
            var checkoutRequests = new List<CheckoutRequest>
            {
                CreateCheckoutRequest(licenseInformation.CorePackageLicense)
            };
            checkoutRequests.AddRange(licenseInformation.AuxiliaryPackageLicenses.Select(CreateCheckoutRequest));
            checkoutRequests.AddRange(AddonPackageLicenses.Select(CreateCheckoutRequest));
            // Reuses the existing core object instead of creating one, so GetStatus with
            // _coreComponentCheckoutRequest finds it in the wizard's results.
            checkoutRequests.Add(_coreComponentCheckoutRequest);
            checkoutRequests.AddRange(licenseInformation.AuxiliaryComponentLicenses.Select(CreateCheckoutRequest));
            checkoutRequests.AddRange(AddonComponentLicenses.Select(CreateCheckoutRequest));
            return checkoutRequests;
        }

        private void ActivateFeature(LicenseActivationStorage licenseActivationStorage, string featureName, string featureIdentifier, CheckoutRequest checkoutRequest, CheckoutResults checkoutResults)
        {
            // Success maps to Licensed and either demo status to Evaluation; any other status
            // leaves that feature's storage entry untouched.
            switch (checkoutResults.GetStatus(checkoutRequest))
            {
                case CheckoutStatus.Success:
                    licenseActivationStorage.SetFeatureStatus(featureName, featureIdentifier, LicenseStatus.Licensed);
                    break;
                case CheckoutStatus.DemoSuccess:
                case CheckoutStatus.FullDemoSuccess:
                    licenseActivationStorage.SetFeatureStatus(featureName, featureIdentifier, LicenseStatus.Evaluation);
                    break;
            }
        }

        /// <summary>
        /// Each lookup relies on the map entries that CreateCheckoutRequests made earlier in the
        /// same ActivateProduct call for every auxiliary and add-on component.
        /// </summary>
        private void ActivateFeatures(LicenseActivationStorage licenseActivationStorage, ILicenseInfo licenseInformation, CheckoutResults checkoutResults)
        {
            ActivateFeature(licenseActivationStorage, licenseInformation.CoreComponentLicense.Name, licenseInformation.CoreComponentLicense.Identifier, _coreComponentCheckoutRequest, checkoutResults);
            foreach (var auxComponentLicense in licenseInformation.AuxiliaryComponentLicenses)
            {
                ActivateFeature(licenseActivationStorage, auxComponentLicense.Name, auxComponentLicense.Identifier, _licensingComponentIdToCheckoutRequestsMapping[auxComponentLicense.Identifier], checkoutResults);
            }
            foreach (var addonComponentLicense in AddonComponentLicenses)
            {
                ActivateFeature(licenseActivationStorage, addonComponentLicense.Name, addonComponentLicense.Identifier, _licensingComponentIdToCheckoutRequestsMapping[addonComponentLicense.Identifier], checkoutResults);
            }
        }
    }
}
