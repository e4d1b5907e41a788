using System;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation): how an envoy is opened for editing, from the callers in
    // this assembly (project item services, the palette's new-document drop) and the later parts.

    /// <summary>Which open editor an edit request activates.</summary>
    public enum ActivateExistingMode
    {
        /// <summary>Any editor of the document.</summary>
        ActivateAny,

        /// <summary>The editor in the current edit site.</summary>
        ActivateCurrentEditSite,

        /// <summary>The editor of the document whose edit control is of the type asked for
        /// (<see cref="EditDocumentInfo.EditorType"/>).</summary>
        ByEditorType,

        /// <summary>The document's open editor, else a new one.</summary>
        ActivateExistingOrCreateNew,

        /// <summary>The open editor of the document that <see cref="EditDocumentInfo.MatchPredicate"/> picks (309's
        /// editors of a clone path), else a new one.</summary>
        ContainsClonePath,

        /// <summary>The name 309's clone paths use for <see cref="ActivateAny"/>.</summary>
        Always = ActivateAny,
        /// <summary>The names 259/390's component editor uses for <see cref="ActivateAny"/>.</summary>
        ActivateExisting = ActivateAny,
        Activated = ActivateAny,
        SingleActiveInstance = ActivateAny,
        MakeActiveAndEditable = ActivateAny,
        Reload = ActivateAny,
        /// <summary>The name 300's hierarchy nodes use for <see cref="ActivateAny"/> (the called document's editor, made active).</summary>
        Active = ActivateAny,
        /// <summary>The name 390 uses for <see cref="ByEditorType"/>.</summary>
        ExactMatch = ByEditorType,
        /// <summary>The name 309's class editor uses for <see cref="ByEditorType"/> (with the editor type it asks for).</summary>
        ActivateExactMatches = ByEditorType,
        /// <summary>The name 259 uses for <see cref="ActivateExistingOrCreateNew"/>.</summary>
        AlwaysOpenNew = ActivateExistingOrCreateNew,
    }

    /// <summary>Whether the editor opened takes the focus.</summary>
    public enum ActivationFocusMode
    {
        /// <summary>As the shell decides.</summary>
        Default,

        /// <summary>The editor never takes the focus.</summary>
        NeverFocus,

        /// <summary>The name 309's clone paths use for an editor that takes the focus: <see cref="Default"/>.</summary>
        Activate = Default,

        /// <summary>The name 309's clone paths use for an editor that keeps the focus as it stands: <see cref="Default"/>.</summary>
        Inherit = Default,

        /// <summary>The name 309's clone paths use for an editor opened behind the others: <see cref="NeverFocus"/>.</summary>
        Background = NeverFocus,
        // The names 259/390 use for an editor that takes the focus as the shell decides.
        DockVisible = Default,
        DocumentOnly = Default,
        /// <summary>The name 309's class editor uses for an editor that takes the focus: <see cref="Default"/>.</summary>
        Editor = Default,
    }

    /// <summary>
    /// How an envoy is opened for editing: why (a project item's <see cref="EditInfo"/>), which editor is activated and
    /// whether it takes the focus.
    /// </summary>
    public class EditDocumentInfo : EditInfo
    {
        /// <summary>Initializes a new instance of the <see cref="EditDocumentInfo"/> class for a user's request.</summary>
        public EditDocumentInfo()
            : this(EditReason.UserRequested)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="EditDocumentInfo"/> class.</summary>
        /// <param name="reason">Why the document is edited.</param>
        public EditDocumentInfo(EditReason reason)
            : base(reason)
        {
        }

        /// <summary>Gets an edit info for a document just created.</summary>
        public static new EditDocumentInfo InitialCreation => new EditDocumentInfo(EditReason.InitialCreation);

        /// <summary>Gets an edit info for a user's request.</summary>
        public static new EditDocumentInfo UserRequested => new EditDocumentInfo(EditReason.UserRequested);

        /// <summary>Gets or sets which open editor is activated.</summary>
        public ActivateExistingMode ActivateExistingMode { get; set; }

        /// <summary>Gets or sets whether the editor takes the focus.</summary>
        public ActivationFocusMode FocusMode { get; set; }

        /// <summary>Gets or sets the type of editor asked for, or null for the document's default.</summary>
        public Type EditorType { get; set; }

        private IDocumentEditControlInfo _editorInfo;

        /// <summary>Gets or sets the editor asked for, one of the document's <c>EditorInfos</c> (259's component
        /// commands open a VI's diagram so); setting it asks for that editor's type (<see cref="EditorType"/>).</summary>
        public IDocumentEditControlInfo EditorInfo
        {
            get { return _editorInfo; }
            set
            {
                _editorInfo = value;
                EditorType = value?.EditorType;
            }
        }

        /// <summary>Gets or sets what a new edit control is opened with (its view model's
        /// <see cref="DocumentEditControlViewModel.CreationInfo"/>), or null.</summary>
        public object CreationInfo { get; set; }

        /// <summary>Gets or sets the edit site the document is edited in; null: the one the user works in.</summary>
        public DocumentEditSite EditSite { get; set; }

        /// <summary>Gets or sets which of the document's open edit controls is activated, or null for the one of the
        /// editor asked for.</summary>
        public Predicate<DocumentEditControl> MatchPredicate { get; set; }
    }

    /// <summary>Opens envoys for editing.</summary>
    public static class EnvoyEditExtensions
    {
        /// <summary>Opens an envoy in the document manager of its host.</summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="info">How, or null for the default.</param>
        /// <returns>The document, or null when the envoy's host has no document manager.</returns>
        public static Document Edit(this Envoy envoy, EditDocumentInfo info = null)
        {
            var documentManager = envoy?.Host?.GetSharedExportedValue<IDocumentManager>();
            if (documentManager == null)
            {
                return null;
            }
            var document = documentManager.BindDocument(envoy);
            documentManager.EditDocument(document, info ?? new EditDocumentInfo());
            return document;
        }

        /// <summary>
        /// Opens an envoy in the document manager of its host on a dispatcher (at once when called on its thread), then tells
        /// the callback; an exception of the edit goes to the callback, or on when there is none (279's component service
        /// patches the referenced file once the document is open).
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="info">How.</param>
        /// <param name="dispatcher">The dispatcher the edit runs on; null runs it here.</param>
        /// <param name="callback">Told the envoy and the exception of the edit (null when it succeeded), or null.</param>
        public static void Edit(this Envoy envoy, EditDocumentInfo info, PlatformDispatcher dispatcher, Action<Envoy, Exception> callback = null)
        {
            void EditAndTell()
            {
                try
                {
                    envoy.Edit(info);
                }
                catch (Exception e) when (callback != null && ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    callback(envoy, e);
                    return;
                }
                callback?.Invoke(envoy, null);
            }

            if (dispatcher == null)
            {
                EditAndTell();
            }
            else
            {
                dispatcher.BeginInvokeIfNecessary(null, EditAndTell);
            }
        }

        /// <summary>Opens an envoy in the document manager of its host, as the user asked for it.</summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The document, or null when the envoy's host has no document manager.</returns>
        public static Document EditDocument(this Envoy envoy) => envoy.Edit(EditDocumentInfo.UserRequested);

        /// <summary>Opens an envoy in the document manager of its host (see <see cref="Edit"/>).</summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="info">How.</param>
        /// <returns>The task of the document, or of null when the envoy's host has no document manager.</returns>
        public static System.Threading.Tasks.Task<Document> EditAsync(this Envoy envoy, EditDocumentInfo info)
        {
            return System.Threading.Tasks.Task.FromResult(envoy.Edit(info));
        }

        /// <summary>Opens an envoy for editing when it can be (see <see cref="Edit"/>).</summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="info">How; by default a plain edit.</param>
        /// <returns>The task of the envoy opened, or of null when it did not open.</returns>
        public static System.Threading.Tasks.Task<Envoy> TryEditAsync(this Envoy envoy, EditDocumentInfo info = null)
        {
            return System.Threading.Tasks.Task.FromResult(envoy?.Edit(info) != null ? envoy : null);
        }
    }
}
