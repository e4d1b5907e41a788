/*
 * Turns items from the Storefront API into the model's store items and derives the package feeds
 * each installer exposes. ConvertToStoreItem walks down item, download item and installer, passing
 * the item name, suite flag and download version to each level so that feed names and suite
 * contents can be built. GetStoreItemFeeds and GetSuiteFeeds are also called directly by the API
 * client, and both name feeds through GetStoreItemFeedName. StoreItemFeedDescriptor carries the
 * resulting URI, feed name and product name.
 */
using NationalInstruments.RepositoryService.WebApi.Repository.Store.Models;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ModelApi = NationalInstruments.RepositoryService.Model.API;

namespace NationalInstruments.RepositoryService.WebApi.Repository.Store
{
    internal static class StoreConverter
    {
        /// <summary>
        /// Null icon, description and name strings become empty strings, and the numeric Id is
        /// formatted with the invariant culture so the text does not depend on the server locale.
        /// </summary>
        public static ModelApi.StoreItem ConvertToStoreItem(StoreItemApi storeItem)
        {
            // A null input yields null rather than throwing, so a lookup that found nothing
            // converts to a null model item.
            if (storeItem == null)
            {
                return null;
            }

            return new ModelApi.StoreItem
            {
                DownloadItems = storeItem.DownloadItems.Select(
                    t => ConvertDownloadItem(t, storeItem.Name, storeItem.IsSuite)).ToList(),
                IconUri = storeItem.Icon ?? string.Empty,
                Id = storeItem.Id.ToString(CultureInfo.InvariantCulture),
                IsSuite = storeItem.IsSuite,
                LongDescription = storeItem.LongDescription ?? string.Empty,
                ShortDescription = storeItem.ShortDescription ?? string.Empty,
                StoreItemName = storeItem.Name ?? string.Empty,
            };
        }

        /// <summary>
        /// The parent's name and suite flag are passed through only so the installer conversion can
        /// build feed names and suite contents.
        /// </summary>
        private static ModelApi.StoreDownloadItems ConvertDownloadItem(StoreItemDownloadApi downloadItem, string storeItemName, bool isSuite)
        {
            if (downloadItem == null)
            {
                return null;
            }

            return new ModelApi.StoreDownloadItems
            {
                DownloadItemVersion = downloadItem.DownloadItemVersion,
                ProductVersionedId = downloadItem.ProductVersionedId,
                StoreItemInstallers = downloadItem.Installers == null
                    ? new List<ModelApi.StoreItemInstaller>()
                    : downloadItem.Installers.Select(
                            t => ConvertStoreItemInstaller(t, downloadItem.DownloadItemVersion, storeItemName, isSuite))
                        .ToList(),
            };
        }

        /// <summary>
        /// Copies bitness and language id/value pairs as they are, and reduces each derived feed
        /// descriptor to a name and URI pair.
        /// </summary>
        private static ModelApi.StoreItemInstaller ConvertStoreItemInstaller(StoreItemInstallerApi storeItemInstaller, string downloadItemVersion, string storeItemName, bool isSuite)
        {
            if (storeItemInstaller == null)
            {
                return null;
            }

            // Feeds stay empty when Repositories is null, because GetStoreItemFeeds enumerates
            // Repositories without checking it for null.
            var result = new ModelApi.StoreItemInstaller
            {
                Bitnesses = storeItemInstaller.Configuration.Bitnesses.Select(
                            t => new ModelApi.ArchitectureInformation
                            {
                                Id = t.Id,
                                Value = t.Value
                            })
                        .ToList(),
                Languages = storeItemInstaller.Configuration.Languages.Select(
                            t => new ModelApi.LanguageInformation
                            {
                                Id = t.Id,
                                Value = t.Value
                            })
                        .ToList(),
                Guid = storeItemInstaller.Guid,
                Feeds = storeItemInstaller.Repositories == null ? new List<ModelApi.FeedNameAndUri>() :
                    GetStoreItemFeeds(storeItemInstaller, downloadItemVersion, storeItemName).Select(t =>
                        new ModelApi.FeedNameAndUri { FeedName = t.FeedPackageName, Uri = t.FeedUri }).ToList()
            };

            // Suite contents are filled only for suite items, and are left unset for other items.
            if (isSuite)
            {
                result.SuiteContents = new List<ModelApi.SoftwareInformation>();
                foreach (StoreItemSuiteContentApi suiteContent in storeItemInstaller.SuiteContents)
                {
                    // Each content's feeds are named with the installer's download version rather
                    // than the content's own DownloadItemVersion.
                    result.SuiteContents.Add(new ModelApi.SoftwareInformation
                    {
                        DownloadItemVersion = suiteContent.DownloadItemVersion,
                        Feeds = GetSuiteContentFeeds(suiteContent, downloadItemVersion).Select(t =>
                            new ModelApi.FeedNameAndUri { FeedName = t.FeedPackageName, Uri = t.FeedUri }).ToList(),
                        PackageName = suiteContent.PackageName,
                        PackageVersion = suiteContent.PackageVersion,
                        ProductName = suiteContent.ProductName ?? string.Empty,
                        ShortDescription = suiteContent.ShortDescription ?? string.Empty,
                        StoreItemId = suiteContent.StoreItemId.ToString(CultureInfo.InvariantCulture),
                    });
                }
            }

            return result;
        }

