/*
 * Registers a PXI RF matrix switch module without an accessory slot. Build creates the module with
 * the RF matrix display string, adds diagnostics, and attaches a single one-wire 8x9 matrix
 * topology. No module helper is fetched, since no accessory slot is opened.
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

    [ExportItemToCatalog( typeof( NIPXI2540CatalogItem ) )]
    [WithHardwareIdentifierMetadata( "National Instruments", "NI PXI-2540", 0x1, 0x1093, 0x761F )]
    [WithHardwareDetectionMetadata( HardwareDetection.Automatic )]
    [WithModuleMetadata( typeof( PxiHybridConnectorCatalogItem ), 1, 0 )]
    public class NIPXI2540CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// The local name repeats the id string in Build. They are separate literals, so editing
        /// one leaves the other unchanged.
        /// </summary>
        public static readonly XName Name = XName.Get( "NIPXI2540", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel" );

        #region Builder
        public void Build( ICatalogItemBuilder builder )
        {
            // The RF matrix resource is passed as the display string here, rather than the plain
            // matrix one used by the non-RF items.
            var module = builder.BuildPxi1Module( SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_RF_Matrix_Switch_Module, "NIPXI2540" );
            builder.AddDiagnosticSupport( module );

            var deviceIdTopologyHelper = new SwitchTopologyHelper( builder );
            deviceIdTopologyHelper.AddTopologyPropertiesForDevice
            (
                module,
                PXI2540Topology.OneWire8x9Matrix
            );
        }
        #endregion
    }
}
