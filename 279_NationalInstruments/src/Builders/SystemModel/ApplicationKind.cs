using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Builders.SystemModel
{
    /// <summary>
    /// Represents kind of Component.
    /// </summary>
    [ExportKind(typeof(ApplicationKind))]
    public class ApplicationKind : ComponentKind
    {
        /// <summary>
        /// The name of the kind.
        /// </summary>
        public static readonly new KindName Name = KindName.Get("Process.ApplicationComponent", BuildersSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
