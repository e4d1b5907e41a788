/*
 * Tests the public Client wrapper with no licence service present, so every checkout, activation
 * and query is expected to fail or come back empty. xUnit creates the class once per test, so each
 * test gets new instances of the client and both requests. Checkout and Checkin each leave their
 * results on client.CheckoutResults, which later assertions read instead of a returned value.
 * Failures still set their out parameters: the user info, serial number info and per-package
 * results are all filled in.
 */
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.LicenseManagement;
using Xunit;

namespace NationalInstruments.LicenseManagement.Tests
{
    /// <summary>Without a licence service every request is refused; the client reports that refusal.</summary>
    public class ClientTests
    {
        private readonly Client client = new Client(CultureInfo.InvariantCulture);
        /// <summary>
        /// Core uses the constructor without a request type; toolkit is a package request, and the
        /// checkin test passes it to Checkin.
        /// </summary>
        private readonly CheckoutRequest core = new CheckoutRequest("Core", new Version(1, 0, 0));
        private readonly CheckoutRequest toolkit = new CheckoutRequest("Toolkit", new Version(2, 1, 0), RequestType.Package);

        [Fact]
        public void Checkout_IsRefused_AndKeptAsTheLatestResults()
        {
            CheckoutResults results = client.Checkout(core, DemoStartMode.BeginAnyVersionDemo);

            Assert.Equal(CheckoutStatus.Failure, results.GetStatus(core));
            Assert.NotNull(results.GetFailureMessage(core));
            // Same rather than Equal: the client keeps the very object it returned as its latest
            // results.
            Assert.Same(results, client.CheckoutResults);
        }

        [Fact]
        public void Checkin_ReadsTheResultsAfterTheCheckin()
        {
            // The checkin replaces the checkout's results, so afterwards they hold a failure
            // message for the toolkit and none for core.
            client.Checkout(core, DemoStartMode.DoNotBeginDemo);
            client.Checkin(toolkit);

            Assert.NotNull(client.CheckoutResults.GetFailureMessage(toolkit));
            Assert.Null(client.CheckoutResults.GetFailureMessage(core));
        }

        [Fact]
        public void LicensingWizard_ActivatesNothing()
        {
            // The outcome arrives in two parts: the returned checkout results and the out
            // response; with no service, no activation is attempted.
            CheckoutResults results = client.StartLicensingWizard(new[] { core }, new CustomWizardInfo(WizardMode.ActivateAll, "Core", new Version(1, 0, 0), DemoStartMode.DoNotBeginDemo), CultureInfo.InvariantCulture, out WizardResponse response);

            Assert.Equal(CheckoutStatus.Failure, results.GetStatus(core));
            Assert.False(response.ActivationAttempted);
            Assert.False(response.AllActivationsSuccessful);
            Assert.Equal(ActivationResult.Failure, response.GetActivationResult(core));
        }

        [Fact]
        public void SilentActivation_IsRefused_WithOneResultPerPackage()
        {
            // Two packages go in and two results come back in the same order, each Failure, and
            // the combined result is Failure too.
            var requests = new[] { new PackageActivationRequest("Core", new Version(1, 0, 0), "M12X34567"), new PackageActivationRequest("Toolkit", new Version(2, 1, 0), "M76X54321") };

            MultipleActivationResult result = client.ActivatePackagesSilently(requests, false, false, out IList<ActivationResult> packageResults);

            Assert.Equal(MultipleActivationResult.Failure, result);
            Assert.Equal(new[] { ActivationResult.Failure, ActivationResult.Failure }, packageResults);
        }

        [Fact]
        public void CurrentUser_WhenNobodyIsSignedIn_IsEmpty()
        {
            // Returns false when nobody is signed in, yet still sets user to a value equal to one
            // built from three nulls, so UserInfo compares by value.
            Assert.False(client.GetCurrentUserInfo(out UserInfo user));
            Assert.Equal(new UserInfo(null, null, null), user);
        }

        [Fact]
        public void SerialNumber_NotFound_ReturnsFalse()
        {
            // The out info is set even when nothing is found, with a null serial number.
            Assert.False(client.GetSerialNumber("Core", new Version(1, 0, 0), out SerialNumberInfo info));
            Assert.Null(info.SerialNumber);
        }
    }
}
