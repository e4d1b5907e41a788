using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// What an envoy exports to the dependencies resolved to it; it is initialized before they use it.
    /// </summary>
    public interface IDependencyTargetExport
    {
        /// <summary>
        /// Initializes the export.
        /// </summary>
        /// <param name="progressToken">The state of the initialization this is part of, or null.</param>
        /// <returns>Completes when the export is initialized.</returns>
        Task InitializeAsync(InitializationToken progressToken);
    }
}
