using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.Common;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Service provider of .NET type assets.
    /// </summary>
    [ExportTypeServiceProvider(typeof(IContextPaletteItemsProvider))]
    [ExportTypeServiceProvider(typeof(ITypeAssetProvider))]
    [RequiredKeyword("ReferenceType")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    // We made this one public since we separate the SharedLibrary.SourceModel dll from the ExternalCode.SourceModel dll, where the
    // SharedLibraryProjectReferenceIndexService resides.
    public class DotNetTypeServiceProvider : ITypeServiceProvider
    {
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Providers are cached per ValriTor, so repeated queries for the same type always return the
        /// same instance. Entries are never removed.
        /// </summary>
        readonly Dictionary<ValriTor, IContextPaletteItemsProvider> _paletteProviderStore;
        readonly Dictionary<ValriTor, ITypeAssetProvider> _typeAssetProviderStore;
        readonly object _lockPaltteProviderStore = new object();

        /// <summary>
        /// .NET type service provider constructor.
        /// </summary>
        public DotNetTypeServiceProvider()
        {
            _paletteProviderStore = new Dictionary<ValriTor, IContextPaletteItemsProvider>();
            _typeAssetProviderStore = new Dictionary<ValriTor, ITypeAssetProvider>();
        }

        /// <summary>
        /// Get the service from a type
        /// </summary>
        /// <typeparam name="T">Type of service that is looked for</typeparam>
        /// <param name="type">The .NET type that will be used to look for the service</param>
        /// <returns>Returns the <see cref="QueryResult"/> associated to this type and service</returns>
        public QueryResult<T> QueryService<T>(ValriTor type) where T : class
        {
            // Only .NET refnum types get services; control references and all other types get an
            // empty result.
            if (!type.IsDotNetRefnum() || type.IsControlReference())
            {
                return new QueryResult<T>();
            }

            // Any service type other than the two exported ones yields an empty result.
            if (typeof(T) == typeof(IContextPaletteItemsProvider))
            {
                return new QueryResult<T>(GetContextPaletteItemsProviderForType(type) as T);
            }
            else if (typeof(T) == typeof(ITypeAssetProvider))
            {
                return new QueryResult<T>(GetTypeAssetProviderForType(type) as T);
            }
            return new QueryResult<T>();
        }

        private IContextPaletteItemsProvider GetContextPaletteItemsProviderForType(ValriTor type)
        {
            IContextPaletteItemsProvider paletteItemsProvider;
            // The part is shared, so concurrent queries are possible. The lookup and insert run
            // under one lock so that a type never gets two providers.
            lock (_lockPaltteProviderStore)
            {
                if (!_paletteProviderStore.TryGetValue(type, out paletteItemsProvider))
                {
                    paletteItemsProvider = new DotNetContextPaletteItemsProvider();
                    _paletteProviderStore.Add(type, paletteItemsProvider);
                }
            }
            return paletteItemsProvider;
        }

        private ITypeAssetProvider GetTypeAssetProviderForType(ValriTor type)
        {
            ITypeAssetProvider typeAssetProvider;
            // This store is locked on the dictionary itself, apart from the palette store's lock,
            // so the two caches do not block each other.
            lock (_typeAssetProviderStore)
            {
                if (!_typeAssetProviderStore.TryGetValue(type, out typeAssetProvider))
                {
                    typeAssetProvider = new DotNetTypeAssetProvider(Host, type);
                    _typeAssetProviderStore.Add(type, typeAssetProvider);
                }
            }
            return typeAssetProvider;
        }
    }
}
