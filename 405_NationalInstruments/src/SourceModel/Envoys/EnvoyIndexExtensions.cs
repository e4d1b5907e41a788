using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Reads the project's envoy index: the <see cref="EnvoyIndexUpdateService"/>s bound to the envoys the project
    /// holds directly.
    /// </summary>
    public static class EnvoyIndexExtensions
    {
        /// <summary>
        /// Gets the envoys of the project indexed under a kind and key by any of its index update services.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="kind">The kind of the index.</param>
        /// <param name="key">The key within the kind.</param>
        /// <returns>The envoys, each once.</returns>
        public static Task<IEnumerable<Envoy>> GetEnvoysWithKindAndKeyAsync(this Project project, string kind, string key)
        {
            IEnumerable<Envoy> envoys = GetIndexUpdateServices<EnvoyIndexUpdateService>(project)
                .SelectMany(service => service.GetEnvoysWithKindAndKey(kind, key))
                .Distinct()
                .ToList();
            return Task.FromResult(envoys);
        }

        /// <summary>
        /// Gets the envoys of the project indexed under a kind by any of its index update services, by key (351's
        /// overload cache gathers the overloads of every group so).
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="kind">The kind of the index.</param>
        /// <returns>Each key with its envoys, each once.</returns>
        public static Task<Dictionary<string, List<Envoy>>> GetAllEnvoysWithKindAsync(this Project project, string kind)
        {
            var envoysByKey = new Dictionary<string, List<Envoy>>();
            foreach (var pair in GetIndexUpdateServices<EnvoyIndexUpdateService>(project).SelectMany(service => service.GetEnvoysWithKind(kind)))
            {
                List<Envoy> envoys;
                if (!envoysByKey.TryGetValue(pair.Key, out envoys))
                {
                    envoysByKey[pair.Key] = envoys = new List<Envoy>();
                }
                envoys.AddRange(pair.Value.Where(envoy => !envoys.Contains(envoy)));
            }
            return Task.FromResult(envoysByKey);
        }

        /// <summary>
        /// Gets the index update service of a type of the project that holds an envoy.
        /// </summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <param name="envoy">An envoy of the project.</param>
        /// <returns>The service, or null where the project has none.</returns>
        public static T GetEnvoyIndexUpdateService<T>(this Envoy envoy) where T : EnvoyIndexUpdateService
        {
            return GetIndexUpdateServices<T>(envoy?.Project).FirstOrDefault();
        }

        private static IEnumerable<T> GetIndexUpdateServices<T>(Project project) where T : EnvoyIndexUpdateService
        {
            return project?.Envoys.SelectMany(envoy => envoy.QueryService<T>()) ?? Enumerable.Empty<T>();
        }
    }
}
