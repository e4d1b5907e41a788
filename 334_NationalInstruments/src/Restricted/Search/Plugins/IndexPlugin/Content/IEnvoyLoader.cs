using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content
{
    /// <summary>
    /// Loads envoys for searching.
    /// </summary>
    public interface IEnvoyLoader
    {
        /// <summary>
        /// Loads the given envoy.
        /// </summary>
        /// <param name="envoy">The envoy to load.</param>
        /// <param name="host">The composition host.</param>
        /// <returns>Task that returns the result of the load.</returns>
        Task<EnvoyLoadResult> LoadAsync(Envoy envoy, ICompositionHost host);
    }
}
