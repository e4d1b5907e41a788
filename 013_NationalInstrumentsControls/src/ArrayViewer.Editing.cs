namespace NationalInstruments.Controls
{
    using System.Linq;
    using System.Windows;
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Controls.Primitives.Tables;

    // Written new: what the panel's array commands (318's ArrayViewerContextMenuCommands) read of the viewer: its fixed
    // size, the cell that holds the focus and the value of a new element.
    public sealed partial class ArrayViewer
    {
        public static readonly DependencyProperty FixedSizeProperty = DependencyProperty.Register("FixedSize", typeof(DataValues.ArrayElementIndex), typeof(ArrayViewer), new PropertyMetadata(DataValues.ArrayElementIndex.Empty));

        /// <summary>
        /// Gets or sets the fixed length of each dimension of the array; empty (the default) for an array whose size can change.
        /// </summary>
        public DataValues.ArrayElementIndex FixedSize
        {
            get { return (DataValues.ArrayElementIndex)GetValue(FixedSizeProperty); }
            set { SetValue(FixedSizeProperty, value); }
        }

        /// <summary>
        /// Gets the row and column, in the array value, of the element cell that holds the keyboard focus, or null when
        /// none does. The row is the index of the second-to-last dimension and the column that of the last; a
        /// one-dimensional array gives its one index as both.
        /// </summary>
        public TableIndex? FocusedLogicalCellIndex
        {
            get
            {
                var focusedCell = ElementPanel?.Children.OfType<UIElement>().FirstOrDefault(cell => cell.IsKeyboardFocusWithin);
                var index = focusedCell == null ? null : ArrayElementGenerator.IndexFromElement(focusedCell);
                if (index == null || index.IsEmpty)
                {
                    return null;
                }

                var indexData = index.IndexData;
                return new TableIndex(indexData[indexData.Count == 1 ? 0 : indexData.Count - 2], indexData[indexData.Count - 1]);
            }
        }

        /// <summary>
        /// Gets the value a new element of the array takes: the element default value provider's, or the element type's
        /// default when no provider is set.
        /// </summary>
        /// <returns>The value, or null.</returns>
        public object GetDefaultElementValue()
        {
            return InternalElementDefaultValueProvider?.GetValueInstance();
        }
    }
}
