using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using NationalInstruments.Core;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// Defines public interface for ICompositionHost
    /// </summary>
    /// <remarks>
    /// We need to explicitly define that this class is Disposable (IDisposable), MEF will call Dispose automatically.
    /// </remarks>
    public interface ICompositionHost : IDisposable
    {
        /// <summary>
        /// Gets the underlying CompositionContainer for this ICompositionHost
        /// </summary>
        CompositionContainer CompositionContainer { get; }
        
        /// <summary>
        /// Satify imports and create an object that belongs to the root composition container.
        /// </summary>
        /// <typeparam name="T">Type of object to create.</typeparam>
        /// <returns>The object that was created.</returns>
        T CreateInstance<T>() where T : class, new();

        /// <summary>
        /// Get an exported value from the CompositionContainer (this will include value from aggregated catalogs from
        /// parent containers
        /// </summary>
        /// <typeparam name="T">Object to get.  This value must have been exported</typeparam>
        /// <returns>Objects that match the export request (by type).</returns>
        T GetExportedValue<T>();
        
        /// <summary>
        /// Get an exported value from the CompositionContainer (this will include value from aggregated catalogs from
        /// parent containers
        /// </summary>
        /// <typeparam name="T">Object to get.  This value must have been exported</typeparam>
        /// <returns>Objects that match the export request (by type).</returns>
        T GetExportedValueOrDefault<T>();

        /// <summary>
        /// Adds assemblies to the composition set for the current application. Services contributed from the specified assembly become available to all ComponentsHost that are created after the addition.
        /// </summary>
        /// <param name="assembly">The assembly </param>
        void AddToComposition(Assembly assembly);

        /// <summary>
        /// Adds a ComposablePartCatalog to the composition set for the current application. Services contributed from the specified catalogs become available to all ComponentsHost that are created after the addition.
        /// </summary>
        /// <param name="composablePartCatalog">A catalog that gets companied together into a composite</param>
        void AddToComposition(ComposablePartCatalog composablePartCatalog);
       
        /// <summary>
        /// Reports if the underlying DependencyObject is capable of accepting requests
        /// </summary>
        /// <returns>True or False</returns>
        bool CheckAccess();

        /// <summary>
        /// Gets the Dispatcher for this temp composition host
        /// </summary>
        PlatformDispatcher Dispatcher { get; }
        
        /// <summary>
        /// Gets the component directory of this host
        /// </summary>
        string ComponentDirectory { get; }        
        
        /// <summary>
        /// Gets whether composition host is disposed
        /// </summary>
        bool IsDisposed { get; }

        /// <summary>
        /// Raised when a change of the catalogs could not be composed.
        /// </summary>
        event EventHandler RecompositionFailed;

        T GetSharedExportedValue<T>();

        T GetNonSharedExportedValue<T>();

        T GetSharedExportedValueOrDefault<T>();

        T GetNonSharedExportedValueOrDefault<T>();

        IEnumerable<T> GetSharedExportedValues<T>();

        IEnumerable<T> GetNonSharedExportedValues<T>();

        T GetExportedValue<T>(string contractName);

        IEnumerable<Lazy<T>> GetExports<T>();

        IEnumerable<Lazy<T, TMetadata>> GetExports<T, TMetadata>();

        IEnumerable<Lazy<T, TMetadataView>> GetExports<T, TMetadataView>(string contractName);

        IEnumerable<Lazy<object, object>> GetExports(Type type, Type metadataViewType, string contractName);

        IEnumerable<Export> GetExports(ImportDefinition definition);

        IEnumerable<ExportedFunction<T, TMetadata>> GetExportedFunctions<T, TMetadata>(string contractName)
            where T : class
            where TMetadata : class;

        IEnumerable<NIManifest> GetManifestsForDirectory(string path, bool recursive);

        void Compose(CompositionBatch batch);

        ComposablePart SatisfyImportsOnce(object attributedPart);

        void ComposeParts(params object[] attributedParts);

        /// <summary>
        /// Creates another host over the same catalogs: it shares the shared exports and has its own
        /// non-shared ones.
        /// </summary>
        ICompositionHost CreateClone();

        /// <summary>
        /// The directories the host composes components from.
        /// </summary>
        IEnumerable<ComponentLocation> ComponentDirectories { get; }

        /// <summary>
        /// Adds an action that runs before the host disposes its parts.
        /// </summary>
        void AddPredisposeAction(Action action);

        /// <summary>
        /// Defers recomposition until the returned object is disposed.
        /// </summary>
        IDisposable PauseRecomposition();

        /// <summary>
        /// A number that tells hosts apart in traces.
        /// </summary>
        int DebugId { get; }

        void BeginInvoke(Action action, [CallerMemberName] string description = "");

        void BeginInvoke(AsyncTaskPriority priority, Action action, [CallerMemberName] string description = "");

        void BeginInvokeIfNecessary(Action action, [CallerMemberName] string description = "");

        void BeginInvokeIfNecessary(AsyncTaskPriority priority, Action action, [CallerMemberName] string description = "");

        void InvokeIfNecessary(Action action, [CallerMemberName] string description = "");

        void Invoke(Action action, [CallerMemberName] string description = "");
    }
}
