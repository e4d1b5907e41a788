using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.PlatformFramework.Resources;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A data grid column with a check box in each row that shows whether the row's item is a tab stop (through
    /// <see cref="Binding"/>). Clicking it selects the row and raises <see cref="SetTabStop"/>; the grid's owner binds
    /// the command and toggles the selected item.
    /// </summary>
    public class DataGridSetTabStopColumn : System.Windows.Controls.DataGridColumn
    {
        /// <summary>
        /// The command raised by a row's check box.
        /// </summary>
        public static readonly RoutedUICommand SetTabStop = new RoutedUICommand(LocalizedStrings.DataGrid_SetTabStop, "SetTabStop", typeof(DataGridSetTabStopColumn));

        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridSetTabStopColumn"/> class.
        /// </summary>
        public DataGridSetTabStopColumn()
        {
            IsReadOnly = true;
            CanUserSort = false;
            CanUserReorder = false;
            Width = System.Windows.Controls.DataGridLength.SizeToHeader;
        }

        /// <summary>Gets or sets the binding of the check box to the row item's tab stop state.</summary>
        public BindingBase Binding { get; set; }

        /// <inheritdoc />
        protected override FrameworkElement GenerateElement(System.Windows.Controls.DataGridCell cell, object dataItem)
        {
            var checkBox = new CheckBox
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                Focusable = false,
                ToolTip = SetTabStop.Text
            };
            if (Binding != null)
            {
                checkBox.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, Binding);
            }
            checkBox.PreviewMouseLeftButtonDown += (sender, e) =>
            {
                // The owner toggles the item; the check box shows the result through its binding.
                e.Handled = true;
                if (DataGridOwner != null)
                {
                    DataGridOwner.SelectedItem = dataItem;
                }
                if (SetTabStop.CanExecute(dataItem, checkBox))
                {
                    SetTabStop.Execute(dataItem, checkBox);
                }
            };
            return checkBox;
        }

        /// <inheritdoc />
        protected override FrameworkElement GenerateEditingElement(System.Windows.Controls.DataGridCell cell, object dataItem)
        {
            return GenerateElement(cell, dataItem);
        }
    }
}
