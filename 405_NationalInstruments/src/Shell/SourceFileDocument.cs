using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

// Written new by the shell4 group (declared in no part of this generation; 094 holds the older generation's
// namesake): a document opened through its document type is bound to its envoy, opens its edit controls from the
// editors it describes (CreateDefaultEditControls), each initialized with its edit site, and cleans them up once the
// document manager closes it.
namespace NationalInstruments.Shell
{
    /// <summary>The document's part of the lifecycle that the document manager drives.</summary>
    public partial class Document
    {
        /// <summary>Binds a document made by its document type to the envoy it is opened for (the document manager
        /// does so before the document is used); the document lives in the envoy's composition unless its type set
        /// another.</summary>
        /// <param name="envoy">The envoy.</param>
        public virtual void InitializeToEnvoy(Envoy envoy)
        {
            Envoy = envoy;
            if (Host == null)
            {
                Host = envoy?.Host;
            }
        }

        /// <summary>Gets the document's name: the file name of its envoy.</summary>
        public virtual string DocumentName => Envoy?.Name.Last ?? string.Empty;

        /// <summary>Ends the document once the document manager closed it.</summary>
        public virtual void FinalizeClose()
        {
            UninitializeFromEnvoy(Envoy);
            FinalizeCloseInternal(false);
        }

        /// <summary>Unbinds the document from its envoy as it closes (the counterpart of <see cref="InitializeToEnvoy"/>:
        /// a document lets go of what it hooked up there); nothing by default.</summary>
        /// <param name="envoy">The envoy.</param>
        protected virtual void UninitializeFromEnvoy(Envoy envoy)
        {
        }
    }

    /// <summary>
    /// The document of a source file: it offers the editors of the file (<see cref="CreateDefaultEditControls"/>) and
    /// keeps the edit controls opened on them.
    /// </summary>
    public abstract class SourceFileDocument : Document
    {
        private readonly System.Collections.ObjectModel.ObservableCollection<DocumentEditControl> _editControls = new System.Collections.ObjectModel.ObservableCollection<DocumentEditControl>();
        private List<IDocumentEditControlInfo> _editControlInfos;

        /// <summary>Gets the editors the document offers, made once on first use.</summary>
        public IEnumerable<IDocumentEditControlInfo> EditControlInfos
            => _editControlInfos ?? (_editControlInfos = (CreateDefaultEditControls() ?? Enumerable.Empty<IDocumentEditControlInfo>()).ToList());

        /// <summary>Makes the document describe its editors anew (<see cref="CreateDefaultEditControls"/> runs again on the
        /// next use of <see cref="EditControlInfos"/>): 212's compare document offers the editors of the files it compares,
        /// which change with them.</summary>
        protected void RefreshAvailableEditControls()
        {
            _editControlInfos = null;
            NotifyPropertyChanged(nameof(EditControlInfos));
        }

        /// <summary>Gets the edit controls open on the document.</summary>
        public IEnumerable<DocumentEditControl> EditControls => _editControls;

        /// <summary>Gets the document's open edit controls as the collection that tells of its changes.</summary>
        internal System.Collections.ObjectModel.ObservableCollection<DocumentEditControl> EditControlCollection => _editControls;

        /// <summary>
        /// Opens an edit control of the document in an edit site: the one of an editor that is open already, else the
        /// editor's new edit control (its data context what the editor gives it), initialized with the edit site. It
        /// becomes the active edit control.
        /// </summary>
        /// <param name="editSite">The edit site the edit control lives in.</param>
        /// <param name="editorInfo">The editor, one of <see cref="EditControlInfos"/>; null for the first.</param>
        /// <param name="creationInfo">What a new edit control's view model is given before it is initialized, or null.</param>
        /// <returns>The edit control.</returns>
        /// <exception cref="InvalidOperationException">The document offers no editor.</exception>
        public DocumentEditControl OpenEditControl(DocumentEditSite editSite, IDocumentEditControlInfo editorInfo = null, object creationInfo = null)
        {
            return OpenEditControl(editSite, editorInfo, creationInfo, null);
        }

