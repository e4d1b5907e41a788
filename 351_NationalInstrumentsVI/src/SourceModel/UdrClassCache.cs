/*
 * Keeps the type definition cache for a UDR class, stored under its own element in the VI
 * namespace and created by the XML parser through Create. Whenever the associated envoy changes,
 * the cache's current data type is registered with the UdrTypeServiceProvider shared by that
 * envoy's host, and unregistering removes the envoy's registration again. Semantic edits count as
 * data type changes, so the types of usages are refreshed.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;

namespace NationalInstruments.VI.SourceModel
{
    internal class UdrClassCache : TypeDefinitionCache
    {
        private const string ElementName = "UdrClassCache";

        public override XName XmlElementName
        {
            // This name and the parser attribute on Create both use ElementName and the VI
            // namespace, so the element that is written and the one that is parsed line up.
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <inheritdoc />
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // The base compatibilities come first, and the VI namespace at version zero is
                // appended after them, so the list covers both.
                foreach (var possibleNamespaceCompatibility in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return possibleNamespaceCompatibility;
                }

                yield return new ParsableNamespaceVersionCompatibility(VirtualInstrumentNamespaceSchema.ParsableNamespaceName, NamespaceSchema.VersionZero);
            }
        }

        /// <inheritdoc />
        protected override bool IsDataTypeChange(TransactionItem transaction)
        {
            // A semantic change also counts as a data type change, so that the types of any usages are refreshed.
            return base.IsDataTypeChange(transaction) || transaction.Hints.Has(TransactionHints.Semantic);
        }

        /// <inheritdoc />
        public override bool IsInternalTypeDefinition()
        {
            // Returns true for every UDR class cache.
            return true;
        }

        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static UdrClassCache Create(IElementCreateInfo elementCreateInfo)
        {
            var typeDefinitionCache = new UdrClassCache();
            // Initialize must run on the new instance before it is handed back to the parser.
            typeDefinitionCache.Initialize(elementCreateInfo);
            return typeDefinitionCache;
        }

        /// <inheritdoc />
        protected override void RegisterTypeAssetProvider(ValriTor oldType)
        {
            // Without an associated envoy there is no host to look up the service provider from,
            // so registration is skipped here; OnAssociatedEnvoyChanged registers again once an
            // envoy is set.
            if (AssociatedEnvoy == null)
            {
                return;
            }
            // oldType is not consulted: the current DataType is registered against the envoy.
            UdrTypeServiceProvider.RegisterTypeSupport(AssociatedEnvoy, DataType);
        }

        /// <inheritdoc />
        protected override void UnregisterTypeAssetProvider()
        {
            UdrTypeServiceProvider.DeregisterTypeSupport(AssociatedEnvoy);
        }

        /// <inheritdoc />
        protected override void OnAssociatedEnvoyChanged()
        {
            // Passing ValriTor.Unset as the old type registers the current data type for the newly
            // associated envoy.
            RegisterTypeAssetProvider(ValriTor.Unset);
        }

        private UdrTypeServiceProvider UdrTypeServiceProvider
        {
            // Looked up from the associated envoy's host on each access, so AssociatedEnvoy must
            // be set whenever this property is read.
            get => AssociatedEnvoy.Host.GetSharedExportedValue<UdrTypeServiceProvider>();
        }
    }
}
