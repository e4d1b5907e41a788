using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A combo box for the shell's panes and dialogs; its items are held in <see cref="ShellComboBoxItem"/> containers.
    /// </summary>
    public class ShellComboBox : ComboBox
    {
        /// <inheritdoc />
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new ShellComboBoxItem();
        }

        /// <inheritdoc />
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is ShellComboBoxItem;
        }
    }
}
