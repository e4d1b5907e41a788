/*
 * Registers a PXI matrix switch module in the system catalog. Build gets the module helper from
 * the builder, creates the module, adds diagnostics, opens a terminal-block slot for one accessory
 * id, and then attaches a single one-wire 8x32 matrix topology.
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
    /// The model string and the last identifier value are the parts that differ from the
    /// neighbouring items, and they are edited by hand along with the class name.
    /// </summary>
    [ExportItemToCatalog( typeof( NIPXI2534CatalogItem ) )]
    [WithHardwareIdentifierMetadata( "National Instruments", "NI PXI-2534", 0x1, 0x1093, 0x7336 )]
    [WithHardwareDetectionMetadata( HardwareDetection.Automatic )]
    [WithModuleMetadata( typeof( PxiHybridConnectorCatalogItem ), 1, 0 )]
    public class NIPXI2534CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        public static readonly XName Name = XName.Get( "NIPXI2534", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel" );

        #region Builder
        public void Build( ICatalogItemBuilder builder )
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var module = builder.BuildPxi1Module( SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Matrix_Switch_Module, "NIPXI2534" );
            builder.AddDiagnosticSupport( module );

            // The slot accepts one terminal block, listed in an array as in the other items.
            moduleHelper.AddAccessorySlot( module, "TerminalBlock", 0,
                new[] { "NITB2637" },
                NationalInstruments.Restricted.Switch.SystemDesign.Resources.LocalizedStrings.Terminal_Block );

            var deviceIdTopologyHelper = new SwitchTopologyHelper( builder );
            // Only one topology is given, so the call's argument list is the module followed by a
            // single value.
            deviceIdTopologyHelper.AddTopologyPropertiesForDevice
            (
                module,
                PXI2534Topology.OneWire8x32Matrix
            );
        }
        #endregion
    }
}
