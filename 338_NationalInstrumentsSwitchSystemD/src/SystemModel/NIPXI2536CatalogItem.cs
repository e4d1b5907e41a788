/*
 * Registers a PXI matrix switch module without an accessory slot. Build creates the module through
 * the builder, adds diagnostics, and attaches a single one-wire 8x68 matrix topology. No module
 * helper is fetched, because no accessory slot is opened.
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

    [ExportItemToCatalog( typeof( NIPXI2536CatalogItem ) )]
    [WithHardwareIdentifierMetadata( "National Instruments", "NI PXI-2536", 0x1, 0x1093, 0x731D )]
    [WithHardwareDetectionMetadata( HardwareDetection.Automatic )]
    [WithModuleMetadata( typeof( PxiHybridConnectorCatalogItem ), 1, 0 )]
    public class NIPXI2536CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// The local name matches the id string in Build, but the two are separate literals that
        /// must be kept equal by hand.
        /// </summary>
        public static readonly XName Name = XName.Get( "NIPXI2536", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel" );

        #region Builder
        public void Build( ICatalogItemBuilder builder )
        {
            var module = builder.BuildPxi1Module( SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Matrix_Switch_Module, "NIPXI2536" );
            builder.AddDiagnosticSupport( module );

            // Diagnostics are added before the topology, and both receive the module returned by
            // BuildPxi1Module.
            var deviceIdTopologyHelper = new SwitchTopologyHelper( builder );
            deviceIdTopologyHelper.AddTopologyPropertiesForDevice
            (
                module,
                PXI2536Topology.OneWire8x68Matrix
            );
        }
        #endregion
    }
}
