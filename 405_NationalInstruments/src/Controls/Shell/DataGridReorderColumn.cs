using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A data grid column showing a grip in each row, where rows are dragged to reorder them (the drag itself is the
    /// grid owner's drag behavior).
    /// </summary>
    public class DataGridReorderColumn : System.Windows.Controls.DataGridColumn
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridReorderColumn"/> class.
        /// </summary>
        public DataGridReorderColumn()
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
            return new TextBlock
            {
                Text = "\u2261",
                Margin = new Thickness(2, 0, 2, 0),
                VerticalAlignment = VerticalAlignment.Center,
                Cursor = Cursors.SizeNS
            };
        }

        /// <inheritdoc />
        protected override FrameworkElement GenerateEditingElement(System.Windows.Controls.DataGridCell cell, object dataItem)
        {
            return GenerateElement(cell, dataItem);
        }
    }
}
