/*
 * A single-selection WPF list box that mirrors selection onto a RadioButton named "radio" in each
 * item container's template, unchecking buttons of deselected items and checking those of newly
 * selected ones.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A single-selection list box whose items are radio buttons
    /// </summary>
    public class RadioListBox : ListBox
    {
        /// <summary>
        /// Creates a new instance of <see cref="RadioListBox"/>
        /// </summary>
        public RadioListBox()
        {
            DefaultStyleKey = typeof(RadioListBox);

            // Force radio button semantics
            SelectionMode = SelectionMode.Single;
            SelectedIndex = 0;
        }

        /// <inheritdoc />
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            
            // Removed items are handled before added ones, so the newly selected item's button
            // ends up checked.
            CheckRadioButtons(e.RemovedItems, false);
            CheckRadioButtons(e.AddedItems, true);
        }

        private void CheckRadioButtons(IList radioButtons, Boolean isChecked)
        {
            foreach (Object item in radioButtons)
            {
                // Items with no generated container yet are skipped, so their buttons are left
                // unchanged.
                if (!(ItemContainerGenerator.ContainerFromItem(item) is ListBoxItem container))
                {
                    continue;
                }

                if (!(container.Template.FindName("radio", container) is RadioButton radioButton))
                {
                    continue;
                }

                radioButton.IsChecked = isChecked;
            }
        }
    }
}