        /// <summary>
        /// Each repository with a non-empty path becomes one descriptor that is tagged with the
        /// store item's product name.
        /// </summary>
        public static IEnumerable<StoreItemFeedDescriptor> GetStoreItemFeeds(StoreItemInstallerApi storeItemInstaller, string downloadItemVersion, string storeItemProductName)
        {
            var result = new List<StoreItemFeedDescriptor>();
            // With no updates there is no fallback package name, so no feeds are returned even
            // when repositories exist.
            if (storeItemInstaller.Updates == null || !storeItemInstaller.Updates.Any())
            {
                return result;
            }

            foreach (StoreItemFeedApi storeItemFeed in storeItemInstaller.Repositories.Where(t => !string.IsNullOrEmpty(t.RepositoryPath)))
            {
                string packageName = storeItemFeed.PackageName;
                if (string.IsNullOrEmpty(packageName))
                {
                    // Only the first update supplies the fallback, so a repository without its own
                    // package name always takes that update's name.
                    packageName = storeItemInstaller.Updates.First().PackageName;
                }

                result.Add(new StoreItemFeedDescriptor(
                    storeItemFeed.RepositoryPath,
                    GetStoreItemFeedName(packageName, downloadItemVersion, storeItemFeed.FeedType),
                    storeItemProductName));
            }

            return result;
        }

        /// <summary>
        /// Concatenates the feeds of the suite contents in their listed order, and every content is
        /// named with the same download version.
        /// </summary>
        public static IEnumerable<StoreItemFeedDescriptor> GetSuiteFeeds(StoreItemInstallerApi storeItemInstaller, string downloadItemVersion)
        {
            var result = new List<StoreItemFeedDescriptor>();
            foreach (StoreItemSuiteContentApi suiteContent in storeItemInstaller.SuiteContents)
            {
                result.AddRange(GetSuiteContentFeeds(suiteContent, downloadItemVersion));
            }

            return result;
        }

        /// <summary>
        /// Unlike installer feeds, repositories with an empty path are not skipped here, and the
        /// fallback package name is the content's own.
        /// </summary>
        private static IEnumerable<StoreItemFeedDescriptor> GetSuiteContentFeeds(StoreItemSuiteContentApi suiteContent, string downloadItemVersion)
        {
            var result = new List<StoreItemFeedDescriptor>();
            foreach (StoreItemFeedApi storeItemFeed in suiteContent.Repositories)
            {
                string packageName = storeItemFeed.PackageName;
                if (string.IsNullOrEmpty(packageName))
                {
                    packageName = suiteContent.PackageName;
                }

                result.Add(new StoreItemFeedDescriptor(
                    storeItemFeed.RepositoryPath,
                    GetStoreItemFeedName(packageName, downloadItemVersion, storeItemFeed.FeedType),
                    suiteContent.ProductName));
            }

            return result;
        }

        private static string GetStoreItemFeedName(string packageName, string downloadItemVersion, string feedType)
        {
            // For example, package "Pkg", version "2.0" and feed type "Main" give "pkg-2.0-main".
            // Lowercasing makes names that differ only in case come out the same.
            return $"{packageName}-{downloadItemVersion}-{feedType}".ToLowerInvariant();
        }
    }

    /// <summary>
    /// Stores information about a specific feed.
    /// </summary>
    public class StoreItemFeedDescriptor
    {
        /// <summary>
        /// Gets the URI of the feed.
        /// </summary>
        public string FeedUri { get; }
          
        /// <summary>
        /// Gets the Package name of the store item feed.
        /// </summary>
        public string FeedPackageName { get; }

        /// <summary>
        /// Gets the Product name of the store item.
        /// </summary>
        public string StoreItemProductName { get; }

        /// <summary>
        /// Creates an instance of <see cref="StoreItemFeedDescriptor"/>.
        /// </summary>
        /// <param name="feedUri">The Uri of the feed.</param>
        /// <param name="feedPackageName">The package name of the feed.</param>
        /// <param name="storeItemProductName">The product name of the store item.</param>
        public StoreItemFeedDescriptor(string feedUri, string feedPackageName, string storeItemProductName)
        {
            // Values are stored as given, with no null checks; when StoreConverter builds the
            // descriptor, FeedUri is the repository path and FeedPackageName is the lowercased
            // feed name.
            FeedUri = feedUri;
            FeedPackageName = feedPackageName;
            StoreItemProductName = storeItemProductName;
        }
    }
}
