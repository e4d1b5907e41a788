using NationalInstruments.RepositoryService.WebApi.Repository;
using System.Threading.Tasks;

namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    // This interface is to be used only by commands executed by the Facade directly.
    // The Facade handles all errors and cancellations for these.
    internal interface IHelperCommand<T> where T : RepositoryTuple
    {
        /// <summary>
        /// Execute helper command.
        /// </summary>
        /// <returns>RepositoryTuple with query result.</returns>
        Task<T> ExecuteAsync();
    }
}
