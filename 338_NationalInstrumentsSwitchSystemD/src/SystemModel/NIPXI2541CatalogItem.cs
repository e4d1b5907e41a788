/*
 * Registers a PXI RF matrix switch module without an accessory slot. Build creates the module with
 * the RF matrix display string, adds diagnostics, and attaches a single one-wire 8x12 matrix
 * topology. No module helper is fetched, because nothing beyond the module and its topology is
 * added.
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

    [ExportItemToCatalog( typeof( NIPXI2541CatalogItem ) )]
    [WithHardwareIdentifierMetadata( "National Instruments", "NI PXI-2541", 0x1, 0x1093, 0x7621 )]
    [WithHardwareDetectionMetadata( HardwareDetection.Automatic )]
    [WithModuleMetadata( typeof( PxiHybridConnectorCatalogItem ), 1, 0 )]
    public class NIPXI2541CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// The local name matches the id string passed in Build, but each is written out separately
        /// and they are kept equal by hand.
        /// </summary>
        public static readonly XName Name = XName.Get( "NIPXI2541", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel" );

        #region Builder
        public void Build( ICatalogItemBuilder builder )
        {
            var module = builder.BuildPxi1Module( SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_RF_Matrix_Switch_Module, "NIPXI2541" );
            builder.AddDiagnosticSupport( module );

            var deviceIdTopologyHelper = new SwitchTopologyHelper( builder );
            // This single-value call is where more topologies would be appended.
            deviceIdTopologyHelper.AddTopologyPropertiesForDevice
            (
                module,
                PXI2541Topology.OneWire8x12Matrix
            );
        }
        #endregion
    }
}
