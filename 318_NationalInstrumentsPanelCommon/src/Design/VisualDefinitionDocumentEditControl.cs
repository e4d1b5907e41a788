using System;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.WebServer;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Base class for visual definition editor control used to edit a Panel
    /// or a HTML Panel.
    /// </summary>
    public abstract class VisualDefinitionDocumentEditControl : PanelDocumentEditControl, IHtmlPanelEditControl, ITypePickerContext
    {
        /// <summary>
        /// Controls panel tab name.
        /// </summary>
        public const string PaletteIdentifier = "Panel";
        /// <summary>
        /// HTML Control panel tab name.
        /// </summary>
        public const string HtmlPaletteIdentifier = "HtmlPanel";
        /// <summary>
        /// Represents the default format (non-HTML) of the data being pasted off the clipboard. This value can be used when using the IDataObject.GetData(...).
        /// </summary>
        public static readonly string ClipboardDataFormat = VisualDefinition.ClipboardDataFormat;

        /// <summary>
        /// Represents the HTML format of the data being pasted off the clipboard. This value can be used when using the IDataObject.GetData(...).
        /// </summary>
        public static readonly string HtmlClipboardDataFormat = VisualDefinition.HtmlClipboardDataFormat;

        /// <summary>
        /// Initializes a new instance of the edit control.
        /// </summary>
        protected VisualDefinitionDocumentEditControl()
        {
            this.SetFocusable(true);
            DesignerSurfaceProperties.SetSnapToGrid(this, true);
            DesignerSurfaceProperties.SetSnapToObjects(this, true);
            // Disable tab stop to view model for the whole subpanel
            IsTabStop = false;
        }
        
        /// <summary>
        /// The control panel model of this document
        /// </summary>
        public abstract ControlPanelModel ControlPanel { get; }

        /// <summary>
        /// Provides the canvas panel that is used to edit the visual definition.
        /// </summary>
        protected VisualDefinitionPanelCanvas ControlPanelCanvas { get; private set; }

        /// <summary>
        /// Provides the guideline margin editor.
        /// </summary>
        public abstract PanelMarginGrid EditPanelGrid { get; }
        
        /// <summary>
        /// Gets the visual definition document current active document.
        /// </summary>
        protected VisualDefinitionDocument VisualDefinitionDocument => (VisualDefinitionDocument)EditorInfo.Document;

        #region Verification Support

        /// <summary>
        /// Plaforms Save Scroll and Zoom Action.
        /// </summary>
        /// <param name="scrollAndZoomSetting">The scroll and zoom settings.</param>
        /// <param name="editorName">The editor name.</param>
        protected override void PlatformSaveScrollAndZoom(ScrollAndZoomSettingCache scrollAndZoomSetting, string editorName)
        {
            // Offsets are stored minus the panel margin, so a view scrolled exactly to the margin
            // edge saves as (0, 0).
            scrollAndZoomSetting.SetZoomForSetting(editorName, WindowZoom);
            DesignerEditControl designer = Designer;
            if (designer != null && designer.ScrollViewer != null)
            {
                VirtualCanvas virtualCanvas = designer.EditPanel.Visual as VirtualCanvas;
                SMPoint point = new SMPoint(0, 0);
                // A virtual canvas reports its model offset; otherwise the scroll viewer's offsets
                // are used, and both are shifted by the same margin.
                if (virtualCanvas != null)
                    point = new SMPoint(virtualCanvas.ModelOffset.X - PanelMarginGrid.DefaultMinMarginSize, virtualCanvas.ModelOffset.Y - PanelMarginGrid.DefaultMinMarginSize);
                else if (designer.ScrollViewer != null)
                    point = new SMPoint((float)(designer.ScrollViewer.HorizontalOffset - PanelMarginGrid.DefaultMinMarginSize), (float)(designer.ScrollViewer.VerticalOffset - PanelMarginGrid.DefaultMinMarginSize));

                scrollAndZoomSetting.SetScrollOffsetForSetting(editorName, point);
            }
        }

        /// <summary>
        /// Plaforms Restore Scroll and Zoom Action
        /// </summary>
        /// <param name="scrollAndZoomSetting">an object that contains the scroll and zoom settings.</param>
        /// <param name="editorName">editor name</param>
        /// <returns>a value indicates if no platform action is required.</returns>
        protected override bool PlatformRestoreScrollAndZoom(ScrollAndZoomSettingCache scrollAndZoomSetting, string editorName)
        {
            WindowZoom = scrollAndZoomSetting.GetZoomForSetting(editorName);
            SMPoint point = scrollAndZoomSetting.GetScrollOffsetForSetting(editorName);
            // Adds back the margin removed on save and clamps at 0 so a negative stored offset
            // never scrolls before the canvas origin.
            point.X = (float)Math.Max(0.0f, point.X + PanelMarginGrid.DefaultMinMarginSize);
            point.Y = (float)Math.Max(0.0f, point.Y + PanelMarginGrid.DefaultMinMarginSize);
            Designer.ScrollToOffset(point.X, point.Y);
            return true;
        }

        /// <summary>
        /// Plaforms Unset Scroll and Zoom Action.
        /// </summary>
        protected override void PlatformUnsetScrollAndZoomAction()
        {
            // With no saved setting, scrolls so that part of the margin stays visible, clamped at
            // 0 if the margin is smaller than 70 or 20.
            Designer.ScrollToOffset(Math.Max(0.0, PanelMarginGrid.DefaultMinMarginSize - 70), Math.Max(0.0, PanelMarginGrid.DefaultMinMarginSize - 20));
        }
        #endregion Verification Support

        /// <summary>
        /// Overrides base implementation
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            // The model element must be attached before the canvas is set up, because the canvas
            // setup looks up visuals for ControlPanel.
            DesignerNodeProperties.SetModelElement(this, ControlPanel);
            DataContext = ControlPanel;
            InitializePanelCanvas();
        }

        #region IPanelEditControl

        /// <summary>
        /// *INTERNAL SUPPORT*
        /// Indicates whether Html is enabled
        /// </summary>
        public bool IsHtmlEnabled => VisualDefinitionDocument.IsHtmlPanel;


        /// <summary>
        /// *INTERNAL USE*
        /// Gets the editor's URL
        /// </summary>
        public string PanelUri => Host.GetSharedExportedValue<EnvoyHttpContentProvider>().BuildEditPanelUri(Document.Envoy).AbsoluteUri;

        /// <summary>
        /// Gets the control panel canvas.
        /// </summary>
        GuidelinePanel IHtmlPanelEditControl.EditPanelCanvas => ControlPanelCanvas;

        /// <summary>
        /// Gets the current document.
        /// </summary>
        SourceFileDocument IHtmlPanelEditControl.Document => VisualDefinitionDocument;

        /// <summary>
        /// Sets up the editPanelCanvas.
        /// </summary>
        public virtual void InitializeWpfFrontPanelCanvas()
        {
            // Attempt to find the VD canvas that was created by the old guideline editor
            ControlPanelCanvas = Designer.ViewModel.TryGetVisualForModel(ControlPanel).Visual as VisualDefinitionPanelCanvas;

            // Create or find the canvas for the EditPanelGrid 
            var controlPanelCanvasViewModel = Designer.ViewModel.FindOrCreateViewModelForModel(null, ControlPanel) as IUIViewModel;
            // When no existing canvas was found, forcing the view to be created makes its proxied
            // element the canvas.
            if (ControlPanelCanvas == null)
            {
                controlPanelCanvasViewModel.EnsureViewCreated();
                ControlPanelCanvas = (VisualDefinitionPanelCanvas)controlPanelCanvasViewModel.Entry.ProxiedElement;
            }

            // Setup bindings on the panel canvas and make sure model is attached
            DesignerNodeProperties.SetModelElement(ControlPanelCanvas, ControlPanel);

            // Make sure the EditPanelGrid has the right data context
            ((FrameworkElement)EditPanelGrid).DataContext = ControlPanel;
            // Attach the canvas and make sure model is attached 
            EditPanelGrid.Content = ControlPanelCanvas;
            // The grid gets the same model element as the canvas, so hit testing on either one
            // resolves to the control panel.
            DesignerNodeProperties.SetModelElement(EditPanelGrid, ControlPanel);

            // Attach the view model to the grid
            EditPanelGrid.SetViewModel(controlPanelCanvasViewModel);

            // Raise the visual added event for the GuidelineEditor
            Designer.RaiseEvent(new ModelVisualAddedEventArgs(Designer, controlPanelCanvasViewModel, ControlPanel));
        }

        /// <summary>
        /// Called when the JavaScript reports a message.
        /// </summary>
        /// <param name="e">The script message event arguments.</param>
        public void ProcessJavaScriptError(ScriptMessageEventArgs e)
        {
            // Only error-level script messages are logged; warnings and info are ignored.
            if (e.Level == ScriptMessageLevel.Error)
            {
                Log.ReportErrorInternal(1863237953u, e.Message);
            }
        }

        /// <summary>
        /// Checks whether SubPanel view model is up to date with the model.
        /// </summary>
        /// <returns>SubPanel view model.</returns>
        public PanelViewModel UpdatePanelViewModel()
        {
            return (PanelViewModel)Designer.ViewModel.FindOrCreateViewModelForModel(ViewModel, ControlPanel);
        }

        /// <summary>
        /// Gets a boolean indicating whether this edit control allows being a target of an adapter.
        /// </summary>
        public bool AllowsAdapting { get; }
        #endregion
    }
}
