/*
 * Shows a component filter's view model as a drop-down button whose content is bound to the view
 * model's LabelTitle, so the checked-filter count in the label updates on its own. The menu items
 * are copied from the view model's ContextMenuItems once, at construction. SetContextMenuItems
 * must therefore run before the button is created for the filters to appear.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace NationalInstruments.ComponentEditor.Design
{    
    /// <summary>
    /// <see cref="ShellDropDownButton"/> for component filter.
    /// </summary>
    public sealed class ComponentFilterDropDownButton : ShellDropDownButton
    {
        /// <summary>
        /// Creates a filter button.
        /// </summary>
        /// <param name="dropDownButtonViewModel">viewmodel for the button</param>
        public static ComponentFilterDropDownButton CreateShellDropDownButton(ComponentFilterDropDownButtonViewModel dropDownButtonViewModel)
        {
            return new ComponentFilterDropDownButton(dropDownButtonViewModel);
        }

        private ComponentFilterDropDownButton(ComponentFilterDropDownButtonViewModel dropDownButtonViewModel)
        {
            Verifier.VerifyArgumentIsNotNull(dropDownButtonViewModel, "dropDownButtonViewModel");
            _dropDownButtonViewModel = dropDownButtonViewModel;

            BorderBrush = null;
            Background = null;
            HorizontalAlignment = HorizontalAlignment.Left;
            // Keeping the drop-down open lets the user toggle several filter check boxes in a row
            // without reopening it.
            DropDownStaysOpen = true;
            DataContext = dropDownButtonViewModel;
            // The binding has no source, so it resolves against the DataContext set just above.
            SetBinding(ContentProperty, new Binding {Path = new PropertyPath("LabelTitle")});
            UpdateMenuItems();
        }
        private void UpdateMenuItems()
        {
            foreach (var item in _dropDownButtonViewModel.ContextMenuItems)
            {
                AddItem(item);
            }
        }

        private readonly ComponentFilterDropDownButtonViewModel _dropDownButtonViewModel;
    }
}
