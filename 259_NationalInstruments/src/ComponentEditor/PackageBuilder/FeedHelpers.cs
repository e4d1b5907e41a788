/*
 * Creates package feeds, adds a package to a feed, and checks whether a directory already holds a
 * feed, each by resolving the shared PackageManagerWrapper from the given composition host.
 */
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core.IO;
using NationalInstruments.PackageManagement;
using static NationalInstruments.Core.LocalizationHelpers;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    #region Package/Feed Helpers
    internal class FeedHelpers
    {
        internal static readonly string FeedFileName = "packages".NotLocalized();

        internal static Task CreateFeedAsync(ICompositionHost host, string destination)
        {
            return host.GetSharedExportedValue<PackageManagerWrapper>().CreateFeedAsync(destination);
        }

        internal static Task AddPackageToFeedAsync(ICompositionHost host, string feedUri, string packageUri)
        {
            // The single package URI is wrapped as a one-item sequence for the batch add call.
            return host.GetSharedExportedValue<PackageManagerWrapper>().AddPackagesToFeedAsync(feedUri, EnumerableHelper.ToEnumerable(packageUri));
        }

        internal async static Task<bool> FeedExistsAsync(ICompositionHost host, string directory)
        {
            var feedConfigurations = await host.GetSharedExportedValue<PackageManagerWrapper>().QueryFeedConfigurationsAsync();
            // A directory counts as a feed if a configured feed's Uri equals it exactly (ordinal
            // and case-sensitive, so a trailing separator misses) or it contains the FeedFileName
            // file.
            return (feedConfigurations.FirstOrDefault(fc => fc.Uri == directory) != null) ||
                LongPathFile.Exists(LongPath.Combine(directory, FeedFileName));
        }
    }
    #endregion
}
