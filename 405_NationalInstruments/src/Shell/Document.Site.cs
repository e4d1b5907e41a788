using NationalInstruments.Composition;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation): where a document is shown — the edit control it was last
    // active in and the edit site of the editor that shows it — and the active document of an application's host, which
    // 212's compare documents, 259's, 309's and 341's documents read.
    public partial class Document
    {
        /// <summary>Gets the name of the document's language, which its editor's watermark shows (238's multirate diagram
        /// shows its own in its place): none here, as the program has one language of documents.</summary>
        /// <param name="onlyIfMoreThanOneLanguage">Whether a name is given only when the program has more than one.</param>
        /// <returns>The name, or empty.</returns>
        public virtual string GetDocumentLanguageName(bool onlyIfMoreThanOneLanguage) => string.Empty;

        /// <summary>Gets the edit control of the document that was active last (<see cref="ActiveEditControl"/>), or null.</summary>
        public DocumentEditControl LastActiveEditor => ActiveEditControl;

        /// <summary>Gets the edit site of the editor that shows the document, or null when no editor shows it.</summary>
        public DocumentEditSite EditSite => Editor == null ? null : DocumentEditSite.GetEditSite(Editor);

        /// <summary>Gets the document's key bindings (212's compare document binds its difference navigation and zoom keys);
        /// the editor that shows the document takes them over while it shows it.</summary>
        public System.Windows.Input.InputBindingCollection InputBindings
            => _inputBindings ?? (_inputBindings = new System.Windows.Input.InputBindingCollection());

        // Made on first use, so a document that binds no keys touches no key binding collection.
        private System.Windows.Input.InputBindingCollection _inputBindings;

        /// <summary>Gets the document's key bindings made so far, or null when it made none.</summary>
        internal System.Windows.Input.InputBindingCollection InputBindingsIfAny => _inputBindings;

        /// <summary>Gets the document whose edit control shows a view (351's control reference commands ask it of a
        /// context menu's view), or null when the view stands in no edit control.</summary>
        /// <param name="view">The view.</param>
        /// <returns>The document, or null.</returns>
        public static Document GetDocument(NationalInstruments.Core.PlatformVisual view)
        {
            return DocumentEditControl.GetDocumentEditControl(view.Visual)?.Document;
        }

        /// <summary>Gets the active document of the document manager of a host, or null.</summary>
        /// <param name="host">The host.</param>
        /// <returns>The active document, or null.</returns>
        public static Document GetActiveDocument(ICompositionHost host)
        {
            return host?.GetSharedExportedValue<IDocumentManager>()?.ActiveDocument;
        }
    }

    /// <summary>The document editor's key bindings: those of the document it shows.</summary>
    public partial class DocumentEditor
    {
        private void TakeOverInputBindings(Document oldDocument, Document newDocument)
        {
            // The collections are walked in methods of their own, made (compiled) only for documents that bind keys.
            if (oldDocument?.InputBindingsIfAny != null)
            {
                RemoveInputBindings(oldDocument.InputBindingsIfAny);
            }
            if (newDocument?.InputBindingsIfAny != null)
            {
                AddInputBindings(newDocument.InputBindingsIfAny);
            }
        }

        private void RemoveInputBindings(System.Windows.Input.InputBindingCollection bindings)
        {
            foreach (System.Windows.Input.InputBinding binding in bindings)
            {
                InputBindings.Remove(binding);
            }
        }

        private void AddInputBindings(System.Windows.Input.InputBindingCollection bindings)
        {
            foreach (System.Windows.Input.InputBinding binding in bindings)
            {
                InputBindings.Add(binding);
            }
        }
    }
}
