using System;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using System.Windows.Threading;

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
        Dispatcher Dispatcher { get; }
        
        /// <summary>
        /// Gets the component directory of this host
        /// </summary>
        string ComponentDirectory { get; }        
        
        /// <summary>
        /// Gets whether composition host is disposed
        /// </summary>
        bool IsDisposed { get; }
    }
}
