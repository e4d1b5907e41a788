using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Attached properties related to SelectorConstantControl.
    /// </summary>
    public static class SelectorConstantAttachedProperties
    {
        /// <summary>
        /// Setting true on a ComboBoxItem subscribes to its PreviewMouseDown, and setting false
        /// unsubscribes. On any other element it has no effect.
        /// </summary>
        public static readonly DependencyProperty SelectedComboBoxItemMouseListenerProperty =
            DependencyProperty.RegisterAttached(
                "SelectedComboBoxItemMouseListener",
                typeof(bool),
                typeof(SelectorConstantAttachedProperties),
                new PropertyMetadata(false, ComboBoxChanged));

        /// <summary>
        /// Only stored, with no change callback. Defaults to false.
        /// </summary>
        public static readonly DependencyProperty DropDownEnabledProperty =
            DependencyProperty.RegisterAttached(
                "DropDownEnabled",
                typeof(bool),
                typeof(SelectorConstantAttachedProperties),
                new PropertyMetadata(false));

        /// <summary>
        /// Gets the SelectedComboBoxItemMouseListenerProperty value
        /// </summary>
        /// <param name="obj">an object attached with the SelectedComboBoxItemMouseListenerProperty value </param>
        /// <returns></returns>
        public static bool GetSelectedComboBoxItemMouseListener(DependencyObject obj)
        {
            return (bool)obj.GetValue(SelectedComboBoxItemMouseListenerProperty);
        }

        /// <summary>
        /// Sets the SelectedComboBoxItemMouseListenerProperty value
        /// </summary>
        /// <param name="obj"> object need to set the value</param>
        /// <param name="value"> </param>
        public static void SetSelectedComboBoxItemMouseListener(DependencyObject obj, bool value)
        {
            obj.SetValue(SelectedComboBoxItemMouseListenerProperty, value);
        }

        /// <summary>
        /// called when SelectedComboBoxItemMouseListenerProperty value changed
        /// </summary>
        /// <param name="d"> DependencyObject attached with SelectedComboBoxItemMouseListenerProperty value </param>
        /// <param name="e">event args sent when SelectedComboBoxItemMouseListenerProperty value changes</param>
        private static void ComboBoxChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only ComboBoxItem containers are wired. The callback fires only when the value
            // changes, so the handler is never added twice.
            var comboBox = d as ComboBoxItem;
            if (comboBox != null)
            {
                if ((bool)e.NewValue)
                {
                    comboBox.PreviewMouseDown += ComboBoxItemPreviewMouseDown;
                }
                else
                {
                    comboBox.PreviewMouseDown -= ComboBoxItemPreviewMouseDown;
                }
            }
        }

        /// <summary>
        /// event handler for the PreviewMouseDown event on the combo box
        /// </summary>
        /// <param name="sender">the combo box item was preview mouse down on</param>
        /// <param name="e">event args sent after mouse button down event</param>
        private static void ComboBoxItemPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The item must belong to a ComboBox for this lookup to return one.
            var control = ItemsControl.ItemsControlFromItemContainer(sender as ComboBoxItem) as ComboBox;
            // Runs while the press is still tunnelling, before the item itself receives it, and
            // assigns the owning combo box's SelectedValue to its current value.
            control.SelectedValue = control.SelectedValue;
        }

        /// <summary>
        /// Gets the DropDownEnabledProperty value
        /// </summary>
        /// <param name="obj">an object attached with the DropDownEnabledProperty value </param>
        public static bool GetDropDownEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(DropDownEnabledProperty);
        }

        /// <summary>
        /// Sets the DropDownEnabledProperty value
        /// </summary>
        /// <param name="obj"> object need to set the value</param>
        /// <param name="value"> </param>
        public static void SetDropDownEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(DropDownEnabledProperty, value);
        }
    }
}
