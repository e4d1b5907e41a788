using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (309's project optimizer calls it before it saves the project's caches; declared in no part).
    public partial class Project
    {
        /// <summary>
        /// Loads every file of the project that holds an envoy manager of its own (libraries, components: the envoys that
        /// reference a sparse envoy manager), and those that loading brings in, so that all the project's envoy managers
        /// are in memory when the project's caches are saved. The files are let go again once loaded.
        /// </summary>
        /// <returns>The task of the loads.</returns>
        public async Task PopulateAllEnvoyManagerCachesAsync()
        {
            var visited = new HashSet<Envoy>();
            while (true)
            {
                var toLoad = GetDescendantsBreadthFirst().OfType<Envoy>()
                    .Where(envoy => !visited.Contains(envoy) && envoy.ReferencesSparseEnvoyManager())
                    .ToList();
                if (toLoad.Count == 0)
                {
                    return;
                }
                foreach (var envoy in toLoad)
                {
                    visited.Add(envoy);
                    if (envoy.ReferenceDefinition != null)
                    {
                        continue;
                    }
                    using (await envoy.LoadAsync().ConfigureAwait(true))
                    {
                    }
                }
            }
        }
    }
}
