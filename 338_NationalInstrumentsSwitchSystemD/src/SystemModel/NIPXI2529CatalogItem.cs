/*
 * Registers a PXI matrix switch module in the system catalog. Build takes the module helper from
 * the builder before creating the module. It then adds diagnostics, opens a terminal-block slot
 * that accepts three accessory ids, and attaches three two-wire matrix topologies. The slot and
 * the topologies are both tied to the returned module.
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

    [ExportItemToCatalog( typeof( NIPXI2529CatalogItem ) )]
    [WithHardwareIdentifierMetadata( "National Instruments", "NI PXI-2529", 0x1, 0x1093, 0x7067 )]
    [WithHardwareDetectionMetadata( HardwareDetection.Automatic )]
    [WithModuleMetadata( typeof( PxiHybridConnectorCatalogItem ), 1, 0 )]
    public class NIPXI2529CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        public static readonly XName Name = XName.Get( "NIPXI2529", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel" );

        #region Builder
        public void Build( ICatalogItemBuilder builder )
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var module = builder.BuildPxi1Module( SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Matrix_Switch_Module, "NIPXI2529" );
            builder.AddDiagnosticSupport( module );

            // Three terminal-block ids share one slot. The slot name "TerminalBlock" and the
            // localized label are the same literals the multiplexer item uses.
            moduleHelper.AddAccessorySlot( module, "TerminalBlock", 0,
                new[] { "NITB2634", "NITB2635", "NITB2636" },
                NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Terminal_Block );

            var deviceIdTopologyHelper = new SwitchTopologyHelper( builder );
            // Only two-wire layouts are listed: a single 8x16, a single 4x32 and a dual 4x16
            // matrix.
            deviceIdTopologyHelper.AddTopologyPropertiesForDevice
            (
                module,
                PXI2529Topology.TwoWireSingle8x16Matrix,
                PXI2529Topology.TwoWireSingle4x32Matrix,
                PXI2529Topology.TwoWireDual4x16Matrix
            );
        }
        #endregion
    }
}
