using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A button of the shell's panes and dialogs that drops down a menu of shell commands. Commands are added as
    /// <see cref="PopupMenuItem"/>s; clicking the button opens the menu below it. A subclass that shows its own popup
    /// sets <see cref="FrameworkElement.ContextMenu"/> to null and keeps <see cref="IsDropDownOpen"/> in step itself.
    /// </summary>
    public class ShellDropDownButton : ToggleButton, ICommandSourceEx
    {
        /// <summary>Whether the drop-down is open.</summary>
        public static readonly DependencyProperty IsDropDownOpenProperty = DependencyProperty.Register(
            nameof(IsDropDownOpen), typeof(bool), typeof(ShellDropDownButton), new PropertyMetadata(false, OnIsDropDownOpenChanged));

        private readonly ContextMenu _dropDown;

        public ShellDropDownButton()
        {
            _dropDown = new ContextMenu { PlacementTarget = this, Placement = PlacementMode.Bottom };
            _dropDown.Closed += (sender, e) => IsDropDownOpen = false;
            ContextMenu = _dropDown;
        }

        /// <summary>Gets or sets whether the drop-down is open.</summary>
        public bool IsDropDownOpen
        {
            get { return (bool)GetValue(IsDropDownOpenProperty); }
            set { SetValue(IsDropDownOpenProperty, value); }
        }

        /// <summary>Gets or sets whether the drop-down stays open when one of its items is clicked, and a click of the
        /// button opens it rather than toggling it.</summary>
        public bool DropDownStaysOpen { get; set; }

        /// <summary>Gets the items of the drop-down menu.</summary>
        public ItemCollection Items => _dropDown.Items;

        /// <summary>Gets the commands of the drop-down's items, in order.</summary>
        public IEnumerable<ICommandEx> Commands => Items.OfType<ICommandSourceEx>().Select(item => item.Command).OfType<ICommandEx>();

        /// <summary>Adds a menu item for <paramref name="command"/> and returns it.</summary>
        public ICommandSourceEx AddItem(ICommandEx command)
        {
            var item = PopupMenuItem.Create(command);
            AddItem(item);
            return item;
        }

        /// <summary>Adds an item (a menu item or another command source) to the drop-down.</summary>
        public void AddItem(ICommandSourceEx item)
        {
            if (item is MenuItem menuItem && DropDownStaysOpen)
            {
                menuItem.StaysOpenOnClick = true;
            }
            Items.Add(item);
        }

        /// <summary>Removes every item of the drop-down.</summary>
        public void ClearItems() => Items.Clear();

        protected override void OnClick()
        {
            base.OnClick();
            if (ContextMenu == _dropDown && Items.Count > 0)
            {
                IsDropDownOpen = DropDownStaysOpen || !IsDropDownOpen;
            }
        }

        private static void OnIsDropDownOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var button = (ShellDropDownButton)d;
            bool open = (bool)e.NewValue;
            button.IsChecked = open;
            if (button.ContextMenu == button._dropDown && button._dropDown.IsOpen != open)
            {
                button._dropDown.IsOpen = open;
            }
        }
    }
}
