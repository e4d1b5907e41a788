using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Defines the essential information for a <see cref="IProcess"/> of kind <see cref="SlotKind"/> that represents a slot.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(SlotKind))]
    public class SlotKind : ProcessKind
    {
        /// <summary>
        /// Defines the qualified name of the <see cref="SlotKind"/>.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.Slot", SystemModelNamespaceSchema.XmlNamespace);
    }
}
