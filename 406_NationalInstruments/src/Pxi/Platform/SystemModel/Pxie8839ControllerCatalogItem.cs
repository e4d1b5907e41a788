/*
 * Exports a catalog item for an embedded PXI controller, tagged with hardware-identifier, Windows
 * x64 controller, connector-module and context-help metadata. Its Build method fills a
 * ControllerBuilderHelper with this controller's fixed properties and hands it the catalog
 * builder. The public Name pairs the LocalName constant with a fixed namespace.
 */
using System.ComponentModel.Composition;
using System.Runtime;
using NationalInstruments.Core;
using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using System.Xml.Linq;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// The CatalogItem that represents the PXIe-8839.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8839ControllerCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8839")]
    [WithPxiEmbeddedControllerMetadata("Windows x64")]
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata(ContextHelpDomain, "Model")]
    [PartMetadata("CodeReadiness", CodeReadiness.Stable)]
    public class Pxie8839ControllerCatalogItem : ICatalogItemExport<PxiEmbeddedControllerKind>
    {
        /// <summary>
        /// The fully qualified name of the PXIe-8839.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, "http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel");

        /// <summary>
        /// The local name of the CatalogItem that represents the PXIe-8839.
        /// </summary>
        private const string LocalName = "Pxie8839";

        /// <summary>
        /// The context help domain.
        /// </summary>
        private const string ContextHelpDomain = "PXIe-8839";

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The settings describe a controller that is not real-time, has a USB port and one
            // Ethernet port, and supports only the Basic self-test mode, which is stored as an
            // int. Its connector is the PXIe controller connector, matching the module metadata.
            var builderHelper = new ControllerBuilderHelper
            {
                ModelName = LocalizedStrings.JalmeTec8839,
                ConnectorName = PxieControllerConnectorCatalogItem.Name,
                IsRealTime = false,
                HasUsbPort = true,
                EthernetPortCount = 1,
                SupportedSelfTestModes = (int)SelfTestModes.Basic
            };

            // The local name passed here is the same constant used to form the public Name.
            builderHelper.Build(builder, LocalName);
        }
    }
}
