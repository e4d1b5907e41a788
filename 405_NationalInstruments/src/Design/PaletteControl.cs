using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Design;

// Written new (declared in no part): the docked palette's view, the plainest working one, from its users (the palette
// control view model, which finds the visuals of its items in it and hears of each made; the docked palette view model,
// which reads whether the pointer is over its sub-palette; the edit controls that show a docked palette).
namespace NationalInstruments.Design
{
    /// <summary>
    /// The docked palette control of an edit control as the palette control view model sees it: its sub-palette.
    /// </summary>
    public interface IInternalDockedPaletteControl
    {
        /// <summary>Gets the sub-palette (the items of the open category), or null while none is made.</summary>
        SubPalette SubPalette { get; }
    }

    /// <summary>
    /// Tells of a visual made in a palette control (the visual of an item).
    /// </summary>
    public class ChildVisualAddedEventArgs : EventArgs
    {
        /// <summary>Initializes a new instance of the <see cref="ChildVisualAddedEventArgs"/> class.</summary>
        /// <param name="childVisual">The visual made.</param>
        public ChildVisualAddedEventArgs(PlatformVisual childVisual)
        {
            ChildVisual = childVisual;
        }

        /// <summary>Gets the visual made.</summary>
        public PlatformVisual ChildVisual { get; }
    }

    /// <summary>
    /// The docked palette of an edit control: a column with the items of each top-level palette (its
    /// CurrentTopLevelPalettes) as icons, and beside it the sub-palette with the items of the open category while its view
    /// model shows one (IsSubPaletteVisible).
    /// </summary>
    public class PaletteControl : Control, IDockedPaletteControl, IInternalDockedPaletteControl, System.ComponentModel.INotifyPropertyChanged
    {
        private readonly Dictionary<IPaletteItemViewModel, FrameworkElement> _visuals = new Dictionary<IPaletteItemViewModel, FrameworkElement>();

        /// <summary>Initializes a new instance of the <see cref="PaletteControl"/> class.</summary>
        /// <param name="viewModel">The view model of the palette (a docked palette or palette control view model).</param>
        public PaletteControl(IDockedPaletteViewModel viewModel)
        {
            DataContext = viewModel;
            SubPalette = new SubPalette(viewModel);
            if (viewModel is System.ComponentModel.INotifyPropertyChanged notifying)
            {
                notifying.PropertyChanged += (sender, args) =>
                {
                    if (args.PropertyName == nameof(PaletteControlViewModel.IconSize))
                    {
                        PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(IconSize)));
                    }
                };
            }
            SubPalette.SetBinding(VisibilityProperty, new Binding(nameof(DockedPaletteViewModel.IsSubPaletteVisible)) { Converter = new BooleanToVisibilityConverter() });

