using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement.Deployment;
using NationalInstruments.PackageManagement.Store;
using NationalInstruments.PackageManagement.Store.Models;
using NationalInstruments.Restricted.PackageManagement;
using StoreItemFeed = NationalInstruments.Restricted.PackageManagement.StoreItemFeed;
using StoreApiInstaller = NationalInstruments.PackageManagement.Store.Models.StoreItemInstaller;
using StoreItemUpdate = NationalInstruments.PackageManagement.Store.Models.StoreItemUpdate;
using StoreItemDownload = NationalInstruments.PackageManagement.Store.Models.StoreItemDownload;
using StoreItemSuiteContent = NationalInstruments.PackageManagement.Store.Models.StoreItemSuiteContent;
using StoreApiFeed = NationalInstruments.PackageManagement.Store.Models.StoreItemFeed;
using StoreItem = NationalInstruments.PackageManagement.Store.Models.StoreItem;
using PackageManager = NationalInstruments.PackageManagement.Core.PackageManager;

namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// Class that wraps the Package Store API.
    /// </summary>
    [Export(typeof(StoreApiWrapper))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class StoreApiWrapper : NationalInstruments.Core.Disposable
    {
        internal const string QueryStringDelimiter = " OR ";
        static readonly Regex _invalidFeedNameCharacterRegex = new Regex("[^a-z0-9-_]");
        static readonly char[] _packageListSeparators = {',', '|'};
        static readonly char[] _dependencyQualifierSeparators = {' ', '(', '['};

        /// <summary>
        /// Treats every item as equal, so an ordering made with it keeps the order the store
        /// returned the items in.
        /// </summary>
        public static IComparer<StoreItemInfo> DefaultComparer { get; } =
            Comparer<StoreItemInfo>.Create((x, y) => 0);

        internal string ApplicationPackageName { get; set; }

        readonly IStoreApiConfiguration _storeApiConfiguration;
        readonly PackageManagerWrapper _packageManager;
        readonly IScheduledActivityManager _scheduledActivityManager;
        StoreApi _storeApi;
        Task _storeApiInitializationTask;

        /// <remarks>Note that the key for this dictionary is the combined queryStrings, not
        /// the query string itself. This is because "simple queries" only insert a single query
        /// string, but the FindStoreItems and GetStoreItem will aggregate the query strings with OR.
        /// This ensures that the GetStoreItem will see the cache entry inserted by FindStoreItems.</remarks>
        readonly Dictionary<string, List<Tuple<IComparer<StoreItemInfo>, Task<StoreQueryResults>>>> _queries =
            new Dictionary<string, List<Tuple<IComparer<StoreItemInfo>, Task<StoreQueryResults>>>>();

        [ImportingConstructor]
        internal StoreApiWrapper(
            IStoreApiConfiguration storeApiConfiguration,
            PackageManagerWrapper packageManager,
            Lazy<IScheduledActivityManager, Composition.NIManifestMetadataView> scheduledActivityManager)
        {
            _storeApiConfiguration = storeApiConfiguration;
            _packageManager = packageManager;
            _scheduledActivityManager = scheduledActivityManager.Value;
            ApplicationPackageName = scheduledActivityManager.Metadata.NIManifestName;

            // Seeds the empty combined query with a completed null result. An empty query list
            // joins to the empty string, so such a query finds this entry and yields null without
            // calling the store.
            InsertSimpleQueryWithResult(string.Empty, Task.FromResult<StoreQueryResults>(null));
        }

        /// <summary>
        /// Queries the store for one item where the ProductId matches one of the query strings.
        /// <remarks>
        /// Caches the results in an in-memory cache.
        /// Once an item with a given query string is returned, further queries will
        /// used the cached result.  Individual query strings that do not match any item
        /// are cached also.  This presents a limitation where if you query for
        /// [A, B, C] and the store is updated in a way that [D] is no longer
        /// returned, you will still see D when querying for [A, B, C].  This
        /// behavior is acceptable, because it performes a similar role to a
        /// disk cache that would expire after some time.  It is expected that
        /// users will restart the application to see changes to available
        /// packages in the store.
        /// </remarks>
        /// </summary>
        /// <param name="queryStrings">A collection of product ids to search the store for.</param>
        /// <param name="storeItemComparer">If multiple store items match, the store item that yields the lowest sorted item will be returned.</param>
        /// <returns>A task containing a StoreQueryResults instance for the item, or null if the item could not be found.</returns>
        public Task<StoreQueryResults> QueryStoreItemAsync(
            IEnumerable<string> queryStrings, IComparer<StoreItemInfo> storeItemComparer)
        {
            ThrowIfDisposed();
            Verifier.VerifyArgumentIsNotNull(storeItemComparer, nameof(storeItemComparer));
            // The cache is only accessed from the UI activity. The Core method must run there
            // because _queries has no locking.
            return _scheduledActivityManager.RunUIActivityIfNecessaryAsync("Querying the Store API for an item.", () =>
                QueryStoreItemCoreAsync(queryStrings, storeItemComparer));
        }

        /// <summary>
        /// Invalidates the cached state for a given query.
        /// </summary>
        public Task InvalidateQueryStateAsync(
            IEnumerable<string> queryStrings, IComparer<StoreItemInfo> storeItemComparer)
        {
            ThrowIfDisposed();
            Verifier.VerifyArgumentIsNotNull(storeItemComparer, nameof(storeItemComparer));
            return _scheduledActivityManager.RunUIActivityIfNecessaryAsync(
                "Invalidate Store API cache for query.",
                () => InvalidateQueryStateCore(queryStrings, storeItemComparer));
        }

        internal async Task<IFeedLocatorInformation> GetFeedLocatorInformationAsync(PackageManager packageManager)
        {
            StoreApi storeApi = null;
            try
            {
                storeApi = await GetInitializedStoreApiAsync();
            }
            catch (StoreApiException)
            {
                // We'll continue without the store API in this case
            }

            return new FeedLocatorInformation(packageManager, storeApi);
        }

        private static string GetCombinedQueryString(IEnumerable<string> queryStrings)
        {
            Verifier.VerifyArgumentIsNotNull(queryStrings, nameof(queryStrings));
            if (queryStrings.Any(string.IsNullOrWhiteSpace))
            {
                throw new ArgumentException("The query strings cannot be empty.", nameof(queryStrings));
            }

            // Each id is wrapped in double quotes and joined with " OR ". For example, ids A and B
            // give "\"A\" OR \"B\"", and this combined string is also the cache key.
            IEnumerable<string> queries = queryStrings.Select(s => "\"" + s + "\"");
            return string.Join(QueryStringDelimiter, queries);
        }

        /// <remarks>Must be called from UI thread.</remarks>
        private Task<StoreQueryResults> QueryStoreItemCoreAsync(IEnumerable<string> queryStrings,
            IComparer<StoreItemInfo> storeItemComparer)
        {
            // We have to combine the query strings here so that they will hit cache if
            // FindStoreItemsAsync has cached the combined query string.
            string queryString = GetCombinedQueryString(queryStrings);

            List<Tuple<IComparer<StoreItemInfo>, Task<StoreQueryResults>>> queryResults;
            if (!_queries.TryGetValue(queryString, out queryResults))
            {
                queryResults = new List<Tuple<IComparer<StoreItemInfo>, Task<StoreQueryResults>>>();
                _queries[queryString] = queryResults;
            }

            Task<StoreQueryResults> resultTask = FindQueryTaskForComparer(queryResults, storeItemComparer);
            if (resultTask == null)
            {
                // The task itself is cached, not its result, so callers that arrive while the
                // query is still running share it. A faulted or cancelled task stays cached until
                // InvalidateQueryStateAsync removes it.
                resultTask = QueryStoreApiAsync(queryStrings, queryString, storeItemComparer);
                queryResults.Add(Tuple.Create(storeItemComparer, resultTask));
            }

            return resultTask;
        }

        /// <remarks>Must be called from UI thread.</remarks>
        private void InvalidateQueryStateCore(IEnumerable<string> queryStrings, IComparer<StoreItemInfo> storeItemComparer)
        {
            // We have to combine the query strings here so that they will hit cache if
            // FindStoreItemsAsync has cached the combined query string.
            string queryString = GetCombinedQueryString(queryStrings);
            List<Tuple<IComparer<StoreItemInfo>, Task<StoreQueryResults>>> queryResults;
            if (_queries.TryGetValue(queryString, out queryResults))
            {
                // A lookup with a null comparer, or a cached entry with a null comparer, removes
                // the first entry in the list, not necessarily the one added for this comparer.
                int index = FindComparerIndex(queryResults, storeItemComparer);
                if (index >= 0)
                {
                    queryResults.RemoveAt(index);
                }
            }
        }

        private Task<StoreQueryResults> FindQueryTaskForComparer(
            IReadOnlyList<Tuple<IComparer<StoreItemInfo>, Task<StoreQueryResults>>> existingQueries,
            IComparer<StoreItemInfo> storeItemComparer)
        {
            int index = FindComparerIndex(existingQueries, storeItemComparer);
            if (index < 0)
            {
                return null;
            }

            return existingQueries[index].Item2;
        }

        private int FindComparerIndex(IReadOnlyList<Tuple<IComparer<StoreItemInfo>, Task<StoreQueryResults>>> existingQueries,
            IComparer<StoreItemInfo> storeItemComparer)
        {
            for (int i = 0; i < existingQueries.Count; i++)
            {
                (IComparer<StoreItemInfo> existingComparer, Task<StoreQueryResults> results) = existingQueries[i];

                // If already added, simply return the existing results
                if (existingComparer == null || storeItemComparer == null || existingComparer == storeItemComparer)
                {
                    return i;
                }
            }

            return -1;
        }

        private async Task<StoreQueryResults> QueryStoreApiAsync(IEnumerable<string> queryStrings, string combinedQueryString,
            IComparer<StoreItemInfo> storeItemComparer)
        {
            // See the remarks section on the QueryStoreItemAsync docs.
            await Task.Yield();

            try
            {
                var storeApi = await GetInitializedStoreApiAsync();

                var storeParameters = new StoreParameters
                {
                    SearchParameters = new StoreParameters.StoreSearchParameters(),
                    Query = combinedQueryString
                };

                var results = await storeApi.GetItemsAsync(storeParameters);
                var itemIdAndNames = results.Results
                    .Select(r => new StoreItemInfo(r.Name, r.ShortDescription, r.Id))
                    .OrderBy(r => r, storeItemComparer);

                // Items are tried in comparer order, and the first one with a usable download and
                // update wins. Items that don't yield results each cost an extra GetItemAsync
                // round trip.
                foreach (StoreItemInfo itemIdAndName in itemIdAndNames)
                {
                    var item = await storeApi.GetItemAsync(new StoreParameters { ItemId = itemIdAndName.StoreItemId });
                    var parsedResults = await GetResultsFromStoreItemAsync(item, queryStrings);
                    if (parsedResults != null)
                    {
                        return parsedResults;
                    }
                }
            }
            catch (StoreApiException)
            {
                // No results, return null.
            }
            catch (ObjectDisposedException ex)
            {
                // The object disposed exception can occur if the override exits while this task is running.
                // Turn this into a task cancelled exception because that's the behavior the OverrideEntryMonitor
                // is expecting.
                throw new TaskCanceledException("The StoreApiWrapper was disposed.", ex);
            }

            return null;
        }

        /// <summary>
        /// Returns the instance of the StoreApi class to use.
        /// </summary>
        /// <remarks>This method ensures that the StoreApi has been initialized, and does
        /// lazy initialization if it hasn't.</remarks>
        private async Task<StoreApi> GetInitializedStoreApiAsync()
        {
            ThrowIfDisposed();
            // Only the first call creates the client and starts InitAsync. Later calls await the
            // same initialization task, so a failed initialization is rethrown on every later call
            // and is never retried.
            if (_storeApi == null)
            {
                var storeRequestExecutor = _storeApiConfiguration.StoreRequestExecutor ?? new HttpStoreRequestExecutor();
                var storeApi = new StoreApi(storeRequestExecutor, _storeApiConfiguration.UserAgent)
                {
                    UsePreview = _storeApiConfiguration.UsePreviewLocation
                };
                _storeApiInitializationTask =
                    storeApi.InitAsync(_storeApiConfiguration.ServiceDefinitionFactory, CultureInfo.CurrentUICulture);
                _storeApi = storeApi;
            }

            await _storeApiInitializationTask;
            return _storeApi;
        }

        // Returns null if the item didn't match the filter query
        // Filter matching is case insensitive
        private async Task<StoreQueryResults> GetResultsFromStoreItemAsync(StoreItem item, IEnumerable<string> queryStrings)
        {
            var packageDownload = await GetLatestCompatibleDownloadItemAsync(item);

            // When no compatible download exists, packageDownload is null and the update list is
            // empty, so this returns null.
            var packageUpdate = GetHighestVersionUpdate((packageDownload?.Installers.SelectMany(i => i.Updates)).ToSafeEnumerable());
            if (packageUpdate == null)
            {
                return null;
            }

            var installer = GetInstallerFromUpdate(packageDownload, packageUpdate);
            if (installer == null)
            {
                return null;
            }

            // Materialized because the sequence is a lazy iterator that is enumerated several
            // times below and logs an error on each enumeration when the installer has neither
            // suite contents nor a package name.
            var packages = GetStoreItemStubPackages(installer, packageUpdate, item).ToList();
            var installedPackage = await FindMatchingInstalledStoreItemAsync(packages, queryStrings);
            var state = GetStoreItemInstallState(installedPackage, packages);
            return new StoreQueryResults
            {
                DisplayName = item.Name,
                DisplayVersion = packageDownload.DownloadItemVersion,
                StoreItemInstallState = state,
                ReleaseNotes = packageUpdate.ReleaseNotes,
                Feeds = GetStoreItemFeeds(packageDownload).Select(r => new StoreItemFeed(GetValidFeedName(r), r.Path)),
                InstallerId = installer.Guid,
                VirtualProductPackageName = packageUpdate.PackageName
            };
        }

        private IEnumerable<Package> GetStoreItemStubPackages(StoreApiInstaller installer, StoreItemUpdate update, StoreItem storeItem)
        {
            var suiteContents = installer.SuiteContents.ToSafeEnumerable();
            // Suite contents take priority over the update's single package name. If both are
            // absent, the sequence is empty and the item reports NotInstalled.
            if (suiteContents.Any())
            {
                foreach (var suiteContentPackage in suiteContents)
                {
                    yield return Package.CreateBuilder(suiteContentPackage.PackageName)
                        .WithPackageVersion(suiteContentPackage.PackageVersion)
                        .Build();
                }
            }
            else if (update.PackageName != null)
            {
                yield return Package.CreateBuilder(update.PackageName)
                    .WithPackageVersion(update.PackageVersion)
                    .Build();
            }
            else
            {
                Log.ReportErrorInternal(
                    $"Store item {storeItem.Name} ({storeItem.Id}) has no SuiteContents and no PackageName");
            }
        }

        private StoreApiInstaller GetInstallerFromUpdate(StoreItemDownload storeItemDownload, StoreItemUpdate storeItemUpdate)
        {
            return storeItemDownload.Installers.FirstOrDefault(i => i.Updates.Contains(storeItemUpdate));
        }

        private async Task<StoreItemDownload> GetLatestCompatibleDownloadItemAsync(StoreItem item)
        {
            // Downloads whose version string isn't a valid PackageVersion are skipped rather than
            // compared, and the newest valid version is checked first.
            IOrderedEnumerable<StoreItemDownload> downloadItems = item.DownloadItems.ToSafeEnumerable()
                .Where(x => PackageVersion.IsValid(GetDownloadPackageVersion(x)))
                .OrderByDescending(x => new PackageVersion(GetDownloadPackageVersion(x)));

            foreach (StoreItemDownload downloadItem in downloadItems)
            {
                if (await IsDownloadItemCompatibleWithCurrentApplicationAsync(downloadItem))
                {
                    return downloadItem;
                }
            }
            return null;
        }

        private string GetDownloadPackageVersion(StoreItemDownload item)
        {
            // Falls back to the download's own version when none of its updates has a valid
            // package version.
            return GetHighestVersionUpdate(item.Installers.SelectMany(i => i.Updates))?.PackageVersion ?? item.DownloadItemVersion;
        }

        private StoreItemUpdate GetHighestVersionUpdate(IEnumerable<StoreItemUpdate> updates)
        {
            return updates
                .Where(x => PackageVersion.IsValid(x.PackageVersion))
                .OrderByDescending(x => new PackageVersion(x.PackageVersion))
                .FirstOrDefault();
        }

        private async Task<bool> IsDownloadItemCompatibleWithCurrentApplicationAsync(StoreItemDownload downloadItem)
        {
            // With no application package name, every download counts as compatible and no feed
            // query is made.
            if (string.IsNullOrEmpty(ApplicationPackageName))
            {
                return true;
            }

            try
            {
                var feedPaths = GetStoreItemFeeds(downloadItem).Select(r => r.Path);
                // Collects the names from every "Depends" attribute of the packages on the
                // download's feeds. A download counts as compatible when one of those names equals
                // the application package name.
                var applicationDependencies = (await _packageManager.QueryPackagesFromFeedsAsync(feedPaths))
                    .SelectMany(p => p.Attributes)
                    .Where(a => a.Key == "Depends")
                    .SelectMany(a => a.Value)
                    .SelectMany(v => v.Split(_packageListSeparators, StringSplitOptions.RemoveEmptyEntries))
                    .Select(ExtractPackageNameFromDependency);

                return applicationDependencies.Contains(ApplicationPackageName);
            }
            // QueryPackagesFromFeedsAsync will throw if the feed is no longer available; 
            // we don't need to report an error because the package store has a bug where it lags behind actual feed availability
            catch (PackageManagerExecutionException)
            {
                // An unavailable feed makes the download count as incompatible, so the next older
                // download is tried.
                return false;
            }
        }

        private string ExtractPackageNameFromDependency(string dependency)
        {
            // Keeps only the name before any version qualifier. For example, " app (>= 2.0)" gives
            // "app" and "app[x]" gives "app". The comparison is exact and case-sensitive.
            string trimmedDependency = dependency.TrimStart(' ');
            int index = trimmedDependency.IndexOfAny(_dependencyQualifierSeparators);
            return index == -1 ? trimmedDependency : trimmedDependency.Substring(0, index);
        }

        private async Task<Package> FindMatchingInstalledStoreItemAsync(IReadOnlyList<Package> storePackages, IEnumerable<string> queryStrings)
        {
            var installedPackages = await _packageManager.RetrieveAllInstalledPackagesAsync();
            var installedManyPackages = new PackageAttributeFilter(p => p.PackageName, storePackages.Select(p => p.PackageName)).Filter(installedPackages);

            // If the item only has one package, then use that package for the states
            if (storePackages.Count == 1)
            {
                return installedManyPackages.FirstOrDefault();
            }

            // If the item has multiple packages, then we need to 
            // match it with the Store Guid. We don't need to compare the version here
            // because it should always be the latest version as far as the Store
            // is concerned.
            return installedManyPackages.FirstOrDefault(p => p.Attributes.SelectMany(a => a.Value).Intersect(queryStrings).Any());
        }

        private StoreItemInstallState GetStoreItemInstallState(
            Package installedPackage, IReadOnlyList<Package> stubPackages)
        {
            // Is the item installed?
            if (installedPackage == null)
            {
                return StoreItemInstallState.NotInstalled;
            }

            // Note: First call will not fail because We verified that the installer has the installed package as a store package
            var stubVersion = stubPackages.First(p => p.PackageName == installedPackage.PackageName).PackageVersion;
            // Is there a different version installed?
            if (installedPackage.PackageVersion > stubVersion)
            {
                return StoreItemInstallState.NewerInstalled;
            }
            if (installedPackage.PackageVersion == stubVersion)
            {
                return StoreItemInstallState.Installed;
            }

            return StoreItemInstallState.OlderInstalled;
        }

        private IEnumerable<StoreApiFeed> GetStoreItemFeeds(StoreItemDownload storeItemDownload)
        {
            var storeApiFeed = storeItemDownload.Installers
                .SelectMany(i => i.Repositories);
            // Installer repositories take priority, and suite-content feeds are used only when no
            // installer lists any repository. Installers with null SuiteContents add no feeds.
            if (storeApiFeed.Any())
            {
                return storeApiFeed;
            }

            return storeItemDownload.Installers
                .SelectMany(i => i.SuiteContents?.SelectMany(s => s.Feeds) ?? Enumerable.Empty<StoreApiFeed>());
        }

        /// <summary>
        /// The Store API does not provide us a PackageManager name, so we use the PackageName
        /// instead, but we need to strip invalid feed name characters.
        /// </summary>
        private string GetValidFeedName(StoreApiFeed storeFeed)
        {
            // Every character outside lowercase letters, digits, '-' and '_' becomes '-',
            // including uppercase letters. For example, "My.Pkg" becomes "-y--kg".
            return _invalidFeedNameCharacterRegex.Replace(storeFeed.PackageName, "-");
        }

        internal Task AddStoreQueryResultsAsync(IEnumerable<string> queryStrings, Task<StoreQueryResults> queryTask)
        {
            var queryString = GetCombinedQueryString(queryStrings);
            // Runs on the UI activity like the other cache accesses, because the dictionary has no
            // locking of its own.
            Action action = () => InsertSimpleQueryWithResult(queryString, queryTask);
            return _scheduledActivityManager.RunUIActivityIfNecessaryAsync(
                "Adding a store item query result.", action);
        }

        /// <summary>
        /// Replaces the whole list for the key rather than adding to it, so every comparer-specific
        /// entry cached for this query string is dropped and only this null-comparer entry remains.
        /// </summary>
        void InsertSimpleQueryWithResult(string queryString, Task<StoreQueryResults> queryTask)
        {
            var results = Tuple.Create<IComparer<StoreItemInfo>, Task<StoreQueryResults>>(null, queryTask);
            _queries[queryString] = new List<Tuple<IComparer<StoreItemInfo>, Task<StoreQueryResults>>>(results.ToEnumerable());
        }

        /// <summary>
        /// Dispose managed resources.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            // A query still in flight may then fail with ObjectDisposedException, which
            // QueryStoreApiAsync turns into cancellation.
            _storeApi?.Dispose();
        }
    }
}
