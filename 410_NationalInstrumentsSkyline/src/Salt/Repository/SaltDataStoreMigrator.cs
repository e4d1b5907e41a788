namespace NationalInstruments.Skyline.Salt.Repository
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MongoDB.Driver;
    using NationalInstruments.Skyline.DataStore.Core;
    using NationalInstruments.Skyline.DataStore.Providers.Mongo;
    using NationalInstruments.Skyline.MessageBus;
    using NationalInstruments.Skyline.MessageBus.Interfaces;
    using NationalInstruments.Skyline.Salt.Core;
    using NationalInstruments.Skyline.Salt.Errors;
    using NationalInstruments.Skyline.Salt.Repository.Conversion.Groups;
    using NationalInstruments.Skyline.Salt.Repository.Conversion.Jobs;
    using NationalInstruments.Skyline.Salt.Repository.Conversion.Minions;
    using NationalInstruments.Skyline.Salt.Repository.Model.v0.Groups.Bson;
    using NationalInstruments.Skyline.Salt.Repository.Model.v0.Jobs.Bson;
    using NationalInstruments.Skyline.Salt.Repository.Model.v0.Minions.Bson;
    using NationalInstruments.Skyline.Salt.Repository.Model.v1.Version;
    using NationalInstruments.Skyline.Shared.Service;
    using OldGroups = NationalInstruments.Skyline.Salt.Repository.Model.v0.Groups;
    using OldJobs = NationalInstruments.Skyline.Salt.Repository.Model.v0.Jobs;
    using OldMinions = NationalInstruments.Skyline.Salt.Repository.Model.v0.Minions;

    /// <summary>
    /// The Salt data store migrator.
    /// </summary>
    public class SaltDataStoreMigrator : IDataStoreMigrator
    {
        /// <summary>
        /// The maximum number of items taken in an Take query while migrating.
        /// </summary>
        private const int MaximumTakeWhenMigrate = 1000;

        /// <summary>
        /// The amount of times to retry a migration if an error occurred.
        /// </summary>
        private const int MaximumMigrationRetries = 3;

        /// <summary>
        /// The latest Db version (used in migration)
        /// </summary>
        private const int LatestDbVersion = 2;

        /// <summary>
        /// The settings to use in the main database connection.
        /// </summary>
        private readonly IServiceSettings _serviceSettings;

        /// <summary>
        /// The settings to use in the old database connection.
        /// </summary>
        private readonly IServiceSettings _oldServiceSettings;

        /// <summary>
        /// Logger for the database migration.
        /// </summary>
        private readonly ITraceLogger _logger;

        /// <summary>
        /// Initializes a new instance of the <see cref="SaltDataStoreMigrator"/> class.
        /// </summary>
        /// <param name="logger">Trace logger to use when migrating.</param>
        /// <param name="serviceSettings">Settings for the database.</param>
        /// <param name="oldServiceSettings">Settings for the old database.</param>
        public SaltDataStoreMigrator(ITraceLogger logger, IServiceSettings serviceSettings, IServiceSettings oldServiceSettings)
        {
            _logger = logger;
            _serviceSettings = serviceSettings;
            _oldServiceSettings = oldServiceSettings;
        }

        /// <inheritdoc />
        public Error MigrateDatabase(IServiceSettings serviceSettings)
        {
            // Each pass tries the whole migration again. Only MongoException and TimeoutException
            // lead to another attempt; any other exception stops retrying at once and goes
            // straight to the cleanup below. A MongoException thrown by SetCurrentDbVersion also
            // counts as retryable.
            for (int i = 0; i < MaximumMigrationRetries; i++)
            {
                try
                {
                    RunMigration();
                }
                catch (Exception e)
                {
                    _logger.Error(e.ToString());
                    if (e is MongoException || e is TimeoutException)
                    {
                        continue;
                    }

                    break;
                }

                // Reached only when RunMigration returned without throwing, so success ends the
                // loop on the first attempt that completes.
                return null;
            }

            _logger.Error(SaltServiceErrorCodes.DatabaseMigrationFailed.Message);

            // This drops every collection in the main database, the version collection included,
            // so the version read next comes back null and a fresh version entry is inserted.
            CleanupData();

            // If the migration keeps failing, it means the DB is probably preventing us from running the migration.
            // We don't want to DOS the DB, so we set the version to the latest one anyway.
            var currentDbVersion = GetCurrentDbVersion();
            // The stored version ends up at LatestDbVersion even though the data was not migrated,
            // so the migration is not attempted again on the next start.
            SetCurrentDbVersion(currentDbVersion);

            // Failure is logged but not returned as an Error, so callers always see success.
            return null;
        }

        /// <summary>
        /// Runs the migration.
        /// </summary>
        private void RunMigration()
        {
            // Read once here and passed to SetCurrentDbVersion, because the update there matches
            // on this exact stored value.
            var originalCurrentDbVersion = GetCurrentDbVersion();
            if (LatestDbVersion == originalCurrentDbVersion)
            {
                return;
            }

            // A missing or zero version means the data may still be in the old database. Creating
            // the old minions provider serves as a probe: only an authentication failure ends the
            // migration early, without writing a version. Any other exception from the probe is
            // ignored and migration continues.
            if (originalCurrentDbVersion == null || originalCurrentDbVersion == 0)
            {
                try
                {
                    GetCurrentMinionsProvider();
                }
                catch (Exception e)
                {
                    /* If the old database can't be authenticated against, there is nothing to migrate. */
                    if (e is MongoAuthenticationException)
                    {
                        return;
                    }
                }
            }

            MigrateData();
            // Must run after MigrateData so the version is only advanced once the data has been
            // written. A null version inserts a new entry; otherwise exactly one entry holding the
            // old value must be updated.
            SetCurrentDbVersion(originalCurrentDbVersion);
        }

        /// <summary>
        /// Gets the mongo data provider to use against the version collection.
        /// </summary>
        /// <returns>A data provider to use against the version collection.</returns>
        private MongoVersionDataProvider GetVersionProvider()
        {
            var context = new MongoDataContext(ConfigurationParser.GetDatabaseConnectionSettings(_serviceSettings));
            var dataProvider = new MongoVersionDataProvider(context, ConfigurationParser.GetDbVersionCollectionName(_serviceSettings));

            return dataProvider;
        }

        /// <summary>
        /// Gets the mongo data provider to use against the groups collection.
        /// </summary>
        /// <returns>A data provider to use against the groups collection.</returns>
        private MongoDataProvider<OldGroups.GroupEntry> GetCurrentGroupsProvider()
        {
            // The "Current" providers for minions, groups and jobs connect with the old database
            // settings but take their collection names from the main settings, so the old and new
            // collections share one name in two databases.
            var context = new MongoDataContext(ConfigurationParser.GetDatabaseConnectionSettings(_oldServiceSettings));
            var dataProvider = new MongoDataProvider<OldGroups.GroupEntry>(context, ConfigurationParser.GetGroupsCollectionName(_serviceSettings), new GroupsBsonDataModelRegistrar());

            return dataProvider;
        }

        /// <summary>
        /// Gets the mongo data provider to use against the groups collection.
        /// </summary>
        /// <returns>A data provider to use against the groups collection.</returns>
        private MongoGroupsDataProvider GetLatestGroupsProvider()
        {
            var context = new MongoDataContext(ConfigurationParser.GetDatabaseConnectionSettings(_serviceSettings));
            var dataProvider = new MongoGroupsDataProvider(context, ConfigurationParser.GetGroupsCollectionName(_serviceSettings));
            return dataProvider;
        }

        /// <summary>
        /// Gets the mongo data provider to use against the minions collection.
        /// </summary>
        /// <returns>A data provider to use against the minions collection.</returns>
        private MongoDataProvider<OldMinions.MinionEntry> GetCurrentMinionsProvider()
        {
            var context = new MongoDataContext(ConfigurationParser.GetDatabaseConnectionSettings(_oldServiceSettings));
            var dataProvider = new MongoDataProvider<OldMinions.MinionEntry>(context, ConfigurationParser.GetMinionsCollectionName(_serviceSettings), new MinionsBsonDataModelRegistrar());

            return dataProvider;
        }

        /// <summary>
        /// Gets the mongo data provider to use against the minions collection.
        /// </summary>
        /// <returns>A data provider to use against the minions collection.</returns>
        private MongoDataProvider<Model.v1.Minions.MinionEntry> GetLatestMinionsProvider()
        {
            var context = new MongoDataContext(ConfigurationParser.GetDatabaseConnectionSettings(_serviceSettings));
            var dataProvider = new MongoDataProvider<Model.v1.Minions.MinionEntry>(context, ConfigurationParser.GetMinionsCollectionName(_serviceSettings), new Model.v1.Minions.Bson.MinionsBsonDataModelRegistrar());

            return dataProvider;
        }

        /// <summary>
        /// Gets the mongo data provider to use against the jobs collection.
        /// </summary>
        /// <returns>A data provider to use against the jobs collection.</returns>
        private MongoDataProvider<OldJobs.JobEntry> GetCurrentJobsProvider()
        {
            var context = new MongoDataContext(ConfigurationParser.GetDatabaseConnectionSettings(_oldServiceSettings));
            var dataProvider = new MongoDataProvider<OldJobs.JobEntry>(context, ConfigurationParser.GetJobsCollectionName(_serviceSettings), new JobsBsonDataModelRegistrar());

            return dataProvider;
        }

        /// <summary>
        /// Gets the mongo data provider to use against the feeds collection.
        /// </summary>
        /// <returns>A data provider to use against the feeds collection.</returns>
        private MongoDataProvider<Model.v1.Feed.FeedEntry> GetCurrentFeedsProvider()
        {
            // Unlike the other "Current" providers, feeds are read from the main database.
            var context = new MongoDataContext(ConfigurationParser.GetDatabaseConnectionSettings(_serviceSettings));
            var dataProvider = new MongoDataProvider<Model.v1.Feed.FeedEntry>(context, ConfigurationParser.GetFeedsCollectionName(_serviceSettings), new Model.v1.Feed.Bson.FeedBsonDataModelRegistrar());

            return dataProvider;
        }

        /// <summary>
        /// Gets the mongo data provider to use against the job collection.
        /// </summary>
        /// <returns>A data provider to use against the jobs collection.</returns>
        private MongoDataProvider<Model.v1.Jobs.JobEntry> GetLatestJobsProvider()
        {
            var context = new MongoDataContext(ConfigurationParser.GetDatabaseConnectionSettings(_serviceSettings));
            var dataProvider = new MongoDataProvider<Model.v1.Jobs.JobEntry>(context, ConfigurationParser.GetJobsCollectionName(_serviceSettings), new Model.v1.Jobs.Bson.JobsBsonDataModelRegistrar());

            return dataProvider;
        }

        /// <summary>
        /// Gets the current DB version.
        /// </summary>
        /// <returns><c>null</c> if there is no DB version, the current DB version otherwise.</returns>
        private int? GetCurrentDbVersion()
        {
            var provider = GetVersionProvider();
            // Only the first entry of the version collection is used. An empty collection gives
            // null.
            return provider.GetAll().FirstOrDefault()?.Version;
        }

        /// <summary>
        /// Sets the current DB version to DB version v2.
        /// </summary>
        /// <param name="currentDbVersion">The current Db version</param>
        private void SetCurrentDbVersion(int? currentDbVersion)
        {
            var versionProvider = GetVersionProvider();
            if (currentDbVersion == null)
            {
                versionProvider.Insert(new VersionEntry(LatestDbVersion));
            }
            else
            {
                long updatedCount = versionProvider.Update(
                    v => v.Version == currentDbVersion,
                    new Changes<VersionEntry>().Add(v => v.Version, LatestDbVersion));

                // Zero updates means the stored version no longer matched the value read earlier.
                // Throwing MongoException makes MigrateDatabase retry.
                if (1 != updatedCount)
                {
                    throw new MongoException("Couldn't save the new version in db.");
                }
            }
        }

        /// <summary>
        /// Changes the data model from the current DB version to the latest DB version.
        /// </summary>
        private void MigrateData()
        {
            // The version is read again here. A null or 0 version runs only the v0 conversions and
            // never the v1 steps, yet the caller still records LatestDbVersion afterwards.
            var dbVersion = GetCurrentDbVersion();

            if (dbVersion == null || dbVersion == 0)
            {
                /* Migrate v0 to latest */
                MigrateMinions();
                MigrateGroups();
                MigrateJobs();
            }

            if (dbVersion == 1)
            {
                /* Latest version has different serialized fields to feed collection */
                MigrateFeeds();
                MigrateGroupsGuid();
                DeleteJobsMissingConfiguration();
            }
        }

        /// <summary>
        /// Migrate the information about feeds from version 1 to the latest data model version.
        /// </summary>
        private void MigrateFeeds()
        {
            var currentFeeds = GetCurrentFeedsProvider();
            // Every feed entry is removed rather than converted, because the serialized fields
            // differ between versions.
            currentFeeds.Delete(p => true);
        }

        /// <summary>
        /// Deletes the jobs whose configuration or metadata is missing.
        /// </summary>
        private void DeleteJobsMissingConfiguration()
        {
            var currentJobsProvider = GetLatestJobsProvider();
            // Jobs lacking a configuration, a function or metadata are removed after the
            // migration.
            currentJobsProvider.Delete(job => job.Config == null || job.Config.Fun == null || job.Metadata == null);
        }

        /// <summary>
        /// Migrate the jobs from the current JDD model to the latest JDD model.
        /// </summary>
        private void MigrateJobs()
        {
            var oldJobsProvider = GetCurrentJobsProvider();
            var currentJobsProvider = GetLatestJobsProvider();
            // The target collection is emptied first so that a retried migration does not insert
            // duplicates.
            currentJobsProvider.Delete(p => true);

            /* Remove the messages related to the setting of super user password. As in the new
             * release they changed significantly. */
            oldJobsProvider.Delete(item => (item.Functions as string) != null && (item.Functions as string) == "nisysmgmt.set_superuser_password" ||
            (item.Functions as List<string>) != null && (item.Functions as List<string>).Contains("nisysmgmt.set_superuser_password") ||
            item.Config != null && ((item.Config.Fun as string) != null && (item.Config.Fun as string) == "nisysmgmt.set_superuser_password" ||
                (item.Config.Fun as List<string>) != null && (item.Config.Fun as List<string>).Contains("nisysmgmt.set_superuser_password")));

            // The count is taken after the password-related jobs were deleted, so it covers only
            // the jobs that are copied.
            long totalJobs = oldJobsProvider.CountAll();

            // Pages start at 0, 1000, 2000 and so on while the start is not greater than the
            // count. With 2500 jobs that gives three pages. With exactly 1000 jobs a second page
            // starting at 1000 is also requested and returns nothing.
            for (int i = 0; i <= totalJobs; i += MaximumTakeWhenMigrate)
            {
                try
                {
                    var oldJobs = oldJobsProvider.Get(p => true, new PaginationQuery(i, MaximumTakeWhenMigrate));
                    currentJobsProvider.Insert(oldJobs.Select(m => m.ToJobEntryV1()));
                }
                catch (FormatException e)
                {
                    /* Failing to read one results in a crash (not being able to bring Salt Server service). In
                     * order to avoid this just log the failure. */
                    _logger.Error(string.Concat("Can't migrate the job from mongo db. ", e.ToString()));
                }
            }
        }

        /// <summary>
        /// Migrate the minions from the current minion data model to latest minion data model.
        /// </summary>
        private void MigrateMinions()
        {
            var oldMinionsProvider = GetCurrentMinionsProvider();
            var currentMinionsProvider = GetLatestMinionsProvider();
            // The target is emptied first so that a retry starts from a clean collection. Unlike
            // jobs, a read failure here is not caught and aborts the whole attempt.
            currentMinionsProvider.Delete(p => true);

            long totalMinions = oldMinionsProvider.CountAll();

            // Same paging as for jobs: a start value equal to the count requests one final, empty
            // page.
            for (int i = 0; i <= totalMinions; i += MaximumTakeWhenMigrate)
            {
                var oldMinions = oldMinionsProvider.Get(p => true, new PaginationQuery(i, MaximumTakeWhenMigrate));
                currentMinionsProvider.Insert(oldMinions.Select(m => m.ToMinionEntryV1()));
            }
        }

        /// <summary>
        /// Migrate the groups from the current groups data model to latest groups data model.
        /// </summary>
        private void MigrateGroups()
        {
            var oldGroupsProvider = GetCurrentGroupsProvider();
            var currentGroupsProvider = GetLatestGroupsProvider();
            // Emptied first for the same reason as minions and jobs.
            currentGroupsProvider.Delete(p => true);

            long totalGroups = oldGroupsProvider.CountAll();

            // Same paging rule: with 0 groups, one page starting at 0 is still requested.
            for (int i = 0; i <= totalGroups; i += MaximumTakeWhenMigrate)
            {
                var oldGroups = oldGroupsProvider.Get(p => true, new PaginationQuery(i, MaximumTakeWhenMigrate));
                currentGroupsProvider.Insert(oldGroups.Select(g => g.ToGroupEntryV1()));
            }
        }

        /// <summary>
        /// Migrate the groups from the v0 groups data models. Group Guid is now Id.
        /// </summary>
        private void MigrateGroupsGuid()
        {
            var oldGroupsProvider = GetCurrentGroupsProvider();
            var currentGroupsProvider = GetLatestGroupsProvider();

            // Old groups are read from the old database, and each is matched to a migrated group
            // that has the same Id.
            foreach (var oldGroup in oldGroupsProvider.GetAll())
            {
                var groupCopy = currentGroupsProvider.Get(group => group.Id == oldGroup.Id).FirstOrDefault();
                if (groupCopy != null)
                {
                    // The Id is the key, so the entry is deleted and then reinserted under the old
                    // Gid instead of being updated in place. Groups without a match are left
                    // unchanged.
                    currentGroupsProvider.Delete(group => group.Id == groupCopy.Id);
                    groupCopy.Id = oldGroup.Gid;
                    currentGroupsProvider.Insert(groupCopy);
                }
            }
        }

        /// <summary>
        /// Cleans up database when something goes wrong.
        /// </summary>
        private void CleanupData()
        {
            var databaseContext = new MongoDataContext(ConfigurationParser.GetDatabaseConnectionSettings(_serviceSettings));
            // The names are materialized with ToList before any collection is dropped.
            foreach (var collection in databaseContext.Database.ListCollectionNames().ToList())
            {
                databaseContext.Database.DropCollection(collection);
            }
        }
    }
}
