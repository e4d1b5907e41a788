using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new: the load of an envoy's file with the files it depends on, which 351's fixed-point profiling
    // commands and 381's float-to-fixed manager hand to their callbacks.
    public abstract partial class Envoy
    {
        /// <summary>
        /// Loads the envoy's file, then the files its definition depends on, and theirs in turn (each file once; the targets
        /// of the dependencies of the loaded definitions' elements), each locked, and hands the loads to
        /// <paramref name="loadComplete"/>: the envoy's own file first. A file that can't be loaded is handed on with its error
        /// (and a handle); its dependencies are not followed. The receiver disposes the handles.
        /// </summary>
        /// <param name="option">Both callers pass false; what it selects is shown nowhere, so it is not read.</param>
        /// <param name="loadComplete">Gets the loads.</param>
        /// <returns>The task of the load.</returns>
        public async Task LoadHierarchy(bool option, Action<IEnumerable<SourceFileLoadInfo>> loadComplete)
        {
            var loads = new List<SourceFileLoadInfo>();
            var visited = new HashSet<Envoy> { this };
            var pending = new Queue<Envoy>();
            pending.Enqueue(this);
            while (pending.Count > 0)
            {
                var envoy = pending.Dequeue();
                ILockedSourceFile locked;
                try
                {
                    locked = await envoy.LoadAsync().ConfigureAwait(true);
                }
                catch (Exception exception)
                {
                    loads.Add(new SourceFileLoadInfo(new EnvoyLockedSourceFile(envoy), exception));
                    continue;
                }
                loads.Add(new SourceFileLoadInfo(locked, null));
                var definition = locked.Envoy?.ReferenceDefinition;
                if (definition == null)
                {
                    continue;
                }
                var targets = definition.GetSelfAndDescendantsBreadthFirst(element => true)
                    .OfType<IQualifiedSource>()
                    .SelectMany(source => source.Dependencies)
                    .SelectMany(dependency => dependency.QualifiedTargets ?? Enumerable.Empty<Envoy>());
                foreach (var target in targets)
                {
                    if (target != null && visited.Add(target))
                    {
                        pending.Enqueue(target);
                    }
                }
            }
            loadComplete?.Invoke(loads);
        }
    }
}
