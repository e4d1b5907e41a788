/*
 * Runs a search against the Package Manager store service and turns the returned store items into
 * a single hit list. SearchAsync first gets a StoreApi from GetInitializedStoreApiAsync. That
 * method builds the StoreApi once, hooks the proxy-authentication handler, initializes it with a
 * service definition factory made from the injected configuration and an optional
 * ServiceLocatorUrl preference, and caches it for later searches. Store failures and a response
 * without results both surface as a SearchException tagged with the Package Manager category. The
 * cached StoreApi is unhooked and disposed when the plugin is disposed.
 */
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.PackageManagement.Store;
using NationalInstruments.PackageManagement.Store.Http;
using NationalInstruments.PackageManagement.Store.Models;
using NationalInstruments.Search;
using NationalInstruments.Search.Plugins.Resources;
using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Search.Plugins.SearchPlugin.PackageManager
{
    /// <summary>
    /// A plug-in that runs a search against Package Manager.
    /// </summary>
    [Export(typeof(SearchBase))]
    [SearchMetadata("Package Manager", typeof(LocalizedStrings), "PackageManagerId", "{C4421260-2122-48A1-B7A8-3910667D2D0A}", 0.7)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [PartMetadata("ExportIdentifier", "{BD98865F-575A-4B50-8B54-25B295E1AC12}")]
    public class PackageManagerSearchPlugin : SearchBase
    {
        private const string ServiceLocatorUrlOptionName = "ServiceLocatorUrl";
        /// <summary>
        /// Key under which each hit's StoreItem is stored in its Properties;
        /// PackageManagerActionPlugin reads the item back with this same key.
        /// </summary>
        internal const string StoreItemKey = "StoreItemKey";
        public const string PackageManagerCategoryId = "Package Manager";

        private StoreApi _storeApi;
        private readonly IStoreServiceConfiguration _storeServiceConfiguration;

        /// <summary>
        /// Optional executor given through SetStoreRequestExecutor; it only takes effect if set
        /// before the first search, because the StoreApi is built once and then reused.
        /// </summary>
        private IStoreRequestExecutor _storeRequestExecutor;
        private IServiceDefinitionFactory _serviceDefinitionFactory;

        [ImportingConstructor]
        internal PackageManagerSearchPlugin(IStoreServiceConfiguration storeServiceConfiguration)
        {
            _storeServiceConfiguration = storeServiceConfiguration;
        }

        private string UserAgentValue
        {
            get { return _storeServiceConfiguration.UserAgent; }
        }

        private Uri ServiceLocatorUrl
        {
            get
            {
                string preferenceValue = PreferencesHelper.GetPreference<string>(typeof(PackageManagerSearchPlugin), ServiceLocatorUrlOptionName, string.Empty);

                // An empty preference falls back to the configured URL; a non-empty value is
                // parsed by the Uri constructor, so a malformed preference throws here.
                return string.IsNullOrEmpty(preferenceValue) ? _storeServiceConfiguration.ServiceLocatorUrl : new Uri(preferenceValue);
            }
        }

        private IServiceDefinitionFactory StoreServiceDefinitionFactory
        {
            get
            {
                // Builds a new factory on every read, but ServiceDefinitionFactory caches the
                // first one, so the preference and user agent are effectively read once.
                return new StoreServiceDefinitionFactory(
                    UserAgentValue,
                    ServiceLocatorUrl,
                    _storeServiceConfiguration.ServiceLocatorKey,
                    null
                );
            }
        }

        internal IServiceDefinitionFactory ServiceDefinitionFactory
        {
            get
            {
                // Lazily caches the store factory on first read; the setter replaces it, and
                // assigning null makes the next read rebuild it from the configuration.
                if (_serviceDefinitionFactory == null)
                {
                    _serviceDefinitionFactory = StoreServiceDefinitionFactory;
                }

                return _serviceDefinitionFactory;
            }

            set { _serviceDefinitionFactory = value; }
        }

        /// <summary>
        /// Search method
        /// </summary>
        /// <param name="query">Defines the search parameters.</param>
        /// <param name="progress">Updates the caller with search results.</param>
        /// <param name="cancellationToken">Monitors for cancellation requests.</param>
        /// <returns>A Task containing an IHitListHolder.</returns>
        /// <exception cref="SearchException"></exception>
        public override async Task<IHitListHolder> SearchAsync(IQuery query, IProgress<IHitListHolder> progress, CancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNull(query, nameof(query));

            // The StoreApi is awaited before the first cancellation check, so initialization is
            // not interrupted by the token.
            StoreApi storeApi = await GetInitializedStoreApiAsync();
            cancellationToken.ThrowIfCancellationRequested();
            StoreItemsResponse storeItemsResponse = null;

            try
            {
                var storeParameters = new StoreParameters()
                {
                    SearchParameters = new StoreParameters.StoreSearchParameters(), //SearchParameters are required by an older version of SLS
                    PageNumber = 1,
                    PageSize = query.QuerySize,
                    Query = FormattableString.Invariant($"*{query.FlatQuery.Trim()}*"),
                };

                storeItemsResponse = await storeApi.GetItemsAsync(storeParameters);
            }
            catch (StoreApiException ex)
            {
                // This call always throws, so control never reaches the later checks with a failed
                // request.
                ThrowPackageManagerSearchException(ex);
            }

            cancellationToken.ThrowIfCancellationRequested();

            // A null response or results list throws with no inner exception, which lets
            // ProcessSearchResults iterate Results without its own null check.
            if (storeItemsResponse?.Results == null)
            {
                ThrowPackageManagerSearchException(null);
            }

            return ProcessSearchResults(storeItemsResponse, query.FlatQuery);

            HitListHolder ProcessSearchResults(StoreItemsResponse response, string flatQuery)
            {
                HitList hitList = new HitList(PackageManagerCategoryId);
                // TotalNumber takes the service's TotalItems, which can exceed the hits added
                // below because only one page is fetched and null items are skipped.
                hitList.TotalNumber = response.TotalItems;

                foreach (var storeItem in response.Results)
                {
                    if (storeItem != null)
                    {
                        var hit = new Hit
                        {
                            Title = storeItem.Name,
                            Target = storeItem.Id
                        };

                        hit.Properties.Add(StoreItemKey, storeItem);
                        hitList.Add(hit);
                    }
                }

                var returnResults = new HitListHolder(flatQuery);
                returnResults.Add(hitList);
                // Checked again before reporting so a search cancelled during processing reports
                // nothing to progress.
                cancellationToken.ThrowIfCancellationRequested();
                if (progress != null)
                {
                    progress.Report(returnResults);
                }

                return returnResults;
            }
        }

        private async Task<StoreApi> GetInitializedStoreApiAsync()
        {
            if (_storeApi == null)
            {
                try
                {
                    // Uses the injected executor when one was set, otherwise the StoreApi's own
                    // default request handling.
                    var storeApi = _storeRequestExecutor != null
                        ? new StoreApi(_storeRequestExecutor, UserAgentValue)
                        : new StoreApi(UserAgentValue);
                    storeApi.ProxyAuthenticationRequired += StoreApiProxyAuthenticationRequiredHandler;
                    try
                    {
                        // If InitAsync fails for any reason, the handler is removed and the
                        // StoreApi disposed before rethrowing, so _storeApi stays null and the
                        // next search retries initialization.
                        await storeApi.InitAsync(ServiceDefinitionFactory, CultureInfo.CurrentUICulture);
                    }
                    catch
                    {
                        storeApi.ProxyAuthenticationRequired -= StoreApiProxyAuthenticationRequiredHandler;
                        storeApi.Dispose();
                        throw;
                    }

                    _storeApi = storeApi;
                }
                catch (StoreApiException ex)
                {
                    // Only StoreApiException is wrapped into a SearchException; any other
                    // exception from initialization propagates unchanged.
                    ThrowPackageManagerSearchException(ex);
                }
            }

            return _storeApi;
        }

        private void StoreApiProxyAuthenticationRequiredHandler(object sender, ProxyAuthenticationRequiredEventArgs e)
        {
            bool cancelled;
            // Prompts for proxy credentials; the event is marked handled only when the user did
            // not cancel the prompt.
            HttpProxyHelper.GetProxyCredentialFromUser(e.ProxyUrl, null, out cancelled);
            if (!cancelled)
            {
                e.Handled = true;
            }
        }

        private static void ThrowPackageManagerSearchException(StoreApiException innerException)
        {
            // Always throws with a fixed localized message, keeping the store exception as inner
            // exception, or null when the response lacked results.
            throw new SearchException(LocalizedStrings.UnableFindNiStoreErrorId, innerException) { Category = PackageManagerCategoryId };
        }

        internal void SetStoreRequestExecutor(IStoreRequestExecutor storeRequestExecutor)
        {
            _storeRequestExecutor = storeRequestExecutor;
        }

        /// <summary>
        /// Override this method to free any managed resources
        /// </summary>
        protected override void DisposeManagedResources()
        {
            // _storeApi is only set after a successful initialization, so a plugin that never
            // searched has nothing to unhook or dispose.
            if (_storeApi != null)
            {
                _storeApi.ProxyAuthenticationRequired -= StoreApiProxyAuthenticationRequiredHandler;
                _storeApi.Dispose();
            }
        }
    }
}
