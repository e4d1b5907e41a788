using NationalInstruments.Controls.Tables.Model;
namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Abstract base class for <see cref="TypeDefinitionAncestorMemberPropertyRowContent"/> and
    /// <see cref="TypeDefinitionAncestorMemberMethodRowContent"/>.  Implementations of this class
    /// hold the row content for object rows containing definition ancestor member properties and
    /// methods in the <see cref="TypeDefinitionAncestorMembersTable"/>.
    /// </summary>
    internal abstract class TypeDefinitionAncestorMemberRowContent : TypeDefinitionMemberRowContentBase
    {
        /// <summary>
        /// Constructor is private protected, so only the property and method row contents in this
        /// assembly can derive from it.
        /// </summary>
        private protected TypeDefinitionAncestorMemberRowContent(TypeDefinitionMemberItemDataSourceBase dataSource, PathData path) : base(dataSource, path) { }
        /// <inheritdoc/>
        public override bool SetValue(IDataColumn column, object newValue)
        {
            // Inherited values are never overwritten: a value is applied only when the column has
            // none yet, and false reports that nothing changed.
            if (!IsSet(column))
            {
                UpdateModelOnCellValueSet(column, newValue);
                return true;
            }
            return false;
        }
        /// <inheritdoc/>
        public override bool IsEditable(IDataColumn column) { return false; }
    }
}
