using NationalInstruments.Controls.Shell;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Represents a shell drop down button for the component filter.
    /// </summary>
    internal sealed class ComponentFilterDropDownButton : NationalInstruments.Controls.Shell.ShellDropDownButton
    {
        private readonly ComponentFilterDropDownButtonViewModel _dropDownButtonViewModel;

        /// <summary>
        /// Private so that instances are built only through CreateShellDropDownButton.
        /// </summary>
        private ComponentFilterDropDownButton(ComponentFilterDropDownButtonViewModel dropDownButtonViewModel)
        {
            Verifier.VerifyArgumentIsNotNull(dropDownButtonViewModel, "dropDownButtonViewModel");
            _dropDownButtonViewModel = dropDownButtonViewModel;
            BorderBrush = null;
            Background = null;
            HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            // Keeps the drop-down open while items are clicked, so several filter choices can be
            // toggled in one opening.
            DropDownStaysOpen = true;
            DataContext = dropDownButtonViewModel;
            // The label binds to LabelTitle on the view model set as DataContext just above, so
            // the DataContext must be assigned first.
            SetBinding(ContentControl.ContentProperty, new Binding() { Path = new PropertyPath("LabelTitle") });
            UpdateMenuItems();
        }

        /// <summary>
        /// Creates a shell drop down button using the view model for the component filter.
        /// </summary>
        /// <param name="dropDownButtonViewModel">The view model for the component filter.</param>
        public static ComponentFilterDropDownButton CreateShellDropDownButton(ComponentFilterDropDownButtonViewModel dropDownButtonViewModel)
        {
            return new ComponentFilterDropDownButton(dropDownButtonViewModel);
        }

        /// <summary>
        /// Menu items are read once here at construction; items added to the view model later are
        /// not picked up.
        /// </summary>
        private void UpdateMenuItems()
        {
            foreach (var item in _dropDownButtonViewModel.ContextMenuItems)
            {
                AddItem(item);
            }
        }
    }
}
