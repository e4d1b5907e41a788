/*
 * Checks that every licensing entry point refuses when no licence is granted. Three paths are
 * covered: the PririZo provider over its client proxy, the IxriDex proxy used on its own, and the
 * providers built when no supported licence manager is found. Each test activates the product and
 * a feature into a fresh LicenseActivationStorage. It then calls FinishProductActivation through
 * Finished, and only after that reads the overall status or check result.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using Xunit;

namespace NationalInstruments.Licensing.Tests
{
    /// <summary>
    /// The licensing providers in front of the licence manager. The licence client here (the stand-in of the licence
    /// service) refuses every checkout and the licensing wizard activates nothing, so nothing is licensed.
    /// </summary>
    public class LicenceRefusalTests
    {
        /// <summary>
        /// Records each error in Errors instead of showing it, so the test needs no dialog and can
        /// assert the exact text.
        /// </summary>
        private sealed class QuietApplicationLicensingProvider : ApplicationLicensingProvider
        {
            public QuietApplicationLicensingProvider(ILicenseInfo info)
                : base(info)
            {
            }

            public List<string> Errors { get; } = new List<string>();

            protected override void ShowError(string errorMessage, string caption)
            {
                // Joins caption and message with ": ", the form the expected error string below
                // uses.
                Errors.Add(caption + ": " + errorMessage);
            }
        }

        /// <summary>
        /// Returns the same storage it finished, so a status can be read in one expression right
        /// after the activation ends.
        /// </summary>
        private static LicenseActivationStorage Finished(LicenseActivationStorage storage)
        {
            storage.FinishProductActivation();
            return storage;
        }

        [Fact]
        public void TheLicenceManagersProxyActivatesNothingThatTheClientRefuses()
        {
            var info = new TestLicenseInfo("RefusedApp", "23.5.1");
            var provider = new PririZoLicensingProvider(new PririZoLicenseClientProxy(info));

            var storage = new LicenseActivationStorage();
            Assert.False(provider.ActivateProductLicenses(storage));
            Assert.False(provider.IsProductLicensed());
            // The feature is refused too, and no status is recorded for it.
            Assert.False(provider.ActivateFeatureLicense(storage, new FeatureInfo("Toolkit", "ToolkitComponent", "1.0")));
            // After a refused feature activation, no status is stored: TryGetFeatureStatus returns
            // false and the out value is NotLicensed.
            Assert.False(storage.TryGetFeatureStatus("Toolkit", out LicenseStatus featureStatus));
            Assert.Equal(LicenseStatus.NotLicensed, featureStatus);
            Assert.Equal(LicenseStatus.NotLicensed, Finished(storage).CheckApplicationLicenseStatus());
            // The application is unlicensed but a demo may still start, and no serial number was
            // recorded.
            Assert.True(storage.CanStartDemo);
            Assert.Null(storage.SerialNumber);

            // The wizards that activate the product or extend its evaluation leave it refused as well.
            var wizardStorage = new LicenseActivationStorage();
            // The wizard's return value is ignored; only the storage it filled is checked once
            // finished.
            new InteractiveLicenseConfigurationManager(provider).ExtendProductEvaluation(wizardStorage);
            Assert.False(Finished(wizardStorage).ProductLicenseCheckPassed);

            // The client knows no package, so the licence keeps its own name.
            Assert.Empty(provider.GetPackageInfosForLicense("ToolkitComponent", "1.0"));
            // With no package known, the display name falls back to the licence name passed in.
            Assert.Equal("ToolkitComponent", provider.GetDisplayNameForLicense("ToolkitComponent", "1.0"));
        }

        [Fact]
        public void TheOlderProxyRefusesTheProductAndItsFeatures()
        {
            var proxy = new IxriDexLicenseClientProxy(new TestLicenseInfo("RefusedApp", "23.5.1"));
            var storage = new LicenseActivationStorage();

            Assert.False(proxy.ActivateProduct(storage));
            Assert.False(proxy.IsProductLicensed());
            Assert.False(proxy.ActivateFeature(storage, new FeatureInfo("Toolkit", "ToolkitComponent", "1.0")));
            // A refused feature leaves no feature name in the storage.
            Assert.Empty(storage.ActivatedFeatureNames);
            Assert.False(Finished(storage).ProductLicenseCheckPassed);
        }

        [Fact]
        public void WithoutASupportedLicenceManagerTheProvidersSayWhyAndRefuse()
        {
            // No licence manager is installed on this machine.
            var info = new TestLicenseInfo("RefusedApp", "23.5.1");
            // The helper chooses the provider from the machine's state; the feature here is given
            // by name only.
            var provider = PririZoLicensingProviderHelper.CreateLicensingProvider(info);
            var storage = new LicenseActivationStorage();
            Assert.False(provider.ActivateProductLicenses(storage));
            Assert.False(provider.ActivateFeatureLicense(storage, new FeatureInfo("Toolkit")));
            Assert.Equal(LicenseStatus.NotLicensed, Finished(storage).CheckApplicationLicenseStatus());
            // Unlike the proxy-backed provider, which returns no package, this one returns a
            // single entry named after the licence.
            Assert.Equal("ToolkitComponent", Assert.Single(provider.GetPackageInfosForLicense("ToolkitComponent", "1.0")).DisplayName);

            var application = new QuietApplicationLicensingProvider(info);
            var applicationStorage = new LicenseActivationStorage();
            Assert.False(application.ActivateProductLicenses(applicationStorage));
            // Exactly one error is recorded after the product activation, with this caption and
            // message.
            Assert.Equal(new[] { "Licensing Error: NI License Manager is either not found or not the required version. NI License Manager 4.4 or newer required." }, application.Errors);
            // The feature is refused as well; Errors is not checked again after this call.
            Assert.False(application.ActivateFeatureLicense(applicationStorage, new FeatureInfo("Toolkit")));
            Assert.False(Finished(applicationStorage).ProductLicenseCheckPassed);
        }
    }
}
