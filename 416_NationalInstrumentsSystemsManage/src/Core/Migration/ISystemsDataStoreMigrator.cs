/*
 * Declares migrating the systems database asynchronously, reporting the outcome as an error code.
 */
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using System.Threading.Tasks;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Migration
{
    public interface ISystemsDataStoreMigrator
    {
        Task<ErrorCode> MigrateDatabase();
    }
}
