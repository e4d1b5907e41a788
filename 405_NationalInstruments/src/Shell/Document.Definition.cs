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
    }
}
