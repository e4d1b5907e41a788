/*
 * Registers one PXI relay module in the system catalog. The class attributes carry its identity
 * and detection metadata. Build asks the builder for the module, adds diagnostics to it, then
 * attaches its only switch topology. The class stores nothing besides Name.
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
    /// The model string, the last identifier value and the type in ExportItemToCatalog are specific
    /// to this class and are edited by hand when the class is copied.
    /// </summary>
    [ExportItemToCatalog( typeof( NIPXI2523CatalogItem ) )]
    [WithHardwareIdentifierMetadata( "National Instruments", "NI PXI-2523", 0x1, 0x1093, 0x764F )]
    [WithHardwareDetectionMetadata( HardwareDetection.Automatic )]
    [WithModuleMetadata( typeof( PxiHybridConnectorCatalogItem ), 1, 0 )]
    public class NIPXI2523CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// The local name repeats the id string passed to BuildPxi1Module, but the two are separate
        /// literals, so renaming one does not rename the other.
        /// </summary>
        public static readonly XName Name = XName.Get( "NIPXI2523", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel" );

        #region Builder
        public void Build( ICatalogItemBuilder builder )
        {
            var module = builder.BuildPxi1Module( SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Relay_Module, "NIPXI2523" );
            builder.AddDiagnosticSupport( module );

            var deviceIdTopologyHelper = new SwitchTopologyHelper( builder );
            deviceIdTopologyHelper.AddTopologyPropertiesForDevice
            (
                module,
                PXI2523Topology.X26DPDT
            );
        }
        #endregion
    }
}
