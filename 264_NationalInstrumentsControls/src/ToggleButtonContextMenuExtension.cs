using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Helps deal with the scenario of a toggle button + context menu to drop down on toggle click.
    /// </summary>
    public static class ToggleButtonContextMenuExtension
    {
        /// <summary>
        /// Dependency property for DropDown binding.
        /// </summary>
        public static readonly DependencyProperty DropDownProperty =
            DependencyProperty.RegisterAttached("DropDown", typeof(ContextMenu), typeof(ToggleButtonContextMenuExtension), new PropertyMetadata(null, DropDownChanged));

        /// <summary>
        /// Binding IsOpen to IsChecked with the default binding mode ties the two together, so
        /// clicking the toggle opens the menu below the button. Changing or clearing the property
        /// removes an earlier menu's binding.
        /// </summary>
        private static void DropDownChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Throws if the property is set on anything other than a ToggleButton, or to a value
            // that is not a ContextMenu.
            var ctxMenu = e.NewValue.AssertTypeOrNull<ContextMenu>();
            var toggleButton = d.AssertType<ToggleButton>();

            var oldMenu = e.OldValue as ContextMenu;
            if (oldMenu != null)
            {
                BindingOperations.ClearBinding(oldMenu, ContextMenu.IsOpenProperty);
            }

            if (ctxMenu != null)
            {
                ctxMenu.Placement = PlacementMode.Bottom;
                ctxMenu.PlacementTarget = toggleButton;
                ctxMenu.SetBinding(ContextMenu.IsOpenProperty, Create.Binding(toggleButton, ToggleButton.IsCheckedProperty, null, null, BindingMode.Default));
            }
        }

        /// <summary>
        /// Gets the dependency property for specifying the drop down context menu.
        /// </summary>
        /// <param name="element">The element to use.</param>
        /// <returns>The dependency property value.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="element" /> is <see langword="null" />.
        /// </exception>
        public static ContextMenu GetDropDown(ToggleButton element)
        {
            element.GuardParam("element").NotNull();
            return (ContextMenu)element.GetValue(DropDownProperty);
        }

        /// <summary>
        /// Sets the dependency property for specifying the drop down context menu.
        /// </summary>
        /// <param name="element">The element to use.</param>
        /// <param name="value">The value to set.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="element" /> is <see langword="null" />.
        /// </exception>
        public static void SetDropDown(ToggleButton element, ContextMenu value)
        {
            element.GuardParam("element").NotNull();
            element.SetValue(DropDownProperty, value);
        }
    }
}
