namespace NationalInstruments.DAQmx.SystemDesigner.SctWindow
{
    using System;
    using System.Windows.Controls;

    /// <summary>
    /// Represents a custom column strategy for <see cref="SelectorList"/>.
    /// </summary>
    public class CustomComboBoxColumnStrategy : ICustomColumnStrategy
    {
        /// <summary>
        /// Gets the type of values that the strategy can create a column for.
        /// </summary>
        public Type DataType
        {
            get
            {
                return typeof(SelectorList);
            }
        }

        /// <summary>
        /// Creates a new column based on the original column.
        /// </summary>
        /// <param name="originalColumn">Column to create new column from.</param>
        /// <returns>Column of type <see cref="DataGridCustomComboBoxColumn"/>.</returns>
        public DataGridColumn CreateColumn(DataGridBoundColumn originalColumn)
        {
            return new DataGridCustomComboBoxColumn
            {
                Header = originalColumn.Header,
                Binding = originalColumn.Binding
            };
        }

        /// <summary>
        /// Copies the value of the source into the target.
        /// </summary>
        /// <param name="target">The destination value.</param>
        /// <param name="source">The source value.</param>
        public void CopyValue(object target, object source)
        {
            // Both casts throw unless source and target are SelectorList instances.
            var sourceSelectorListPropertyValue = (SelectorList)source;
            var targetSelectorListPropertyValue = (SelectorList)target;
            // Only the selected index is copied; each target keeps its own list of choices.
            targetSelectorListPropertyValue.SelectedIndex = sourceSelectorListPropertyValue.SelectedIndex;
        }
    }
}
