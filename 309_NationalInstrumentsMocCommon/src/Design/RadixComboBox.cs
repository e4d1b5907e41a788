/*
 * A ComboBox subclass that asks WPF to find a default style keyed to its own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.MocCommon.Design
{
    public class RadixComboBox : ComboBox
    {
        static RadixComboBox()
        {
            // Without this override, the control would take the base ComboBox theme style instead.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RadixComboBox), new FrameworkPropertyMetadata(typeof(RadixComboBox)));
        }
    }
}
