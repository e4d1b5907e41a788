using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.FeatureToggles;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.LabVIEW;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Document Edit control for Controlling a Control Definition.
    /// </summary>
    [TemplatePart(Name = "PART_editPanelGrid", Type = typeof(PanelMarginGrid))]
    [TemplatePart(Name = "PART_designer", Type = typeof(DesignerEditControl))]
    [TemplatePart(Name = "PART_dockedPaletteControl", Type = typeof(DockedPaletteControl))]
    [TemplatePart(Name = "PART_FindReplaceControlHost", Type = typeof(StackPanel))]
    [TemplatePart(Name = "PART_HostedEditorContainer", Type = typeof(Grid))]
    public class ControlDefinitionDocumentEditControl : 
        PanelDocumentEditControl, 
        ISupportControlEditing,
        ITypePickerContext, 
        IProvideTargetTypeSerializer
    {
        #region Statics
        /// <summary>
        /// Unique identifier of this editor.
        /// </summary>
        public const string UniqueId = "NI.MocCommon.ControlDefinitionDocumentEditor";

        /// <summary>
        /// Full type name of this editor.
        /// </summary>
        public const string TypeName = "NationalInstruments.MocCommon.Design.ControlDefinitionDocumentEditControl";

        /// <summary>
        /// Identifier of the palette used by this editor.
        /// </summary>
        public const string PaletteIdentifier = "Panel";

        /// <summary>
        /// Clipboard data format.
        /// </summary>
        public static readonly string ClipboardDataFormat = ClipboardFormatHelper.RegisterClipboardFormat(
            NationalInstruments.Core.DragDrop.NIDataFormatPrefix + "Panel",
            LocalizedStrings.ControlDocumentEditControl_ControlDefinitionPanelClipboardFormatName);
        /// <summary>
        /// Gets the palette for control definitions.
        /// </summary>
        public static Palette GetControlDefinitionPalette(ICompositionHost host)
        {
            // Looks up the shared "Panel" palette through the palette controller; both null
            // arguments are passed through unchanged, so every control definition editor gets the
            // same palette instance the controller returns.
            return host.GetSharedExportedValue<PaletteController>().GetPalette(null, PaletteIdentifier, null);
        }

        #endregion
        /// <summary>
        /// Created lazily, once per editor, and handed out for every content type by
        /// GetStaticCommandContentProvider, so all static command requests share this one instance.
        /// </summary>
        private Lazy<ControlDefinitionMixedSelectionCommandContent> _staticContent = 
            new Lazy<ControlDefinitionMixedSelectionCommandContent>();

        #region Ctors
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ControlDefinitionDocumentEditControl()
        {
            // The editor itself takes focus but is not a tab stop, so keyboard focus lands here on
            // click while Tab moves on to the canvas and its children.
            PlatformSupport.SetFocusable(this, true);
            DefaultStyleKey = typeof(ControlDefinitionDocumentEditControl);

            // Snapping to grid and to other objects is switched on by default for everything
            // designed inside this editor.
            DesignerSurfaceProperties.SetSnapToGrid(this, true);
            DesignerSurfaceProperties.SetSnapToObjects(this, true);
            // Unloaded clears the rulers' shadow objects; HandleUnloaded checks for null because
            // the template may never have been applied.
            Unloaded += new RoutedEventHandler(HandleUnloaded);
            IsTabStop = false;

            // If new palette is enabled, use a style that only grows to the width of its content
            if (PlatformFrameworkFeatureToggles.IsNewPaletteEnabled)
            {
                // Since we know the style is only used in this editor
                // We can use the default Key as the unique Id
                // ConstraintNI : unique Id must be exact same char as the name of the control.
                Style = TryFindResource(new ComponentResourceKey(
                    typeof(ControlDefinitionDocumentEditControl),
                    LocalizationHelpers.NotLocalized("ControlDefinitionDocumentEditControlWithPaletteControlStyle"))) as Style;
            }
        }
        #endregion Ctors

        #region Overrides
        /// <inheritdoc />
        protected override void PlatformSaveScrollAndZoom(ScrollAndZoomSettingCache scrollAndZoomSetting, string editorName)
        {
            // Zoom is always saved, even when there is no designer or scroll viewer and the scroll
            // offset is skipped.
            scrollAndZoomSetting.SetZoomForSetting(editorName, WindowZoom);
            
            var designEdit = Designer;

            // Set scroll offset
            if (designEdit != null && designEdit.ScrollViewer != null)
            {
                // A VirtualCanvas keeps its own model offset, which is used instead of the scroll
                // viewer's pixel offset.
                var designCanvas = designEdit.EditPanel.AsUIElement as VirtualCanvas;
                // Stays at the origin if neither source applies.
                var offset = new SMPoint(0,0);
                if (designCanvas != null)
                {
                    // If we have a virtual designCanvas, use its value
                    offset = new SMPoint(designCanvas.ModelOffset.X - PanelMarginGrid.DefaultMinMarginSize,
                        designCanvas.ModelOffset.Y - PanelMarginGrid.DefaultMinMarginSize);
                }
                else if (designEdit.ScrollViewer != null)
                {
                    // If we do not have a virtual designCanvas, use the ScrollViewer value
                    // ScrollViewer does not support zooming so this should be safe
                    offset = new SMPoint((float)(designEdit.ScrollViewer.HorizontalOffset - PanelMarginGrid.DefaultMinMarginSize),
                       (float)(designEdit.ScrollViewer.VerticalOffset - PanelMarginGrid.DefaultMinMarginSize));
                }
                // Only written when a designer and scroll viewer exist; otherwise the cache keeps
                // whatever offset it already held for this editor name.
                scrollAndZoomSetting.SetScrollOffsetForSetting(editorName, offset);
            }
        }

        /// <inheritdoc />
        protected override bool PlatformRestoreScrollAndZoom(ScrollAndZoomSettingCache scrollAndZoomSetting, string editorName)
        {
            // Zoom is restored before scrolling so the offset is applied at the restored zoom
            // level.
            WindowZoom = scrollAndZoomSetting.GetZoomForSetting(editorName);
            
            var scrollOffset = scrollAndZoomSetting.GetScrollOffsetForSetting(editorName);
            // Adds back the margin taken off on save and clamps at 0, so a saved offset of -120
            // with a margin of 100 restores to 0 rather than a negative scroll.
            scrollOffset.X = Math.Max(0f, (float)(scrollOffset.X + PanelMarginGrid.DefaultMinMarginSize));
            scrollOffset.Y = Math.Max(0f, (float)(scrollOffset.Y + PanelMarginGrid.DefaultMinMarginSize));
            // Unlike save, this does not check for a null Designer, so it assumes the template has
            // already been applied.
            this.Designer.ScrollToOffset(scrollOffset.X, scrollOffset.Y);
            // Always reports success, so the caller never falls back to the unset action after a
            // restore.
            return true;
        }

        /// <inheritdoc />
        protected override void PlatformUnsetScrollAndZoomAction()
        {
            // With no saved setting, this scrolls a little inside the margin, leaving 70 units of
            // margin visible on the left and 20 on top, clamped at 0. The same values are the
            // defaults in GetScrollingOffsets.
            this.Designer.ScrollToOffset(Math.Max(0, (PanelMarginGrid.DefaultMinMarginSize - 70)),
                                                    Math.Max(0, (PanelMarginGrid.DefaultMinMarginSize - 20)));
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets the Control Definition for this document.
        /// </summary>
        public TypeDefinitionDocument TypeDefinitionDocument
        {
            // Throws InvalidCastException if the editor's document is not a
            // TypeDefinitionDocument.
            get { return (TypeDefinitionDocument)this.EditorInfo.Document; }
        }
        /// <summary>
        /// Gets the ControlPanel for this document.
        /// </summary>
        public ControlDefinitionPanel ControlPanel
        {
            // The default control must be a PanelDefinition or the cast throws; a panel of another
            // type yields null rather than throwing.
            get { return ((PanelDefinition)TypeDefinitionDocument.TypeDefinition.DefaultControl).ControlPanel as ControlDefinitionPanel; }
        }

        #endregion

        #region DefaultDocumentEditControl Overrides
        /// <summary>
        /// Finds the embedded designerPanel.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Template parts are fetched with "as", so a missing part leaves its field null; later
            // methods such as InitControlPanelCanvas and ShowControlEditor use some of these
            // fields without checking.
            base.OnApplyTemplate();
            _designer = GetTemplateChild("PART_designer") as DesignerEditControl;
            _editPanelGrid = GetTemplateChild("PART_editPanelGrid") as PanelMarginGrid;
            _findReplaceControlHost = base.GetTemplateChild("PART_FindReplaceControlHost") as StackPanel;
            _hostedEditorGrid = GetTemplateChild("PART_HostedEditorContainer") as Grid;
            _horizontalRuler = GetTemplateChild("PART_HorizontalRuler") as GuidelineRulerControl;
            _verticalRuler = GetTemplateChild("PART_VerticalRuler") as GuidelineRulerControl;
            // Initialize ruler controls
            if (NationalInstruments.FeatureToggles.PlatformFrameworkFeatureToggles.IsUserDefinedPanelLayoutAndSizeEnabled)
            {
                // Both rulers must be present before either is shown, so they never appear one
                // without the other.
                if (_horizontalRuler != null && _verticalRuler != null)
                {
                    _horizontalRuler.Visibility = Visibility.Visible;
                    // Rulers start out measuring this editor; ShowControlEditor redirects them to
                    // the hosted editor and CloseControlEditor points them back here.
                    _horizontalRuler.EditControl = this;
                    _verticalRuler.Visibility = Visibility.Visible;
                    _verticalRuler.EditControl = this;
                }
            }
        }

        /// <summary>
        /// Called on activate.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            // Find/replace is attached to its host on each activation, so the template must
            // already be applied by then.
            FindReplaceControlProviderExtension.AddFindReplaceControlToContainer(EditSite, _findReplaceControlHost);
        }

        /// <summary>
        /// Gets the design.
        /// </summary>
        public override DesignerEditControl Designer
        {
            get { return _designer; }
        }

        /// <summary>
        /// Creates the tool to be used if no other tool is selected yet.
        /// </summary>
        /// <returns>The default tool.</returns>
        protected override IDesignerToolViewModel CreateDefaultTool()
        {
            return DesignTool;
        }
        private IDesignerToolViewModel DesignTool
        {
            get
            {
                // The tool set is built once and reused; later changes to the readiness check do
                // not rebuild it.
                if (_designTool == null)
                {
                    var tools = new Collection<IDesignerToolViewModel>();
                    // The guideline tool is only offered at investigation readiness, the same gate
                    // that attaches the rulers to the canvas.
                    if (CodeReadinessSupport.AllowReadiness(CodeReadiness.Investigation))
                    {
                        tools.Add(new GuidelineToolViewModel(ControlPanel));
                    }
                    tools.Add(new ArrayViewerToolViewModel(true));
                    tools.Add(new NavigateToolViewModel() { PanOnModifier = true });
                    tools.Add(new PlacementViewModel());
                    tools.Add(new TextToolViewModel());
                    tools.Add(new SelectionToolViewModel() { HitTestVisibleSoftSelection = true });
                    tools.Add(new PanelToolViewModel());
                    // The order of this collection is the order handed to AutoToolViewModel.
                    _designTool = new AutoToolViewModel(tools) { UseCustomEventRouting = false };
                }
                return _designTool;
            }
        }
        #endregion

        #region private Functions

        /// <summary>
        /// Create the visuals based on the palette and initialize the designer.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            DesignerNodeProperties.SetModelElement(this, ControlPanel);
            // The whole editor is data-bound to the control panel model.
            this.DataContext = ControlPanel;

            // Designer is only set once the template is applied; if it is still null, the canvas
            // is not set up here.
            if (Designer != null)
            {
                InitControlPanelCanvas();
            }
        }

        private void InitControlPanelCanvas()
        {
            // Reuses a canvas already made for this model so it is not created twice. This relies
            // on the lookup result being non-null, since .Visual is read from it directly.
            var existingVisual = Designer.ViewModel.TryGetVisualForModel(ControlPanel).Visual as ControlDefinitionPanelCanvas;
             
            var uiViewModel = Designer.ViewModel.FindOrCreateViewModelForModel(null, ControlPanel) as IUIViewModel;

            if (existingVisual == null)
            {
                // When there is no existing visual, the view is forced into existence and its
                // proxied element must be a ControlDefinitionPanelCanvas, or the cast throws.
                UIViewModelHelpers.EnsureViewCreated(uiViewModel);
                existingVisual = (ControlDefinitionPanelCanvas)uiViewModel.Entry.ProxiedElement;
            }

            _editPanelGrid.DataContext = ControlPanel;
            _editPanelGrid.Content = existingVisual;

            // Initialize ruler controls
            if (CodeReadinessSupport.AllowReadiness(CodeReadiness.Investigation))
            {
                // These rulers are used without a null check, unlike in OnApplyTemplate, so at
                // investigation readiness both template parts must exist.
                _horizontalRuler.MeasureObject = existingVisual;
                _verticalRuler.MeasureObject = existingVisual;
            }
            DesignerNodeProperties.SetModelElement(existingVisual, ControlPanel);
            DesignerNodeProperties.SetModelElement(_editPanelGrid, ControlPanel);

            // The view model is attached to the grid before the added event is raised, so handlers
            // can resolve it from the visual tree.
            ViewModelBase.SetViewModel(_editPanelGrid, uiViewModel);
            Designer.RaiseEvent(new ModelVisualAddedEventArgs(Designer, uiViewModel, ControlPanel));
        }

        private void HandleUnloaded(object sender, RoutedEventArgs e)
        {
            // Clean up 
            if (_horizontalRuler != null)
            {
                _horizontalRuler.ShadowObject = null;
            }
            if (_verticalRuler != null)
            {
                _verticalRuler.ShadowObject = null;
            }
        }

        /// <summary>
        /// Hosts control editor in this document
        /// </summary>
        /// <param name="controlEditor"></param>
        public void ShowControlEditor(IHostedDocumentEditor controlEditor)
        {
            _hostedDocumentEditor = controlEditor;
            // The editor must be a FrameworkElement, or the cast throws.
            _hostedEditorGrid.Children.Add((FrameworkElement)controlEditor.Editor);
            _hostedEditorGrid.Visibility = Visibility.Visible;
            // Rulers follow the hosted document's first editor; if it has none, they get a null
            // edit control.
            var editControl = _hostedDocumentEditor.Document.Editors.FirstOrDefault();
            _horizontalRuler.EditControl = editControl;
            _verticalRuler.EditControl = editControl;
        }

        /// <summary>
        /// Close hosted editor
        /// </summary>
        public void CloseControlEditor()
        {
            // Safe to call when nothing is hosted; the grid is still cleared and the rulers and
            // designer are reset back to this editor.
            if(_hostedDocumentEditor != null)
            {
                _hostedDocumentEditor.Close();
                _hostedDocumentEditor = null;
            }
            _hostedEditorGrid.Children.Clear();
            _hostedEditorGrid.Visibility = Visibility.Collapsed;
            _horizontalRuler.EditControl = this;
            _verticalRuler.EditControl = this;
            _designer.Activate();
            // Refreshes command visibility, because toolbar content depends on whether a hosted
            // editor is showing.
            DocumentEditSite.GetEditSite(this).RefreshCommandContent(RefreshCommandOption.ContentOnly);
        }

        /// <summary>
        /// get scroll offset
        /// </summary>
        /// <param name="horizontalOffset"></param>
        /// <param name="verticalOffset"></param>
        public void GetScrollingOffsets(out double horizontalOffset, out double verticalOffset)
        {
            // Defaults match PlatformUnsetScrollAndZoomAction and are used when there is no scroll
            // viewer.
            horizontalOffset = Math.Max(0, (PanelMarginGrid.DefaultMinMarginSize - 70));
            verticalOffset = Math.Max(0, (PanelMarginGrid.DefaultMinMarginSize - 20));
            if (Designer.ScrollViewer != null)
            {
                horizontalOffset = Designer.ScrollViewer.HorizontalOffset;
                verticalOffset = Designer.ScrollViewer.VerticalOffset;
            }
        }
        #endregion

        /// <inheritdoc />
        protected override void AddPanelContextMenuCommands(CreateContextMenuRoutedEventArgs args, IViewElementViewModel contextMenuSource)
        {
            ContextMenuCommandsHelper.AddPanelContextMenuCommands(args, contextMenuSource);

            var commands = new List<ShellCommandInstance>();

            // Show in palette is only offered for models with a default property binding. Labels,
            // shapes and images are excluded, and the model of any other source must be a UIModel
            // or the cast throws.
            if (!(contextMenuSource is LabelViewModel
                || contextMenuSource is ShapeViewModel
                || contextMenuSource is ImageViewModel)
                && ((UIModel)contextMenuSource.Model).ToBindable().HasDefaultPropertyBinding())
            {
                // Add show in palette command
                commands.Add(PaletteContextMenuCommands.ShowInPaletteCommand.SetWeight(.89));
                // The separator's weight, .895, is just after the command's .89, so it always
                // sorts directly below it.
                commands.Add(CommandHelpers.SeparatorItem.SetWeight(.895));
            }
            args.AddCommands(commands);
        }

        /// <inheritdoc />
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            base.CreateCommandContentForDocument(context, document);
            using (ShellCommands.AddDocumentToolBarContent(context))
            {
                using (context.AddGroup(ShellToolBar.RightGroupCommand)) // Relative order of arrange and align doesn't matter, so adding to right side for future-proofing
                {
                    DocumentCommands.CreateArrangeCommands(context);
                }
                // Hacky - always show for back compat... don't show if we're in a split panel since they don't need it.
                if (document.EditorInfos.OfType<DocumentEditControlInfo<TypeDefinitionMemberEditControl>>().Any()
                    && !(ShellCommands.GetEditSite(context).EditControl is SplitEditControl))
                {
                    using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                    {
                        // Add a separator before the group.
                        context.Add(CommandHelpers.SeparatorItem.SetWeight(1), new SeparatorFactory() { Margin = new SMThickness(0, 2, 0, 2), Visible = PlatformVisibility.Always });
                        // The group is added only for its header and command handling; it
                        // deliberately has no child items.
                        using (context.AddGroup(TypeDefinitionCommands.AddMemberGroupCommand.SetWeight(1.1), CreateHiddenDropDownButtonLayoutFactoryInstance()))
                        {
                            // Empty all we need is the display and command handling
                        }
                    }
                }
            }
        }
        private static DropDownButtonLayoutFactory CreateHiddenDropDownButtonLayoutFactoryInstance()
        {
            // DO NOT create a static instance of this layout or else the different documents' drop down buttons will all share the same Content (and thus same menu)!!
            // Share the style, however; the default style is undesirable because it is same size as normal button and will wrap the text.
            return new DropDownButtonLayoutFactory()
            {
                CreateLabel = false,
                Margin = new SMThickness(0),
                Padding = new SMThickness(4, 5, 4, 4),
                ShowToolTip = true,
                Style = Application.Current.TryFindResource(PlatformFrameworkResourceKey.DropDownForToolBarStyle) as Style,
                ShowContentLabel = true,
                UseLargeDropDownArrow = true,
                Visible = PlatformVisibility.Always
            };
        }

        /// <inheritdoc />
        public override IProvideCommandContent GetStaticCommandContentProvider(string contentType)
        {
            // The content type is ignored; every request returns the same mixed selection content.
            return _staticContent.Value;
        }

        /// <inheritdoc />
        public override bool TryGetCommandWeight(ICommandEx command, out double weight)
        {
            // Bias the "create member" group left,
            // so that it's before the physical adders when we're in MocCD.
            if (command.UniqueId != null &&
                command.UniqueId.Equals(TypeDefinitionCommands.TypeDefinitionGroupCommand.UniqueId))
            {
                // A weight of .99 places the type definition group before commands with higher
                // weights in its group.
                weight = .99;
                return true;
            }
            return base.TryGetCommandWeight(command, out weight);
        }

        #region Private Members

        // Private template parts
        DesignerEditControl _designer;
        PanelMarginGrid _editPanelGrid;
        AutoToolViewModel _designTool;
        GuidelineRulerControl _horizontalRuler;
        GuidelineRulerControl _verticalRuler;
        Grid _hostedEditorGrid;
        IHostedDocumentEditor _hostedDocumentEditor;
        StackPanel _findReplaceControlHost;
        #endregion

        /// <summary>
        /// Gets a boolean value indicating whether the editor is capable of adapting documents.
        /// </summary>
        public bool AllowsAdapting => false;

        NationalInstruments.DataTypes.ITargetTypeSerializer _serializer;
        /// <summary>
        /// Gets the target type serializer.
        /// </summary>
        public NationalInstruments.DataTypes.ITargetTypeSerializer TargetTypeSerializer
        {
            get
            {
                if (_serializer == null)
                {
                    // Created on first use from Host, and this same instance is returned on every
                    // later call.
                    _serializer = new XmlTypeSerializerWrapper(Host);
                }
                return _serializer;
            }
        }
    }
}
