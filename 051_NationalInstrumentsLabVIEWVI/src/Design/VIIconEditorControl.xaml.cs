using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.FrontPanelRuntime;
using NationalInstruments.LabVIEW.VI.Design.CommandBar;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.ShellControls.Ribbon;
using System.Collections.ObjectModel;
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;
using NationalInstruments.Core.Platform.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.LabVIEW.VI.ViewModel;

namespace NationalInstruments.LabVIEW.VI.Design
{
    /// <summary>
    /// Edit control for editing LabVIEW VI Icons.
    /// </summary>
    public partial class VIIconEditorControl : VIXamlDocumentEditControl
    {
        #region Commands

        /// <summary>
        /// Command to show the VI icon properties dockable window.
        /// </summary>
        public static readonly RibbonCommand ShowIconPropertiesCommand = DocumentCommands.CreateRibbonCommand(
            "VI Data", typeof (VIIconEditorControl), "Designer/Resources/ShowVIData_32x32.png", "Designer/Resources/ShowVIData_32x32.png");

        /// <summary>
        /// Command to increase the width of the icon.
        /// </summary>
        public static readonly RibbonCommand IncreaseIconWidthCommand = DocumentCommands.CreateRibbonCommand(
            "Increase Width", typeof(VIIconEditorControl), "Designer/Resources/IncreaseIconWidth_16x16.png", "Designer/Resources/IncreaseIconWidth_16x16.png");

        /// <summary>
        /// Command to increase the height of the icon.
        /// </summary>
        public static readonly RibbonCommand IncreaseIconHeightCommand = DocumentCommands.CreateRibbonCommand(
            "Increase Height", typeof(VIIconEditorControl), "Designer/Resources/IncreaseIconHeight_16x16.png", "Designer/Resources/IncreaseIconHeight_16x16.png");

        /// <summary>
        /// Command to decrease the width of the icon.
        /// </summary>
        public static readonly RibbonCommand DecreaseIconWidthCommand = DocumentCommands.CreateRibbonCommand(
            "Decrease Width", typeof(VIIconEditorControl), "Designer/Resources/DecreaseIconWidth_16x16.png", "Designer/Resources/DecreaseIconWidth_16x16.png");

        /// <summary>
        /// Command to decrease the height of the icon.
        /// </summary>
        public static readonly RibbonCommand DecreaseIconHeightCommand = DocumentCommands.CreateRibbonCommand(
            "Decrease Height", typeof(VIIconEditorControl), "Designer/Resources/DecreaseIconHeight_16x16.png", "Designer/Resources/DecreaseIconHeight_16x16.png");

        /// <summary>
        /// Command to reset the icon to the default.
        /// </summary>
        public static readonly RibbonCommand ResetToDefaultCommand = DocumentCommands.CreateRibbonCommand(
            "Reset to Default", typeof (VIIconEditorControl), "Designer/Resources/ResetToDefaultIcon_32x32.png", "Designer/Resources/ResetToDefaultIcon_16x16.png");

        /// <summary>
        /// Command to align the selected dasher items to the left.
        /// </summary>
        public static readonly RibbonCommand AlignLeftCommand = DocumentCommands.CreateRibbonCommand(
            "Left", typeof (VIIconEditorControl), null, null);

        /// <summary>
        /// Command to align the selected dasher items to the center horizontally.
        /// </summary>
        public static readonly RibbonCommand AlignCenterHorizontalCommand = DocumentCommands.CreateRibbonCommand(
            "Center", typeof (VIIconEditorControl), null, null);

        /// <summary>
        /// Command to align the selected dasher items to the right.
        /// </summary>
        public static readonly RibbonCommand AlignRightCommand = DocumentCommands.CreateRibbonCommand(
            "Right", typeof (VIIconEditorControl), null, null);

        /// <summary>
        /// Command to align the selected dasher items horizontally, spacing them out equally
        /// </summary>
        public static readonly RibbonCommand AlignStretchHorizontalCommand = DocumentCommands.CreateRibbonCommand(
            "Stretch", typeof (VIIconEditorControl), null, null);

        /// <summary>
        /// Command to align the selected dasher items to the top.
        /// </summary>
        public static readonly RibbonCommand AlignTopCommand = DocumentCommands.CreateRibbonCommand(
            "Top", typeof (VIIconEditorControl), null, null);

