using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.NativeTarget.VI.SourceModel
{
    /// <summary>
    /// type service provider.
    /// </summary>
    [ExportTypeServiceProvider(typeof(ITypeAssetProvider))]
    [RequiredKeyword(ActiveXTypeKeywordProvider.ActiveXTypeKeyword)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ActiveXTypeServiceProvider : ITypeServiceProvider
    {
        /// <summary>
        /// Caches one asset provider per type, so repeated queries for an equal ValriTor return the
        /// same instance.
        /// </summary>
        private readonly Dictionary<ValriTor, ITypeAssetProvider> _typeAssetProviderStore;
        private readonly object _lockTypeAssetProviderStore = new object();
        
        /// <summary>
        /// Constructor.
        /// </summary>
        public ActiveXTypeServiceProvider()
        {
            _typeAssetProviderStore = new Dictionary<ValriTor, ITypeAssetProvider>();
        }

        /// <summary>
        /// query. interface
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="type"></param>
        /// <returns></returns>
        public QueryResult<T> QueryService<T>(ValriTor type) where T : class
        {
            if (typeof(T) == typeof(ITypeAssetProvider))
            {
                return new QueryResult<T>(GetTypeAssetProviderForType(type) as T);
            }

            return new QueryResult<T>();
        }

        /// <summary>
        /// get type assert provider for the given type.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public ITypeAssetProvider GetTypeAssetProviderForType(ValriTor type)
        {
            ITypeAssetProvider typeAssetProvider = null;

            if (type.IsActiveXReference())
            {
                // The provider is shared through MEF, so the lookup and the add are done under one
                // lock to keep concurrent callers from adding the same key twice.
                lock (_lockTypeAssetProviderStore)
                {
                    if (!_typeAssetProviderStore.TryGetValue(type, out typeAssetProvider))
                    {
                        typeAssetProvider = new ActiveXTypeAssetProvider(type);
                        _typeAssetProviderStore.Add(type, typeAssetProvider);
                    }
                }
            }

            // Null for any type that is not an ActiveX refnum.
            return typeAssetProvider;
        }
    }
}
