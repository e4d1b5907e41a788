using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Defines the essential information for a <see cref="IProcess"/> of kind <see cref="SoftwareKind"/> that represents a software.
    /// </summary>
    [ExportKind(typeof(SoftwareKind), IsAbstract = true)]
    public class SoftwareKind : ModuleResourceKind
    {
        /// <summary>
        /// Defines the qualified name of the <see cref="SoftwareKind"/>.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.Software", SystemModelNamespaceSchema.XmlNamespace);
    }
}
