using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The designer of an edit control (written new by the shell4 group; declared in no part of this generation, 094
    /// holds the older generation's namesake): the surface that shows the edit control's root element. When its edit
    /// control is initialized it gets its view model (<see cref="DesignerEditControlViewModel"/>, whose definition is
    /// the one of the editor's root element) and starts with the edit control's default tool; the visuals in it find
    /// its view model through the inherited <see cref="DesignerProperty"/> and, when the tool is a selection tool (or
    /// an <see cref="AutoToolViewModel"/> with one), that tool, which follows the definition's transactions. A root
    /// element that a view model provider gives a view model of its own is replaced by that view model as the edit
    /// control's data context. It drops them when its edit control is cleaned up.
    /// </summary>
    public partial class DesignerEditControl : ContentControl
    {
        /// <summary>The attached, inherited property that holds the designer view model of a designer's visuals.</summary>
        public static readonly DependencyProperty DesignerProperty = DependencyProperty.RegisterAttached(
            "Designer", typeof(DesignerEditControlViewModel), typeof(DesignerEditControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>Gets the view model of the designer, set when its edit control is initialized.</summary>
        public DesignerEditControlViewModel ViewModel { get; private set; }

        /// <summary>Gets the edit control of the designer.</summary>
        public DocumentEditControl EditControl => ViewModel?.EditControl;

        /// <summary>Gets the control of the edit control's docked palette, or null.</summary>
        public IDockedPaletteControl DockedPaletteControl => EditControl?.DockedPaletteControl;

        /// <summary>Gets or sets the panel that shows the designer's elements.</summary>
        public PlatformVisual EditPanel { get; set; } = PlatformVisual.NullVisual;

        /// <summary>Gets or sets whether the designer keeps a buffered area outside its display area (true at first). This
        /// designer scrolls over its elements' bounds alone and keeps no such area, so the value is only held for the
        /// editors that set it (341's live system editor turns it off).</summary>
        public bool EnableBufferedViewPadding { get; set; } = true;

        /// <summary>Identifies the <see cref="ActiveTool"/> property.</summary>
        public static readonly PlatformDependencyProperty ActiveToolProperty = new PlatformDependencyProperty(DependencyProperty.Register(
            nameof(ActiveTool), typeof(IDesignerToolViewModel), typeof(DesignerEditControl)));

        /// <summary>Identifies the <see cref="ShowCompilerWarningAdorners"/> property.</summary>
        public static readonly DependencyProperty ShowCompilerWarningAdornersProperty = DependencyProperty.Register(
            nameof(ShowCompilerWarningAdorners), typeof(bool), typeof(DesignerEditControl));

        /// <summary>Identifies the <see cref="ShowDeploymentWarningAdorners"/> property.</summary>
        public static readonly DependencyProperty ShowDeploymentWarningAdornersProperty = DependencyProperty.Register(
            nameof(ShowDeploymentWarningAdorners), typeof(bool), typeof(DesignerEditControl));

        /// <summary>Identifies the <see cref="ShowErrorAdorners"/> property.</summary>
        public static readonly DependencyProperty ShowErrorAdornersProperty = DependencyProperty.Register(
            nameof(ShowErrorAdorners), typeof(bool), typeof(DesignerEditControl));

        /// <summary>Raised when one of the designer's own properties (<see cref="ActiveTool"/>, the adorner switches) changes.</summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>Gets or sets the tool the designer works with, its edit control's default tool once initialized; a tool
        /// set while the designer works replaces it (the one before stops, the new one starts).</summary>
        public IDesignerToolViewModel ActiveTool
        {
            get
            {
                return (IDesignerToolViewModel)GetValue(ActiveToolProperty.Property);
            }

            set
            {
                if (ViewModel == null || value == ActiveTool)
                {
                    SetValue(ActiveToolProperty.Property, value);
                    return;
                }
                StopActiveTool();
                SetValue(ActiveToolProperty.Property, value);
                ViewModel.ActiveTool = value;
                StartActiveTool();
            }
        }

        /// <summary>Gets the outermost visual of the designer's tools (the designer itself when no tool shows one): what
        /// takes the pointer before the elements do.</summary>
        public UIElement ToolPanel => _toolVisuals.Count > 0 ? _toolVisuals[0] : (UIElement)this;

        /// <summary>Gets or sets whether the designer shows the compiler's warnings on its elements.</summary>
        public bool ShowCompilerWarningAdorners
        {
            get { return (bool)GetValue(ShowCompilerWarningAdornersProperty); }
            set { SetValue(ShowCompilerWarningAdornersProperty, value); }
        }

        /// <summary>Gets or sets whether the designer shows the deployment's warnings on its elements.</summary>
        public bool ShowDeploymentWarningAdorners
        {
            get { return (bool)GetValue(ShowDeploymentWarningAdornersProperty); }
            set { SetValue(ShowDeploymentWarningAdornersProperty, value); }
        }

        /// <summary>Gets or sets whether the designer shows errors on its elements.</summary>
        public bool ShowErrorAdorners
        {
            get { return (bool)GetValue(ShowErrorAdornersProperty); }
            set { SetValue(ShowErrorAdornersProperty, value); }
        }

        /// <summary>Gets the edit control that was active last in the active document of a host's document manager, or
        /// null when no document is active.</summary>
        /// <param name="host">The host.</param>
        /// <returns>The edit control, or null.</returns>
        public static DocumentEditControl GetActiveDesignerControl(NationalInstruments.Composition.ICompositionHost host)
        {
            return Document.GetActiveDocument(host)?.LastActiveEditor;
        }

        /// <summary>Gets the view model of the designer a visual is in, or null when it is in none.</summary>
        /// <param name="visual">The visual.</param>
        /// <returns>The designer's view model.</returns>
        public static DesignerEditControlViewModel GetDesigner(DependencyObject visual)
        {
            return visual?.GetValue(DesignerProperty) as DesignerEditControlViewModel;
        }

        /// <summary>Gets the view model of the designer of an edit control, or null when it has none.</summary>
        /// <param name="editControl">The edit control.</param>
        /// <returns>The designer's view model.</returns>
        public static IViewModel GetActiveDesigner(DocumentEditControl editControl)
        {
            return editControl?.Designer?.ViewModel;
        }

        /// <summary>Gets the view model of the designer a view model's view is in, or null.</summary>
        /// <param name="viewModel">The view model.</param>
        /// <returns>The designer's view model.</returns>
        public static DesignerEditControlViewModel GetDesigner(IViewModel viewModel)
        {
            return GetDesigner(viewModel?.View.AsUIElement);
        }

        /// <summary>Starts the designer for its edit control: its view model, then the edit control's default tool.</summary>
        /// <param name="editControl">The edit control.</param>
        internal void Initialize(DocumentEditControl editControl)
        {
            var root = editControl.EditorInfo?.RootElement;
            ViewModel = new DesignerEditControlViewModel(editControl)
            {
                Definition = root as Definition ?? root?.GetFirstAncestorOfType<Definition>(),
                EditPanel = EditPanel,
            };
            SetValue(DesignerProperty, ViewModel);
            ViewModel.DesignerControl = this;
            _shownDefinition = ViewModel.Definition;
            _shownDefinition?.AttachUI();
            if (root != null && editControl.DataContext == root && ViewModel.FindOrCreateViewModelForModel(null, root) is ElementViewModel rootViewModel
                && rootViewModel.GetType() != typeof(ElementViewModel))
            {
                // A view model provider's view model of the root (the menu editor's MenuDefinitionViewModel) is what
                // the edit control binds to.
                editControl.DataContext = rootViewModel;
            }
            SetValue(ActiveToolProperty.Property, editControl.CreateDefaultToolForDesigner());
            ViewModel.ActiveTool = ActiveTool;
            StartActiveTool();
            AttachContextPalette();
        }

        /// <inheritdoc />
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property.OwnerType == typeof(DesignerEditControl))
            {
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(e.Property.Name));
            }
        }

        /// <summary>Starts the active tool on the designer: activated, a selection tool's handlers registered, its visuals hosted.</summary>
        private void StartActiveTool()
        {
            (ActiveTool as DesignerToolViewModel)?.Activate(ViewModel, false);
            (ActiveTool as AutoToolViewModel)?.Tools.OfType<DesignerToolViewModel>().ToList().ForEach(tool => tool.Activate(ViewModel, true));
            if (((ActiveTool as AutoToolViewModel)?.SelectionTool ?? ActiveTool as SelectionToolViewModel) is SelectionToolViewModel selectionTool)
            {
                if (selectionTool.Designer == null)
                {
                    selectionTool.Designer = ViewModel;
                    ViewModel.SelectionTool = selectionTool;
                }
                if (selectionTool.View.IsEmpty)
                {
                    selectionTool.View = new PlatformVisual(this);
                }
                SelectionToolViewModel.SetSelectionTool(this, selectionTool);
                selectionTool.RegisterEventHandlers();
            }
            HostTools();
        }

        /// <summary>Stops the designer: its tool and view model are dropped.</summary>
        internal void Cleanup()
        {
            StopActiveTool();
            SetValue(ActiveToolProperty.Property, null);
            DetachContextPalette();
            ClearValue(DesignerProperty);
            _shownDefinition?.DetachUI();
            _shownDefinition = null;
        }

        /// <summary>Stops the active tool on the designer: a selection tool's handlers unregistered, deactivated, its visuals unhosted.</summary>
        private void StopActiveTool()
        {
            ((ActiveTool as AutoToolViewModel)?.SelectionTool ?? ActiveTool as SelectionToolViewModel)?.UnregisterEventHandlers();
            if (ActiveTool is SelectionToolViewModel || ActiveTool is AutoToolViewModel)
            {
                ClearValue(SelectionToolViewModel.SelectionToolProperty);
            }
            (ActiveTool as DesignerToolViewModel)?.Deactivate(ViewModel, true, null);
            (ActiveTool as AutoToolViewModel)?.Tools.OfType<DesignerToolViewModel>().ToList().ForEach(tool => tool.Deactivate(ViewModel, true, null));
            UnhostTools();
        }

        // The definition the designer told it shows it (Definition.UIAttached), told again when the designer stops.
        private Definition _shownDefinition;
    }
}
