using System.Windows.Controls;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// An item of a <see cref="ShellComboBox"/>.
    /// </summary>
    public class ShellComboBoxItem : ComboBoxItem
    {
    }
}
