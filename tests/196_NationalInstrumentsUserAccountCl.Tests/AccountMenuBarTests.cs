/*
 * Builds a composition host from a type catalog holding the host type, the user-account avatar
 * overlay and one of two feature sets. It opens a document edit site over that host and collects
 * the unique ids of the commands under the application context's root command contents. The two
 * feature sets share the feature-set contract, but only one also implements the user-account
 * client interface; the other implements the query service instead. The test compares the menu-bar
 * commands each one yields.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.UserAccount.ClientAdapter.Tests
{
    /// <summary>
    /// The account badge in the studio window's menu bar: the overlay pushes it there only when the application
    /// registers a user-account client.
    /// </summary>
    public sealed class AccountMenuBarTests
    {
        /// <summary>
        /// Exported under the feature-set contract, so the type catalog in MenuBarCommands supplies
        /// it as the application's feature set. The client strings are fixed test values.
        /// </summary>
        [Export(typeof(IApplicationFeatureSet))]
        private sealed class ClientFeatureSet : IApplicationFeatureSet, IUserAccountClient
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

        /// <summary>
        /// The same contract without the user-account client interface. It answers a service query
        /// with a new QueryResult of the asked type.
        /// </summary>
        [Export(typeof(IApplicationFeatureSet))]
        private sealed class PlainFeatureSet : IApplicationFeatureSet, IQueryService
        {
            public QueryResult<T> QueryService<T>() where T : class => new QueryResult<T>();

            public bool AllowParsingOfUnknownElementsAndProperties => false;

            public string ApplicationNameIdentifier => "TestApp";

            public IEnumerable<Envoy> SelectEnvoysForEdit(Envoy envoy) => new[] { envoy };

            public NodeLayoutStrategy NodeLayoutStrategy => NodeLayoutStrategy.Legacy;
        }

        private static IEnumerable<string> MenuBarCommands(System.Type featureSet)
        {
            // The catalog holds just these three types, so the two calls differ only in the
            // feature set passed in.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(UserAccountAvatarOverlay), featureSet));
            var manager = new DocumentEditSite(host).CommandContentManager;
            // Flattens each root content's children into their command ids. ToList fixes the
            // sequence before it is compared.
            return manager.ApplicationContext.CommandContents.OfType<RootCommandContent>()
                .SelectMany(root => root.Content)
                .Select(content => content.Command.UniqueId)
                .ToList();
        }

        [Fact]
        public void TheBadgeIsPushedToTheMenuBarOnlyWhenTheApplicationIsAUserAccountClient()
        {
            // The client feature set yields exactly the account-info command, and the plain one
            // yields none.
            Assert.Equal(new[] { "NI.ShellCommands:UserAccount.AccountInfo" }, MenuBarCommands(typeof(ClientFeatureSet)));
            Assert.Empty(MenuBarCommands(typeof(PlainFeatureSet)));
        }
    }
}
