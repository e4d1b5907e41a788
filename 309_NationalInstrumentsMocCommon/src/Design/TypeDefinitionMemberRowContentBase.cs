using System.Collections.Generic;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// This class represents the data in a row in the TypeDefinitionMemberListTable,
    /// a grid that lists all the fields and properties of a given Typedef.
    /// </summary>
    internal abstract class TypeDefinitionMemberRowContentBase : RowContent
    {
        internal TypeDefinitionMemberItemDataSourceBase DataSource { get; }

        /// <summary>
        /// A dictionary of the content for a row. This holds the control label, type, and access scope.
        /// </summary>
        protected Dictionary<IDataColumn, object> TypeDefinitionMemberRowContentBaseValues { get; } = new Dictionary<IDataColumn, object>();
        
        /// <summary>
        /// Constructor for a TypeDefinitionMemberRowContentBase.
        /// </summary>
        /// <param name="dataSource">The TypeDefinitionMemberItemDataSource to hold this content.</param>
        /// <param name="path">The PathData to uniquely identify this content.</param>
        private protected TypeDefinitionMemberRowContentBase(TypeDefinitionMemberItemDataSourceBase dataSource, PathData path)
        {
            DataSource = dataSource;
            Path = path;
        }

        /// <summary>
        /// Gets the row values indexed by the column to which they belong.
        /// </summary>
        /// <value>
        /// The <see cref="IDataColumn"/> mapped to the optional cell value (if non-empty cell, otherwise null).
        /// </value>
        public override IReadOnlyDictionary<IDataColumn, object> Values => TypeDefinitionMemberRowContentBaseValues;

        /// <inheritdoc/>
        public override bool IsSet(IDataColumn column)
        {
            // A column with no stored value reads as unset, and GetValue then returns null for it.
            return TypeDefinitionMemberRowContentBaseValues.ContainsKey(column);
        }

        /// <summary>
        /// The path to the control, returned as the value of the member path column.
        /// This way the path property is still available if we want to see the structure, but not forced into the view and allows sorting.
        /// </summary>
        internal PathData Path { get; set; }
        
        /// <summary>
        /// Return the value for this content for the requested column.
        /// </summary>
        /// <param name="column">The column for which to return the content value.</param>
        /// <returns>The content value.</returns>
        public override object GetValue(IDataColumn column)
        {
            // The path column is always answered from Path, never from the dictionary.
            return column == DataSource.MemberPathColumnDescriptor.Column ?
                Path :
                IsSet(column) ? TypeDefinitionMemberRowContentBaseValues[column] :
                    null;
        }

        /// <inheritdoc/> 
        public override bool SetValue(IDataColumn column, object newValue)
        {
            // Don't do anything if the cell isn't being changed
            if (IsSet(column) && TypeDefinitionMemberRowContentBaseValues.TryGetValue(column, out var oldValue) && Equals(oldValue, newValue))
            {
                return false;
            }

            if (IsEditable(column))
            {
                // The stored dictionary is not changed here. Derived classes update the model, and
                // the cell value follows from that.
                UpdateModelOnCellValueSet(column, newValue);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Updates the model (Member) to either be an existing control model or a newly created control model.
        /// </summary>
        /// <param name="column">The generic column (defined by the SCT) to get the type-info specific column from.</param>
        /// <param name="newValue">The <see cref="object" /> representing the new value of the cell.</param>
        protected abstract void UpdateModelOnCellValueSet(IDataColumn column, object newValue);

        /// <inheritdoc/>
        public override bool IsEditable(IDataColumn column)
        {
            return true;
        }
    }
}
