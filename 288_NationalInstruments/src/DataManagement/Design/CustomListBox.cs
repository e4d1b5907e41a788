/*
 * List box that runs its base selection-changed handling with SelectionMode temporarily set to
 * Single whenever exactly one item is selected, then restores the previous mode.
 */
using System.Windows.Controls;

namespace NationalInstruments.DataManagement.Design
{
    public class CustomListBox : ListBox
    {
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            if (SelectedItems.Count != 1)
            {
                base.OnSelectionChanged(e);
                return;
            }

            var oldMode = SelectionMode;
            SelectionMode = SelectionMode.Single;
            base.OnSelectionChanged(e);
            SelectionMode = oldMode;
        }
    }
}
