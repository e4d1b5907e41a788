using System.Windows;

// properties to add row-logic to a data grid. 
namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Attached properties for the rows of a data grid.
    /// </summary>
    public static class DataGridRowProperties
    {
        /// <summary>
        /// The property for the row index.
        /// </summary>
        public static readonly DependencyProperty RowIndexProperty
            =
            DependencyProperty.RegisterAttached("RowIndex", typeof(int), typeof(DataGridRowProperties),
                new PropertyMetadata(0));
        /// <summary>
        /// Gets the row index.
        /// </summary>
        /// <param name="element">The element with the content.</param>
        /// <returns>The row index of the element.</returns>
        public static int GetRowIndex(DependencyObject element)
        { return (int)element.GetValue(RowIndexProperty); }

        /// <summary>
        /// Sets the row index.
        /// </summary>
        /// <param name="element">The element with the content.</param>
        /// <param name="value">The index for the element.</param>
        public static void SetRowIndex(DependencyObject element, int value)
        { element.SetValue(RowIndexProperty, value); }
    }
}
