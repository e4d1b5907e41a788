/*
 * Registers a PXI RF multiplexer switch module without an accessory slot. Build creates the module
 * with the RF multiplexer display string, adds diagnostics, and attaches a single dual 4x1
 * terminated multiplexer topology. No module helper is fetched, because nothing is added beyond
 * the module and its topology.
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

    [ExportItemToCatalog( typeof( NIPXI2543CatalogItem ) )]
    [WithHardwareIdentifierMetadata( "National Instruments", "NI PXI-2543", 0x1, 0x1093, 0x75BA )]
    [WithHardwareDetectionMetadata( HardwareDetection.Automatic )]
    [WithModuleMetadata( typeof( PxiHybridConnectorCatalogItem ), 1, 0 )]
    public class NIPXI2543CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// The local name repeats the id string in Build. They are separate literals, so changing
        /// one leaves the other untouched.
        /// </summary>
        public static readonly XName Name = XName.Get( "NIPXI2543", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel" );

        #region Builder
        public void Build( ICatalogItemBuilder builder )
        {
            var module = builder.BuildPxi1Module( SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_RF_Multiplexer_Switch_Module, "NIPXI2543" );
            builder.AddDiagnosticSupport( module );

            var deviceIdTopologyHelper = new SwitchTopologyHelper( builder );
            // The single topology value comes from PXI2543Topology, the topology set named for
            // this model.
            deviceIdTopologyHelper.AddTopologyPropertiesForDevice
            (
                module,
                PXI2543Topology.Dual4x1TerminatedMultiplexer
            );
        }
        #endregion
    }
}
