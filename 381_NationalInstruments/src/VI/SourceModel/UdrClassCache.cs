/*
 * Keeps the type-definition cache for a Udr class and publishes that class's type services to the
 * host. RegisterTypeAssetProvider runs whenever the associated envoy changes. It builds a
 * UdrTypeAssetProvider for the envoy, wrapping it in an RcxTypeAssetProvider when the envoy sits
 * under an Rcx repository, and registers it with the host's UdrTypeServiceProvider under the
 * envoy's relative dependency name. It then finds or creates a property-node type helper for
 * DataType and ties it to the class and provider. UnregisterTypeAssetProvider removes the
 * registration by that same name.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.DynamicProperties.ElementSignature;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Semantics3.Managed;
using NationalInstruments.VI.SourceModel.Persistence;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    internal class UdrClassCache : TypeDefinitionCache
    {
        private const string ElementName = "UdrClassCache";

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                    foreach (ParsableNamespaceVersionCompatibility c in (base.ParsableNamespaceVersionCompatibility))
                    {
                        yield return c;
                    }
                // The base cache's compatibility entries come first, then this namespace at
                // version zero is added as parsable too.
                yield return new ParsableNamespaceVersionCompatibility("http://www.ni.com/LabVIEW.VI", NamespaceSchema.VersionZero);
            }
        }
        
        protected override bool IsDataTypeChange(TransactionItem transaction)
        {
            // Any transaction carrying the Semantic hint counts as a data type change, even when
            // the base check says it is not one.
            return base.IsDataTypeChange(transaction) || transaction.Hints.Has(TransactionHints.Semantic);
        }
        
        public override bool IsInternalTypeDefinition()
        {
            return true;
        }
        
        [XmlParserFactoryMethod("UdrClassCache", "http://www.ni.com/LabVIEW.VI")]
        public static UdrClassCache Create(IElementCreateInfo elementCreateInfo)
        {
            var cache = new UdrClassCache();
            // The element create info is applied before the cache is handed back to the parser.
            cache.Init(elementCreateInfo);
            return cache;
        }
        
        protected override void RegisterTypeAssetProvider(ValriTor oldType)
        {
            // Without an envoy there is no host to find services in and no name to register under,
            // so nothing is registered.
            if (AssociatedEnvoy == null)
            {
                return;
            }
            ITypeAssetProvider provider = new UdrTypeAssetProvider(AssociatedEnvoy);
            if (AssociatedEnvoy.IsUnderRcxRepository())
            {
                // The namespace id is the last segment of the parent scope's name. The Rcx
                // provider is the first export whose UdrNamespace metadata equals that id, and
                // First throws if none matches.
                string namespaceId = AssociatedEnvoy.ParentScope.Name.Last;
                string typeDefName = AssociatedEnvoy.Name.Last;
                IRcxProvider rcxProvider = AssociatedEnvoy.Host.GetExports<IRcxProvider, IRcxProviderInfo>().First(t =>
                    t.Metadata.UdrNamespace == namespaceId).Value;
                var rcxTypeAssetProvider = new RcxTypeAssetProvider(provider, rcxProvider, namespaceId, typeDefName);
                // The wrapper's imports are satisfied through the host before it replaces the
                // plain provider.
                AssociatedEnvoy.Host.SatisfyImportsOnce(rcxTypeAssetProvider);
                provider = rcxTypeAssetProvider;
            }
            // This key is the same one UnregisterTypeAssetProvider uses, so both sides must keep
            // deriving it the same way.
            TypeAssetFinder.RegisterTypeAssetForUdr(AssociatedEnvoy.MakeRelativeDependencyName(), provider);
            IPropertyNodeTypeHelper helper = TypeHelperManager.GetTypeHelper(DataType);
            // Getting back the shared default helper means there is no type-specific helper, so a
            // DefaultUdrPropertyNodeTypeHelper is made and registered for DataType.
            if (object.ReferenceEquals(DefaultPropertyNodeTypeHelper.Singleton, helper))
            {
                helper = new DefaultUdrPropertyNodeTypeHelper(DataType);
                TypeHelperManager.RegisterTypeHelper(helper);
            }
            UdrPropertyNodeTypeHelper udrTypeHelper = helper as UdrPropertyNodeTypeHelper;
            Log.Assert(3277854437u, udrTypeHelper != null, "Found a PropertyNodeTypeHelper for " + DataType.GetName() + " but it isn't derived from UdrPropertyNodeTypeHelper.");
            // The helper is linked to the envoy's UdrClass definition and to the same provider
            // that was just registered.
            udrTypeHelper.AssociateWithClass((UdrClass)AssociatedEnvoy.ReferenceDefinition, provider);
        }
        
        protected override void UnregisterTypeAssetProvider()
        {
            TypeAssetFinder.DeregisterTypeAssetForUdr(AssociatedEnvoy.MakeRelativeDependencyName());
        }
        
        protected override void OnAssociatedEnvoyChanged()
        {
            // Registration is rebuilt for the new envoy, and ValriTor.Unset is passed as the old
            // type.
            RegisterTypeAssetProvider(ValriTor.Unset);
        }
        
        private UdrTypeServiceProvider TypeAssetFinder
        {
            get
            {
                // This is the first shared ITypeServiceProvider export that is a
                // UdrTypeServiceProvider, and First throws if the host has none.
                return AssociatedEnvoy.Host.GetSharedExportedValues<ITypeServiceProvider>().OfType<UdrTypeServiceProvider>().First();
            }
        }
        
        private PropertyNodeTypeHelperManager TypeHelperManager
        {
            get
            {
                return AssociatedEnvoy.Host.GetSharedExportedValue<PropertyNodeTypeHelperManager>();
            }
        }
    }
}
