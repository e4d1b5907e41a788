using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Defines the essential information for a <see cref="IProcess"/> of kind <see cref="ModuleResourceKind"/> that represents a instance software resource.
    /// </summary>
    [ExportKind(typeof(ModuleResourceKind), IsAbstract = true)]
    public class ModuleResourceKind : ProcessKind
    {
        /// <summary>
        /// Defines the qualified name of the <see cref="ModuleResourceKind"/>.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.ModuleResource", SystemModelNamespaceSchema.XmlNamespace);
    }
}
