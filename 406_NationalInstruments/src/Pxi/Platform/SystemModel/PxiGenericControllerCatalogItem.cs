using System.Collections.Generic;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Defines the generic PXI[e] chassis controller
    /// </summary>
    [ExportItemToCatalog(typeof(PxiGenericControllerCatalogItem))]
    [WithPxiEmbeddedControllerMetadata("Windows x64")]
    [WithModuleMetadata(typeof(PxiGenericControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PxiGenericController", "Model")]
    public class PxiGenericControllerCatalogItem : Restricted.Pxi.Platform.SystemModel.PxiEmbeddedControllerCatalogItemExport<PxiGenericControllerKind>
    {
        /// <summary>
        /// The name associated with the catalog item.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = CreatePxiPlatformName("PxiGenericController");

        /// <inheritdoc/>
        protected override string ModelName => LocalizedStrings.PxiGenericControllerAliasName;

        /// <inheritdoc/>
        protected override int GetSupportedSelfTestModes(ICatalogItemBuilder builder)
        {
            // Mock chassis do not support a true self test so this should be an empty set.
            return (int)PxiSelfTestMode.None;
        }

        /// <summary>
        /// Always false, because the generic controller stands for a mock chassis rather than a
        /// real-time target.
        /// </summary>
        private protected override bool IsRealTime(ICatalogItemBuilder builder) => false;

        /// <summary>
        /// Zero Ethernet interfaces are requested. Every port built from this list is then hidden
        /// from the diagram in BuildPorts.
        /// </summary>
        private protected override IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => GetAllPortsWithEthernetInterfaceCount(0);

        /// <inheritdoc/>
        protected override IReadOnlyList<IProcess> BuildPorts(ICatalogItemBuilder builder, IModuleHighLevelHelper helper, IProcess root)
        {
            // The base class builds the ports first, so the flag below applies to exactly the set
            // it returns. Each port in that set is marked hidden.
            var ports = base.BuildPorts(builder, helper, root);
            // For mock chassis we don't want to see the external accessible enet port on the diagram.
            foreach (var p in ports)
                builder.SetValue(p, SystemDocumentSymbols.ShowInDiagram, false);
            // The hidden ports are still returned, so they remain part of the model and are only
            // kept off the diagram.
            return ports;
        }
    }
}
