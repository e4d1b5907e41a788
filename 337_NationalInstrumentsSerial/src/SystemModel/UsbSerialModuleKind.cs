using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Serial.SystemModel
{
    /// <summary>
    /// The module kind for the USB serial module
    /// </summary>
    [ExportKind(typeof(UsbSerialModuleKind))]
    public class UsbSerialModuleKind : DeviceKind
    {
        /// <summary>
        /// The name for the module kind
        /// </summary>
        public static readonly KindName Name = KindName.Get("SerialModule.UsbModule","http://www.ni.com/Serial.SystemDesign/SystemModel");
    }
}
