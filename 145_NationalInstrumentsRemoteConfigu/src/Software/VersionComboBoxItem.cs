/*
 * On a left mouse-up, this drop-down item tells its owning VersionComboBox, if it has one, so that
 * the combo box writes its selection to its binding source.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    public class VersionComboBoxItem : ComboBoxItem
    {
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);

            if (ItemsControl.ItemsControlFromItemContainer(this) is VersionComboBox comboBox)
            {
                comboBox.NotifyComboBoxItemMouseUp(this);
            }
        }
    }
}
