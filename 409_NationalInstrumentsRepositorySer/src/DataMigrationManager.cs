using NationalInstruments.SystemLink.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.RepositoryService.WebApi
{
    /// <summary>
    /// Handles data migrations across upgrades by linking migration numbers to specific functions used to migrate the
    /// data store. Regardless of versions, upgrades will be performed sequentially (e.g. if migrating from version 2 to
    /// 5, the abstract class will expect GetMigration to return handlers for versions 2, 3 and 4).
    /// </summary>
    public abstract class DataMigrationManager : IDataMigrationManager
    {
        /// <summary>
        /// Gets the data version the migration updates to when complete
        /// </summary>
        public abstract int LatestVersion { get; }

        protected ILogger Logger { get; }

        /// <summary>
        /// If true, will cause the repository to return "service unavailable" for any REST calls that contain mutations to the
        /// data store.
        /// </summary>
        public bool IsMigrating { get; private set; } = false;

        protected DataMigrationManager(ILogger logger) => Logger = logger;
        /// <summary>
        /// Determines the version of data in the data store.
        /// </summary>
        /// <returns>The current version of the database</returns>
        public abstract Task<int> GetCurrentVersion();

        /// <summary>
        /// Updates the data version to the newest version after a migration has completed
        /// </summary>
        /// <param name="version">The new version of the database</param>
        public abstract Task UpdateVersion(int version);

        /// <summary>
        /// When provided with the current version of the data, provides a migration capable of upgrading the data to the
        /// version after that. If no version is known for the given version, returns null.
        /// </summary>
        public abstract Func<Task<int>> GetMigration(int version);

        /// <summary>
        /// Performs any steps needed to convert incompatible forward changes in the database when a downgrade is detected.
        /// Most downgrades will be incompatible with changes to the data store, so a best effort will be made to bring
        /// data to a state where the database will function at the latest version. Often this consists of backing up the
        /// existing data and resetting the database.
        /// </summary>
        public abstract Task HandleDowngrade();

        /// <summary>
        /// Iterates through each migration starting from the current data version and runs the migration for the next
        /// version, incrementing the data version after each migration step, stopping when the LatestVersion is reached.
        /// </summary>
        public async Task Migrate(CancellationToken cancellationToken = default)
        {
            // Set before reading the version so mutations are refused even during the version
            // check.
            IsMigrating = true;
            var currentVersion = await GetCurrentVersion();

            // Already current: nothing to run, and the flag is cleared so the service goes live at
            // once.
            if (currentVersion == LatestVersion)
            {
                IsMigrating = false;
                return;
            }

            Logger.LogInfo($"Beginning data migration from data version {currentVersion} to {LatestVersion}");

            if (currentVersion > LatestVersion)
            {
                // Downgrades can happen during the development and testing phase of both the data format and the application.
                // The data store likely is not compatible by default for easy downgrades and as such will only support going forwards.

                // In all likelihood service will not be able to succeed in this state so worst case scenario we start the data store over and
                // back up the existing data.
                await HandleDowngrade();

                // version is updated after downgrade handling in case the downgrade handling updates data version specifically.
                currentVersion = await GetCurrentVersion();
            }

            // Each step runs one version ahead, so going from 2 to 5 calls the migrations for 2, 3
            // and 4 in that order.
            while (currentVersion != LatestVersion)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    throw new TaskCanceledException("Data migration canceled");
                }

                var migration = GetMigration(currentVersion);

                // A gap in the migration table ends startup with an exception instead of looping
                // forever on the same version.
                if (migration == null)
                {
                    throw new NotSupportedException($"Data migration was unsuccessful because the concrete class didn't know how to migrate from {currentVersion}");
                }

                // The next version comes from the migration itself, not from currentVersion + 1; a
                // migration that returns its own input would loop.
                currentVersion = await migration();

                // After cancellation the step's result is not stored, so the same step will run
                // again on the next start; migrations must tolerate a rerun.
                if (!cancellationToken.IsCancellationRequested)
                {
                    await UpdateVersion(currentVersion);
                }
            }

            Logger.LogInfo($"Data migration to version {LatestVersion} complete; going live");
            // Not reached when an exception is thrown, so IsMigrating stays true and mutations
            // stay refused after a failed migration.
            IsMigrating = false;
        }
    }
}
