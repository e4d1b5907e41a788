/*
 * Row content for an inherited property, which keeps the rows of its accessor functions. Each
 * accessor row is built by the data source and stored here. UpdateMemberOverrideAvailability then
 * gives the property's path the lowest availability of any accessor. Cells are read-only, but name
 * values set through the base still get stored.
 */
using NationalInstruments.Controls.Tables.Model;
using System.Collections.Generic;
using System.Linq;

#nullable enable
namespace NationalInstruments.MocCommon.Design
{
    internal sealed class TypeDefinitionAncestorMemberPropertyRowContent : TypeDefinitionAncestorMemberRowContent
    {
        public IList<TypeDefinitionAncestorMemberFunctionRowContent> AccessorRowContents { get; set; }

        public TypeDefinitionAncestorMemberPropertyRowContent(
            TypeDefinitionAncestorMemberItemDataSource dataSource,
            PathData path) : base(dataSource, path)
        {
            AccessorRowContents = new List<TypeDefinitionAncestorMemberFunctionRowContent>();
        }

        public void AddMemberAccessorRow(TypeDefinitionAncestorMemberFunction ancestorMemberFunction, PathData propertyPath)
        {
            // The cast holds because the constructor only accepts this data source type, and the
            // property path becomes the accessor row's parent path.
            var accessorRowContent = ((TypeDefinitionAncestorMemberItemDataSource)DataSource).AddAncestorMemberFunctionRowContent(ancestorMemberFunction, propertyPath);
            AccessorRowContents.Add(accessorRowContent);
        }

        public override bool IsEditable(IDataColumn column) => false;

        protected override void UpdateModelOnCellValueSet(IDataColumn column, object? newValue)
        {
            if (DataSource.MemberNameTreeColumnDescriptor.Column == column)
            {
                var value = (string?)newValue;
                TypeDefinitionMemberRowContentBaseValues[column] = value;
            }
        }

        internal void UpdateMemberOverrideAvailability()
        {
            var pathData = (TypeDefinitionAncestorMemberPathData)Path;
            // The path object is changed in place, so this row's path and its cell value share it.
            pathData.MemberOverrideAvailability = AccessorRowContents.Min(accessor => ((TypeDefinitionAncestorMemberPathData)accessor.Path).MemberOverrideAvailability);
            // Setting the same path again lets the path column show the new availability.
            SetValue(DataSource.MemberPathColumnDescriptor.Column, pathData);
        }
    }
}
