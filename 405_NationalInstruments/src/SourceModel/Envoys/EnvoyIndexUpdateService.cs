using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// A project's index of envoys by kind and key. Each derived service reports the indexes of the envoys it knows
    /// (<see cref="GetEnvoyIndexes"/>); the envoys of the project are indexed when the index is read, each once, so an
    /// entry removed with <see cref="RemoveEnvoyIndex"/> stays removed until it is added again. Its factories are
    /// exported with <see cref="ExportEnvoyIndexUpdateServiceFactoryAttribute"/>, which binds the service to the
    /// project's settings envoy.
    /// </summary>
    public abstract class EnvoyIndexUpdateService : EnvoyService
    {
        private readonly Dictionary<KindAndKey, List<Envoy>> _index = new Dictionary<KindAndKey, List<Envoy>>();
        private readonly HashSet<Envoy> _indexedEnvoys = new HashSet<Envoy>();

        /// <summary>
        /// Gets the envoys indexed under a kind and key.
        /// </summary>
        /// <param name="kind">The kind of the index.</param>
        /// <param name="key">The key within the kind.</param>
        /// <returns>The envoys, in the order they were indexed.</returns>
        public IEnumerable<Envoy> GetEnvoysWithKindAndKey(string kind, string key)
        {
            UpdateIndex();
            List<Envoy> envoys;
            return _index.TryGetValue(new KindAndKey(kind, key), out envoys) ? envoys.ToList() : Enumerable.Empty<Envoy>();
        }

        /// <summary>
        /// Gets the envoys indexed under a kind, by key.
        /// </summary>
        /// <param name="kind">The kind of the index.</param>
        /// <returns>Each key of the kind with its envoys, in the order they were indexed.</returns>
        public IEnumerable<KeyValuePair<string, List<Envoy>>> GetEnvoysWithKind(string kind)
        {
            UpdateIndex();
            return _index.Where(pair => pair.Key.Kind == kind).Select(pair => new KeyValuePair<string, List<Envoy>>(pair.Key.Key, pair.Value.ToList())).ToList();
        }

        /// <summary>
        /// Gets the indexes of an envoy of the project; an envoy this service doesn't index gives none.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Its kinds and keys.</returns>
        protected abstract IEnumerable<KindAndKey> GetEnvoyIndexes(Envoy envoy);

        /// <summary>Gets the indexes the service gives an envoy (an envoy manager's index hints gather them).</summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The kinds and keys.</returns>
        internal IEnumerable<KindAndKey> GetIndexesOf(Envoy envoy)
        {
            return GetEnvoyIndexes(envoy) ?? Enumerable.Empty<KindAndKey>();
        }

        /// <summary>
        /// Indexes an envoy under a kind and key (once: adding it again changes nothing).
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="kind">The kind of the index.</param>
        /// <param name="key">The key within the kind.</param>
        protected void AddEnvoyIndex(Envoy envoy, string kind, string key)
        {
            var kindAndKey = new KindAndKey(kind, key);
            List<Envoy> envoys;
            if (!_index.TryGetValue(kindAndKey, out envoys))
            {
                _index[kindAndKey] = envoys = new List<Envoy>();
            }
            if (!envoys.Contains(envoy))
            {
                envoys.Add(envoy);
            }
        }

        /// <summary>
        /// Removes an envoy's entry under a kind and key.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="kind">The kind of the index.</param>
        /// <param name="key">The key within the kind.</param>
        protected void RemoveEnvoyIndex(Envoy envoy, string kind, string key)
        {
            var kindAndKey = new KindAndKey(kind, key);
            List<Envoy> envoys;
            if (_index.TryGetValue(kindAndKey, out envoys) && envoys.Remove(envoy) && envoys.Count == 0)
            {
                _index.Remove(kindAndKey);
            }
        }

        /// <inheritdoc />
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            _index.Clear();
            _indexedEnvoys.Clear();
            base.OnDetach(associatedEnvoy);
        }

        private void UpdateIndex()
        {
            var project = Project;
            var envoys = project == null
                ? new List<Envoy>()
                : project.GetDescendantsBreadthFirst().OfType<Envoy>().ToList();
            var current = new HashSet<Envoy>(envoys);

            // Envoys that left the project leave the index.
            foreach (var gone in _indexedEnvoys.Where(envoy => !current.Contains(envoy)).ToList())
            {
                _indexedEnvoys.Remove(gone);
            }
            foreach (var entry in _index.ToList())
            {
                entry.Value.RemoveAll(envoy => !current.Contains(envoy));
                if (entry.Value.Count == 0)
                {
                    _index.Remove(entry.Key);
                }
            }

            foreach (var envoy in envoys.Where(envoy => _indexedEnvoys.Add(envoy)))
            {
                foreach (var kindAndKey in GetEnvoyIndexes(envoy))
                {
                    AddEnvoyIndex(envoy, kindAndKey.Kind, kindAndKey.Key);
                }
            }
        }
    }
}
