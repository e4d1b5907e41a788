using NationalInstruments.Controls.Tables.Model;

// Written new (declared in no part; the ancestor member data source and the property rows make it): the row of an
// inherited member function in the ancestor member table.
#nullable enable
namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The row of an inherited member function (a method, or a property's accessor): read-only values set once by the
    /// data source.
    /// </summary>
    internal sealed class TypeDefinitionAncestorMemberFunctionRowContent : TypeDefinitionAncestorMemberRowContent
    {
        public TypeDefinitionAncestorMemberFunctionRowContent(
            TypeDefinitionAncestorMemberItemDataSource dataSource,
            TypeDefinitionAncestorMemberFunction ancestorMemberFunction,
            PathData path) : base(dataSource, path)
        {
            AncestorMemberFunction = ancestorMemberFunction;
        }

        /// <summary>Gets the inherited function.</summary>
        public TypeDefinitionAncestorMemberFunction AncestorMemberFunction { get; }

        /// <summary>Gets the parent property's name when the function is an accessor, else null.</summary>
        public string? ParentPropertyName => Path.ElementCount > 1 ? Path.GetElementName(Path.ElementCount - 2) : null;

        protected override void UpdateModelOnCellValueSet(IDataColumn column, object? newValue)
        {
            // Only the path column's value is the row's path itself (GetValue reads it from there).
            if (column != DataSource.MemberPathColumnDescriptor.Column)
            {
                TypeDefinitionMemberRowContentBaseValues[column] = newValue!;
            }
        }
    }
}
