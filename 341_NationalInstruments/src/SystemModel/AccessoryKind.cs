using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Defines the essential information for a <see cref="IProcess"/> of kind <see cref="AccessoryKind"/> that represents an
    /// accessory.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(AccessoryKind))]
    public class AccessoryKind : HardwareKind
    {
        /// <summary>
        /// Defines the qualified name of the <see cref="AccessoryKind"/>.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.Accessory", SystemModelNamespaceSchema.XmlNamespace);
    }
}
