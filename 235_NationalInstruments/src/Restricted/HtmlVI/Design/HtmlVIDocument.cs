/*
 * Registers a document type that ties the WebVI model definition and its default file extension to
 * a document specialized for HTML panels. The document finds its HTML panel editors among its open
 * editors, and it opens or loads the main panel editor on demand when the front panel is
 * requested. It marks one panel as active for run, choosing the panel a command targets, else the
 * first visible panel, else the main front panel. It adds an HTML source editor when a feature
 * toggle is off. It also trims the configuration pane, toolbar and menu commands down to what web
 * panels use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using NationalInstruments.Core;
using NationalInstruments.ContextualHelp;
using NationalInstruments.ContextualHelp.View;
using NationalInstruments.Design;

using NationalInstruments.DataManagement.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.FeatureToggles;
using NationalInstruments.HtmlVI.Design;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Design;
using _Res= NationalInstruments.LabVIEW.HtmlVI.Resources;

namespace NationalInstruments.Restricted.HtmlVI.Design
{
    /// <summary>
    /// Represents a LabVIEW WebVI Document
    /// </summary>
    [ExportDocumentAndFileType(typeof(HtmlVIDocument),
       HtmlVIDocument.HtmlVIModelDefinitionType,
       typeof(HtmlVIDocument),
       DefaultExtension = ".gviweb",
       DefaultFileNameFormat = "{0} for {1}")]
    [DisallowAsProjectMember]
    public sealed class HtmlVIDocumentType : SourceFileDocumentType
    {
        #region Document Type

        /// <inheritdoc />
        public override Document CreateDocument(Envoy envoy)
        {
            // The envoy argument is ignored; each document is created through the host rather than
            // built directly.
            return Host.CreateInstance<HtmlVIDocument>();
        }
        #endregion
    }

    /// <summary>
    /// An HTML VI document.
    /// </summary>
    public sealed class HtmlVIDocument : VIDocument
    {
        /// <summary>
        /// Defines the ModelDefinitionType that is handled by this document.
        /// </summary>
        public const string HtmlVIModelDefinitionType =
            "NationalInstruments.LabVIEW.VI.Modeling.HTMLVirtualInstrument";

        #region PanelControl Overrides

        /// <inheritdoc />
        public override string PanelControlClipboardDataFormat
        {
            get { return HtmlVIPanelControl.ClipboardDataFormat; }
        }

        #endregion PanelControl Overrides

        #region Panel DocumentEditControl Helpers

        /// <summary>
        /// Gets an enumerator over the HTML VI panel controls inside this document.
        /// </summary>
        public IEnumerable<HtmlVIPanelControl> HtmlVIPanelControls
        {
            get
            {
                // Lazily filters the document's current editors by type, so each enumeration sees
                // the editor set at that moment, including panels that are not loaded yet.
                return Editors.OfType<HtmlVIPanelControl>();
            }
        }

        /// <summary>
        /// Gets the front panel edit control for this document.
        /// </summary>
        /// <remarks>
        /// This is the edit control for the standard VI panel, which is an
        /// HTML VI panel editor. This property will initialize the VI Panel
        /// editor if it was not already loaded.
        /// </remarks>
        public HtmlVIPanelControl FrontPanelEditControl
        {
            get
            {
                var panel = HtmlVIPanelControls.FirstOrDefault();

                if (panel != null)
                {
                    // A panel can exist without being loaded; reopening it with its own editor
                    // info loads it before it is returned.
                    if (!panel.IsLoaded)
                    {
                        OpenEditControl(null, panel.EditorInfo, null, null);
                    }

                    return panel;
                }
                else
                {
                    // With no HTML panel present, the main panel editor is found by the same
                    // unique id that CreatePanelEditControl assigns; First throws if that info is
                    // missing.
                    OpenEditControl(null,
                        EditorInfos.First(editControlInfo =>
                            editControlInfo.UniqueId == "NI.HtmlVI.HtmlVIPanelEditor"), null, null);
                    // The list is queried again after opening, and the result can still be null if
                    // opening produced no HTML panel.
                    return HtmlVIPanelControls.FirstOrDefault();
                }
            }
        }

        #endregion Panel DocumentEditControl Helpers

        #region Active Run Panel Helpers

        /// <summary>
        /// Called by start. Makes sure that there is an active run panel.
        /// </summary>
        internal void EnsureActivePanelForRun()
        {
            // If none of the panels are active for run, then set the active one for run
            if (!HtmlVIPanelControls.Any(panelControl => panelControl.IsActiveForRun))
            {
                // Passing null makes SetActivePanelForRun use its own fallback order instead of a
                // specific panel.
                SetActivePanelForRun(null);
            }
        }

        /// <summary>
        /// Chooses in order the given panel, then the first visible HTML panel, then the main front
        /// panel; for example, with two hidden panels and no argument, FrontPanelEditControl is
        /// used.
        /// </summary>
        private void SetActivePanelForRun(HtmlVIPanelControl panelControl)
        {
            if (panelControl == null)
            {
                panelControl = HtmlVIPanelControls.FirstOrDefault(p => p.IsVisible);
            }

            if (panelControl == null)
            {
                // This fallback can open or load the main panel editor as a side effect.
                panelControl = FrontPanelEditControl;
            }

            if (panelControl != null)
            {
                panelControl.IsActiveForRun = true;
            }
            else
            {
                // Reached only when even FrontPanelEditControl yields null, so run never proceeds
                // without an active panel.
                throw new InvalidOperationException("Couldn't find an HtmlVIPanelControl editor for this document");
            }
        }

        #endregion Active Run Panel Helpers

        /// <summary>
        /// Creates the source edit control
        /// </summary>
        private IDocumentEditControlInfo CreateSourceEditControl()
        {
            // The source editor works on the same front panel model as the main panel but gets its
            // own unique id and display name.
            return new DocumentEditControlInfo<HtmlSourcePanelControl>("NI.HtmlVI.HtmlSourcePanelEditor",
                this,
                null,
                () => VirtualInstrument.FrontPanel,
                _Res.LocalizedStrings.HtmlVIDocument_SourcePanelName,
                string.Empty,
                "Designer/Resources/FrontPanel/OpenToPanel_32x32.png",
                "Designer/Resources/FrontPanel/DesignPanel_24x24.png",
                "Designer/Resources/FrontPanel/OpenToPanel_16x16.png")
            {
                ActivateViaKeyboard = false
            };
        }

        #region VIDocument Overrides

        /// <inheritdoc />
        protected override string UnsupportedTargetErrorMessage
        {
            get
            {
                return _Res.LocalizedStrings.WebVIUnsupportedTargetError_Message;
            }
        }

        /// <summary>
        /// Creates edit control information for the panel
        /// </summary>
        protected override IDocumentEditControlInfo CreatePanelEditControl()
        {
            // This unique id must match the lookups in FrontPanelEditControl and
            // ChooseActivePanel, which find the main panel by it.
            var infoInfo = new HtmlVIPanelDocumentEditControlInfo("NI.HtmlVI.HtmlVIPanelEditor",
                this,
                null,
                () => VirtualInstrument.FrontPanel,
                _Res.LocalizedStrings.HtmlVIDocument_FrontPanelName,
                "HtmlPanel",
                "Designer/Resources/FrontPanel/OpenToPanel_32x32.png",
                "Designer/Resources/FrontPanel/DesignPanel_24x24.png",
                "Designer/Resources/FrontPanel/OpenToPanel_16x16.png", "Resources/G_Panel.xml");

            // The panel editor gets a clipboard format registered under the shared HTML panel
            // format name, with a localized display name.
            infoInfo.ClipboardDataFormat = ClipboardFormatHelper.RegisterClipboardFormat(
                HtmlVirtualInstrumentHelpers.PanelClipboardDataFormat,
                _Res.LocalizedStrings.HtmlVIPanelControl_ClipboardDataFormatDisplayName);

            return infoInfo;
        }

        /// <inheritdoc />
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            // The cast assumes the base returns a List; any other collection type would throw
            // InvalidCastException here.
            var list = (List<IDocumentEditControlInfo>)base.CreateDefaultEditControls();
            // The source editor is added only while the HTML source dialog toggle is off.
            if (!HtmlVIFeatureToggles.IsHtmlSourceDialogEnabled)
            {
                list.Add(CreateSourceEditControl());
            }
            return list;
        }

        /// <summary>
        /// Add and remove commands specific to <see cref="HtmlVIDocument"/>.
        /// </summary>
        /// <param name="context">Contextual information.</param>
        protected override void CreateCommandContentForDocument(ICommandPresentationContext context)
        {
            // Base content is built first so the removals below can act on commands the base
            // added.
            base.CreateCommandContentForDocument(context);

            using (context.AddConfigurationPaneContent(PanelCommonCommands.PanelTabCommand))
            {
                using (context.AddGroup(GuidelineLayoutCommands.CanvasGroupCommand))
                {
                    // Layout mode and maximum width appear in the canvas group only when flexible
                    // HTML panel layout is enabled.
                    if (HtmlControlsFeatureToggles.IsFlexibleHtmlPanelLayoutEnabled)
                    {
                        context.Add(PanelCommands.LayoutModeCommand);
                        context.Add(PanelCommands.MaximumWidthCommand);
                    }
                }

                // These panel, window, run-behavior, programming-assistance and overload groups
                // are taken out of the panel tab of the configuration pane.
                context.Remove(PanelCommands.BackgroundBrushCommand);
                context.Remove(GuidelineLayoutCommands.PanelLayoutGroupCommand);
                context.Remove(WindowedPanelCommands.RunBehaviorGroupCommand);
                context.Remove(WindowedPanelCommands.WindowGroupCommand);
                context.Remove(ConfigurationPaneCommands.ProgrammingAssistanceGroupCommand);
                context.Remove(OverloadGroupCommand);
            }

            using (ShellCommands.AddDocumentToolBarContent(context))
            {
                using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    // Capture from document is removed from the left group of the document
                    // toolbar.
                    context.Remove(RecordingDataCommands.CaptureFromDocumentCommand);
                }
            }

            using (ShellCommands.AddMenuContent(context))
            {
                // The whole Data menu is dropped for this document.
                context.Remove(MenuPathCommands.DataMenu);
            }
        }
        #endregion VIDocument Overrides

        #region Active Panel Member

        /// <inheritdoc />
        private void ChooseActivePanel(object sender, ExecutedRoutedEventArgs e)
        {
            // The panel is resolved first from the event source and then from the sender, trying
            // an HTML panel directly before a general document edit control.
            var editControl = e.Source as HtmlVIPanelControl ?? sender as HtmlVIPanelControl;
            if (editControl == null)
            {
                var docEditControl = e.Source as DocumentEditControl ?? sender as DocumentEditControl;
                if (docEditControl != null)
                {
                    var splitEditControl = docEditControl.EditSite.EditControl as SplitEditControl;
                    if (splitEditControl != null)
                    {
                        // In a split editor, the first contained HTML panel is used; First throws
                        // if the split holds none.
                        editControl = splitEditControl.ContainedEditControls.OfType<HtmlVIPanelControl>().First();
                    }
                    else
                    {
                        // Outside a split, only the main panel editor on the same edit site
                        // qualifies.
                        var mainPanelEditorInfo = EditorInfos.First(info => info.UniqueId == "NI.HtmlVI.HtmlVIPanelEditor");
                        var panelControl = HtmlVIPanelControls.FirstOrDefault(pc =>
                            pc.EditSite == docEditControl.EditSite && pc.EditorInfo == mainPanelEditorInfo);
                        // An unloaded match is ignored, leaving editControl null.
                        if (panelControl?.IsLoaded == true)
                        {
                            editControl = panelControl;
                        }
                    }
                }
            }

            // A null result falls back to the first visible panel or the main front panel.
            SetActivePanelForRun(editControl);
        }

        /// <inheritdoc />
        private void ChooseNextActivePanel(IRuntimePanelOwner oldOwner)
        {
            // NOT SUPPORTED ON WEBVIS
        }

        /// <summary>
        /// Helper for updating which panel is to be presented.
        /// </summary>
        private void UpdateAllInactiveRunPanels(bool forWindowedTopLevel)
        {
            // NOT SUPPORTED ON WEBVIS
        }

        /// <inheritdoc />
        public override IEnumerable<DocumentOverlayHelpContent> GetOverlayHelpContent()
        {
            // Returns a single overlay help entry that identifies the whole document, with a
            // non-localized help key and the localized display name.
            return new List<DocumentOverlayHelpContent>
            {
                new DocumentOverlayHelpContent(
                    OverlayHelpProviderVisualId.Document,
                    LocalizationHelpers.NotLocalized("NI.OverlayHelp:DocumentVIHTML"),
                    _Res.LocalizedStrings.HtmlVIDocument_DisplayName)
            };
        }

        #endregion Active Panel Member
    }
}
