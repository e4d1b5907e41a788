using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The services the type service providers of the composition offer for a data type (written new from the
    /// compiler's caller, which asks for the providers of a data type's event callback parameters).
    /// </summary>
    public partial class StockDiagramUIResources
    {
        /// <summary>Gets or sets the composition host the type service providers are exported to.</summary>
        [Import(AllowDefault = true)]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets the services of kind <typeparamref name="T"/> offered for <paramref name="type"/>: the answer of each
        /// <see cref="ITypeServiceProvider"/> exported for <typeparamref name="T"/>. None without a composition host.
        /// </summary>
        /// <typeparam name="T">The kind of service.</typeparam>
        /// <param name="type">The data type.</param>
        /// <returns>The services.</returns>
        public IEnumerable<T> QueryTypeService<T>(ValriTor type) where T : class
        {
            var container = Host?.IsDisposed == false ? Host.CompositionContainer : null;
            if (container == null)
            {
                return Enumerable.Empty<T>();
            }
            return container.GetExports<ITypeServiceProvider, IDictionary<string, object>>()
                .Where(export => ServesKind(export.Metadata, typeof(T)))
                .Select(export => export.Value)
                // A provider with several export attributes is exported once for each.
                .Distinct()
                .SelectMany(provider => provider.QueryService<T>(type))
                .Where(service => service != null)
                .ToList();
        }

        /// <summary>Gets the services of kind <typeparamref name="T"/> offered for the data type of an element.</summary>
        /// <typeparam name="T">The kind of service.</typeparam>
        /// <param name="element">The element whose data type it is.</param>
        /// <param name="type">The data type.</param>
        /// <returns>The services.</returns>
        public IEnumerable<T> QueryTypeService<T>(Element element, ValriTor type) where T : class
        {
            return QueryTypeService<T>(type);
        }

        private static bool ServesKind(IDictionary<string, object> metadata, Type serviceType)
        {
            if (metadata == null || !metadata.TryGetValue(ExportTypeServiceProviderAttribute.ServiceTypeMetadataName, out var value))
            {
                return false;
            }
            // One attribute gives a type; several on one provider give an array of them.
            return value is Type single ? single == serviceType : value is Type[] many && many.Contains(serviceType);
        }
    }
}
