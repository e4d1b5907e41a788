using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    // Written new (declared in no part): the drop-down button of a tool bar group, as 288's data pane shows its sort
    // commands: the group's command is the button, its children the entries of the menu the button drops down.

    /// <summary>
    /// Shows a group as a button that drops down a menu of the group's commands.
    /// </summary>
    public class DropDownButtonLayoutFactory : VisualLayoutFactory
    {
        private static readonly Lazy<DropDownButtonLayoutFactory> _forToolBar = new Lazy<DropDownButtonLayoutFactory>(() => new DropDownButtonLayoutFactory { CreateLabel = false });

        /// <summary>Gets the factory of a tool bar's drop-down buttons.</summary>
        public static ICommandVisualLayoutFactory ForToolBar => _forToolBar.Value;

        private static readonly Lazy<DropDownButtonLayoutFactory> _forToolBarWithoutImageMask = new Lazy<DropDownButtonLayoutFactory>(() => new DropDownButtonLayoutFactory { CreateLabel = false, RenderImageAsMask = false });
        private static readonly Lazy<DropDownButtonLayoutFactory> _forConfigurationPaneWithoutIcon = new Lazy<DropDownButtonLayoutFactory>(() => new DropDownButtonLayoutFactory { CreateLabel = false, ShowContentLabel = true });

        private static readonly Lazy<DropDownButtonLayoutFactory> _forToolBarDropDownStaysOpen = new Lazy<DropDownButtonLayoutFactory>(() => new DropDownButtonLayoutFactory { CreateLabel = false, StaysOpen = true });

        /// <summary>Gets the tool bar's drop-down button whose menu stays open while its content is used (381's annotations:
        /// check boxes); the button closes it.</summary>
        public static ICommandVisualLayoutFactory ForToolBarDropDownStaysOpen => _forToolBarDropDownStaysOpen.Value;

        /// <summary>Gets or sets whether the dropped-down menu stays open while its content is used, until the button is
        /// pressed again.</summary>
        public bool StaysOpen { get; set; }

        /// <summary>Gets the tool bar's drop-down button whose image is drawn in its own colours.</summary>
        public static ICommandVisualLayoutFactory ForToolBarWithoutImageMask => _forToolBarWithoutImageMask.Value;

        /// <summary>Gets the configuration pane's drop-down button that shows its label and arrow, no image.</summary>
        public static ICommandVisualLayoutFactory ForConfigurationPaneWithoutIcon => _forConfigurationPaneWithoutIcon.Value;

        /// <summary>Gets or sets whether a button without its label shows the command's large image (else its small one).</summary>
        public bool Large { get; set; }

        /// <summary>Gets or sets whether the image is drawn as a mask in the button's foreground (the shell buttons draw
        /// their content so; an image in its own colours ignores it).</summary>
        public bool RenderImageAsMask { get; set; } = true;

        /// <summary>Gets or sets whether the button shows the group command's label, followed by the drop-down arrow.</summary>
        public bool ShowContentLabel { get; set; }

        /// <summary>Gets or sets whether the drop-down arrow beside the label is the large one.</summary>
        public bool UseLargeDropDownArrow { get; set; }

        /// <summary>Gets or sets the padding of the button; null leaves the button's own.</summary>
        public System.Windows.Thickness? Padding { get; set; }

        /// <summary>Gets or sets the style of the button; null leaves the button's own.</summary>
        public System.Windows.Style Style { get; set; }

        /// <summary>Gets or sets whether the button shows (a hidden one still carries its group's commands).</summary>
        public PlatformVisibility Visible { get; set; } = PlatformVisibility.Visible;

        /// <inheritdoc />
        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context = null)
        {
            base.Attach(command, visual, context);
            if (ShowContentLabel && command != null && GetPrimaryVisual(visual).Visual is ShellToggleButton button)
            {
                var arrowSize = UseLargeDropDownArrow ? 8 : 5;
                var content = new StackPanel { Orientation = Orientation.Horizontal };
                content.Children.Add(new TextBlock { Text = command.LabelTitle, VerticalAlignment = System.Windows.VerticalAlignment.Center });
                content.Children.Add(new System.Windows.Shapes.Polygon
                {
                    Points = new System.Windows.Media.PointCollection { new System.Windows.Point(0, 0), new System.Windows.Point(arrowSize, 0), new System.Windows.Point(arrowSize / 2.0, arrowSize / 2.0) },
                    Fill = System.Windows.Media.Brushes.Black,
                    Margin = new System.Windows.Thickness(4, 0, 0, 0),
                    VerticalAlignment = System.Windows.VerticalAlignment.Center
                });
                button.Content = content;
            }
            else if (command != null && GetPrimaryVisual(visual).Visual is ShellToggleButton imageButton)
            {
                var source = Large ? command.LargeImageSource ?? command.SmallImageSource : command.SmallImageSource ?? command.LargeImageSource;
                imageButton.Content = source == null ? (object)command.LabelTitle : new System.Windows.Controls.Image { Source = source, Stretch = System.Windows.Media.Stretch.None };
            }
        }

        /// <inheritdoc />
        public override IVisualCollectionProvider GetVisualCollectionProvider(PlatformVisual visual)
        {
            var menu = (GetPrimaryVisual(visual).Visual as ShellToggleButton)?.ContextMenu;
            return menu == null ? null : new CollectionOrderVisualCollectionProvider(menu.Items);
        }

        /// <inheritdoc />
        public override ICommandVisualFactory GetDefaultVisualFactory(ICommandEx command)
        {
            return MenuItemFactory.Instance;
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            var button = new ShellToggleButton { Visibility = Visible.ToPlatformSpecificVisibility() };
            if (Padding.HasValue)
            {
                button.Padding = Padding.Value;
            }
            if (Style != null)
            {
                button.Style = Style;
            }
            var menu = new ContextMenu { PlacementTarget = button, Placement = PlacementMode.Bottom, StaysOpen = StaysOpen };
            button.ContextMenu = menu;
            button.Checked += (sender, e) => menu.IsOpen = true;
            button.Unchecked += (sender, e) => menu.IsOpen = false;
            menu.Closed += (sender, e) => button.IsChecked = false;
            return button;
        }

        private sealed class MenuItemFactory : VisualFactory
        {
            public static readonly MenuItemFactory Instance = new MenuItemFactory();

            protected override PlatformVisual CreateVisual()
            {
                return new MenuItem();
            }
        }
    }
}