            var rootGrid = new FrameworkElementFactory(typeof(PaletteGridView));
            rootGrid.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(IPaletteItemViewModel.Children)));
            rootGrid.SetValue(PaletteGridView.WidthProperty, 48.0);
            var roots = new ItemsControl { ItemTemplate = new DataTemplate { VisualTree = rootGrid } };
            roots.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(DockedPaletteViewModel.CurrentTopLevelPalettes)));

            var panel = new DockPanel();
            var overlayPanel = new StackPanel();
            DockPanel.SetDock(overlayPanel, Dock.Top);
            panel.Children.Add(overlayPanel);
            foreach (var overlay in ParentOverlays(viewModel))
            {
                if (overlay.Content.AsUIElement != null)
                {
                    overlayPanel.Children.Add(overlay.Content.AsUIElement);
                }
            }
            var rootScroller = new ScrollViewer { Content = roots, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
            DockPanel.SetDock(rootScroller, Dock.Left);
            panel.Children.Add(rootScroller);
            panel.Children.Add(SubPalette);
            _content = panel;
            AddVisualChild(panel);
            AddLogicalChild(panel);
        }

        private readonly FrameworkElement _content;

        /// <summary>
        /// Makes the elements laid over the palette (by the exported <see cref="IDockedPaletteOverlayElementFactory"/>s
        /// of the palette's host) and parents them: the palette's view model keeps them, each is told of the view model
        /// and of what to call when it shows or hides, and the palette's visibility is worked out with them.
        /// </summary>
        private static IEnumerable<IDockedPaletteOverlayElement> ParentOverlays(IDockedPaletteViewModel viewModel)
        {
            var docked = viewModel as DockedPaletteViewModel;
            var control = viewModel as PaletteControlViewModel;
            var host = docked?.Host ?? control?.Host;
            if (host == null || host.IsDisposed)
            {
                return Enumerable.Empty<IDockedPaletteOverlayElement>();
            }
            var overlays = host.GetSharedExportedValues<IDockedPaletteOverlayElementFactory>()
                .Select(factory => factory.CreateDockedPaletteOverlayElement())
                .Where(overlay => overlay != null)
                .ToList();
            if (docked != null)
            {
                docked.Overlays = overlays;
                overlays.ForEach(overlay => overlay.OnContentParented(docked, docked.OnOverlayVisibilityChanged));
                docked.RecomputeVisibility();
            }
            else
            {
                control.Overlays = overlays;
                overlays.ForEach(overlay => overlay.OnContentParented(control, control.OnOverlayVisibilityChanged));
                control.RecomputeState();
            }
            return overlays;
        }

        /// <inheritdoc />
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <inheritdoc />
        public IDockedPaletteViewModel ViewModel => DataContext as IDockedPaletteViewModel;

        /// <summary>Gets the size of the items' icons (the palette control's, which shrink when its palettes don't fit;
        /// 40 otherwise).</summary>
        public int IconSize => (ViewModel as PaletteControlViewModel)?.IconSize ?? 40;

        /// <inheritdoc />
        public PlatformVisual Visual => new PlatformVisual(this);

        /// <inheritdoc />
        public SubPalette SubPalette { get; }

        /// <summary>Gets the height the palette's columns have (the control's height).</summary>
        /// <returns>The height.</returns>
        public double GetContainerHeight() => ActualHeight;

        /// <summary>Gets the visual that shows an item (an item button), when one does.</summary>
        /// <param name="viewModel">The item.</param>
        /// <param name="visual">The visual, or null.</param>
        /// <returns>Whether a visual shows the item.</returns>
        public bool TryGetVisualForViewModel(IPaletteItemViewModel viewModel, out FrameworkElement visual)
        {
            visual = null;
            return viewModel != null && _visuals.TryGetValue(viewModel, out visual);
        }

        /// <summary>Waits for the palette's opening to complete: this control opens its sub-palette with no animation, so
        /// it waits for the layout and loading its dispatcher has queued (each item button registers its visual when loaded).</summary>
        /// <returns>A task that completes when they have run.</returns>
        public System.Threading.Tasks.Task WaitForAnimationsToCompleteAsync()
        {
            return Dispatcher.InvokeAsync(() => { }, System.Windows.Threading.DispatcherPriority.Loaded).Task;
        }

        /// <summary>Lets the visual of an item show another item (the same item of a palette made again).</summary>
        /// <param name="oldViewModel">The item it showed.</param>
        /// <param name="newViewModel">The item it shows now.</param>
        public void UpdateViewModelAssociationForVisual(IPaletteItemViewModel oldViewModel, IPaletteItemViewModel newViewModel)
        {
            FrameworkElement visual;
            if (oldViewModel != null && newViewModel != null && _visuals.TryGetValue(oldViewModel, out visual))
            {
                _visuals.Remove(oldViewModel);
                _visuals[newViewModel] = visual;
            }
        }

        /// <summary>Keeps the visual of an item made in the control (an item button once it is loaded).</summary>
        /// <param name="visual">The visual; its data context is the item.</param>
        internal void RegisterItemVisual(FrameworkElement visual)
        {
            var item = visual.DataContext as IPaletteItemViewModel;
            if (item == null)
            {
                return;
            }
            _visuals[item] = visual;
            (ViewModel as PaletteControlViewModel)?.NotifyChildVisualCreated(new PlatformVisual(visual));
        }

        /// <inheritdoc />
        protected override int VisualChildrenCount => 1;

        /// <inheritdoc />
        protected override System.Windows.Media.Visual GetVisualChild(int index) => _content;

        /// <inheritdoc />
        protected override Size MeasureOverride(Size constraint)
        {
            _content.Measure(constraint);
            return _content.DesiredSize;
        }

        /// <inheritdoc />
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            _content.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }
    }

    /// <summary>
    /// The docked palette of an edit control showing a <see cref="DockedPaletteViewModel"/> (the designers' docked
    /// palette unless the new palette feature is on).
    /// </summary>
    public class DockedPaletteControl : PaletteControl
    {
        /// <summary>Initializes a new instance of the <see cref="DockedPaletteControl"/> class.</summary>
        /// <param name="viewModel">The docked palette's view model.</param>
        public DockedPaletteControl(DockedPaletteViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
