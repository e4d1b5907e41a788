using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Represents a node that is used for adding comments to a system.
    /// </summary>
    [ExportKind(typeof(DocumentationNodeKind))]
    public class DocumentationNodeKind : DecorationKind
    {
        /// <summary>
        /// The fully qualified name.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.DocumentationNode", "http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel");
    }
}
