using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Security;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

// The account verifier is one instance per process, and the account client caches its user agent: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.UserAccount.ClientAdapter.Tests
{
    /// <summary>
    /// The account badge's view model over the account verifier: the sign-in state it shows, and the refusal of 210's
    /// account manager, which lets no caller here in.
    /// </summary>
    public sealed class AccountBadgeTests : IDisposable
    {
        private readonly AccountVerifier _previous = AccountVerifier.ReplaceInstanceForTesting(null);

        public void Dispose()
        {
            AccountVerifier.ReplaceInstanceForTesting(_previous);
        }

        /// <summary>The application's feature set, which registers the application as a user-account client.</summary>
        private sealed class FeatureSet : IApplicationFeatureSet, IUserAccountClient
        {
            public bool AllowParsingOfUnknownElementsAndProperties => false;

            public string ApplicationNameIdentifier => "TestApp";

            public IEnumerable<Envoy> SelectEnvoysForEdit(Envoy envoy) => new[] { envoy };

            public NodeLayoutStrategy NodeLayoutStrategy => NodeLayoutStrategy.Legacy;

            public string ClientName => "TestApp";

            public string ClientCode => "test-client-code";

            public string ClientKeyOfRoutingService => "test-routing-key";

            public string ClientRequiredScopes => "openid";
        }

        [Fact]
        public void TheAccountManagerRefusesTheAdapterSoTheBadgeCannotLoad()
        {
            using (var host = CompositionHost.InitializeNewHost(null, new ComponentLocation[0]))
            {
                var batch = new CompositionBatch();
                batch.AddExportedValue<IApplicationFeatureSet>(new FeatureSet());
                host.Compose(batch);

                // Loading the badge creates the verifier, whose account client asks 210 for its account manager.
                Assert.Throws<SecurityException>(() => new AvatarViewModel().OnLoaded(host));
                // No verifier was kept: the next caller is refused as well.
                Assert.Throws<SecurityException>(() => AccountVerifier.Instance);
            }
        }

        [Fact]
        public void TheBadgeShowsTheSignInStateOfTheVerifiersCredentials()
        {
            var verifier = new AccountVerifier(null);
            AccountVerifier.ReplaceInstanceForTesting(verifier);
            var viewModel = new AvatarViewModel();

            Assert.Equal(LogInStatus.NotLogIn, viewModel.CurrentLogInStatus);
            Assert.Equal("Log in", viewModel.UserNameDisplay);
            Assert.Equal(Visibility.Collapsed, viewModel.CertificationInfoVisibility);
            // Not configured with a client, the verifier validates nobody.
            Assert.False(verifier.DoValidation(true, null));

            verifier.AppCredentials.CopyFrom(new UserCredentials { GivenName = "Ann", FamilyName = "Lee", Email = "ann@example.com" });
            Assert.Equal(LogInStatus.LoggedIn, viewModel.CurrentLogInStatus);
            Assert.Equal("Ann Lee", viewModel.UserNameDisplay);
            Assert.Equal("ann@example.com", viewModel.Email);

            // A family name in a CJK script is written first.
            verifier.AppCredentials.CopyFrom(new UserCredentials { GivenName = "小明", FamilyName = "王" });
            Assert.Equal("王 小明", viewModel.UserNameDisplay);

            // While credentials validate, the badge ignores clicks, even over a valid sign-in.
            verifier.AppCredentials.IsValidating = true;
            Assert.Equal(LogInStatus.Processing, viewModel.CurrentLogInStatus);
            verifier.AppCredentials.IsValidating = false;

            // Credentials without a name are no sign-in.
            verifier.AppCredentials.CopyFrom(new UserCredentials { Email = "nobody@example.com" });
            Assert.Equal(LogInStatus.NotLogIn, viewModel.CurrentLogInStatus);
            Assert.Equal("Log in", viewModel.UserNameDisplay);
        }
    }
}
