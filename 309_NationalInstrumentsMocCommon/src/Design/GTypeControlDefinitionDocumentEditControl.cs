using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Visual control that is used to edit graphical type control definition documents.
    /// </summary>
    [TemplatePart(Name = "PART_editPanelGrid", Type = typeof(PanelMarginGrid))]
    [TemplatePart(Name = "PART_designer", Type = typeof(DesignerEditControl))]
    [TemplatePart(Name = "PART_FindReplaceControlHost", Type = typeof(StackPanel))]
    [TemplatePart(Name = "PART_HostedEditorContainer", Type = typeof(Grid))]
    public class GTypeControlDefinitionDocumentEditControl : VisualDefinitionDocumentEditControl, ISupportControlEditing, IProvideTargetTypeSerializer
    {
        #region Fields
        private DesignerEditControl _designer;
        private PanelMarginGrid _editPanelGrid;
        private AutoToolViewModel _designTool;
        private GuidelineRulerControl _horizontalRuler;
        private GuidelineRulerControl _verticalRuler;
        private Grid _hostedEditorGrid;
        private IHostedDocumentEditor _hostedDocumentEditor;
        private StackPanel _findReplaceControlHost;
        private NationalInstruments.DataTypes.ITargetTypeSerializer _serializer;

        /// <summary>
        /// A string representing the EditControlId associated with a ControlDefinitionDocumentEditor. This informs
        /// a document that it can be edited by this view.
        /// </summary>
        public const string UniqueId = "NI.MocCommon.ControlDefinitionDocumentEditor";

        /// <summary>
        /// A string representing the fully qualified name of this type.
        /// </summary>
        public new const string TypeName = @"NationalInstruments.MocCommon.Design.ControlDefinitionDocumentEditControl";

        /// <summary>
        /// Returns the palette for cluster definition controls.
        /// </summary>
        /// <param name="host">Gets the composition host associated with the served data context.</param>
        /// <returns>The palette.</returns>
        public static Palette GetControlDefinitionPalette(ICompositionHost host)
        {
            // Throws if host is null; the palette choice depends on the native HTML panel feature
            // toggle.
            var paletteController = host.GetSharedExportedValue<PaletteController>();
            return PanelCommonFeatureToggles.IsNativeHtmlPanelEnabled
                ? paletteController.GetPalette(null, "HtmlPanel", null)
                : paletteController.GetPalette(null, "Panel", null);
        }
        #endregion

        /// <summary>
        /// Built on first request and then reused for every content type, since
        /// GetStaticCommandContentProvider ignores its argument.
        /// </summary>
        private readonly Lazy<GTypeControlDefinitionMixedSelectionCommandContent> _staticContent = new Lazy<GTypeControlDefinitionMixedSelectionCommandContent>();

        /// <summary>
        /// Initializes a new instance of the <see cref="GTypeControlDefinitionDocumentEditControl"/> class.
        /// </summary>
        public GTypeControlDefinitionDocumentEditControl()
        {
            DefaultStyleKey = typeof(GTypeControlDefinitionDocumentEditControl);
            Unloaded += HandleUnloaded;
        }

        /// <summary>
        /// Gets the type definition document associated with this edit control.
        /// </summary>
        public TypeDefinitionDocument TypeDefinitionDocument => (TypeDefinitionDocument)VisualDefinitionDocument;

        /// <summary>
        /// Gets the control panel being edited.
        /// </summary>
        public override ControlPanelModel ControlPanel => ((PanelDefinition)TypeDefinitionDocument.TypeDefinition.DefaultControl).ControlPanel;

        #region Override DocumentEditControl Properties

        /// <summary>
        /// Gets the designer for this edit control
        /// </summary>
        public override DesignerEditControl Designer
        {
            get { return _designer; }
        }

        /// <summary>
        /// Gets the EditPanelGrid for this edit control
        /// </summary>
        public override PanelMarginGrid EditPanelGrid
        {
            get { return _editPanelGrid; }
        }
        #endregion

        #region Override FrameworkElement Methods

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Parts are fetched with "as", so any part missing from the template leaves its field
            // null instead of throwing.
            _designer = GetTemplateChild("PART_designer") as DesignerEditControl;
            _editPanelGrid = GetTemplateChild("PART_editPanelGrid") as PanelMarginGrid;
            _findReplaceControlHost = GetTemplateChild("PART_FindReplaceControlHost") as StackPanel;
            _hostedEditorGrid = GetTemplateChild("PART_HostedEditorContainer") as Grid;
            // The rulers are not declared as template parts; they are shown and tied to this
            // control only when the layout toggle is on and both exist.
            _horizontalRuler = GetTemplateChild("PART_HorizontalRuler") as GuidelineRulerControl;
            _verticalRuler = GetTemplateChild("PART_VerticalRuler") as GuidelineRulerControl;

            if (NationalInstruments.FeatureToggles.PlatformFrameworkFeatureToggles.IsUserDefinedPanelLayoutAndSizeEnabled && _horizontalRuler != null && _verticalRuler != null)
            {
                _horizontalRuler.Visibility = Visibility.Visible;
                _horizontalRuler.EditControl = this;
                _verticalRuler.Visibility = Visibility.Visible;
                _verticalRuler.EditControl = this;
            }
        }
        #endregion

        protected override void OnActivate()
        {
            base.OnActivate();
            // Done on every activation so the find and replace control is placed in this editor's
            // host part.
            EditSite.AddFindReplaceControlToContainer(_findReplaceControlHost);
        }

        #region Private Methods

        /// <summary>
        /// Gets the default tool to use for the design surface.
        /// </summary>
        /// <returns>The default tool.</returns>
        protected override IDesignerToolViewModel CreateDefaultTool()
        {
            return DesignTool;
        }

        /// <summary>
        /// Built once and cached; later changes to the readiness setting or to ControlPanel do not
        /// rebuild the tool set.
        /// </summary>
        private IDesignerToolViewModel DesignTool
        {
            get
            {
                if (_designTool == null)
                {
                    var tools = new System.Collections.ObjectModel.Collection<IDesignerToolViewModel>();
                    if (NationalInstruments.Core.CodeReadinessSupport.AllowReadiness(CodeReadiness.ForShipping))
                    {
                        // The guideline tool must come first in the list; it is only included when
                        // shipping readiness is allowed.
                        tools.Add(new GuidelineToolViewModel(ControlPanel)); //Must be first
                    }
                    tools.Add(new ArrayViewerToolViewModel(true));
                    tools.Add(new NavigateToolViewModel { PanOnModifier = true });
                    tools.Add(new PlacementViewModel());
                    tools.Add(new TextToolViewModel());
                    tools.Add(new SelectionToolViewModel { HitTestVisibleSoftSelection = true });
                    tools.Add(new PanelToolViewModel());
                    // The auto tool gets the whole list, so list order sets which tool is tried
                    // first.
                    _designTool = new AutoToolViewModel(tools) { UseCustomEventRouting = false };
                }
                return _designTool;
            }
        }

        /// <summary>
        /// Performs initial execution environment independent initialization of the Front Panel WPF Canvas.
        /// </summary>
        public override void InitializeWpfFrontPanelCanvas()
        {
            // Assumes both rulers exist whenever shipping readiness is allowed; a template without
            // them would throw here.
            if (NationalInstruments.Core.CodeReadinessSupport.AllowReadiness(CodeReadiness.ForShipping))
            {
                _horizontalRuler.MeasureObject = ControlPanelCanvas;
                _verticalRuler.MeasureObject = ControlPanelCanvas;
            }
            // Rulers are pointed at the canvas before the base initialization runs.
            base.InitializeWpfFrontPanelCanvas();
        }

        private void HandleUnloaded(object sender, RoutedEventArgs e)
        {
            if (_horizontalRuler != null)
            {
                // Clears the ruler shadow objects on unload; null checks cover templates without
                // rulers.
                _horizontalRuler.ShadowObject = null;
            }
            if (_verticalRuler != null)
            {
                _verticalRuler.ShadowObject = null;
            }
        }

        /// <summary>
        /// Shows the specified control editor by hiding the standard control editor and showing the specified editor instead.
        /// </summary>
        /// <param name="controlEditor">The editor to show.</param>
        public void ShowControlEditor(IHostedDocumentEditor controlEditor)
        {
            // Expects _hostedEditorGrid and both rulers to exist. A second call adds another
            // editor to the grid while only the latest one is kept for closing.
            _hostedDocumentEditor = controlEditor;
            _hostedEditorGrid.Children.Add(controlEditor.Editor);
            _hostedEditorGrid.Visibility = Visibility.Visible;
            // The rulers follow the hosted document's first editor; if it has none they get a null
            // edit control.
            DocumentEditControl editControl = _hostedDocumentEditor.Document.Editors.FirstOrDefault();

            _horizontalRuler.EditControl = editControl;
            _verticalRuler.EditControl = editControl;
        }

        /// <summary>
        /// Closes the active editor by removing it from the Document.  This is currently always the hosted editor.
        /// </summary>
        public void CloseControlEditor()
        {
            if (_hostedDocumentEditor != null)
            {
                // The hosted editor is closed before the grid is cleared and the rulers go back to
                // this control.
                _hostedDocumentEditor.Close();
                _hostedDocumentEditor = null;
            }
            _hostedEditorGrid.Children.Clear();
            _hostedEditorGrid.Visibility = Visibility.Collapsed;

            _horizontalRuler.EditControl = this;
            _verticalRuler.EditControl = this;

            // The designer is reactivated and command content refreshed so the toolbar reflects
            // the standard editor again.
            _designer.Activate();
            DocumentEditSite.GetEditSite(this).RefreshCommandContent(RefreshCommandOption.ContentOnly);
        }

        /// <summary>
        /// Gets the Horizontal and Vertical offsets for the edit control's scroll viewer (if any).
        /// </summary>
        /// <param name="horizontalOffset">The offset for the horizontal scroll bar.</param>
        /// <param name="verticalOffset">The offset for the vertical scroll bar.</param>
        public void GetScrollingOffsets(out double horizontalOffset, out double verticalOffset)
        {
            // Fallback offsets when no scroll viewer exists; for a minimum margin of 100 they
            // would be 30 and 80, and never below 0.
            horizontalOffset = Math.Max(0, PanelMarginGrid.DefaultMinMarginSize - 70);
            verticalOffset = Math.Max(0, PanelMarginGrid.DefaultMinMarginSize - 20);
            if (Designer.ScrollViewer != null)
            {
                horizontalOffset = Designer.ScrollViewer.HorizontalOffset;
                verticalOffset = Designer.ScrollViewer.VerticalOffset;
            }
        }
        #endregion

        #region ContextMenu Commands

        /// <summary>
        /// Add the context menu commands relevant to the panel environment to the CreateContextMenuRoutedEvent arguments.
        /// </summary>
        /// <param name="args">Chained event arguments for adding to the context menu.</param>
        /// <param name="contextMenuSource">The context menu source</param>
        protected override void AddPanelContextMenuCommands(CreateContextMenuRoutedEventArgs args, IViewElementViewModel contextMenuSource)
        {
            ContextMenuCommandsHelper.AddPanelContextMenuCommands(args, contextMenuSource);
            var showInPaletteCommands = new List<ShellCommandInstance>();

            // Labels, shapes and images never get the show in palette command, and other elements
            // only when their model has a default property binding.
            if (!(contextMenuSource is LabelViewModel || contextMenuSource is ShapeViewModel || contextMenuSource is ImageViewModel) &&
                ((UIModel)contextMenuSource.Model).ToBindable().HasDefaultPropertyBinding())
            {
                // The weights 0.89 and 0.895 put the command and its separator just before the
                // type definition group at 0.99.
                showInPaletteCommands.Add(PaletteContextMenuCommands.ShowInPaletteCommand.SetWeight(0.89));
                showInPaletteCommands.Add(CommandHelpers.SeparatorItem.SetWeight(0.895));
            }

            args.AddCommands(showInPaletteCommands);
        }
        #endregion

        #region Document Commands

        /// <summary>
        /// Adds command content for the document to the context object.
        /// </summary>
        /// <param name="context">The context to write to.</param>
        /// <param name="document">The document to provide command content for.</param>
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            base.CreateCommandContentForDocument(context, document);

            using (var toolBar = context.AddDocumentToolBarContent())
            {
                using (context.AddGroup(ShellToolBar.RightGroupCommand))
                {
                    context.CreateArrangeCommands();
                }



                // The member toolbar group is added only if the document has a type definition
                // member editor and the current edit site is not a split editor.
                if (document.EditorInfos.OfType<DocumentEditControlInfo<TypeDefinitionMemberEditControl>>().Any()
                    && !(context.GetEditSite().EditControl is SplitEditControl))
                {
                    using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                    {
                        context.Add(
                            CommandHelpers.SeparatorItem.SetWeight(1),
                            new SeparatorFactory
                            {
                                Margin = new Thickness(0, 2, 0, 2),
                                Visible = PlatformVisibility.Collapsed
                            });

                        // The add member dropdown in the toolbar is not visible, but we do want the contextual hypermenu, and it is tied to its visible state.
                        // So we create a hidden one in the toolbar.
                        using (context.AddGroup(TypeDefinitionCommands.AddMemberGroupCommand.SetWeight(1.1), CreateHiddenDropDownButtonLayoutFactoryInstance()))
                        {
                        }
                    }
                }
            }
        }
        #endregion

        #region Command Content

        /// <summary>
        /// Collapsed drop down that keeps the add member group registered so its contextual
        /// hypermenu still works.
        /// </summary>
        private static DropDownButtonLayoutFactory CreateHiddenDropDownButtonLayoutFactoryInstance()
        {
            var factory = new DropDownButtonLayoutFactory
            {
                CreateLabel = false,
                Margin = new Thickness(0),
                Padding = new SMThickness(4, 5, 4, 4),
                Style = Application.Current.TryFindResource(PlatformFrameworkResourceKey.DropDownForToolBarStyle) as Style,
                ShowContentLabel = true,
                ShowToolTip = true,
                UseLargeDropDownArrow = true,
                Visible = PlatformVisibility.Collapsed
            };
            return factory;
        }

        /// <summary>
        /// Provides a static content associated with the editing context.
        /// </summary>
        /// <param name="contentType">Type of the content.</param>
        /// <returns>The interface that provides the static command content.</returns>
        public override IProvideCommandContent GetStaticCommandContentProvider(string contentType)
        {
            return _staticContent.Value;
        }

        /// <summary>
        /// Try to apply a weight for the given command to act as the default weighting. A specific value may be returned for a given command to override
        /// the default value. This allows specific related context commands to be grouped together regardless of the default weight.
        /// </summary>
        /// <param name="command">The command whose weight is being asked for.</param>
        /// <param name="weight">The default weight to apply to the command.</param>
        /// <returns>True if a default weights and handled, false if no default weight given. TRUE will bypass the need
        /// for commands to assign themselves weights on the command adding phase and use the default weight applied to
        /// all command.Weight values for presentation in toolbars, menus, etc.</returns>
        public override bool TryGetCommandWeight(ICommandEx command, out double weight)
        {
            // Force the group command to be the last item in the context menu
            if (command.UniqueId != null && command.UniqueId.Equals(TypeDefinitionCommands.TypeDefinitionGroupCommand.UniqueId))
            {
                weight = 0.99;
                return true;
            }
            // The 0.99 weight is a fixed override; every other command falls back to the base
            // weighting.
            return base.TryGetCommandWeight(command, out weight);
        }
        #endregion

        #region IProvideTargetTypeSerializer implementation

        /// <summary>
        /// Gets the target type serializer.
        /// </summary>
        public NationalInstruments.DataTypes.ITargetTypeSerializer TargetTypeSerializer
        {
            get
            {
                if (_serializer == null)
                {
                    // Created on first access with the current Host and then reused.
                    _serializer = new XmlTypeSerializerWrapper(Host);
                }
                return _serializer;
            }
        }
        #endregion
    }
}
