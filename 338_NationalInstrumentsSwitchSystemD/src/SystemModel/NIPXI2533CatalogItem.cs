/*
 * Registers a PXI matrix switch module in the system catalog. Build takes the module helper from
 * the builder, creates the module, adds diagnostics, opens a terminal-block slot that accepts one
 * accessory id, and then attaches a single one-wire 4x64 matrix topology.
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

    [ExportItemToCatalog( typeof( NIPXI2533CatalogItem ) )]
    [WithHardwareIdentifierMetadata( "National Instruments", "NI PXI-2533", 0x1, 0x1093, 0x7335 )]
    [WithHardwareDetectionMetadata( HardwareDetection.Automatic )]
    [WithModuleMetadata( typeof( PxiHybridConnectorCatalogItem ), 1, 0 )]
    public class NIPXI2533CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        public static readonly XName Name = XName.Get( "NIPXI2533", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel" );

        #region Builder
        public void Build( ICatalogItemBuilder builder )
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var module = builder.BuildPxi1Module( SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Matrix_Switch_Module, "NIPXI2533" );
            builder.AddDiagnosticSupport( module );

            // Only one accessory id is listed. The parameter takes an array, so more ids can be
            // added without changing the call.
            moduleHelper.AddAccessorySlot( module, "TerminalBlock", 0,
                new[] { "NITB2633" },
                NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Terminal_Block );

            // The helper is built from the same builder that created the module, and only one
            // topology is passed to it.
            var deviceIdTopologyHelper = new SwitchTopologyHelper( builder );
            deviceIdTopologyHelper.AddTopologyPropertiesForDevice
            (
                module,
                PXI2533Topology.OneWire4x64Matrix
            );
        }
        #endregion
    }
}
