using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Builders.SystemModel
{
    /// <summary>
    /// Represents kind of Component.
    /// </summary>
    [ExportKind(typeof(ComponentKind))]
    public class ComponentKind : SoftwareKind
    {
        /// <summary>
        /// The name of the kind.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.Component", BuildersSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
