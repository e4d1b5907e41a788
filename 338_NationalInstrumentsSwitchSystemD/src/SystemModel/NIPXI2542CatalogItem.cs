/*
 * Registers a PXI RF relay module without an accessory slot. Build creates the module with the RF
 * relay display string, adds diagnostics, and attaches one topology, a quad 2x1 terminated
 * multiplexer. No module helper is fetched, since no accessory slot is opened.
 */
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
namespace NationalInstruments.Switch.SystemDesign.SystemModel
{

    [ExportItemToCatalog( typeof( NIPXI2542CatalogItem ) )]
    [WithHardwareIdentifierMetadata( "National Instruments", "NI PXI-2542", 0x1, 0x1093, 0x765D )]
    [WithHardwareDetectionMetadata( HardwareDetection.Automatic )]
    [WithModuleMetadata( typeof( PxiHybridConnectorCatalogItem ), 1, 0 )]
    public class NIPXI2542CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// The local name repeats the id string in Build. The two are independent literals, so a
        /// rename must touch both.
        /// </summary>
        public static readonly XName Name = XName.Get( "NIPXI2542", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel" );

        #region Builder
        public void Build( ICatalogItemBuilder builder )
        {
            // This module uses the RF relay display string, although its only topology below is a
            // multiplexer. The label and the topology are chosen independently.
            var module = builder.BuildPxi1Module( SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_RF_Relay_Module, "NIPXI2542" );
            builder.AddDiagnosticSupport( module );

            var deviceIdTopologyHelper = new SwitchTopologyHelper( builder );
            deviceIdTopologyHelper.AddTopologyPropertiesForDevice
            (
                module,
                PXI2542Topology.Quad2x1TerminatedMultiplexer
            );
        }
        #endregion
    }
}
