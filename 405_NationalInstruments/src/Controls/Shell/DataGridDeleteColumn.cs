using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A data grid column with a delete button in each row. The button selects its row and raises
    /// <see cref="DeleteRow"/> with the row's item as parameter; the grid's owner binds the command and deletes the item.
    /// </summary>
    public class DataGridDeleteColumn : System.Windows.Controls.DataGridColumn
    {
        /// <summary>
        /// The command raised by a row's delete button.
        /// </summary>
        public static readonly RoutedUICommand DeleteRow = new RoutedUICommand("Delete", "DeleteRow", typeof(DataGridDeleteColumn));

        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridDeleteColumn"/> class.
        /// </summary>
        public DataGridDeleteColumn()
        {
            IsReadOnly = true;
            CanUserSort = false;
            CanUserReorder = false;
            CanUserResize = false;
            Width = System.Windows.Controls.DataGridLength.SizeToCells;
        }

        /// <inheritdoc />
        protected override FrameworkElement GenerateElement(System.Windows.Controls.DataGridCell cell, object dataItem)
        {
            var button = new Button
            {
                Content = "\u2715",
                Padding = new Thickness(2, 0, 2, 0),
                Focusable = false,
                ToolTip = DeleteRow.Text
            };
            button.Click += (sender, e) =>
            {
                if (DataGridOwner != null)
                {
                    DataGridOwner.SelectedItem = dataItem;
                }
                if (DeleteRow.CanExecute(dataItem, button))
                {
                    DeleteRow.Execute(dataItem, button);
                }
            };
            return button;
        }

        /// <inheritdoc />
        protected override FrameworkElement GenerateEditingElement(System.Windows.Controls.DataGridCell cell, object dataItem)
        {
            return GenerateElement(cell, dataItem);
        }
    }
}
