/*
 * Builds data-store indexes at startup by resolving each data provider from the service container
 * and asking it to create or update its indexes. Repository indexes are left entirely to the
 * MongoSubsystem, while the feed package and last-updated timestamp providers are handed index
 * specifications built here. Every specification here puts the feed Uri as its first key, so each
 * index can also serve lookups by feed alone, and the two public methods do not depend on each
 * other.
 */
using Microsoft.Extensions.DependencyInjection;
using NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds;
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.Skyline.DataStore.Core;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.RepositoryService.WebApi
{
    public static class DatabaseStartup
    {
        /// <summary>
        /// Creates repository indexes in the data store if not already created.
        /// </summary>
        public static async Task CreateRepoIndices(System.IServiceProvider serviceProvider)
        {
            // GetRequiredService throws if MongoSubsystem is not registered rather than returning
            // null.
            var dataProvider = serviceProvider.GetRequiredService<MongoSubsystem>();

            await dataProvider.CreateOrUpdateIndexes();
        }

        /// <summary>
        /// Creates indexes in the data store if not already created.
        /// </summary>
        public static async Task CreateSystemsManagementIndices(System.IServiceProvider serviceProvider)
        {
            // The feed package indexes are awaited before the timestamp provider is resolved, so
            // the two stores are set up one after the other, not in parallel.
            var feedPackageDataProvider = serviceProvider.GetRequiredService<ISelectableDataProvider<FeedPackageEntry>>();
            await feedPackageDataProvider.CreateOrUpdateIndexes(GetFeedPackageIndexes());

            var lastUpdatedTimestampDataProvider = serviceProvider.GetRequiredService<ISelectableDataProvider<FeedLastUpdatedTimestampEntry>>();
            await lastUpdatedTimestampDataProvider.CreateOrUpdateIndexes(GetLastUpdatedTimestampIndexes());
        }

        /// <summary>
        /// Four specs for feed package entries: Uri alone, then Uri combined with package
        /// architecture, with user visibility, or with both, in that key order.
        /// </summary>
        private static IEnumerable<IndexSpecification<FeedPackageEntry>> GetFeedPackageIndexes()
        {
            var indexSpec1 = new IndexSpecification<FeedPackageEntry>.Builder()
                .AddKeySelector(new IndexKeySelector<FeedPackageEntry>(m => m.Uri))
                .WithName($"Uri")
                .Build();

            // The name is built from member names, so this index is named UriArch; the third
            // becomes UriUserVisible and the fourth UriArchUserVisible.
            var indexSpec2 = new IndexSpecification<FeedPackageEntry>.Builder()
                .AddKeySelector(new IndexKeySelector<FeedPackageEntry>(m => m.Uri))
                .AddKeySelector(new IndexKeySelector<FeedPackageEntry>(m => m.Package.Arch))
                .WithName($"{nameof(FeedPackageEntry.Uri)}{nameof(FeedPackageEntry.Package.Arch)}")
                .Build();

            var indexSpec3 = new IndexSpecification<FeedPackageEntry>.Builder()
                .AddKeySelector(new IndexKeySelector<FeedPackageEntry>(m => m.Uri))
                .AddKeySelector(new IndexKeySelector<FeedPackageEntry>(m => m.Package.UserVisible))
                .WithName($"{nameof(FeedPackageEntry.Uri)}{nameof(FeedPackageEntry.Package.UserVisible)}")
                .Build();

            var indexSpec4 = new IndexSpecification<FeedPackageEntry>.Builder()
                .AddKeySelector(new IndexKeySelector<FeedPackageEntry>(m => m.Uri))
                .AddKeySelector(new IndexKeySelector<FeedPackageEntry>(m => m.Package.Arch))
                .AddKeySelector(new IndexKeySelector<FeedPackageEntry>(m => m.Package.UserVisible))
                .WithName($"{nameof(FeedPackageEntry.Uri)}{nameof(FeedPackageEntry.Package.Arch)}{nameof(FeedPackageEntry.Package.UserVisible)}")
                .Build();

            return new[] { indexSpec1, indexSpec2, indexSpec3, indexSpec4 };
        }

        /// <summary>
        /// A single index on Uri, named Uri like the first feed package index.
        /// </summary>
        private static IEnumerable<IndexSpecification<FeedLastUpdatedTimestampEntry>> GetLastUpdatedTimestampIndexes()
        {
            var indexSpec1 = new IndexSpecification<FeedLastUpdatedTimestampEntry>.Builder()
                .AddKeySelector(new IndexKeySelector<FeedLastUpdatedTimestampEntry>(m => m.Uri))
                .WithName($"Uri")
                .Build();

            return new[] { indexSpec1 };
        }
    }
}
