using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part): the designer's find service, which the search hit actions (334), the output
    // window and the debugging panes of later parts call to lead the user from a model element to its view in the
    // designer: the document of the element's file is found (or opened), then the view model of the element is found
    // or created in the document's designer and, as the options ask, the document is shown and the view model selected.
    // When it can't, the options get a FindViewModelErrorInfo that tells why.

    /// <summary>An envoy opened for editing: the find service of its designer.</summary>
    public partial class Document
    {
        /// <summary>
        /// Finds the view model of a model element of the document, creating it when the designer has none yet, and
        /// hands it to <paramref name="findComplete"/> (null when it could not; the options then hold a
        /// <see cref="FindViewModelErrorInfo"/>). An element that is not (or no longer) part of the document's
        /// definition is reported to the user (<see cref="ErrorType.Message"/>); a document that no editor shows yet is
        /// reported silently, so a lookup that shows the document (<see cref="FindViewModelOptions.Show"/>) may follow.
        /// The editor that shows the document finds the view model (<see cref="DocumentEditor.FindViewModelForModelElement"/>),
        /// else the designer of the edit control a source file's document opened last.
        /// </summary>
        /// <param name="modelElement">The element.</param>
        /// <param name="options">Whether the document is shown and the view model selected; gets the error info.</param>
        /// <param name="findComplete">Gets the view model found, or null; may be null.</param>
        public void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete)
        {
            var definition = Envoy?.ReferenceDefinition;
            if (modelElement == null || definition == null || !IsPartOf(modelElement, definition))
            {
                options.AttachService(new FindViewModelErrorInfo(
                    ErrorType.Message,
                    string.Format(CultureInfo.CurrentCulture, ExceptionStrings.FindViewModelElementNotInDocument, Title)));
                findComplete?.Invoke(null);
                return;
            }
            if (options.Show && DocumentManager != null)
            {
                DocumentManager.EditDocument(this, new EditDocumentInfo());
            }
            if (Editor != null)
            {
                Editor.FindViewModelForModelElement(modelElement, options, findComplete);
                return;
            }
            // A source file's document opened outside an editor: the designer of the edit control it opened last.
            var designer = DocumentEditor.GetDesigner((this as SourceFileDocument)?.ActiveEditControl);
            if (designer == null)
            {
                options.AttachService(new FindViewModelErrorInfo(ErrorType.Silent, null));
                findComplete?.Invoke(null);
                return;
            }
            designer.FindViewModelForModelElement(modelElement, options, findComplete);
        }

        private static bool IsPartOf(Element element, Element definition)
        {
            for (var current = element; current != null; current = current.Owner)
            {
                if (current == definition)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>The editor of a document: the find service of the designer of its edit control.</summary>
    public partial class DocumentEditor
    {
        /// <summary>Finds (or creates) the view model of an element in the designer of the editor's edit control (see
        /// <see cref="DesignerEditControlViewModel.FindViewModelForModelElement"/>); an edit control with no designer
        /// finds none, silently.</summary>
        /// <param name="modelElement">The element.</param>
        /// <param name="options">Whether the view model is selected; gets the error info.</param>
        /// <param name="findComplete">Gets the view model found, or null; may be null.</param>
        public virtual void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete)
        {
            if (Content is DocumentEditControl editControl)
            {
                editControl.FindViewModelForModelElement(modelElement, options, findComplete);
                return;
            }
            var designer = GetDesigner(Content as DocumentEditControl);
            if (designer == null)
            {
                options.AttachService(new FindViewModelErrorInfo(ErrorType.Silent, null));
                findComplete?.Invoke(null);
                return;
            }
            designer.FindViewModelForModelElement(modelElement, options, findComplete);
        }

        /// <summary>Gets the designer of an edit control (the view model of its designer control, else the designer made
        /// for it), or null.</summary>
        internal static DesignerEditControlViewModel GetDesigner(DocumentEditControl editControl)
        {
            return editControl?.Designer?.ViewModel ?? DesignerEditControlViewModel.GetDesignerOfEditControl(editControl);
        }
    }

    /// <summary>The edit control's find service (212's compare edit control looks in its two sides' edit controls).</summary>
    public partial class DocumentEditControl
    {
        /// <summary>Finds (or creates) the view model of an element in the edit control's designer; an edit control with
        /// no designer asks its view model (a text editor's finds the element's text), else finds none, silently.</summary>
        /// <param name="modelElement">The element.</param>
        /// <param name="options">Whether the view model is selected; gets the error info.</param>
        /// <param name="findComplete">Gets the view model found, or null; may be null.</param>
        public virtual void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete)
        {
            var designer = DocumentEditor.GetDesigner(this);
            if (designer == null && DataContext is ISearchablePresentation searchable)
            {
                searchable.FindViewModelForModelElement(modelElement, options, findComplete);
                return;
            }
            if (designer == null)
            {
                options.AttachService(new FindViewModelErrorInfo(ErrorType.Silent, null));
                findComplete?.Invoke(null);
                return;
            }
            designer.FindViewModelForModelElement(modelElement, options, findComplete);
        }
    }

    /// <summary>Where a document editor and its tool windows live: the find service across the project's files.</summary>
    public partial class DocumentEditSite
    {
        /// <summary>
        /// Finds the view model of a model element of a project's file: the file's envoy is resolved by name, the
        /// envoy to edit it through is loaded and its document found or opened, then the document finds the element
        /// that <paramref name="getElement"/> picks (see <see cref="Document.FindViewModelForModelElement"/>). A file that
        /// is gone from the project, or can't be loaded, is reported to the user through the options.
        /// </summary>
        /// <param name="project">The project of the file.</param>
        /// <param name="envoyName">The absolute name of the file's envoy.</param>
        /// <param name="getElement">Picks the element from the envoy to edit.</param>
        /// <param name="options">How the view model is found; gets the error info.</param>
        /// <returns>The view model, or null.</returns>
        public async Task<IViewModel> FindViewModelForModelElementAsync(Project project, QualifiedName envoyName, Func<Envoy, Element> getElement, FindViewModelOptions options)
        {
            var envoy = project == null ? null : (await project.ResolveAsync(envoyName).ConfigureAwait(true)).FirstOrDefault();
            if (envoy == null)
            {
                options.AttachService(new FindViewModelErrorInfo(
                    ErrorType.Message,
                    string.Format(CultureInfo.CurrentCulture, ExceptionStrings.FindViewModelFileNotFound, envoyName)));
                return null;
            }
            var preferredEnvoy = envoy.GetPreferredEnvoyToEdit(null, false);
            Document document;
            try
            {
                using (await preferredEnvoy.LoadAsync().ConfigureAwait(true))
                {
                    document = preferredEnvoy.GetDocument();
                }
            }
            catch (EnvoyLoadException e)
            {
                options.AttachService(new FindViewModelErrorInfo(ErrorType.Message, e.Message));
                return null;
            }
            IViewModel found = null;
            if (document == null)
            {
                options.AttachService(new FindViewModelErrorInfo(ErrorType.Silent, null));
            }
            else
            {
                document.FindViewModelForModelElement(getElement(preferredEnvoy), options, viewModel => found = viewModel);
            }
            return found;
        }
    }

    /// <summary>Leads from an envoy to the document it is edited in.</summary>
    public static class EnvoyDocumentExtensions
    {
        /// <summary>
        /// Gets the envoy through which a file is edited: among the envoys linked to it (the same file under other
        /// targets), the one under <paramref name="target"/> when one is given, else the one the project's feature set
        /// prefers for editing.
        /// </summary>
        /// <param name="envoy">The envoy of the file.</param>
        /// <param name="target">The target to edit under, or null.</param>
        /// <param name="throwIfNoneEditable">Whether to throw when no linked envoy may be edited; else the envoy itself
        /// is the answer.</param>
        /// <returns>The envoy to edit.</returns>
        /// <exception cref="InvalidOperationException">No linked envoy may be edited and
        /// <paramref name="throwIfNoneEditable"/> is set.</exception>
        public static Envoy GetPreferredEnvoyToEdit(this Envoy envoy, ITargetScopeService target, bool throwIfNoneEditable)
        {
            var preferred = target == null ? null : envoy.TryGetPreferredEnvoyUnderTarget(target);
            if (preferred != null)
            {
                return preferred;
            }
            return throwIfNoneEditable ? envoy.GetPreferredEnvoy() : envoy.TryGetPreferredEnvoy() ?? envoy;
        }

        /// <summary>Gets the document of an envoy from the document manager of its composition, opening it when it is not
        /// open yet; null when the composition has no document manager.</summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The document, or null.</returns>
        public static Document GetDocument(this Envoy envoy)
        {
            return envoy?.Host?.GetSharedExportedValueOrDefault<IDocumentManager>()?.BindDocument(envoy);
        }
    }
}
