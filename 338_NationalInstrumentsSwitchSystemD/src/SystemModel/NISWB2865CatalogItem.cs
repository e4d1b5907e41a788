/*
 * Registers a hidden catalog entry for a switch-block device. Build hands this item's Name to
 * BuildSwitchBlockDevice and does nothing else.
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
    /// The export is marked Hidden and has no hardware detection.
    /// </summary>
    [ExportItemToCatalog(typeof(NISWB2865CatalogItem), AccessModifier = CatalogAccessModifier.Hidden)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI 2865", 0xa, 0x1093, 0x770b)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    public class NISWB2865CatalogItem : ICatalogItemExport<SwitchBlockDeviceKind>
    {
        public static readonly XName Name = XName.Get("NISWB2865", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // Device kind construction, not card construction, unlike the 2865A item.
            builder.BuildSwitchBlockDevice(Name);
        }
    }
}
