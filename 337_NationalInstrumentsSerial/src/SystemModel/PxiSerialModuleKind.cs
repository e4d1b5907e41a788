using NationalInstruments.SourceModel;
using NationalInstruments.Pxi.SystemModel;

namespace NationalInstruments.Serial.SystemModel
{
    /// <summary>
    /// The module kind for the serial module.
    /// </summary>
    [ExportKind(typeof(PxiSerialModuleKind))]
    public class PxiSerialModuleKind : PxiModuleKind
    {
        /// <summary>
        /// The name of the <see cref="PxiSerialModuleKind"/> module kind
        /// </summary>
        public static readonly KindName Name = KindName.Get("SerialModule.PxiModule","http://www.ni.com/Serial.SystemDesign/SystemModel");
    }
}
