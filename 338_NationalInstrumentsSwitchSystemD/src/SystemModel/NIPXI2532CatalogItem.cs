/*
 * Registers a PXI matrix switch module with the largest accessory list in this set. Build fetches
 * the module helper, creates the module through the builder, adds diagnostics, opens a
 * terminal-block slot that accepts seven accessory ids, and then attaches twelve matrix topologies
 * in one- and two-wire forms. Every call after creation uses the module that BuildPxi1Module
 * returned.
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

    [ExportItemToCatalog( typeof( NIPXI2532CatalogItem ) )]
    [WithHardwareIdentifierMetadata( "National Instruments", "NI PXI-2532", 0x1, 0x1093, 0x70E1 )]
    [WithHardwareDetectionMetadata( HardwareDetection.Automatic )]
    [WithModuleMetadata( typeof( PxiHybridConnectorCatalogItem ), 1, 0 )]
    public class NIPXI2532CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        public static readonly XName Name = XName.Get( "NIPXI2532", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel" );

        #region Builder
        public void Build( ICatalogItemBuilder builder )
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var module = builder.BuildPxi1Module( SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Matrix_Switch_Module, "NIPXI2532" );
            builder.AddDiagnosticSupport( module );

            // Seven ids, the last with a B suffix. The ids are plain strings, so the compiler does
            // not check their spelling.
            moduleHelper.AddAccessorySlot( module, "TerminalBlock", 0,
                new[] { "NITB2640", "NITB2641", "NITB2642", "NITB2643", "NITB2644", "NITB2645", "NITB2646B" },
                NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Terminal_Block );

            var deviceIdTopologyHelper = new SwitchTopologyHelper( builder );
            // Twelve topologies: one-wire 16x32, 4x128 and 8x64 matrices with dual, quad and
            // sixteen-section variants, then two-wire 16x16, 4x64 and 8x32 matrices and a dual
            // 4x32.
            deviceIdTopologyHelper.AddTopologyPropertiesForDevice
            (
                module,
                PXI2532Topology.OneWire16x32Matrix,
                PXI2532Topology.OneWire4x128Matrix,
                PXI2532Topology.OneWire8x64Matrix,
                PXI2532Topology.OneWireDual16x16Matrix,
                PXI2532Topology.OneWireDual4x64Matrix,
                PXI2532Topology.OneWireDual8x32Matrix,
                PXI2532Topology.OneWireQuad4x32Matrix,
                PXI2532Topology.OneWireSixteen2x16Matrix,
                PXI2532Topology.TwoWire16x16Matrix,
                PXI2532Topology.TwoWire4x64Matrix,
                PXI2532Topology.TwoWire8x32Matrix,
                PXI2532Topology.TwoWireDual4x32Matrix
            );
        }
        #endregion
    }
}
