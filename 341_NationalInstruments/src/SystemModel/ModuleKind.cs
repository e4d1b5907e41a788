using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Defines the essential information for a <see cref="IProcess"/> of kind <see cref="ModuleKind"/> that represents a module.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(ModuleKind))]
    public class ModuleKind : DeviceKind
    {
        /// <summary>
        /// Defines the qualified name of the <see cref="ModuleKind"/>.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.Module", SystemModelNamespaceSchema.XmlNamespace);
    }
}
