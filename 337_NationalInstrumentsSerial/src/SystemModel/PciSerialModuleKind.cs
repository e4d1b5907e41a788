using NationalInstruments.SourceModel;
using NationalInstruments.Desktop.SystemModel;

namespace NationalInstruments.Serial.SystemModel
{
    /// <summary>
    /// The kind for serial PCI modules.
    /// </summary>
    [ExportKind(typeof(PciSerialModuleKind))]
    public class PciSerialModuleKind : DesktopModuleKind
    {
        /// <summary>
        /// The name of the <see cref="PciSerialModuleKind"/> module kind
        /// </summary>
        public static readonly KindName Name = KindName.Get("SerialModule.PciModule","http://www.ni.com/Serial.SystemDesign/SystemModel");
    }
}
