using System;
using System.ComponentModel;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Describes a column in a table
    /// </summary>
    public class ColumnDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// Get the <see cref="IDataColumn"/> that identifies the column for this descriptor.
        /// </summary>
        public IDataColumn Column { get; private set; }

        /// <summary>
        /// Initializes a new instance of <see cref="ColumnDescriptor"/>.
        /// </summary>
        /// <param name="column">The column that identifies the column for this descriptor.</param>
        public ColumnDescriptor(IDataColumn column)
            : base(column.GetBindableName(), Array.Empty<Attribute>())
        {
            // The descriptor's name comes from GetBindableName, and it carries no attributes.
            Column = column;
        }

        /// <summary>
        /// The description of the column to be displayed in the header.
        /// </summary>
        public override string Description => Column.DisplayName;

        /// <summary>
        /// Determines if the column supports resetting its content.
        /// </summary>
        public override bool CanResetValue(object component)
        {
            return true;
        }

        /// <summary>
        /// Gets the value of the cell.
        /// </summary>
        /// <param name="component">The row responsible for that cell.</param>
        public override object GetValue(object component)
        {
            // Rows are tried as IRowContent first, then as SctRowViewModel. Any other component
            // yields null.
            object result = null;
            var rowContent = component as IRowContent;
            if (rowContent != null)
            {
                result = rowContent.GetValue(Column);
            }
            else if (component is SctRowViewModel viewModel)
            {
                result = viewModel.GetCellValue(Column);
            }
            return result;
        }

        /// <summary>
        /// Reset the value of the component to the default value.
        /// </summary>
        public override void ResetValue(object component)
        {
        }

        /// <summary>
        /// Set the value of the cell.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            // Components of any other type are ignored without an error.
            var rowContent = component as IRowContent;
            if (rowContent != null)
            {
                rowContent.SetValue(Column, value);
            }
            else if (component is SctRowViewModel viewModel)
            {
                viewModel.SetCellValue(Column, value);
            }
        }

        /// <summary>
        /// Determines if the component should be serialized.
        /// </summary>
        public override bool ShouldSerializeValue(object component)
        {
            // Cell values are never serialized through this descriptor.
            return false;
        }

        /// <summary>
        /// Get the type of the component.
        /// </summary>
        public override Type ComponentType => typeof(SctRowViewModel);

        /// <summary>
        /// Determines if the component is read-only.
        /// </summary>
        public override bool IsReadOnly => Column.IsReadOnly;

        /// <summary>
        /// Get the type of property.
        /// </summary>
        public override Type PropertyType => Column.Type;
    }
}
