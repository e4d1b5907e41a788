namespace NationalInstruments.DAQmx.SystemDesigner.SctWindow
{
    using System;
    using System.Windows.Controls;
    using NationalInstruments.DAQmx.SystemDesigner.Controls;

    /// <summary>
    /// Represents a custom column strategy for <see cref="PhysicalValue"/>.
    /// </summary>
    public class AnalogValueTextColumnStrategy : ICustomColumnStrategy
    {
        /// <summary>
        /// Gets the type of values that the strategy can create a column for.
        /// </summary>
        public Type DataType
        {
            get
            {
                return typeof(PhysicalValue);
            }
        }

        /// <summary>
        /// Creates a new column based on the original column.
        /// </summary>
        /// <param name="originalColumn">Column to create new column from.</param>
        /// <returns>Column of type <see cref="DataGridAnalogValueTextColumn"/>.</returns>
        public DataGridColumn CreateColumn(DataGridBoundColumn originalColumn)
        {
            return new DataGridAnalogValueTextColumn
            {
                Header = originalColumn.Header,
                Binding = originalColumn.Binding,
                IsReadOnly = false
            };
        }

        /// <summary>
        /// Copies the value of the source into the target.
        /// </summary>
        /// <param name="target">The destination value.</param>
        /// <param name="source">The source value.</param>
        public void CopyValue(object target, object source)
        {
            // Both casts throw InvalidCastException unless source and target are PhysicalValue
            // instances, and a null target fails on the HasValue read below.
            var sourcePhysicalValuePropertyValue = (PhysicalValue)source;
            var targetPhysicalValuePropertyValue = (PhysicalValue)target;

            // If there is no key, the bulk edit might fail when the
            // values have a different min or max or if one has no value.
            var currentHasValue = targetPhysicalValuePropertyValue.HasValue;
            // HasValue is saved before the deep copy and put back after it, so each target row
            // keeps its own has-value state and only the copied value fields change.
            targetPhysicalValuePropertyValue.DeepCopy(sourcePhysicalValuePropertyValue);
            targetPhysicalValuePropertyValue.HasValue = currentHasValue;
        }
    }
}
