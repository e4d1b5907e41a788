/*
 * Shared MEF part that answers type service queries for .NET reference types, other than control
 * references, and for .NET function types. It creates one DotNetContextPaletteItemsProvider and
 * one DotNetTypeAssetProvider per ValriTor and reuses them from lock-guarded dictionaries.
 * Property node queries get the DotNetPropertyNodeTypeBehavior singleton. It also keeps weak
 * references to registered DotNetInterfaceDefinition envoys, so that callers such as the context
 * palette provider can find the definition that exposes a given assembly.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.PanelCommon.Common;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

namespace NationalInstruments.ExternalCode.DotNetInterface.SourceModel
{
    [Export(typeof(DotNetTypeServiceProvider))]
    [ExportTypeServiceProviderAttribute(typeof(IPropertyNodeTypeHelper))]
    [ExportTypeServiceProviderAttribute(typeof(IPropertyNodeTypeBehavior))]
    [ProvidedInterface(typeof(ITypeAssetProvider))]
    [ProvidedInterface(typeof(IContextPaletteItemsProvider))]
    [BindsToKeyword("ReferenceType")]
    [BindsToKeyword("FunctionType")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class DotNetTypeServiceProvider : ITypeServiceProvider
    {
        /// <summary>
        /// Composition host set by the MEF import and passed into each asset provider.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Guards _paletteProviderStore; the asset store is locked on the dictionary itself
        /// instead.
        /// </summary>
        private readonly object _lockPaletteProviderStore = new object();
        private readonly object _lockDotNetInterfaceEnvoys = new object();
        private readonly Dictionary<DataTypes.ValriTor, IContextPaletteItemsProvider> _paletteProviderStore;
        private readonly Dictionary<DataTypes.ValriTor, ITypeAssetProvider> _typeAssetProviderStore;
        /// <summary>
        /// Weak references, so registration alone does not keep a definition envoy alive; collected
        /// entries are skipped on lookup.
        /// </summary>
        private readonly List<System.WeakReference> _dotNetInterfaceEnvoys;

        public DotNetTypeServiceProvider()
        {
            _paletteProviderStore = new Dictionary<DataTypes.ValriTor, IContextPaletteItemsProvider>();
            _typeAssetProviderStore = new Dictionary<DataTypes.ValriTor, ITypeAssetProvider>();
            _dotNetInterfaceEnvoys = new List<System.WeakReference>();
        }

        /// <summary>
        /// Typedefs and unsupported types get the default QueryResult, as does any service type T
        /// not handled below.
        /// </summary>
        public QueryResult<T> QueryService<T>(DataTypes.ValriTor type) where T : class
        {
            if (type.IsTypedef() || !IsSupportedDotNetTypeOrMethodCall(type))
            {
                return default(QueryResult<T>);
            }

            if (typeof(T) == typeof(IContextPaletteItemsProvider))
            {
                return new QueryResult<T>(GetContextPaletteItemsProviderForType(type) as T);
            }

            if (typeof(T) == typeof(ITypeAssetProvider))
            {
                return new QueryResult<T>(GetTypeAssetProviderForType(type) as T);
            }

            if (typeof(T) == typeof(IPropertyNodeTypeHelper) || typeof(T) == typeof(IPropertyNodeTypeBehavior))
            {
                // Both property node interfaces are served by the same object.
                return new QueryResult<T>(GetPropertyNodeTypeBehaviorForType() as T);
            }

            return default(QueryResult<T>);
        }

        internal void AddAssemblyExposedByDotNetInterfaceDefinition(Envoy dniDefinitionEnvoy)
        {
            lock (_lockDotNetInterfaceEnvoys)
            {
                _dotNetInterfaceEnvoys.Add(new System.WeakReference(dniDefinitionEnvoy));
            }
        }

        internal void RemoveAssemblyExposedByDotNetInterfaceDefinition(Envoy dniDefinitionEnvoy)
        {
            lock (_lockDotNetInterfaceEnvoys)
            {
                // Removes every entry whose live target equals the envoy, including duplicates
                // left by repeated adds.
                ListHelper.RemoveWhere(_dotNetInterfaceEnvoys, dni => object.Equals(dni.Target, dniDefinitionEnvoy));
            }
        }

        /// <summary>
        /// Gets the first envoy that exports the provided assembly
        /// </summary>
        /// <param name="assemblyName">Name of the assembly expected to be exposed by a DNI</param>
        /// <returns>Envoy of the first DNI that exposes the specified assembly</returns>
        internal async Task<Envoy> GetDotNetInterfaceDefinitionEnvoyAsync(string assemblyName)
        {
            List<System.WeakReference> dotNetInterfaceEnvoys;
            lock (_lockDotNetInterfaceEnvoys)
            {
                // Copies the list under the lock so that the awaits below run without holding it,
                // while registrations may change meanwhile.
                dotNetInterfaceEnvoys = new List<System.WeakReference>(_dotNetInterfaceEnvoys);
            }
            foreach (var dni in dotNetInterfaceEnvoys)
            {
                var dniDefinitionEnvoy = (Envoy)dni.Target;
                if (dniDefinitionEnvoy == null)
                {
                    continue;
                }
                // Each envoy is loaded before its definition is read, and the handle returned by
                // LoadAsync is disposed after the check.
                using (await dniDefinitionEnvoy.LoadAsync())
                {
                    // Uses an exact string comparison of the fully qualified assembly name; the
                    // first matching live envoy in registration order wins.
                    if (((DotNetInterfaceDefinition)dniDefinitionEnvoy.ReferenceDefinition).FullyQualifiedAssemblyName == assemblyName)
                    {
                        return dniDefinitionEnvoy;
                    }
                }
            }
            // Null when no live definition exposes the assembly.
            return null;
        }

        private static bool IsSupportedDotNetTypeOrMethodCall(DataTypes.ValriTor type)
        {
            return (type.IsDotNetReference() && !type.IsControlReference()) || type.IsDotNetFunctionType();
        }

        private IContextPaletteItemsProvider GetContextPaletteItemsProviderForType(DataTypes.ValriTor type)
        {
            IContextPaletteItemsProvider paletteItemsProvider;
            lock (_lockPaletteProviderStore)
            {
                // The first request for a type creates and stores its provider, and later requests
                // get the same instance, so ids registered on it persist between queries.
                if (!_paletteProviderStore.TryGetValue(type, out paletteItemsProvider))
                {
                    paletteItemsProvider = new DotNetContextPaletteItemsProvider(type);
                    _paletteProviderStore.Add(type, paletteItemsProvider);
                }
            }
            return paletteItemsProvider;
        }

        private ITypeAssetProvider GetTypeAssetProviderForType(DataTypes.ValriTor type)
        {
            ITypeAssetProvider typeAssetProvider;
            lock (_typeAssetProviderStore)
            {
                if (!_typeAssetProviderStore.TryGetValue(type, out typeAssetProvider))
                {
                    // Uses the same create-once caching as the palette store, keyed by the
                    // ValriTor.
                    typeAssetProvider = new DotNetTypeAssetProvider(Host, type);
                    _typeAssetProviderStore.Add(type, typeAssetProvider);
                }
            }
            return typeAssetProvider;
        }

        private static IPropertyNodeTypeBehavior GetPropertyNodeTypeBehaviorForType()
        {
            return DotNetPropertyNodeTypeBehavior.Instance;
        }
    }
}
