using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Defines the essential information for a <see cref="IProcess"/> of kind <see cref="PlatformKind"/> that represents a platform.
    /// </summary>
    [ExportKind(typeof(PlatformKind), IsAbstract = true)]
    public class PlatformKind : ProcessKind
    {
        /// <summary>
        /// Defines the qualified name of the <see cref="PlatformKind"/>.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.Platform", SystemModelNamespaceSchema.XmlNamespace);
    }
}
