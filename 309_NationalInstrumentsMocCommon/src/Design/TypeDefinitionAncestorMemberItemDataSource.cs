using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel.Envoys;

// Written new (declared in no part; TypeDefinitionViewModel creates it, the ancestor member table's rows, group and
// column property provider read it): the data source of the table of a class's inherited members.
namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The members a class inherits: the member functions and properties (with their accessors) of its ancestors, nearest
    /// first, each named once (a nearer class's member hides a farther one of its name, and the class's own members hide
    /// them all), with the ancestor it comes from and whether the class may, must or may not override it.
    /// </summary>
    internal sealed class TypeDefinitionAncestorMemberItemDataSource : TypeDefinitionMemberItemDataSourceBase
    {
        /// <summary>The column that offers to create an override (its value is the row's <see cref="MemberOverrideAvailability"/>).</summary>
        public readonly ColumnDescriptor CreateOverrideColumnDescriptor = new ColumnDescriptor(new TypeDefinitionAncestorMembersTableOverrideCreationColumn());

        /// <summary>The column that names the ancestor a member is inherited from.</summary>
        public readonly ColumnDescriptor InheritedFromColumnDescriptor = new ColumnDescriptor(new TypeDefinitionAncestorMembersTableInheritedFromColumn());

        // The dispatch methods the class may override, by name (what the override dialog offers); filled before rows are added.
        private Dictionary<string, TypeDefinitionOverridableMethod> _overridableMethods = new Dictionary<string, TypeDefinitionOverridableMethod>();

        internal TypeDefinitionAncestorMemberItemDataSource(TypeDefinitionViewModel typeDefinitionViewModel)
            : base(typeDefinitionViewModel)
        {
        }

        /// <summary>Gets whether an inherited member must be overridden and is not yet.</summary>
        public bool HasRequiredOverrideInheritedMembers =>
            UnderlyingRows.OfType<TypeDefinitionAncestorMemberFunctionRowContent>()
                .Any(row => ((TypeDefinitionAncestorMemberPathData)row.Path).MemberOverrideAvailability.IsRequiredToOverride());

        /// <inheritdoc />
        protected override void InitializeColumns()
        {
            // This order sets the column order in the table.
            AddColumn(CreateOverrideColumnDescriptor);
            AddColumn(MemberNameTreeColumnDescriptor);
            AddColumn(MemberPathColumnDescriptor);
            AddColumn(InheritedFromColumnDescriptor);
            AddColumn(MemberAccessScopeColumnDescriptor);
        }

        /// <inheritdoc />
        protected override void PopulateSourceTable()
        {
            // The ancestors are loaded asynchronously; the view model is told when their rows are in.
            PopulateFromAncestorsAsync().IgnoreAwait(nameof(PopulateSourceTable));
        }

        /// <summary>
        /// Adds the row of an inherited member function (a method, or an accessor under its property's row).
        /// </summary>
        /// <param name="ancestorMemberFunction">The inherited function.</param>
        /// <param name="parentPath">The path of the property row the accessor stands under; null for a method.</param>
        /// <returns>The row.</returns>
        internal TypeDefinitionAncestorMemberFunctionRowContent AddAncestorMemberFunctionRowContent(TypeDefinitionAncestorMemberFunction ancestorMemberFunction, PathData parentPath)
        {
            var path = parentPath == null
                ? new TypeDefinitionAncestorMemberPathData(ancestorMemberFunction.MemberName)
                : new TypeDefinitionAncestorMemberPathData(parentPath, ancestorMemberFunction.MemberName);
            path.MemberOverrideAvailability = GetOverrideAvailability(ancestorMemberFunction.MemberName);
            var row = new TypeDefinitionAncestorMemberFunctionRowContent(this, ancestorMemberFunction, path);
            row.SetValue(MemberAccessScopeColumnDescriptor.Column, ancestorMemberFunction.AccessScope.GetLocalizedString());
            row.SetValue(CreateOverrideColumnDescriptor.Column, path.MemberOverrideAvailability);
            row.SetValue(InheritedFromColumnDescriptor.Column, ancestorMemberFunction.AncestorName);
            row.SetValue(TreeColumnDescriptor.Column, ancestorMemberFunction.MemberName);
            Add(row);
            return row;
        }

        /// <summary>Gets the overridable method of an inherited function's name, or null when the class can't override it.</summary>
        /// <param name="memberName">The function's name.</param>
        /// <returns>The method, or null.</returns>
        internal TypeDefinitionOverridableMethod GetOverridableMethod(string memberName)
        {
            return _overridableMethods.TryGetValue(memberName, out var method) ? method : null;
        }

        private MemberOverrideAvailability GetOverrideAvailability(string memberName)
        {
            var method = GetOverridableMethod(memberName);
            if (method == null)
            {
                return MemberOverrideAvailability.Forbidden;
            }
            return method.Group == TypeDefinitionOverridableMethodGroup.OverrideRequired
                ? MemberOverrideAvailability.Required
                : MemberOverrideAvailability.Optional;
        }

        private async Task PopulateFromAncestorsAsync()
        {
            var typeDefinition = TypeDefinition;
            _overridableMethods = (await TypeDefinitionViewModel.GetOverridableMethodsAsync(typeDefinition))
                .GroupBy(method => method.Name.Last)
                .ToDictionary(group => group.Key, group => group.First());

            // The class's own members hide the inherited ones of their names.
            var visited = new HashSet<string>(typeDefinition.MemberFunctions.Select(function => function.Target.Last)
                .Concat(typeDefinition.MemberProperties.Select(property => property.MemberPropertyName)));
            var ancestorEnvoy = typeDefinition.GetParentTypeDefinitionEnvoy();
            while (ancestorEnvoy is not null)
            {
                using (var lockedSourceFile = await ancestorEnvoy.LoadAsync())
                {
                    var ancestor = (GTypeDefinition)lockedSourceFile.Envoy.ReferenceDefinition;
                    var ancestorName = lockedSourceFile.Envoy.MakeAbsoluteQualifiedName();
                    foreach (var memberFunction in ancestor.MemberFunctions.Where(function => visited.Add(function.Target.Last)))
                    {
                        AddAncestorMemberFunctionRowContent(CreateAncestorMemberFunction(memberFunction, ancestorName), null);
                    }
                    foreach (var memberProperty in ancestor.MemberProperties.Where(property => visited.Add(property.MemberPropertyName)))
                    {
                        var path = new TypeDefinitionAncestorMemberPathData(memberProperty.MemberPropertyName);
                        var propertyRow = new TypeDefinitionAncestorMemberPropertyRowContent(this, path);
                        propertyRow.SetValue(MemberNameTreeColumnDescriptor.Column, memberProperty.MemberPropertyName);
                        propertyRow.SetValue(TreeColumnDescriptor.Column, memberProperty.MemberPropertyName);
                        Add(propertyRow);
                        foreach (var accessor in memberProperty.Accessors)
                        {
                            propertyRow.AddMemberAccessorRow(CreateAncestorMemberFunction(accessor, ancestorName), path);
                        }
                        if (propertyRow.AccessorRowContents.Any())
                        {
                            propertyRow.UpdateMemberOverrideAvailability();
                        }
                    }
                    ancestorEnvoy = ancestor.GetParentTypeDefinitionEnvoy();
                }
            }
            TypeDefinitionViewModel.OnAncestorTableUpdated();
        }

        private TypeDefinitionAncestorMemberFunction CreateAncestorMemberFunction(TypeDefinitionMemberFunction memberFunction, QualifiedName ancestorName)
        {
            var name = memberFunction.Target.Last;
            return new TypeDefinitionAncestorMemberFunction(name, memberFunction.AccessScope, ancestorName, GetOverrideAvailability(name).IsRequiredToOverride());
        }
    }
}
