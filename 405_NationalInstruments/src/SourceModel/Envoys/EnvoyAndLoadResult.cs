using System.Threading.Tasks;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// A new envoy and the load of its file.
    /// </summary>
    public class EnvoyAndLoadResult
    {
        /// <summary>
        /// Initializes a new result.
        /// </summary>
        /// <param name="envoy">The envoy, or null.</param>
        /// <param name="loadTask">The load; completes with a handle on the loaded file.</param>
        public EnvoyAndLoadResult(Envoy envoy, Task<ILockedSourceFile> loadTask)
        {
            Envoy = envoy;
            LoadTask = loadTask;
        }

        /// <summary>Gets the envoy, or null.</summary>
        public Envoy Envoy { get; }

        /// <summary>Gets the load of the envoy's file.</summary>
        public Task<ILockedSourceFile> LoadTask { get; }
    }
}
