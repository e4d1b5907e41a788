/*
 * Registers a PXI multiplexer switch module in the system catalog. Build fetches the module helper
 * from the builder, creates the module, adds diagnostics, opens one terminal-block accessory slot,
 * and then attaches six switch topologies. Every step after creation works on the module returned
 * by BuildPxi1Module, so creation must come first.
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

    [ExportItemToCatalog( typeof( NIPXI2527CatalogItem ) )]
    [WithHardwareIdentifierMetadata( "National Instruments", "NI PXI-2527", 0x1, 0x1093, 0x9040 )]
    [WithHardwareDetectionMetadata( HardwareDetection.Automatic )]
    [WithModuleMetadata( typeof( PxiHybridConnectorCatalogItem ), 1, 0 )]
    public class NIPXI2527CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        public static readonly XName Name = XName.Get( "NIPXI2527", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel" );

        #region Builder
        public void Build( ICatalogItemBuilder builder )
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var module = builder.BuildPxi1Module( SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Multiplexer_Switch_Module, "NIPXI2527" );
            builder.AddDiagnosticSupport( module );

            // The array holds the accessory ids this slot accepts, here only one. The label comes
            // from the same localized resources as the module's display name.
            moduleHelper.AddAccessorySlot( module, "TerminalBlock", 0,
                new[] { "NITB2627" },
                NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Terminal_Block );

            var deviceIdTopologyHelper = new SwitchTopologyHelper( builder );
            // The six values cover one-, two- and four-wire multiplexer layouts, single and dual,
            // plus Independent. Adding another topology means appending it to this argument list.
            deviceIdTopologyHelper.AddTopologyPropertiesForDevice
            (
                module,
                PXI2527Topology.OneWire64x1Multiplexer,
                PXI2527Topology.OneWireDual32x1Multiplexer,
                PXI2527Topology.TwoWire32x1Multiplexer,
                PXI2527Topology.TwoWireDual16x1Multiplexer,
                PXI2527Topology.FourWire16x1Multiplexer,
                PXI2527Topology.Independent
            );
        }
        #endregion
    }
}
