using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

// Written new (declared in no part): the editors a document, an edit site and an edit control hold, which of them the
// user sees, and the principal editor the keyboard switches to next, from their users (334's palette search and the
// palette action plug-in of its unified search pane, 223's and 123's documents).
namespace NationalInstruments.Shell
{
    /// <summary>The edit controls open on a document.</summary>
    public partial class Document
    {
        /// <summary>Gets the edit controls open on the document (a source file's document's; none for another document),
        /// as a collection that tells of its changes.</summary>
        public System.Collections.ObjectModel.ObservableCollection<DocumentEditControl> Editors
            => (this as SourceFileDocument)?.EditControlCollection ?? new System.Collections.ObjectModel.ObservableCollection<DocumentEditControl>();

        /// <summary>Gets the edit control opened last, or null.</summary>
        public virtual DocumentEditControl ActiveEditControl { get; protected set; }

        /// <summary>Marks the edit sites of the document's open editors busy until the result is disposed
        /// (<see cref="DocumentEditSite.SetBusy"/>; 341's system diagram while it rebuilds a view).</summary>
        /// <returns>The handle that ends the busy state of every one of them.</returns>
        public System.IDisposable SetBusy()
        {
            var handles = Editors.Select(editor => editor.EditSite).Where(site => site != null).Distinct().Select(site => site.SetBusy()).ToList();
            return new DisposeAction(() => handles.ForEach(handle => handle.Dispose()));
        }
    }

    /// <summary>The edit controls an edit control is made of.</summary>
    public partial class DocumentEditControl
    {
        /// <summary>Gets the edit controls that show the editors of this one: itself (a split editor: its two).</summary>
        public virtual IEnumerable<DocumentEditControl> ContainedEditControls
        {
            get { yield return this; }
        }

        /// <summary>Gets the contained edit controls that are not hidden.</summary>
        public IEnumerable<DocumentEditControl> VisibleEditControls
            => ContainedEditControls.Where(editControl => editControl.Visibility == Visibility.Visible);
    }

    /// <summary>The editors of an edit site's active document.</summary>
    public partial class DocumentEditSite
    {
        /// <summary>Gets the visible edit controls of the active edit control, or null when the site shows none.</summary>
        public IEnumerable<DocumentEditControl> ActiveEditors => EditControl?.VisibleEditControls;

        /// <summary>
        /// Gets the principal editor (one the keyboard reaches, <see cref="IDocumentEditControlInfo.ActivateViaKeyboard"/>)
        /// of the active document that follows the active edit control's editor, the first after the last; the active
        /// editor itself when it is the only one; null when the document has none.
        /// </summary>
        public IDocumentEditControlInfo NextPrincipleEditorInfo
        {
            get
            {
                var principal = ActiveDocument?.EditorInfos.Where(info => info.ActivateViaKeyboard).ToList();
                if (principal == null || principal.Count == 0)
                {
                    return null;
                }
                var index = principal.IndexOf(EditControl?.EditorInfo);
                return principal[(index + 1) % principal.Count];
            }
        }

        /// <summary>
        /// Finds the view model of an element of the active document: when the options show it, the document's editor
        /// that edits the element is switched to first; then the document finds it
        /// (<see cref="Document.FindViewModelForModelElement"/>).
        /// </summary>
        /// <param name="modelElement">The element.</param>
        /// <param name="options">How the view model is found; gets the error info.</param>
        /// <returns>The view model, or null.</returns>
        public Task<IViewModel> FindViewModelForModelElementAsync(Element modelElement, FindViewModelOptions options)
        {
            var document = ActiveDocument;
            IViewModel found = null;
            if (document != null && modelElement != null)
            {
                var editorInfo = document.EditorInfos.FirstOrDefault(info => info.DataContext == modelElement || info.RootElement == modelElement);
                if (options.Show && editorInfo != null && EditControl?.EditorInfo != editorInfo)
                {
                    SwitchToEditor(editorInfo);
                }
                document.FindViewModelForModelElement(modelElement, options, viewModel => found = viewModel);
            }
            return Task.FromResult(found);
        }
    }
}
