using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Defines the essential information for a <see cref="IProcess"/> of kind <see cref="DecorationKind"/> that represents a decoration.
    /// </summary>
    [ExportKind(typeof(DecorationKind))]
    public class DecorationKind : ProcessKind
    {
        /// <summary>
        /// Defines the qualified name of the <see cref="DecorationKind"/>.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.Decoration", SystemModelNamespaceSchema.XmlNamespace);
    }
}
