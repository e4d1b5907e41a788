using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DMM.SystemDesign.SystemModel
{
    /// <summary>
    /// This kind extends the built in accessory kind.
    /// </summary>
    [ExportKind(typeof(DMMAccessoryModuleKind))]
    public class DMMAccessoryModuleKind : AccessoryKind
    {
        /// <summary>
        /// Device kind name
        /// </summary>
        public static readonly KindName Name = KindName.Get("DMM.DMMAccessoryModule", "http://www.instrumentvendor.example/DMM.SystemDesign.plugin/SystemModel");
    }
}