        /// <summary>Opens (or activates) an edit control of the document: an open one that <paramref name="match"/>
        /// picks, else the one of the editor asked for.</summary>
        /// <param name="editSite">The edit site.</param>
        /// <param name="editorInfo">The editor, or null for the document's first.</param>
        /// <param name="creationInfo">What a new edit control is made with, or null.</param>
        /// <param name="match">Picks an open edit control, or null.</param>
        /// <returns>The edit control.</returns>
        public DocumentEditControl OpenEditControl(DocumentEditSite editSite, IDocumentEditControlInfo editorInfo, object creationInfo, Predicate<DocumentEditControl> match)
        {
            var matching = match == null ? null : _editControls.FirstOrDefault(control => match(control));
            if (matching != null)
            {
                ActiveEditControl = matching;
                matching.Activate();
                return matching;
            }
            editorInfo = editorInfo ?? EditControlInfos.ElementAtOrDefault(InitialEditorIndex) ?? EditControlInfos.FirstOrDefault();
            if (editorInfo == null)
            {
                throw new InvalidOperationException("The document offers no editor.");
            }
            var editControl = _editControls.FirstOrDefault(control => control.EditorInfo == editorInfo);
            if (editControl == null)
            {
                editControl = DocumentEditControlInfos.CreateEditControl(editorInfo);
                if (editControl.ViewModel != null && creationInfo != null)
                {
                    editControl.ViewModel.CreationInfo = creationInfo;
                }
                editControl.Initialize(editorInfo, editSite);
                _editControls.Add(editControl);
                foreach (var alert in DocumentAlerts)
                {
                    editControl.Alerts.Add(alert);
                }
                OnEditorAdded(editControl);
            }
            ActiveEditControl = editControl;
            editControl.Activate();
            return editControl;
        }

        /// <summary>Shows a new alert of the document over each of its edit controls.</summary>
        /// <param name="alert">The alert.</param>
        protected override void OnAlertAdded(EditControlAlert alert)
        {
            base.OnAlertAdded(alert);
            foreach (var editControl in _editControls)
            {
                editControl.Alerts.Add(alert);
            }
        }

        /// <summary>Takes an alert of the document off its edit controls.</summary>
        /// <param name="alert">The alert.</param>
        protected override void OnAlertRemoved(EditControlAlert alert)
        {
            base.OnAlertRemoved(alert);
            foreach (var editControl in _editControls)
            {
                editControl.Alerts.Remove(alert);
            }
        }

        /// <summary>Called when a new edit control of the document was made and initialized, before it is activated;
        /// nothing by default.</summary>
        /// <param name="editControl">The edit control.</param>
        protected virtual void OnEditorAdded(DocumentEditControl editControl)
        {
        }

        /// <summary>Called when an edit control of the document was closed and left the document; nothing by default.</summary>
        /// <param name="editControl">The edit control.</param>
        protected virtual void OnEditorRemoved(DocumentEditControl editControl)
        {
        }

        /// <summary>Tells the document that one of its edit controls left it (<see cref="OnEditorRemoved"/>).</summary>
        /// <param name="editControl">The edit control.</param>
        internal void EditorRemoved(DocumentEditControl editControl)
        {
            OnEditorRemoved(editControl);
        }

        /// <summary>Cleans up the document's edit controls.</summary>
        public override void FinalizeClose()
        {
            foreach (var editControl in _editControls.ToList())
            {
                editControl.Cleanup();
                OnEditorRemoved(editControl);
            }
            _editControls.Clear();
            ActiveEditControl = null;
            base.FinalizeClose();
        }

        /// <summary>Adds the document's command content into the document's context (a definition document's, a visual
        /// definition document's); by default none.</summary>
        /// <param name="context">The context.</param>
        protected virtual void CreateCommandContentForDocument(ICommandPresentationContext context)
        {
        }

        /// <summary>Adds the document's command content into a context.</summary>
        /// <param name="context">The context.</param>
        public void AddCommandContent(ICommandPresentationContext context) => CreateCommandContentForDocument(context);

        /// <summary>Describes the editors of the document.</summary>
        /// <returns>The editors, the default first.</returns>
        protected abstract IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls();
    }
}
