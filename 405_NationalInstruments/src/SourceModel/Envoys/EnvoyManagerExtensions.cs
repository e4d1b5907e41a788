using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Restricted.SourceModel.Envoys;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The envoy managers nested in an envoy manager.
    /// </summary>
    public static class EnvoyManagerExtensions
    {
        /// <summary>
        /// Reads every envoy under an envoy manager (its own envoys and those below them, breadth first) under the read
        /// lock of its model, which the locking manager holds until it is disposed.
        /// </summary>
        /// <param name="envoyManager">The envoy manager.</param>
        /// <param name="lockingManager">Holds the read lock.</param>
        /// <returns>A snapshot of each envoy.</returns>
        public static IReadOnlyList<EnvoyInformation> GetDescendantEnvoyInformation(this EnvoyManager envoyManager, SourceModelHierarchyLockingManager lockingManager)
        {
            lockingManager.AcquireReadLock(envoyManager);
            return envoyManager.GetDescendantsBreadthFirst().OfType<Envoy>().Select(envoy => new EnvoyInformation(envoy)).ToList();
        }

        /// <summary>
        /// Gets the descendants of an element, breadth first, going on into the envoy managers its envoys stand for (the
        /// loaded ones: no file is loaded), each manager once; each model reached is read locked by the locking manager,
        /// where one is given, until it is disposed.
        /// </summary>
        /// <param name="element">The element (an envoy manager).</param>
        /// <param name="lockingManager">Holds the read locks, or null.</param>
        /// <returns>The descendants.</returns>
        public static IEnumerable<Element> GetDescendantsBreadthFirstRecurseIntoEnvoyManagers(this Element element, SourceModelHierarchyLockingManager lockingManager = null)
        {
            var visited = new HashSet<Element> { element };
            var queue = new Queue<Element>();
            lockingManager?.AcquireReadLock(element);
            element.Components.ToList().ForEach(queue.Enqueue);
            while (queue.Count > 0)
            {
                var current = queue.Dequeue();
                yield return current;
                current.Components.ToList().ForEach(queue.Enqueue);
                var nested = (current as Envoy)?.ReferenceDefinition as EnvoyManager;
                if (nested != null && visited.Add(nested))
                {
                    lockingManager?.AcquireReadLock(nested);
                    nested.Components.ToList().ForEach(queue.Enqueue);
                }
            }
        }

        /// <summary>
        /// Gets an envoy manager and the envoy managers nested in it (those its envoys stand for), loading the files of
        /// the nested ones that are not loaded.
        /// </summary>
        /// <param name="envoyManager">The envoy manager.</param>
        /// <param name="options">How.</param>
        /// <returns>The envoy manager and the nested ones.</returns>
        public static async Task<IReadOnlyCollection<EnvoyManager>> LoadNestedEnvoyManagersAsync(EnvoyManager envoyManager, LoadNestedEnvoyManagersOptions options)
        {
            var managers = new List<EnvoyManager> { envoyManager };
            for (var index = 0; index < managers.Count; ++index)
            {
                foreach (var envoy in managers[index].GetDescendantsBreadthFirst().OfType<Envoy>().Where(e => e.ReferencesEnvoyManager()).ToList())
                {
                    if (envoy.ReferenceDefinition == null && envoy is SourceFileReference fileReference)
                    {
                        using (await fileReference.ReferencedFileStorageHelper.LoadAsync(new EnvoyLoadOptions()))
                        {
                        }
                    }
                    var nested = envoy.ReferenceDefinition as EnvoyManager;
                    if (nested != null && !managers.Contains(nested))
                    {
                        managers.Add(nested);
                    }
                }
            }
            return managers;
        }
    }
}
