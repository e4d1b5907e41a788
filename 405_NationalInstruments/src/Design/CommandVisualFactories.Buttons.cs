using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

// Written new (declared in no part): the toggle, link, split-button and uniform-column factories that the component
// editor (390), the controls' ribbons (362) and the system diagram (341) show their commands with; the browse button
// and its row that the VI-reference screens (351, 381, 235) show.
namespace NationalInstruments.Design
{
    /// <summary>
    /// Shows a command (an on/off state, such as a filter) as a <see cref="ShellToggleButton"/>.
    /// </summary>
    public class ToggleButtonFactory : ButtonBaseFactory<ToggleButtonFactory>
    {
        private static readonly Lazy<ToggleButtonFactory> _forToolBar = new Lazy<ToggleButtonFactory>(() => new ToggleButtonFactory { CreateLabel = false, ShowToolTip = true });

        /// <summary>Gets the shared factory of tool bar toggle buttons (no label; the command's label is the tool tip).</summary>
        public static ICommandVisualFactory ForToolBar => _forToolBar.Value;

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            return CreateButton<ShellToggleButton>(Large, RenderImageAsMask);
        }
    }

    /// <summary>
    /// Shows a command as a <see cref="ShellHyperlinkButton"/>: a link whose press executes the command.
    /// </summary>
    public class HyperlinkButtonFactory : ButtonBaseFactory<HyperlinkButtonFactory>
    {
        /// <summary>Initializes a new instance of the <see cref="HyperlinkButtonFactory"/> class; the link shows the
        /// command's label.</summary>
        public HyperlinkButtonFactory()
        {
            ShowContentLabel = true;
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            return new ShellHyperlinkButton();
        }
    }

    /// <summary>
    /// Shows a group as a split button: a press on the button executes the group's command; its children are the
    /// entries of the menu the button drops down (a right press, or the context-menu key).
    /// </summary>
    public class SplitButtonLayoutFactory : VisualLayoutFactory
    {
        private static readonly Lazy<SplitButtonLayoutFactory> _forToolBar =
            new Lazy<SplitButtonLayoutFactory>(() => new SplitButtonLayoutFactory { CreateLabel = false, ShowToolTip = true });

        private static readonly Lazy<SplitButtonLayoutFactory> _forConfigurationPane =
            new Lazy<SplitButtonLayoutFactory>(() => new SplitButtonLayoutFactory { CreateLabel = true });

        /// <summary>Gets the factory of a tool bar's split buttons.</summary>
        public static ICommandVisualLayoutFactory ForToolBar => _forToolBar.Value;

        /// <summary>Gets or sets whether the button shows the command's label as its content (else its image, when the
        /// factory creates no label).</summary>
        public bool ShowContentLabel { get; set; } = true;

        /// <summary>Gets or sets whether the button draws its image as a mask in its foreground brush (the shell buttons
        /// do; a button that draws its image in colour ignores the flag).</summary>
        public bool RenderImageAsMask { get; set; } = true;

        /// <summary>Gets or sets whether the drop-down's menu items show their commands' images (hidden keeps their
        /// room, collapsed takes it away).</summary>
        public Visibility DropDownItemsIconVisibility { get; set; } = Visibility.Visible;

        /// <summary>Gets the factory of the configuration pane's split buttons (labelled).</summary>
        public static ICommandVisualLayoutFactory ForConfigurationPane => _forConfigurationPane.Value;

        /// <inheritdoc />
        public override IVisualCollectionProvider GetVisualCollectionProvider(PlatformVisual visual)
        {
            var menu = (visual.Visual as ShellButton)?.ContextMenu;
            return menu == null ? null : new CollectionOrderVisualCollectionProvider(menu.Items);
        }

        /// <inheritdoc />
        public override ICommandVisualFactory GetDefaultVisualFactory(ICommandEx command)
        {
            return DropDownItemsIconVisibility == Visibility.Visible ? SplitMenuItemFactory.Instance : new SplitMenuItemFactory { IconVisibility = DropDownItemsIconVisibility };
        }

        /// <inheritdoc />
        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context = null)
        {
            base.Attach(command, visual, context);
            if (CreateLabel == true && command != null && visual.Visual is ShellButton button)
            {
                button.Content = command.LabelTitle;
            }
            else if (command != null && visual.Visual is ShellButton imageButton)
            {
                var image = command.SmallImageSource ?? command.LargeImageSource;
                imageButton.Content = ShowContentLabel || image == null ? (object)command.LabelTitle : new Image { Source = image, Stretch = Stretch.None };
            }
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            var button = ButtonBaseFactory<ButtonFactory>.CreateButton<ShellButton>(false, RenderImageAsMask);
            button.ContextMenu = new ContextMenu { PlacementTarget = button, Placement = PlacementMode.Bottom };
            return button;
        }

        private sealed class SplitMenuItemFactory : VisualFactory
        {
            public static readonly SplitMenuItemFactory Instance = new SplitMenuItemFactory();

            public Visibility IconVisibility { get; set; } = Visibility.Visible;

            protected override PlatformVisual CreateVisual()
            {
                return new MenuItem();
            }

            public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context = null)
            {
                base.Attach(command, visual, context);
                if (IconVisibility != Visibility.Visible && visual.Visual is MenuItem item)
                {
                    item.Icon = IconVisibility == Visibility.Hidden ? new Image { Visibility = Visibility.Hidden, Width = 16, Height = 16 } : null;
                }
            }
        }
    }

    /// <summary>
    /// Lays out a group's children side by side in columns of one width (a row of buttons).
    /// </summary>
    public class UniformColumnLayoutFactory : VisualLayoutFactory
    {
        /// <summary>Gets or sets the margin of the grid that holds the columns; null leaves none.</summary>
        public Thickness? InnerGridMargin { get; set; }

        /// <inheritdoc />
        public override IVisualCollectionProvider GetVisualCollectionProvider(PlatformVisual visual)
        {
            var grid = GetPrimaryVisual(visual).Visual as UniformGrid;
            return grid == null ? null : new CollectionOrderVisualCollectionProvider(grid.Children);
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            var grid = new UniformGrid { Rows = 1 };
            if (InnerGridMargin.HasValue)
            {
                grid.Margin = InnerGridMargin.Value;
            }
            return grid;
        }
    }
}

