using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Defines the essential information for a <see cref="IProcess"/> of kind <see cref="IOKind"/> that represents an I/O.
    /// </summary>
    [ExportKind(typeof(IOKind))]
    public class IOKind : ProcessKind
    {
        /// <summary>
        /// Defines the qualified name of the <see cref="IOKind"/>.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.Io", CommonSystemModelNamespaceSchema.XmlNamespace);
    }

}
