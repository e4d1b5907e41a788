using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Defines the essential information for a <see cref="IProcess"/> of kind <see cref="AccessorySlotKind"/> that represents
    /// an accessory slot.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(AccessorySlotKind))]
    public class AccessorySlotKind : SlotKind
    {
        /// <summary>
        /// Defines the qualified name of the <see cref="AccessorySlotKind"/>.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.AccessorySlot", SystemModelNamespaceSchema.XmlNamespace);
    }
}
