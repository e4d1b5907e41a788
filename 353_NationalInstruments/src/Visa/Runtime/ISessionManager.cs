using System.Collections.Generic;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Visa.Runtime
{
    /// <summary>
    /// Provides session management capabilities.
    /// </summary>
    public interface ISessionManager
    {
        /// <summary>
        /// Retrieves the open session names for a specific applications.
        /// </summary>
        /// <param name="lvAppReference">The application context that opened this session.</param>
        /// <returns>A collection of open sessions.</returns>
        IReadOnlyCollection<string> GetOpenSessionNames(ApplicationReference lvAppReference);
    }
}
