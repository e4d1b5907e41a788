using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Defines the essential information for a <see cref="IProcess"/> of kind <see cref="ChassisSlotKind"/> that represents
    /// a chassis slot.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(ChassisSlotKind))]
    public class ChassisSlotKind : SlotKind
    {
        /// <summary>
        /// Defines the qualified name of the <see cref="ChassisSlotKind"/>.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.ChassisSlot", SystemModelNamespaceSchema.XmlNamespace);
    }
}
