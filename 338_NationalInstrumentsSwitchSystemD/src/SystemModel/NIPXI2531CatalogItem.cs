/*
 * Registers a PXI matrix switch module in the system catalog. Build takes the module helper from
 * the builder, creates the module, adds diagnostics, opens one terminal-block slot with four
 * accepted accessory ids, and then attaches five one-wire matrix topologies. All later calls
 * receive the module returned by BuildPxi1Module.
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

    /// <summary>
    /// The attribute values, Name and the id passed in Build all repeat the model number and are
    /// kept in step by hand.
    /// </summary>
    [ExportItemToCatalog( typeof( NIPXI2531CatalogItem ) )]
    [WithHardwareIdentifierMetadata( "National Instruments", "NI PXI-2531", 0x1, 0x1093, 0x74B4 )]
    [WithHardwareDetectionMetadata( HardwareDetection.Automatic )]
    [WithModuleMetadata( typeof( PxiHybridConnectorCatalogItem ), 1, 0 )]
    public class NIPXI2531CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        public static readonly XName Name = XName.Get( "NIPXI2531", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel" );

        #region Builder
        public void Build( ICatalogItemBuilder builder )
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var module = builder.BuildPxi1Module( SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Matrix_Switch_Module, "NIPXI2531" );
            builder.AddDiagnosticSupport( module );

            // Four terminal-block ids share the slot. Accepting another block means extending this
            // array.
            moduleHelper.AddAccessorySlot( module, "TerminalBlock", 0,
                new[] { "NITB2648", "NITB2649", "NITB2650", "NITB2651" },
                NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Terminal_Block );

            var deviceIdTopologyHelper = new SwitchTopologyHelper( builder );
            // All five are one-wire matrices, from a single 4x128 or 8x64 layout down to sixteen
            // 2x16 sections.
            deviceIdTopologyHelper.AddTopologyPropertiesForDevice
            (
                module,
                PXI2531Topology.OneWire4x128Matrix,
                PXI2531Topology.OneWire8x64Matrix,
                PXI2531Topology.OneWireDual4x64Matrix,
                PXI2531Topology.OneWireDual8x32Matrix,
                PXI2531Topology.OneWireSixteen2x16Matrix
            );
        }
        #endregion
    }
}
