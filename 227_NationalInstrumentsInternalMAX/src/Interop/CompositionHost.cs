using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;

namespace NationalInstruments.Internal.MAX.Interop
{
    /// <summary>
    /// Provides access to MEF composition services.
    /// </summary>
    public class CompositionHost
    {
        /// <summary>
        /// Gets an instance of the <see cref="CompositionHost"/> class that represents a singleton instance.
        /// </summary>
        public static readonly CompositionHost Instance = new CompositionHost();      

        /// <summary>
        /// Initializes a new instance of the <see cref="CompositionHost"/> class
        /// </summary>
        private CompositionHost()
        {
        }

        /// <summary>
        /// Loads an assembly into the composition host. The assembly isn't actually
        /// loaded into the composition container until the first attempt to get an
        /// export from the container.
        /// </summary>
        /// <param name="path">The path to the assembly.</param>
        /// <param name="dependency">Path string directing us to the missing dll, as described in the exception, if we were unable to load an assembly due to a missing file.</param>
        /// <param name="details">Properties describing the assembly.</param>
        /// <returns>True if the assembly is properly registered. Otherwise, false.</returns>
        public bool TryRegisterAssembly(string path, out string? dependency, out string? details)
        {
            dependency = null;
            details = null;

            // Registration and container creation share one lock, so no catalog can be added while
            // GetExports builds the container.
            lock (_initLock)
            {
                // Once the container exists, later registrations are refused and return false,
                // because catalogs are only read when the container is first built.
                if (this._container != null)
                {
                    return false;
                }

                try
                {
                    // Construction alone does not surface missing types; forcing enumeration of
                    // all parts makes ReflectionTypeLoadException throw here instead of at first
                    // export.
                    var catalog = new AssemblyCatalog(path);

                    // Enumerate the parts in the catalog to see if ReflectionTypeLoadException
                    // gets thrown because of a type referenced in the assembly, but not defined.
                    catalog.All(p => true);
                    _assemblyCatalogs.Add(catalog);

                    return true;
                }
                catch (ReflectionTypeLoadException ex)
                {
                    var fileNotFoundException = ex.LoaderExceptions.OfType<FileNotFoundException>().FirstOrDefault();
                    if (fileNotFoundException != null)
                    {
                        // In the event of a ReflectionTypeLoadException, inculde the FileName on which we failed to load,
                        // as described in the Exception.  The format of the file name includes additional signature information,
                        // which we'll need to strip out.
                        dependency = fileNotFoundException.FileName.Split(',')[0];
                    }
                    else
                    {
                        // not FileNotFoundException
                        details = ex.LoaderExceptions.FirstOrDefault()?.Message;
                    }

                    return false;
                }
                catch (ConfigurationErrorsException exception)
                {
                    details = $"{exception.GetType().Name}: {exception.Message}";
                    return false;
                }
                // https://github.com/dotnet/wpf/issues/5474 - ArgumentException will be rewrapped as a SystemException
                catch (SystemException exception) when (exception.InnerException is ConfigurationErrorsException innerException)
                {
                    details = $"{innerException.GetType().Name}: {innerException.Message}";
                    return false;
                }
            }
        }

        /// <summary>
        /// Gets a set of exported instances that match the specified type and metadata
        /// constraints.
        /// </summary>
        /// <typeparam name="T">The type of the export.</typeparam>
        /// <typeparam name="TMetadata">The type of the required metadata.</typeparam>
        /// <returns>A sequence of exports that match the constraints specified by <typeparamref name="T"/> and <typeparamref name="TMetadata"/>.</returns>
        public IEnumerable<Lazy<T, TMetadata>> GetExports<T, TMetadata>()
        {
            lock (_initLock)
            {
                if (_container == null)
                {
                    // Built lazily on first request from everything registered so far. The list is
                    // then cleared because the container now owns the catalogs.
                    var allCatalog = new AggregateCatalog(_assemblyCatalogs);

                    _container = new CompositionContainer(allCatalog);
                    _assemblyCatalogs.Clear();
                }
            }

            // Read outside the lock; safe because the field is only ever assigned once, and never
            // set back to null.
            return _container.GetExports<T, TMetadata>();
        }

        private CompositionContainer _container;
        private IList<ComposablePartCatalog> _assemblyCatalogs = new List<ComposablePartCatalog>();
        private object _initLock = new object();
    }
}