        /// <summary>
        /// Command to align the selected dasher items to the center vertically.
        /// </summary>
        public static readonly RibbonCommand AlignCenterVerticalCommand = DocumentCommands.CreateRibbonCommand(
            "Center", typeof (VIIconEditorControl), null, null);

        /// <summary>
        /// Command to align the selected dasher items to the bottom.
        /// </summary>
        public static readonly RibbonCommand AlignBottomCommand = DocumentCommands.CreateRibbonCommand(
            "Bottom", typeof (VIIconEditorControl), null, null);

        /// <summary>
        /// Command to align the selected dasher items vertically, spacing them out equally.
        /// </summary>
        public static readonly RibbonCommand AlignStretchVerticalCommand = DocumentCommands.CreateRibbonCommand(
            "Stretch", typeof (VIIconEditorControl), null, null);
        #endregion

        private FrontPanelHelpers _frontPanelHelper;
        private readonly Lazy<StandardShowPropertiesRibbonGroup> _standardShowPropertiesRibbonGroup = new Lazy<StandardShowPropertiesRibbonGroup>();

        /// <summary>
        /// Initializes a new instance of the <see cref="VIIconEditorControl"/> class.
        /// </summary>
        public VIIconEditorControl()
        {
            InitializeComponent();
            _frontPanelHelper = new FrontPanelHelpers {EditControl = this};
            AddCommandBindings();
            // The click selection threshold for this editor is set to 0.1, which suits the small
            // scale of the icon canvas.
            SelectionTool.SetClickSelectionThreshold(this, 0.1);
        }

        /// <summary>
        /// Gets the Designer.
        /// </summary>
        public override DesignerEditControl Designer
        {
            get { return _designer; }
        }

        /// <summary>
        /// Releases unmanaged and optionally managed resources.
        /// </summary>
        /// <param name="disposing">Whether to dispose manage resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Editing icon will remove our FrontPanel data from the main DataContext, need to make sure all the
            // bindings on the EditCanvas don't leak or try to continue using the FrontPanel data
            if (_frontPanelHelper.EditCanvas != null)
            {
                // Undo what Initialize did for the edit canvas: detach the model element from its
                // view under the parent panel, then take the canvas out of that panel. Without
                // this, bindings on the canvas would keep reaching front panel data that icon
                // editing has already removed from the main DataContext. This assumes the canvas
                // always sits in a Panel and maps to a XamlElement; otherwise the casts yield null
                // and the next lines throw.
                var parent = _frontPanelHelper.EditCanvas.GetParent() as Panel;
                var editCanvasXamlElement = _frontPanelHelper.EditCanvas.GetModelForVisual() as XamlElement;
                editCanvasXamlElement.RemoveView(parent);
                parent.Children.Remove(_frontPanelHelper.EditCanvas);
            }
            base.Dispose(disposing);
        }

        private void AddCommandBindings()
        {
            CommandExtensions.GetCommandBindings(this).Add(new CommandBinding(ResetToDefaultCommand, ResetToDefault));
            CommandExtensions.GetCommandBindings(this).Add(new CommandBinding(DocumentCommands.Group, _frontPanelHelper.OnGroup, _frontPanelHelper.OnUpdateGroup));
            CommandExtensions.GetCommandBindings(this).Add(new CommandBinding(DocumentCommands.Ungroup, _frontPanelHelper.OnUngroup, _frontPanelHelper.OnUpdateUngroup));
            CommandExtensions.GetCommandBindings(this).Add(new CommandBinding(DocumentCommands.MoveToFront, _frontPanelHelper.OnMoveToFront, _frontPanelHelper.OnUpdateMoveToFront));
            CommandExtensions.GetCommandBindings(this).Add(new CommandBinding(DocumentCommands.BringForward, _frontPanelHelper.OnBringForward, _frontPanelHelper.OnUpdateBringForward));
            CommandExtensions.GetCommandBindings(this).Add(new CommandBinding(DocumentCommands.MoveToBack, _frontPanelHelper.OnMoveToBack, _frontPanelHelper.OnUpdateMoveToBack));
            CommandExtensions.GetCommandBindings(this).Add(new CommandBinding(DocumentCommands.SendBackwards, _frontPanelHelper.OnSendBackwards, _frontPanelHelper.OnUpdateSendBackwards));
            CommandExtensions.GetCommandBindings(this).Add(new CommandBinding(ShowIconPropertiesCommand, ShowIconProperties));
        }

