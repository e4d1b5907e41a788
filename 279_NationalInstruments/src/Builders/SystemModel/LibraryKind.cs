using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Builders.SystemModel
{
    /// <summary>
    /// Represents kind of Component.
    /// </summary>
    [ExportKind(typeof(LibraryKind))]
    public class LibraryKind : ComponentKind
    {
        /// <summary>
        /// The name of the kind.
        /// </summary>
        public static readonly new KindName Name = KindName.Get("Process.LibraryComponent", BuildersSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
