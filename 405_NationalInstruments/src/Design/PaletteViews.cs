using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Design;

// Written new (declared in no part): the plainest working views of the palettes' items, from their users (the docked
// palette view model's sub-palette, the favorites converter, the palette item image, and 351's, 381's and 270's unplaced
// items palettes, which make a SubPalette for their view model, a PaletteGridView and find the PaletteItemButtons).
namespace NationalInstruments.Design
{
    /// <summary>
    /// The button of a palette item (its data context): it shows the item's image with its overlay and its name as a
    /// tool tip; a click opens a category (through the palette's navigate command) or places a leaf (it follows the
    /// pointer until the next click); dragging it drags the leaf onto a diagram.
    /// </summary>
    public class PaletteItemButton : Button
    {
        private Point? _pressPoint;

        /// <summary>Initializes a new instance of the <see cref="PaletteItemButton"/> class.</summary>
        public PaletteItemButton()
        {
            var image = new PaletteItemImage { Width = 40, Height = 40 };
            image.SetBinding(Image.SourceProperty, new Binding(nameof(IPaletteItemViewModel.Image)));
            Content = image;
            SetBinding(ToolTipProperty, new Binding(nameof(IPaletteItemViewModel.Name)));
            Padding = new Thickness(1);
            Margin = new Thickness(1);
            Loaded += (sender, args) => VisualTreeWalker.FindAncestorOfType<PaletteControl>(this)?.RegisterItemVisual(this);
        }

        /// <summary>Gets the palette item the button shows.</summary>
        public IPaletteItemViewModel ViewModel => DataContext as IPaletteItemViewModel;

        /// <inheritdoc />
        protected override void OnToolTipOpening(ToolTipEventArgs e)
        {
            base.OnToolTipOpening(e);
            // An item whose tool tip was hidden (DockedPaletteItemViewModel.SetShowUnplacedItemsToolTip) shows none.
            e.Handled |= (ViewModel as DockedPaletteItemViewModel)?.ShowUnplacedItemsToolTip == false;
        }

        /// <inheritdoc />
        protected override void OnClick()
        {
            base.OnClick();
            var item = ViewModel;
            if (item == null)
            {
                return;
            }
            if (item.IsBranch)
            {
                var palette = VisualTreeWalker.FindAncestorOfType<PaletteGridView>(this)?.DockedPaletteViewModel
                    ?? VisualTreeWalker.FindAncestorOfType<PaletteControl>(this)?.ViewModel;
                var navigate = (palette as DockedPaletteViewModel)?.NavigatePaletteCommand ?? (palette as PaletteControlViewModel)?.NavigatePaletteCommand;
                navigate?.Execute(item);
                return;
            }
            item.StartDraggingAsync(true).IgnoreAwait(nameof(PaletteItemButton));
        }

        /// <inheritdoc />
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            _pressPoint = e.GetPosition(this);
            base.OnPreviewMouseLeftButtonDown(e);
        }

        /// <inheritdoc />
        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);
            var item = ViewModel;
            if (_pressPoint == null || e.LeftButton != MouseButtonState.Pressed || item == null || !item.IsLeaf)
            {
                return;
            }
            var moved = e.GetPosition(this) - _pressPoint.Value;
            if (System.Math.Abs(moved.X) >= System.Windows.SystemParameters.MinimumHorizontalDragDistance || System.Math.Abs(moved.Y) >= System.Windows.SystemParameters.MinimumVerticalDragDistance)
            {
                _pressPoint = null;
                item.StartDraggingAsync(false).IgnoreAwait(nameof(PaletteItemButton));
            }
        }

        /// <inheritdoc />
        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            _pressPoint = null;
            base.OnPreviewMouseLeftButtonUp(e);
        }
    }

    /// <summary>
    /// A grid of palette items' buttons (its items source), in rows of icons.
    /// </summary>
    public class PaletteGridView : ItemsControl
    {
        /// <summary>Initializes a new instance of the <see cref="PaletteGridView"/> class.</summary>
        public PaletteGridView()
        {
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));
            ItemTemplate = new DataTemplate { VisualTree = new FrameworkElementFactory(typeof(PaletteItemButton)) };
        }

        /// <summary>Gets or sets the view model of the palette the grid belongs to.</summary>
        public IDockedPaletteViewModel DockedPaletteViewModel { get; set; }

        /// <summary>Gets or sets the edit control whose document the grid's items are placed into (351's unplaced items palette).</summary>
        public NationalInstruments.Shell.DocumentEditControl DocumentEditControl { get; set; }

        /// <summary>Gets or sets how many items a row holds at most; 0 (the default) for as many as fit.</summary>
        public int MaxNodesPerRowInGridView
        {
            get
            {
                return _maxNodesPerRow;
            }

            set
            {
                _maxNodesPerRow = value;
                var panel = new FrameworkElementFactory(value > 0 ? typeof(System.Windows.Controls.Primitives.UniformGrid) : typeof(WrapPanel));
                if (value > 0)
                {
                    panel.SetValue(System.Windows.Controls.Primitives.UniformGrid.ColumnsProperty, value);
                    panel.SetValue(VerticalAlignmentProperty, VerticalAlignment.Top);
                }
                ItemsPanel = new ItemsPanelTemplate(panel);
            }
        }

        /// <summary>Gets or sets whether the items' buttons show their tool tips (true by default).</summary>
        public bool ShowInfoTips
        {
            get
            {
                return _showInfoTips;
            }

            set
            {
                _showInfoTips = value;
                var button = new FrameworkElementFactory(typeof(PaletteItemButton));
                button.SetValue(ToolTipService.IsEnabledProperty, value);
                ItemTemplate = new DataTemplate { VisualTree = button };
            }
        }

        /// <summary>Gets or sets whether the grid offers to show its items in one list; held, as this grid shows no such
        /// button.</summary>
        public bool ShowSmashButton { get; set; } = true;

        /// <summary>Gets or sets whether the grid offers its view choices; held, as this grid shows no such buttons.</summary>
        public bool ShowViewButtons { get; set; } = true;

        private int _maxNodesPerRow;
        private bool _showInfoTips = true;
    }

    /// <summary>
    /// The sub-palette of a docked palette: the items of its open category (of the palette's selected category for a
    /// palette view model, or of the category that is its data context).
    /// </summary>
    public class SubPalette : ContentControl
    {
        /// <summary>Initializes a new instance of the <see cref="SubPalette"/> class.</summary>
        /// <param name="viewModel">The docked palette's view model, or the category shown.</param>
        public SubPalette(object viewModel)
        {
            DataContext = viewModel;
            PaletteGridViewControl = new PaletteGridView { DockedPaletteViewModel = viewModel as IDockedPaletteViewModel };
            var path = viewModel is IPaletteItemViewModel
                ? nameof(IPaletteItemViewModel.Children)
                : nameof(DockedPaletteViewModel.SelectedPalette) + "." + nameof(IPaletteItemViewModel.Children);
            PaletteGridViewControl.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(path));
            Content = new ScrollViewer
            {
                Content = PaletteGridViewControl,
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled,
            };
        }

        /// <summary>Gets the grid of the items.</summary>
        public PaletteGridView PaletteGridViewControl { get; }

        /// <summary>Shows the items again (the palette's items changed).</summary>
        public void Refresh()
        {
            PaletteGridViewControl.GetBindingExpression(ItemsControl.ItemsSourceProperty)?.UpdateTarget();
            PaletteGridViewControl.Items.Refresh();
        }
    }
}