        /// <summary>
        /// Gets the VI.
        /// </summary>
        public VirtualInstrument VI
        {
            // This assumes the edited document is a VIDocument whose main definition is a
            // VirtualInstrument; any other type makes the casts throw.
            get { return (VirtualInstrument)((VIDocument) EditorInfo.Document).SourceFile.MainDefinition; }
        }

        /// <summary>Initializes the VIDesignerControl.</summary>
        protected override void Initialize()
        {
            base.Initialize();

            var document = (VIDocument)EditorInfo.Document;
            var vi = VI;
            var host = document.Host;

            // The control's DataContext is the icon canvas proxy, not the VI, so bindings in this
            // control resolve against the icon.
            DataContext = vi.Icon.IconCanvasProxy;
            
            // Build a live view of the same runtime panel type the proxy reflects, so that a
            // templated icon whose panel is not a plain Canvas is shown with its real layout. The
            // result is cast to Panel, because the code below sets Name and alignment on it and
            // puts it inside a grid.
            var iconCanvasProxy = Activator.CreateInstance(((XamlElement) vi.Icon.IconCanvasProxy).ReflectedType) as Panel;
            iconCanvasProxy.Name = "IconCanvas";
            iconCanvasProxy.VerticalAlignment = VerticalAlignment.Top;
            // The helper needs the canvas before any group or z-order command runs, and Dispose
            // later uses it to find what to tear down.
            _frontPanelHelper.EditCanvas = iconCanvasProxy;
            // The canvas is announced to the designer only once it has loaded into the visual
            // tree; see HandleCanvasLoaded.
            iconCanvasProxy.Loaded += HandleCanvasLoaded;

            var terminalDisplay = new TerminalDisplayTool(vi);
            // The canvas lives inside the terminal display's icon grid, so that grid, and not the
            // canvas itself, becomes the designer's edit panel.
            terminalDisplay._iconEditorGrid.Children.Add(iconCanvasProxy);
            Designer.EditPanel = terminalDisplay;

            // Allow any elements come into existence with the template or later, to easily
            // be bound to their view.
            ((XamlElement) vi.Icon.IconCanvasProxy).AddProxiedObject(iconCanvasProxy);

            // tooling
            _subVIPreview.DataContext = vi;
            _unplacedItems.DataContext = vi.Icon;
        }

        private void HandleCanvasLoaded(object sender, RoutedEventArgs e)
        {
            var canvas = (sender as FrameworkElement);
            // This raises ModelVisualAdded for the canvas with no model argument, which tells the
            // designer the visual now exists.
            EventManager.RaiseEvent(this, new ModelVisualAddedEventArgs(canvas, null));
            // Unsubscribing here makes the event fire only for the first load, even if the canvas
            // is unloaded and loaded again later.
            canvas.Loaded -= HandleCanvasLoaded;
        }

        /// <summary>
        /// Creates the default tool.
        /// </summary>
        /// <returns>Returns the control for the default tool.</returns>
        protected override Control CreateDefaultTool()
        {
            var autoTool = new AutoTool();
            // The auto tool tries its tools in this order: placement, then text, then selection.
            autoTool.Tools = new Collection<IDesignerTool>
                         {
                             new PlacementTool(),
                             new TextTool(),
                             new SelectionTool()
                         };
            return autoTool;
        }

        /// <summary>
        /// Creates the ribbon bars.
        /// </summary>
        public override ICollection<Control> CreateRibbonBars()
        {
            var bars = new List<Control>();

            // The template group appears only when the icon's panel type is something other than a
            // plain Canvas. A plain Canvas icon gets no template commands.
            if (((XamlElement) VI.Icon.IconCanvasProxy).ReflectedType != typeof (Canvas))
            {
                var iconRibbon = new IconTemplateRibbonGroup(this);
                bars.Add(iconRibbon);
            }

            bars.Add(new IconAppearanceRibbonGroup(new IconEditor(VI.Icon.IconCanvasProxy)));
            bars.Add(new VIOptionsRibbonBar());
            bars.Add(new IconShowPropertiesRibbonGroup());

            return bars;
        }

