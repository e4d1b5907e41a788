using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Supports querying of errors on a build target.
    /// </summary>
    internal interface IRemoteErrorsService
    {
        /// <summary>
        /// Queries the VI for a list of any warnings and errors it has currently.
        /// </summary>
        /// <returns>A list of strings.</returns>
        Task<IList<string>> QueryErrorAsync();
    }
}
