using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Defines the essential information for a <see cref="IProcess"/> of kind <see cref="HardwareKind"/> that represents hardware.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(HardwareKind), IsAbstract = true)]
    public class HardwareKind : ProcessKind
    {
        /// <summary>
        /// Defines the qualified name of the <see cref="HardwareKind"/>.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.Hardware", SystemModelNamespaceSchema.XmlNamespace);
    }
}
