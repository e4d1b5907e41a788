using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// What an envoy exports to the dependencies resolved to it; it is initialized before they use it.
    /// </summary>
    public interface IDependencyTargetExport
    {
        /// <summary>Gets whether the export is initialized.</summary>
        bool Initialized { get; }

        /// <summary>
        /// Initializes the export.
        /// </summary>
        /// <param name="progressToken">The state of the initialization this is part of, or null.</param>
        /// <returns>Completes when the export is initialized.</returns>
        Task InitializeAsync(InitializationToken progressToken = null);

        /// <summary>
        /// Registers an observer of the export's changes: of the properties named, or of every change when none are named.
        /// </summary>
        /// <param name="observer">The observer.</param>
        /// <param name="propertyNames">The names of the properties it observes, or null.</param>
        void AddObserver(IDependencyTargetExportChanged observer, IEnumerable<string> propertyNames);

        /// <summary>
        /// Removes an observer.
        /// </summary>
        /// <param name="observer">The observer.</param>
        void RemoveObserver(IDependencyTargetExportChanged observer);
    }

    /// <summary>
    /// The envoy of a dependency target export. Written new: 259/390's component dependencies ask an export for it.
    /// </summary>
    public static class DependencyTargetExportExtensions
    {
        extension(IDependencyTargetExport export)
        {
            /// <summary>
            /// Gets the envoy that exports it: that of an envoy service, else a method call target's qualified target; null
            /// for an export of neither kind.
            /// </summary>
            public NationalInstruments.SourceModel.Envoys.Envoy AssociatedEnvoy =>
                (export as NationalInstruments.SourceModel.Envoys.EnvoyService)?.AssociatedEnvoy ?? (export as IMethodCallTarget)?.QualifiedTarget;
        }
    }

    /// <summary>
    /// Starts the initialization of a dependency target export. Written new: 309's files pane starts a type definition's
    /// cache so.
    /// </summary>
    public static class DependencyTargetExportHelpers
    {
        /// <summary>Starts initializing an export without waiting for it; nothing for no export or one initialized.</summary>
        /// <param name="export">The export, or null.</param>
        public static void Initialize(IDependencyTargetExport export)
        {
            if (export != null && !export.Initialized)
            {
                AsyncHelpers.IgnoreAwait(export.InitializeAsync());
            }
        }
    }
}
