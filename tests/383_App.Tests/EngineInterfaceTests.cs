/*
 * Checks the licensing engine's interface with no licences and no activation service reachable.
 * The static constructor initializes the engine before the first test of this class runs. The
 * collection defined here turns off parallel runs between this class and the client API tests,
 * since both go through the static LicensingEngine.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.LicenseManagement.Activation;
using NationalInstruments.LicenseManagement.ClientInteraction;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.EngineInterface;
using Xunit;
using Version = NationalInstruments.LicenseManagement.ClientInteraction.Version;

namespace App.Tests
{
    /// <summary>
    /// This collection is shared by both licensing test classes, and its members never run in
    /// parallel with each other.
    /// </summary>
    [CollectionDefinition("LicensingEngine", DisableParallelization = true)]
    public class LicensingEngineCollection
    {
    }

    /// <summary>The engine interface as the licence manager's user interface calls it.</summary>
    [Collection("LicensingEngine")]
    public class EngineInterfaceTests
    {
        /// <summary>
        /// The engine is initialized with the invariant culture before the class's first test,
        /// because the static constructor runs before first use of the class.
        /// </summary>
        static EngineInterfaceTests()
        {
            LicensingEngine.Initialize(CultureInfo.InvariantCulture, false);
        }

        [Fact]
        public void ActivationCodes_AreNotApplied()
        {
            // The input includes an empty code and a repeated code, to show how the engine handles
            // each.
            List<Tuple<LicenseInfo, ApplyActivationCodeStatus>> results = LicensingEngine.ApplyActivationCodes(new[] { "CODE-1", string.Empty, "CODE-1", "CODE-2" }, SourceOfActivation.Application, TypeOfActivation.SingleProductActivation).ToList();

            // Empty and repeated codes are dropped; each code is refused and activates no licence.
            Assert.Equal(new[] { "CODE-1", "CODE-2" }, results.Select(x => x.Item1.ActivationCode));
            Assert.All(results, x => Assert.Equal(ApplyActivationCodeStatus.InvalidCode, x.Item2));
            Assert.All(results, x => Assert.Equal(LicensingStatus.Unlicensed, x.Item1.LicensingStatus));
            // The preview reports the same InvalidCode status for a single code.
            Assert.All(LicensingEngine.PreviewApplyActivationCodes(new[] { "CODE-1" }), x => Assert.Equal(ApplyActivationCodeStatus.InvalidCode, x.Item2));
        }

        [Fact]
        public void Activation_WithoutAnActivationService_FailsOnTheResponse()
        {
            // The request is for one package of one product. With no activation service the
            // response is invalid, so both the overall result and the package result fail.
            var request = new ActivationRequest(new UserInfo(null, "First", "Last", "Org", null), new[] { new NationalInstruments.LicenseManagement.Activation.PackageActivationRequest("Core", "1.0.0") }, SourceOfActivation.Application, TypeOfActivation.SingleProductActivation, false);

            NationalInstruments.LicenseManagement.Activation.ActivationResult result = LicensingEngine.Activate(request, false);

            Assert.Equal(ActivationResultStatus.FailureInvalidResponse, result.Status);
            Assert.Equal(PackageActivationResultStatus.FailureUnknownError, result.GetPackageActivationResult(request.PackageActivationRequests[0]));
            // Passing true as the second argument gives the same failure.
            Assert.Equal(ActivationResultStatus.FailureInvalidResponse, LicensingEngine.Activate(request, true).Status);
        }

        [Fact]
        public void CheckoutRequests_FindNoLicences()
        {
            // A component request and a family request. The family request uses the default
            // Version.
            var requests = new[] { new CheckoutRequest("Core", new Version(1, 0, 0), RequestType.Component), new CheckoutRequest("Suite", default(Version), RequestType.Family) };

            Assert.Empty(LicensingEngine.GetLicenseInfosFromCheckoutRequests(requests, true));
            Assert.Empty(LicensingEngine.GetLicenseInfosForEvaluation(requests, false));
            Assert.Empty(LicensingEngine.GetLicenseInfosFromAllActivatableLicenses());
            // A refused component checkout still needs the user's attention.
            Assert.True(LicensingEngine.IsUserInteractionNeededOnSuccessfulCheckout(requests, Client.CreateClient(CultureInfo.InvariantCulture).Checkout(requests, DemoStartMode.DoNotBeginDemo), new List<ILicenseInfo>()));
            Assert.False(LicensingEngine.AggregateNeedsAttention(new List<ILicenseInfo>()));
        }

        [Fact]
        public void DeactivatingAPackageThatIsNotInstalled_Throws()
        {
            InvalidOperationException error = Assert.Throws<InvalidOperationException>(() => LicensingEngine.DeactivateLicensePackage("Toolkit", new Version(2, 1, 0)));

            // The message names the package and formats its version as 2.1.0.
            Assert.Contains("Package 'Toolkit' 2.1.0 not found!", error.Message);
        }

        [Fact]
        public void CheckoutMessages_AreGivenForFailuresOnly()
        {
            // Successful results, including one using a demo licence, give no message. Failures
            // give one even when the server name is null.
            Assert.Null(LicensingEngine.GetErrorMessage(CheckoutResult.Success, "server"));
            Assert.Null(LicensingEngine.GetErrorMessage(CheckoutResult.SuccessUsingDemoLicense, "server"));
            Assert.NotNull(LicensingEngine.GetErrorMessage(CheckoutResult.NoSeatsAvailable, "server"));
            Assert.NotNull(LicensingEngine.GetErrorMessage(CheckoutResult.FeatureNotFound, null));
        }
    }
}