        /// <summary>
        /// Creates the content of the ribbon for the given selection
        /// </summary>
        /// <param name="selection">The collection of selected items</param>
        /// <returns>The ribbon content</returns>
        public override IEnumerable<Control> CreateRibbonContent(IEnumerable<IDesignerItem> selection)
        {
            var controlsForSelection = new List<Control>();
            // Start from whatever the base edit control supplies; it may return null, so guard
            // before AddRange.
            var searchFilterContent = base.CreateRibbonContent(selection);
            if (searchFilterContent != null) controlsForSelection.AddRange(searchFilterContent);
            // Style content is built from the views of all selected items, not from the designer
            // items themselves.
            AddStyleRibbonContent(controlsForSelection, selection.Select(item => item.View).ToArray());
            AddAdvancedPropertiesRibbonContent(controlsForSelection);

            // Arrangement commands are offered only when every selected view sits inside the icon
            // canvas. Because All is true for an empty sequence, an empty selection also gets the
            // arrangement group.
            if (selection.All(x => VI.Icon.IconCanvas.IsAncestorOf(x.View)))
            {
                var arrangementGroup = new StandardArrangementRibbonGroup();
                // Place the arrangement group on the front panel editing contextual tab, at index
                // 1.
                RibbonPlacementProperties.SetContextualTabName(arrangementGroup, FrontPanelEditingContext);
                RibbonPlacementProperties.SetContextualTabIndex(arrangementGroup, 1);
                controlsForSelection.Add(arrangementGroup);
            }
            return controlsForSelection;
        }

        /// <summary>
        /// Resets the icon to its default state.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        public void ResetToDefault(object sender, ExecutedRoutedEventArgs e)
        {
            // Wrapping the change in a user-purpose transaction makes the reset a single undoable
            // step. If ResetToDefault throws, Commit is skipped and the transaction is disposed
            // without committing.
            using (var transaction = VI.Icon.TransactionManager.BeginTransaction("Reset icon to default", TransactionPurpose.User))
            {
                VI.Icon.ResetToDefault();
                transaction.Commit();
            }
        }

        /// <summary>
        /// Shows the icon properties.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Arguments.</param>
        public void ShowIconProperties(object sender, ExecutedRoutedEventArgs e)
        {
            var editSite = DocumentEditSite.GetEditSite(this);
            // The icon's data items appear in the shared data items tool window, which is shown
            // here through the document's edit site.
            editSite.ShowToolWindow(DataItemsGrid.WindowID, true);
        }

        /// <summary>
        /// Applies an icon template.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        public void ApplyIconTemplate(object sender, ExecutedRoutedEventArgs e)
        {
            // Only an ApplyTemplateCommand carries a template. Any other command reaching this
            // handler is ignored.
            var gallery = e.Command as ApplyTemplateCommand;
            if (gallery != null)
            {
                // A template that is not a Panel becomes null here and is still passed to
                // ApplyIconTemplate.
                var template = gallery.Template as Panel;
                // Applying the template runs inside one user transaction, so it can be undone as a
                // single step.
                using (var transaction = VI.Icon.TransactionManager.BeginTransaction("Apply icon template", 
                    TransactionPurpose.User)) 
                {              
                    VI.Icon.ApplyIconTemplate(template);
                    transaction.Commit();
                }
            }
        }
    }

    #region Contextual tab group

    /// <summary>
    /// Contextual tab used when the icon is being editing
    /// </summary>
    [ExportContextualRibbonTabGroup("IconEditingContext")]
    public class IconContextualRibbonContext : IContextualRibbonTabGroup
    {
        /// <summary>
        /// Gets the weight of the track for positioning relative to other contexts
        /// </summary>
        public double ContextWeight
        {
            // 0.5 sets where this contextual tab group is placed relative to the other contexts.
            get { return 0.5; }
        }

        /// <summary>
        /// Gets the context the tab is in
        /// </summary>
        /// <returns>The context name</returns>
        public RibbonContextualTabGroup CreateEditingContext()
        {
            return new RibbonContextualTabGroup(
                "IconEditingContext", "Icon Tools", System.Windows.Media.Colors.Orange);
        }

        /// <summary>
        /// Gets the tabs in the tab group
        /// </summary>
        /// <returns>An enumeration of tabs</returns>
        public IEnumerable<RibbonTab> CreateTabs()
        {
            var tabs = new List<RibbonTab>();
            var appearance = new RibbonTab();
            // The single tab is named Appearance, and ribbon groups for this context are placed on
            // it by that name.
            appearance.SetName("Appearance");
            tabs.Add(appearance);
            return tabs;
        }
    }
    #endregion
}
