/*
 * Registers a PXI switch module whose catalog entry has the longest topology list in this set.
 * Build creates the module, adds diagnostics, opens a terminal-block slot that accepts three
 * accessory ids, and then passes thirteen topologies to the topology helper. The builder supplies
 * both the module helper and the module, and the class keeps no state besides Name.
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

    [ExportItemToCatalog( typeof( NIPXI2530CatalogItem ) )]
    [WithHardwareIdentifierMetadata( "National Instruments", "NI PXI-2530", 0x1, 0x1093, 0x704C )]
    [WithHardwareDetectionMetadata( HardwareDetection.Automatic )]
    [WithModuleMetadata( typeof( PxiHybridConnectorCatalogItem ), 1, 0 )]
    public class NIPXI2530CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        public static readonly XName Name = XName.Get( "NIPXI2530", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel" );

        #region Builder
        public void Build( ICatalogItemBuilder builder )
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The display string is the matrix resource even though most of the topologies below
            // are multiplexers. The label and the topology list are chosen independently.
            var module = builder.BuildPxi1Module( SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Matrix_Switch_Module, "NIPXI2530" );
            builder.AddDiagnosticSupport( module );

            moduleHelper.AddAccessorySlot( module, "TerminalBlock", 0,
                new[] { "NITB2630", "NITB2631", "NITB2632" },
                NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Terminal_Block );

            var deviceIdTopologyHelper = new SwitchTopologyHelper( builder );
            // Thirteen values: multiplexers in one-, two- and four-wire forms with dual, quad and
            // octal splits; one-wire 4x32 and 8x16 and two-wire 4x16 matrices; and Independent.
            // All come from PXI2530Topology.
            deviceIdTopologyHelper.AddTopologyPropertiesForDevice
            (
                module,
                PXI2530Topology.OneWire128x1Multiplexer,
                PXI2530Topology.OneWireDual64x1Multiplexer,
                PXI2530Topology.TwoWire64x1Multiplexer,
                PXI2530Topology.FourWire32x1Multiplexer,
                PXI2530Topology.OneWire4x32Matrix,
                PXI2530Topology.OneWire8x16Matrix,
                PXI2530Topology.OneWireOctal16x1Multiplexer,
                PXI2530Topology.OneWireQuad32x1Multiplexer,
                PXI2530Topology.TwoWire4x16Matrix,
                PXI2530Topology.TwoWireDual32x1Multiplexer,
                PXI2530Topology.TwoWireQuad16x1Multiplexer,
                PXI2530Topology.FourWireDual16x1Multiplexer,
                PXI2530Topology.Independent
            );
        }
        #endregion
    }
}
