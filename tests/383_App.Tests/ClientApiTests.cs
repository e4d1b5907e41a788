/*
 * Checks the licensing client API with no licensing core present, so no licence line is ever
 * found. It covers checkout and checkin through a Client's CheckoutResults, silent activation of
 * packages and families, serial-number and activation-code queries, the licensing wizard, and
 * lookups of installed packages. The class belongs to the LicensingEngine collection, so it does
 * not run in parallel with the engine interface tests.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.LicenseManagement.ClientInteraction;
using Xunit;
using Version = NationalInstruments.LicenseManagement.ClientInteraction.Version;

namespace App.Tests
{
    /// <summary>
    /// The client API as the native interop calls it. The licensing core is not here, so no licence line is found:
    /// checkouts are refused, nothing activates and no serial number or code is handed out.
    /// </summary>
    [Collection("LicensingEngine")]
    public class ClientApiTests
    {
        /// <summary>
        /// One component request and one package request. The checkout test shows that only the
        /// component request gets a result.
        /// </summary>
        private static readonly CheckoutRequest Core = new CheckoutRequest("Core", new Version(1, 0, 0), RequestType.Component);
        private static readonly CheckoutRequest Toolkit = new CheckoutRequest("Toolkit", new Version(2, 1, 0), RequestType.Package);

        [Fact]
        public void Checkout_IsRefused_AndTheCheckinDropsIt()
        {
            // Each test creates its own client, and its CheckoutResults collects what
            // CoreClient.Checkout records.
            Client client = Client.CreateClient(CultureInfo.InvariantCulture);
            CheckoutResults results = client.CheckoutResults;

            // Even a demo start mode that begins any version's demo leaves the component checkout
            // at Failure.
            CoreClient.Checkout(new[] { Core, Toolkit }, DemoStartMode.BeginAnyVersionDemo, results);

            Assert.Equal(CheckoutStatus.Failure, results.GetStatus(Core));
            Assert.True(results.TryGetCheckoutResult(Core, out CheckoutResults.CheckoutResult result));
            Assert.False(result.CheckoutFromServer);
            // Only component requests are checked out.
            Assert.False(results.TryGetCheckoutResult(Toolkit, out _));

            // Checkin removes the stored result for each request passed in.
            CoreClient.Checkin(new[] { Core }, results);

            Assert.False(results.TryGetCheckoutResult(Core, out _));
        }

        [Fact]
        public void SilentActivation_IsRefused_WithOneResultPerPackage()
        {
            var requests = new List<PackageActivationRequest>
            {
                new PackageActivationRequest("Core", new Version(1, 0, 0), "M12X34567"),
                new PackageActivationRequest("Toolkit", new Version(2, 1, 0), "M76X54321"),
            };

            // Two requests give two per-package results, in request order.
            MultipleActivationResult result = CoreClient.ActivatePackagesSilently(requests, "profile", false, out IList<ActivationResult> packageResults);

            Assert.Equal(MultipleActivationResult.Failure, result);
            Assert.Equal(new[] { ActivationResult.UnknownError, ActivationResult.UnknownError }, packageResults);
            // The overload that takes a user's names and an installer source fails the same way.
            Assert.Equal(MultipleActivationResult.Failure, CoreClient.ActivatePackagesSilently(requests, "First", "Last", "Org", SourceOfActivation.Installer));
        }

        [Fact]
        public void SilentActivation_WithoutASignedInUser_AsksNothing()
        {
            var requests = new[] { new PackageActivationRequest("Core", new Version(1, 0, 0), "M12X34567") };

            // With the flags given here no package result is produced, so the per-package list
            // comes back empty while the overall result is still Failure.
            MultipleActivationResult result = CoreClient.ActivatePackagesSilently(requests, false, true, SourceOfActivation.Installer, out IList<ActivationResult> packageResults);

            Assert.Equal(MultipleActivationResult.Failure, result);
            Assert.Empty(packageResults);
        }

        [Fact]
        public void FamilyActivation_IsRefused()
        {
            Assert.Equal(ActivationResult.Failure, CoreClient.ActivateFamilySilently("Suite", "M12X34567", "First", "Last", "Org", SourceOfActivation.Installer));
        }

        [Fact]
        public void SerialNumbers_OfNoInstalledLicence_AreNotHandedOut()
        {
            // Setting a serial number for a product with no installed licence does not make it
            // readable afterwards.
            CoreClient.SetSerialNumber(new SerialNumberInfo("Core", new Version(1, 0, 0), "M12X34567"));

            Assert.False(CoreClient.GetSerialNumber("Core", new Version(1, 0, 0), out SerialNumberInfo info));
            // Even when nothing is found, the out value is filled and its serial number is empty,
            // not null.
            Assert.Equal(string.Empty, info.SerialNumber);
            Assert.False(CoreClient.GetSerialNumberForServerCheckout("Core", new Version(1, 0, 0), out _));
            Assert.Empty(CoreClient.GetSerialNumbers());
            Assert.Equal(string.Empty, CoreClient.GetActivationCode("Core", new Version(1, 0, 0)));
            Assert.Equal(string.Empty, CoreClient.GetEntitlementLineId("Core", new Version(1, 0, 0)));
        }

        [Fact]
        public void Wizard_WithNothingToActivate_IsNotShown()
        {
            Client client = Client.CreateClient(CultureInfo.InvariantCulture);

            // Both ActivateRequest and ActivateAll end with NoAction. Only the ActivateAll
            // response is checked for NothingToActivate.
            CoreClient.StartLicensingWizard(new[] { Core }, new CustomWizardInfo(WizardMode.ActivateRequest, "Core", new Version(1, 0, 0), DemoStartMode.DoNotBeginDemo), null, SourceOfActivation.Application, client, out WizardResponse request);
            CoreClient.StartLicensingWizard(new[] { Core }, new CustomWizardInfo(WizardMode.ActivateAll, "Core", new Version(1, 0, 0), DemoStartMode.DoNotBeginDemo), null, SourceOfActivation.Application, client, out WizardResponse all);

            Assert.Equal(WizardAction.NoAction, request.WizardAction);
            Assert.Equal(WizardAction.NoAction, all.WizardAction);
            Assert.True(all.NothingToActivate);
            // Without a licence file, product activation through the wizard reports that the file
            // is missing.
            Assert.Equal(ActivationResult.FailureLicenseFileNotPresent, CoreClient.StartLicensingWizardForProductActivation("Core", SourceOfActivation.Application, CultureInfo.InvariantCulture));
        }

        [Fact]
        public void NothingIsInstalled()
        {
            Assert.False(CoreClient.LaunchLicenseManager());
            Assert.Empty(CoreClient.GetPackageInfoForComponent("Core", new Version(1, 0, 0)));
        }
    }
}