namespace NationalInstruments.Design
{
    /// <summary>
    /// Lays out a group's two children side by side, each taking an equal share of the width (a value and its unit, two
    /// related settings).
    /// </summary>
    public class TwoProportionalWidthControlsLayoutFactory : GridLayoutFactory
    {
        /// <summary>Initializes a new instance of the <see cref="TwoProportionalWidthControlsLayoutFactory"/> class.</summary>
        public TwoProportionalWidthControlsLayoutFactory()
        {
            // two equal star columns (the grid layout's columns when none are given)
            NumberOfColumns = 2;
            ColumnSpacing = 6;
        }
    }
}

namespace NationalInstruments.Design
{
    /// <summary>
    /// Shows a command's image (its small image, else its large one), updated as the command's image changes when the
    /// command is attached again (a status icon).
    /// </summary>
    public class ImageFactory : VisualFactory
    {
        private static readonly Lazy<ImageFactory> _forConfigurationPane = new Lazy<ImageFactory>(() => new ImageFactory { CreateLabel = false });

        /// <summary>Gets the shared factory of images in the configuration pane (no label).</summary>
        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPane.Value;

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            return new ShellContentControl { Content = new Image { Stretch = System.Windows.Media.Stretch.None } };
        }

        /// <inheritdoc />
        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context = null)
        {
            base.Attach(command, visual, context);
            if (command != null && (GetPrimaryVisual(visual).Visual as ContentControl)?.Content is Image image)
            {
                image.Source = command.SmallImageSource ?? command.LargeImageSource;
            }
        }
    }

    /// <summary>
    /// Shows a command as a button of a fixed width (the buttons of a configuration pane line up whatever their labels),
    /// placed as <see cref="HorizontalAlign"/> says.
    /// </summary>
    public class FixedSizeButtonFactory : ButtonBaseFactory<FixedSizeButtonFactory>
    {
        private static readonly Lazy<FixedSizeButtonFactory> _imageButtonForConfigurationPane = new Lazy<FixedSizeButtonFactory>(
            () => new FixedSizeButtonFactory { CreateLabel = false, ShowContentLabel = false, ButtonWidth = 24 });

        /// <summary>Gets the shared factory of the configuration pane's image buttons: the command's small image, no label.</summary>
        public static ICommandVisualFactory ImageButtonForConfigurationPane => _imageButtonForConfigurationPane.Value;

        /// <summary>Initializes a new instance of the <see cref="FixedSizeButtonFactory"/> class; the button shows the
        /// command's label.</summary>
        public FixedSizeButtonFactory()
        {
            ShowContentLabel = true;
        }

        /// <summary>Gets or sets the width of the button.</summary>
        public double ButtonWidth { get; set; } = 100;

        /// <summary>Gets or sets where the button stands across its place.</summary>
        public HorizontalAlignment HorizontalAlign { get; set; } = HorizontalAlignment.Stretch;

        /// <summary>Gets or sets the size of the button (371's calibration buttons); null leaves the width to
        /// <see cref="ButtonWidth"/> and the height to the button.</summary>
        public Size? ButtonSize { get; set; }

        /// <summary>Gets or sets how the button's image and label stand beside each other; kept for the callers that
        /// set it, the shell button lays its content out itself.</summary>
        public Orientation ContentOrientation { get; set; } = Orientation.Horizontal;

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            var button = CreateButton<ShellButton>(Large, RenderImageAsMask);
            button.Width = ButtonSize?.Width ?? ButtonWidth;
            if (ButtonSize.HasValue)
            {
                button.Height = ButtonSize.Value.Height;
            }
            button.HorizontalAlignment = HorizontalAlign;
            return button;
        }
    }

    /// <summary>
    /// Shows a command as the small browse button ("...") after a read-only value in a configuration pane row: no label of
    /// its own, the command's label as its tool tip; a press executes the command.
    /// </summary>
    public class EllipsisButtonFactory : ButtonBaseFactory<EllipsisButtonFactory>
    {
        private static readonly Lazy<EllipsisButtonFactory> _forConfigurationPane = new Lazy<EllipsisButtonFactory>(() => new EllipsisButtonFactory { CreateLabel = false });

        /// <summary>Gets the shared factory of the configuration pane's browse buttons (no label).</summary>
        public static new ICommandVisualFactory ForConfigurationPane => _forConfigurationPane.Value;

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            var button = CreateButton<ShellButton>(false, RenderImageAsMask);
            button.Content = "...";
            button.MinWidth = 24;
            button.HorizontalAlignment = HorizontalAlignment.Right;
            return button;
        }
    }

    /// <summary>
    /// Lays out a group as its label, then its children in one row: a value that takes the width, then the browse button
    /// (<see cref="EllipsisButtonFactory"/>) last.
    /// </summary>
    public class EllipsisButtonLayoutFactory : NColumnLayoutFactory
    {
        private static readonly Lazy<EllipsisButtonLayoutFactory> _forConfigurationPane = new Lazy<EllipsisButtonLayoutFactory>(() => new EllipsisButtonLayoutFactory
        {
            ColumnDefinitions = new[] { new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }, new ColumnDefinition { Width = GridLength.Auto } },
            CreateLabel = true,
        });

        /// <summary>Gets the shared layout of the configuration pane's rows with a browse button.</summary>
        public static ICommandVisualLayoutFactory ForConfigurationPane => _forConfigurationPane.Value;
    }

    /// <summary>
    /// Shows a separator line between commands.
    /// </summary>
    public class SeparatorFactory : VisualFactory
    {
        private static readonly Lazy<SeparatorFactory> _forConfigurationPane = new Lazy<SeparatorFactory>(() => new SeparatorFactory { CreateLabel = false });

        private static readonly Lazy<SeparatorFactory> _forToolBar = new Lazy<SeparatorFactory>(() => new SeparatorFactory { CreateLabel = false, _toolBarStyle = true });

        private bool _toolBarStyle;

        /// <summary>Gets the shared factory of the configuration pane's separators.</summary>
        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPane.Value;

        /// <summary>Gets the shared factory of a tool bar's separators (a line across the bar, in the tool bar's separator style).</summary>
        public static ICommandVisualFactory ForToolBar => _forToolBar.Value;

        /// <summary>Gets or sets whether the separator shows.</summary>
        public PlatformVisibility Visible { get; set; } = PlatformVisibility.Visible;

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            var separator = new Separator { Visibility = Visible.ToPlatformSpecificVisibility() };
            if (_toolBarStyle)
            {
                separator.SetResourceReference(FrameworkElement.StyleProperty, System.Windows.Controls.ToolBar.SeparatorStyleKey);
            }
            return separator;
        }
    }
}

namespace NationalInstruments.Design
{
    /// <summary>
    /// Shows a zoom command (<see cref="DocumentCommands.Zoom"/>) as a narrow text box of the zoom percentage.
    /// </summary>
    public class ZoomControlFactory : TextBoxFactory
    {
        private static readonly Lazy<ZoomControlFactory> _forToolBar = new Lazy<ZoomControlFactory>(() => new ZoomControlFactory { CreateLabel = false, Width = 56, SelectOnFocus = true });

        /// <summary>Gets the shared factory of a tool bar's zoom box.</summary>
        public static ICommandVisualFactory ForToolBar => _forToolBar.Value;
    }
}
