/*
 * Defines WPF ComboBox and ComboBoxItem subclasses whose empty constructors add nothing to their
 * base classes' behavior.
 */
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.ShellControls.Ribbon
{
    public class RibbonComboBox : ComboBox
    {
        public RibbonComboBox()
        {
        }
    }

    public class RibbonComboBoxItem : ComboBoxItem
    {
        public RibbonComboBoxItem()
        {

        }
    }
}
