/*
 * Declares the asynchronous feed operations: refreshing stored packages from a set of feed URIs,
 * and reading packages back from feed configurations with control over duplicates and returned
 * fields.
 */
using NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    public interface IFeedFacade
    {
        Task<RefreshFeedsResult> RefreshPackagesFromFeeds(
            IEnumerable<string> feedUris);

        /// <summary>
        /// The fields argument narrows which attributes come back, and returnDuplicates decides
        /// whether packages found under more than one configuration are kept.
        /// </summary>
        Task<IEnumerable<PackageEntry>> GetPackagesFromFeeds(
            IEnumerable<FeedConfiguration> feedConfigurations,
            bool returnDuplicates,
            IEnumerable<string> fields);
    }
}
