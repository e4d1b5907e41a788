using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Dfir;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This class provides UDR specific type services.  It'll lazily instantiate and cache all the type services
    /// it'll need.  In particular, it maintains a map of classes to ITypeAssetProviders as well as provides
    /// UdrPropertyNodeTypeBehavior class.
    /// </summary>
    [ExportTypeServiceProvider(typeof(ITypeAssetProvider))]
    [Export(typeof(UdrTypeServiceProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [RequiredKeyword("ReferenceType")]
    [Weight(.25)]  // Need much lower priority than the LV type service provider
    [ProvidedInterface(typeof(IPropertyNodeTypeBehavior))]
    [ProvidedInterface(typeof(IPropertyNodeTypeHelper))]
    public class UdrTypeServiceProvider : ITypeServiceProvider
    {
        [Import]
        public ITypeServiceQueryable TypeServiceQueryable { get; set; }

        /// <summary>
        /// Registers a UDR with this UdrTypeServiceProvider
        /// </summary>
        /// <remarks>
        /// This method is used to construct all the type service objects related to this type service provider.
        /// </remarks>
        /// <param name="udrClassEnvoy">The Envoy to the UdrClass</param>
        /// <param name="dataType">The ValriTor of this UdrClass.  From this we check if the object is a UDR and also can access fields and children.</param>
        public void RegisterTypeSupport(Envoy udrClassEnvoy, ValriTor dataType)
        {
            // Several envoys (one per project) may map to the same relative name, so the map keeps
            // a list for each name.
            QualifiedName udrName = udrClassEnvoy.MakeRelativeDependencyName();

            // Registration is idempotent for each envoy; a different envoy with the same name
            // still adds an entry.
            if (IsEnvoyRegistered(udrName, udrClassEnvoy))
                return;  // Already did this, so get out of here ASAP.

            ITypeAssetProvider typeAssetProvider = new UdrTypeAssetProvider(udrClassEnvoy);

            var udrPropertyNodeTypeBehavior = new UdrPropertyNodeTypeBehavior(dataType);

            // A filter factory exported by the diagram UI resources takes precedence; otherwise
            // the behavior acts as its own filter factory.
            IUdrPropertyNodeFilterFactory factory = udrClassEnvoy.Host.GetSharedExportedValue<StockDiagramUIResources>()
                                                          .QueryTypeService<IUdrPropertyNodeFilterFactory>(null, dataType).FirstOrDefault()
                                                    ?? udrPropertyNodeTypeBehavior;

            udrPropertyNodeTypeBehavior.AssociateWithClass((UdrClass)udrClassEnvoy.ReferenceDefinition, typeAssetProvider, factory);

            var typeSupport = new TypeSupport(typeAssetProvider, udrPropertyNodeTypeBehavior, udrClassEnvoy);
            AddTypeSupport(udrName, typeSupport);
        }
        public void DeregisterTypeSupport(NationalInstruments.SourceModel.Envoys.Envoy udrClassEnvoy)
        {
            QualifiedName udrName = udrClassEnvoy.MakeRelativeDependencyName();
            lock (_typeSupportMap)
            {
                if (_typeSupportMap.TryGetValue(udrName, out var typeSupport))
                {
                    // Removes only this envoy's entry; the name stays registered while another
                    // project's envoy remains.
                    ListHelper.RemoveWhere(typeSupport, (t) => t.UdrClassEnvoy == udrClassEnvoy);

                    if (typeSupport.Count == 0)
                    {
                        _typeSupportMap.Remove(udrName);
                    }
                }
            }
        }

        /// <summary>
        /// This is the IServiceProvider for the UDR type service provider.
        /// </summary>
        /// <typeparam name="T">The needed TypeService</typeparam>
        /// <param name="type">The ValriTor of some object, the method checks if the object is a UDR first.</param>
        /// <returns>If the passed in object is a UDR a UdrMemberExpressionPropertyBehavior is returned.
        /// If the passed in object is not a UDR the method will return NULL.</returns>
        public QueryResult<T> QueryService<T>(ValriTor type) where T : class
        {
            // Non-UDR types get an empty result, so providers with a higher weight can answer
            // instead.
            if (!UdrTypeHelpers.IsUserDefinedRefnum(type))
                return new QueryResult<T>();

            QualifiedName udrName = type.GetTypeDefinitionQualifiedName();
            if (typeof(T) == typeof(ITypeAssetProvider))
            {
                var typeSupport = GetAnyTypeSupport(udrName);
                return new QueryResult<T>(typeSupport?.TypeAssets as T);
            }
#pragma warning disable 0618
            else if (typeof(T) == typeof(IPropertyNodeTypeBehavior) || typeof(T) == typeof(IPropertyNodeTypeHelper))
#pragma warning restore 0618
            {
#pragma warning disable 0618
                // A property node helper found through the general query overrides this provider's
                // behavior; a helper that is not a behavior is wrapped to fit the interface.
                if (typeof(T) == typeof(IPropertyNodeTypeBehavior))
                {
                    IPropertyNodeTypeHelper helper = TypeServiceQueryable.QueryTypeService<IPropertyNodeTypeHelper>(type).FirstOrDefault();
                    if (helper != null)
                    {
                        if (helper is IPropertyNodeTypeBehavior)
                            return new QueryResult<T>(helper as T);
                        else
                            return new QueryResult<T>(new WrappedPropertyNodeTypeHelper(helper) as T);
                    }
                }
                var typeSupport = GetAnyTypeSupport(udrName);
                // An unregistered UDR still gets a placeholder behavior rather than null, so
                // property nodes on unloaded classes have a behavior to query.
                return new QueryResult<T>((typeSupport?.PropertyNodeBehavior ?? MissingUdrPropertyNodeTypeBehavior.Singleton) as T);
#pragma warning restore 0618
            }

            return new QueryResult<T>();
        }

        /// <summary>
        /// A helper class to keep track of all the things we care about for a given UDR type
        /// </summary>
        private class TypeSupport
        {
            public TypeSupport(ITypeAssetProvider typeAssets, IPropertyNodeTypeBehavior propertyNodeBehavior, Envoy udrClassEnvoy)
            {
                TypeAssets = typeAssets;
                PropertyNodeBehavior = propertyNodeBehavior;
                UdrClassEnvoy = udrClassEnvoy;
            }
            public ITypeAssetProvider TypeAssets { get; }
            public IPropertyNodeTypeBehavior PropertyNodeBehavior { get; }
            public Envoy UdrClassEnvoy { get; }
        }
        
        /// <summary>
        /// Provides any TypeSupport for a given udr class name, whether it has been initialized or not.
        /// TypeSupport objects are stateful, and we may have more than one of them per udr class
        /// (the objects within the same project should be the same, but multiple projects might load
        /// the same udr and create confusion with respect to which has the proper state).  Thus, we
        /// need to make a judgment about which is the "current" typeSupport for the name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private TypeSupport GetAnyTypeSupport(QualifiedName name)
        {
            lock (_typeSupportMap)
            {
                if (_typeSupportMap.TryGetValue(name, out var typeSupport))
                {
                    // The Envoy could be closing.  If the definition is actually different, this can happen
                    // in the designer when two projects are loaded on the same udr with different typeAssets
                    // associated with them.
                    return typeSupport.OrderBy(ts => ts.UdrClassEnvoy.Project.IsClosing).FirstOrDefault();
                }
            }
            return null;
        }
        private bool IsEnvoyRegistered(QualifiedName udrName, Envoy udrClassEnvoy)
        {
            lock (_typeSupportMap)
            {
                return _typeSupportMap.TryGetValue(udrName, out var typeSupport) &&
                       typeSupport.Any(ts => ts.UdrClassEnvoy == udrClassEnvoy);
            }
        }
        private void AddTypeSupport(QualifiedName udrName, TypeSupport typeSupport)
        {
            lock (_typeSupportMap)
            {
                if (_typeSupportMap.TryGetValue(udrName, out var typeSupportList))
                {
                    if (!typeSupportList.Any(ts => ts.UdrClassEnvoy == typeSupport.UdrClassEnvoy))
                        typeSupportList.Add(typeSupport);
                }
                else
                {
                    // The first registration for a name creates the list; later projects are added
                    // to it under the same lock.
                    _typeSupportMap[udrName] = new List<TypeSupport> { (typeSupport) };
                }
            }
        }

        /// <summary>
        /// Map of UDR class name to ITypeAssetProviders.
        /// </summary>
        readonly Dictionary<QualifiedName, List<TypeSupport>> _typeSupportMap = new Dictionary<QualifiedName, List<TypeSupport>>();
    }
}
