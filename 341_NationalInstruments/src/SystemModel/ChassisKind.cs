using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Defines the essential information for a <see cref="IProcess"/> of kind <see cref="ChassisKind"/> that represents a chassis.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(ChassisKind))]
    public class ChassisKind : HardwareKind
    {
        /// <summary>
        /// Defines the qualified name of the <see cref="ChassisKind"/>.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.Chassis", SystemModelNamespaceSchema.XmlNamespace);
    }
}
