using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.RepositoryService.WebApi
{
    /// <summary>
    /// Migration state is exposed as a property so callers can check whether an update is still
    /// running before touching stored data.
    /// </summary>
    public interface IDataMigrationManager
    {
        /// <summary>
        /// The latest version of the database that this version of the SVC can migrate to.
        /// </summary>
        int LatestVersion { get; }

        /// <summary>
        /// True if the database is currently being updated to the latest version.
        /// </summary>
        bool IsMigrating { get; }

        /// <summary>
        /// Migrates the database to the latest version.
        /// </summary>
        /// <param name="cancellationToken">Token for cancelling the migration early.</param>
        /// <returns>A task that completes once the migration has completed.</returns>
        Task Migrate(CancellationToken cancellationToken = default);
    }
}
