using System.Threading.Tasks;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// An envoy service that finds the envoy standing for a file path below its envoy (a component's folder, a
    /// namespace's items).
    /// </summary>
    public interface IFindEnvoyForStoragePathService
    {
        /// <summary>Finds the envoy for a file path.</summary>
        /// <param name="scope">The scope from which the path is looked up.</param>
        /// <param name="path">The file path.</param>
        /// <returns>The envoy found, or an error message.</returns>
        Task<FindOrCreateEnvoyResult> FindEnvoyAsync(IQualifiedScopeService scope, string path);
    }
}
