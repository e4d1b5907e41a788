using System.Threading.Tasks;

namespace NationalInstruments.RepositoryService.WebApi.Repository.Core
{
    /// <summary>
    /// Both methods exist for migration, supplying workspace and org ids to data written before
    /// those fields existed.
    /// </summary>
    public interface IAuthenticationFacade
    {
        /// <summary>
        /// Gets the global default workspace id for use during migration.
        /// </summary>
        /// <returns>The global default workspace id</returns>
        Task<string> GetGlobalDefaultWorkspaceIdForMigration();

        /// <summary>
        /// Get the first orgId of current user if present
        /// </summary>
        /// <returns>orgId</returns>
        Task<string> GetOrgIdForMigration();
    }
}
