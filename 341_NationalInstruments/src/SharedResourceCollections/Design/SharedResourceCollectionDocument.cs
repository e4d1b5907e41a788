using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.ContextualHelp.View;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SharedResourceCollections.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SharedResourceCollections.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SharedResourceCollections.Design
{
    /// <summary>
    /// A SharedResourceCollection document.
    /// </summary>
    [Export(typeof(SourceFileDocument))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SharedResourceCollectionDocument : SourceFileDocument, IProvideOverlayHelp
    {
        /// <summary>
        /// The type name of the SharedResourceCollectionDocumentType.
        /// </summary>
        public const string TypeName = "NationalInstruments.SharedResourceCollections.Design.SharedResourceCollectionDocumentType";

        /// <summary>
        /// The name of the design palette whose addable elements can be added to the document.
        /// </summary>
        public const string PaletteName = "SharedResourceCollection";

        /// <summary>
        /// The datatype that allows us to copy the SharedResourceCollection.
        /// </summary>
        public static readonly string ClipboardDataFormat = ClipboardFormatHelper.RegisterClipboardFormat(DragDrop.NIDataFormatPrefix + PaletteName, LocalizedStrings.SharedResourceCollectionDocument_ClipboardFormatDisplayName);

        /// <summary>
        /// Gets the SharedResourceCollection of the document.
        /// </summary>
        public SharedResourceCollection SharedResourceCollection
        {
            get
            {
                // Throws InvalidCastException if Definition is not a SharedResourceCollection.
                return (SharedResourceCollection)Definition;
            }
        }

        /// <summary>
        /// Called when a document requests default editors.
        /// </summary>
        /// <returns>Returns a collection of IDocumentEditControlInfo instances.</returns>
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            // This is the only default editor. It carries the clipboard format registered for this
            // document, so copying uses that format.
            yield return new DocumentEditControlViewModelInfo<SharedResourceCollectionEditorViewModel, SharedResourceCollectionDocumentEditControl>(
                "NI.SharedResourceCollection.SharedResourceCollectionDocumentEditor",
                this,
                Definition,
                LocalizedStrings.GResource_ComponentDocument,
                string.Empty,
                string.Empty,
                string.Empty)
            {
                ClipboardDataFormat = ClipboardDataFormat
            };
        }

        /// <inheritdoc />
        public override DocumentToolBarViewModel CreateToolBarViewModel()
        {
            var toolbar = base.CreateToolBarViewModel();
            // Only the zoom control is hidden. The base toolbar is otherwise kept as it is.
            toolbar.ShowZoomControl = false;
            return toolbar;
        }

        /// <summary>
        /// These are plain fields without change notification. Setting them notifies no binding.
        /// </summary>
        private SharedResourceCollectionDocumentStatus _documentStatus;

        internal SharedResourceCollectionDocumentStatus DocumentStatus
        {
            get => _documentStatus;
            set => _documentStatus = value;
        }

        /// <summary>
        /// The status text starts empty, not null.
        /// </summary>
        string _documentStatusString = string.Empty;
        internal string DocumentStatusString
        {
            get => _documentStatusString;
            set => _documentStatusString = value;
        }

        /// <summary>
        /// Each source file can provide content so that it can list the help topics available for a project.
        /// </summary>
        /// <returns>Collection of DocumentOverlayHelpContent.</returns>
        public IEnumerable<DocumentOverlayHelpContent> GetOverlayHelpContent()
        {
            return new List<DocumentOverlayHelpContent>
            {
                new DocumentOverlayHelpContent(
                    OverlayHelpProviderVisualId.UnknownEditor,
                    "NI.OverlayHelp:DocumentRSC",
                    LocalizedStrings.OverlayHelpRSC_DocumentDescriptionTitle)
            };
        }

        /// <inheritdoc />
        protected override void OnEditorAdded(DocumentEditControl editControl)
        {
            // The cast requires every added editor to be a
            // SharedResourceCollectionDocumentEditControl, the type CreateDefaultEditControls
            // supplies. Compatibility is read once, when the editor is added.
            base.OnEditorAdded(editControl);
            ((SharedResourceCollectionDocumentEditControl)editControl).IsCompatibleWithTarget = Envoy.IsSupportedUnderScope();
        }
    }
}
