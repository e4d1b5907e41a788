/*
 * Registers a visible catalog entry for a switch-block card rather than a device. Build calls
 * BuildSwitchBlockCard with the item's Name, a topology-info value and a count argument.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

#pragma warning disable 649

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    /// <summary>
    /// Unlike the other switch-block items, this export is not marked Hidden, and it adds platform
    /// support metadata.
    /// </summary>
    [ExportItemToCatalog(typeof(NISWB2865ACatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI 2865A", 0xf, 0x1093, 0x76d4)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithPlatformSupportMetadata(PlatformSupportType.WindowsHost | PlatformSupportType.LinuxRealTime)]
    public class NISWB2865ACatalogItem : ICatalogItemExport<SwitchBlockCardKind>
    {
        public static readonly XName Name = XName.Get("NISWB2865A", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // SwitchBlockTopologyInfo.SWB2865 supplies the card topology, and 1 is passed as the
            // final argument.
            builder.BuildSwitchBlockCard(Name, SwitchBlockTopologyInfo.SWB2865, 1);
        }
    }
}
