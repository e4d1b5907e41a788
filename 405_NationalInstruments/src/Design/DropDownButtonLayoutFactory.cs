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

        /// <inheritdoc />
        public override IVisualCollectionProvider GetVisualCollectionProvider(PlatformVisual visual)
        {
            var menu = (visual.Visual as ShellToggleButton)?.ContextMenu;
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
            var button = new ShellToggleButton();
            var menu = new ContextMenu { PlacementTarget = button, Placement = PlacementMode.Bottom };
            button.ContextMenu = menu;
            button.Checked += (sender, e) => menu.IsOpen = true;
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
