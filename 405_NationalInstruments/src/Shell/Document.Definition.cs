using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation): the definition a document edits and whether the document
    // shows its tool bar, which documents read and override (318's ThemeEditorDocument, 288, 212, 309).

    /// <summary>The definition a document edits.</summary>
    public partial class Document
    {
        /// <summary>Gets the definition of the document's envoy, or null while none is loaded.</summary>
        public Definition Definition => Envoy?.ReferenceDefinition;

        /// <summary>Gets a value indicating whether the document shows its tool bar; by default it does not.</summary>
        public virtual bool ShowToolBar => false;

        /// <summary>
        /// Gets the keywords the document's commands (and the schemas of what it holds) are bound by: its envoy's, to
        /// which a derived document adds its own.
        /// </summary>
        public virtual System.Collections.Generic.IEnumerable<BindingKeyword> BindingKeywords =>
            Envoy?.FullBindingKeywords ?? System.Linq.Enumerable.Empty<BindingKeyword>();
    }
}
