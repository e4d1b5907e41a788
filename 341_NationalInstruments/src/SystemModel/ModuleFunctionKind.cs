using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Defines the essential information for a <see cref="IProcess"/> of kind <see cref="ModuleFunctionKind"/> that represents a module function.
    /// </summary>
    [ExportKind(typeof(ModuleFunctionKind))]
    public class ModuleFunctionKind : ProcessKind
    {
        /// <summary>
        /// Defines the qualified name of the <see cref="ModuleFunctionKind"/>.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.ModuleFunction", SystemModelNamespaceSchema.XmlNamespace);
    }
}
