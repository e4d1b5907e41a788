using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.ContextualHelp.View;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.TestPanel.Design
{
    /// <summary>
    /// <see cref="Document"/> that opens up the test panel.
    /// </summary>
    [Export(typeof(TestPanelDocument))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TestPanelDocument : SourceFileDocument, IProvideOverlayHelp
    {
     
        /// <summary>
        /// Null until SetDocumentName is called, so DocumentName is null for a document that was
        /// created but never shown through the helper.
        /// </summary>
        private string _documentName;

        /// <summary>
        /// The display name for the document.
        /// </summary>
        public override string DocumentName
        {
            get
            {
                return _documentName;
            }
        }


        /// <summary>
        /// The <see cref="NodeViewModel"/> associated for which the test panel will be shown.
        /// </summary>
        public NodeViewModel NodeViewModel { get; set; }

        /// <inheritdoc/>
        public override DocumentToolBarViewModel CreateToolBarViewModel()
        {
            // The test panel has no zoomable canvas and no target to pick, so the zoom control and
            // target selector are hidden.
            return new DocumentToolBarViewModel()
            {
                ShowZoomControl = false,
                ShowTargetSelector = false
            };
        }

        /// <summary>
        /// Gets/sets the active viewer for the document
        /// </summary>
        public IDocumentEditControlInfo ActiveViewer
        {
            get { return ActiveEditorInfo; }
            set
            {
                // Setting null is ignored, leaving the current editor active.
                if (value == null)
                {
                    return;
                }

                // The editor info is recorded before switching, so the getter already returns the
                // new value when the edit site switches.
                ActiveEditorInfo = value;
                // If no edit site can be found, only the recorded editor changes and the view is
                // not switched.
                var editSite = GetActiveEditSite();
                if (editSite != null)
                {
                    editSite.SwitchToEditor(value);
                }
            }
        }

        /// <summary>
        /// Creates the commands that appear in the command area when our document tab is activated.
        /// </summary>
        /// <param name="context">Command context to add commands to.</param>
        protected override void CreateCommandContentForDocument(ICommandPresentationContext context)
        {
            // Adds the header in order: the name, the type, and a separator after them; all three
            // share the weight 0.05.
            using (context.AddConfigurationPaneHeaderContent())
            {
                // Long document names are cut off with an ellipsis so the header keeps its width.
                context.Add(TestPanelDocumentCommands.DisplayTestPanelDocumentNameCommand, new StaticTextFactory()
                {
                    TextTrimming = TextTrimming.CharacterEllipsis
                });
                context.Add(TestPanelDocumentCommands.DisplayTestPanelDocumentTypeCommand, new StaticTextFactory()
                {
                    TextTrimming = TextTrimming.CharacterEllipsis
                });
                context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
                {
                    Weight = 0.05
                });
            }
        }

        private DocumentEditSite GetActiveEditSite()
        {
            // The most recently focused editor is preferred, but only if an edit site can be
            // obtained from it.
            var lastFocusedSite = Host.GetSharedExportedValue<DocumentEditSite>().ActiveDocumentEditor;
            if (lastFocusedSite != null)
            {
                var site = DocumentEditSite.GetEditSite(lastFocusedSite);
                if (site != null)
                {
                    return site;
                }
            }

            // Falls back to the first of this document's editors with an edit site; returns null
            // if none has one.
            return Editors.Select(editor => DocumentEditSite.GetEditSite(editor))
                         .FirstOrDefault(editSite => editSite != null);
        }
        /// <summary>
        /// Called to determine if a set of editors can be closed.
        /// </summary>
        /// <param name="editors">The editors we want to check if they can be closed.</param>
        /// <param name="closeType">Specifies the way the editors will be closed</param>
        /// <returns>A DocumentCloseEditorState value that specifies the state of the current editors.</returns>
        public override DocumentCloseEditorState CanCloseEditors(IEnumerable<DocumentEditControl> editors, CloseType closeType)
        {
            // Closing is never blocked: the panel has nothing to save or confirm.
            return DocumentCloseEditorState.HostWindowCanClose; 
        }

        /// <summary>
        /// Determines whether this document can be duplicated/undocked into a new tab.
        /// </summary>
        /// <returns></returns>
        public override bool CanDuplicateTab()
        {
            // Duplicating into a second tab is not offered for this document.
            return false;
        }

        /// <inheritdoc />
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            // The document has exactly one default editor, identified by
            // TestPanelDocumentEditControl.UniqueId.
            var controlContent = new List<IDocumentEditControlInfo>();
            // The current DocumentName is captured when the editor is created, so SetDocumentName
            // must run first; the helper sets the name before EditDocument for this reason.
            var documentEditControl = new DocumentEditControlViewModelInfo<TestPanelDocumentEditControlViewModel,
            TestPanelDocumentEditControl>(TestPanelDocumentEditControl.UniqueId, this, this.Envoy.ReferenceDefinition, DocumentName,
                String.Empty, String.Empty, String.Empty);
            controlContent.Add(documentEditControl);
            return controlContent;
        }

        /// <summary>
        /// Sets the document name.
        /// </summary>
        public void SetDocumentName(string name)
        {
            // Raising the notification lets bound views, such as the header name command, pick up
            // the new name.
            _documentName = name;
            NotifyPropertyChanged("DocumentName");
        }

        /// <inheritdoc />
        public IEnumerable<DocumentOverlayHelpContent> GetOverlayHelpContent()
        {
            // One overlay help entry, keyed by an unlocalized identifier and titled with the
            // localized document type name.
            return new List<DocumentOverlayHelpContent>{
                new DocumentOverlayHelpContent(OverlayHelpProviderVisualId.GraphicalProgramming,
                                               LocalizationHelpers.NotLocalized("NI.OverlayHelp:AnalysisPanel"),
                                               TestPanel.Resources.LocalizedStrings.TestPanelDocumentType_DisplayName)
            };
        }
    }
}
