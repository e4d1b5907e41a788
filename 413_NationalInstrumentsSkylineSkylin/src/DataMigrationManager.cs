using System;

namespace NationalInstruments.Skyline.SkylineUtilities
{
    /// <summary>
    /// Runs a data store's migrations one version at a time, from the version the store holds up
    /// to <see cref="LatestVersion"/>; each migration returns the version it reached, which is
    /// recorded before the next one runs.
    /// </summary>
    public abstract class DataMigrationManager
    {
        public abstract int LatestVersion { get; }

        public abstract int GetCurrentVersion();

        public abstract void UpdateVersion(int version);

        /// <summary>
        /// The migration to the given version, or null when there is none.
        /// </summary>
        public abstract Func<int> GetMigration(int version);

        public abstract void HandleDowngrade();

        /// <summary>
        /// Migrates the store to <see cref="LatestVersion"/>. A store newer than that is a
        /// downgrade: <see cref="HandleDowngrade"/> runs and the result is false.
        /// </summary>
        public bool TryMigrate()
        {
            var currentVersion = GetCurrentVersion();
            if (currentVersion > LatestVersion)
            {
                HandleDowngrade();
                return false;
            }

            while (currentVersion < LatestVersion)
            {
                var migration = GetMigration(currentVersion + 1)
                    ?? throw new NotSupportedException($"No data migration to version {currentVersion + 1}");
                currentVersion = migration();
                UpdateVersion(currentVersion);
            }

            return true;
        }
    }
}
