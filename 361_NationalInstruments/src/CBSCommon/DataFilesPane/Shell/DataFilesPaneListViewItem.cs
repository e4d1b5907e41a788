/*
 * Shows one data file entry: applying the template binds its DataFilesPaneListViewItemViewModel to
 * this control and watches the rename text box, and whenever that box becomes visible a
 * high-priority task is posted through the view model's host to move keyboard focus into it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Design;
using NationalInstruments.CBSCommon.DataFilesPane.ViewModel;
using NationalInstruments.Core;

namespace NationalInstruments.CBSCommon.DataFilesPane.Shell
{
    /// <summary>
    /// A control for a <see cref="Shell.DataFilesPaneListView"/> item.
    /// </summary>
    [TemplatePart(Name = "PART_RenameTextBox", Type = typeof(TextBox))]
    public class DataFilesPaneListViewItem : Control
    {
        private TextBox _renamingTextBox;

        /// <inheritdoc/>
        public DataFilesPaneListViewItem()
        {
            DefaultStyleKey = typeof(DataFilesPaneListViewItem);
        }

        /// <inheritdoc cref="Control.OnApplyTemplate"/>
        public override void OnApplyTemplate()
        {
            // DataContext must already be a DataFilesPaneListViewItemViewModel at this point, or
            // the cast throws.
            base.OnApplyTemplate();
            ((DataFilesPaneListViewItemViewModel)DataContext).BindToView(this);
            _renamingTextBox = (TextBox) GetTemplateChild("PART_RenameTextBox");
            _renamingTextBox.IsVisibleChanged += OnRenameTextBoxVisibilityChanged;
        }

        private void OnRenameTextBoxVisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only a change to visible matters here, because hiding the box needs no focus change.
            if (_renamingTextBox.Visibility == Visibility.Visible)
            {
#pragma warning disable RS0031 // BeginInvoke may only be called by plugins in a unit test or previously approved location.
                ((DataFilesPaneListViewItemViewModel)DataContext).Host.BeginInvoke(AsyncTaskPriority.High,
#pragma warning restore RS0031
                    ()=> 
                    {
                        // Focus is set from the queued task, after the visibility change event has
                        // been handled.
                        Keyboard.Focus(_renamingTextBox);
                       
                    }, 
                    "OnRenameTextBoxVisibilityChanged");
            }
        }
    }
}
