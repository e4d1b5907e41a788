using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A narrow data grid column drawing a vertical line between the columns before and after it. The column before it
    /// hides its cell border (see <see cref="IsLastColumnVisibilityConverter"/>).
    /// </summary>
    public class DataGridSeparatorColumn : System.Windows.Controls.DataGridColumn
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridSeparatorColumn"/> class.
        /// </summary>
        public DataGridSeparatorColumn()
        {
            IsReadOnly = true;
            CanUserSort = false;
            CanUserReorder = false;
            CanUserResize = false;
            Width = new System.Windows.Controls.DataGridLength(3);
        }

        /// <inheritdoc />
        protected override FrameworkElement GenerateElement(System.Windows.Controls.DataGridCell cell, object dataItem)
        {
            return new Border
            {
                Width = 1,
                HorizontalAlignment = HorizontalAlignment.Center,
                Background = SystemColors.ControlDarkBrush
            };
        }

        /// <inheritdoc />
        protected override FrameworkElement GenerateEditingElement(System.Windows.Controls.DataGridCell cell, object dataItem)
        {
            return GenerateElement(cell, dataItem);
        }
    }
}
