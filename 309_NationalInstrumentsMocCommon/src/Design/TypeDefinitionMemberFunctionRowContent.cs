using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Represents a table row content for a type definition member function.
    /// </summary>
    internal sealed class TypeDefinitionMemberFunctionRowContent : TypeDefinitionMemberRowContent
    {
        
        /// <summary>
        /// Gets the MemberFunction.
        /// </summary>
        /// <value>The type definition member function.</value>
        public SourceModel.TypeDefinitionMemberFunction MemberFunction => (SourceModel.TypeDefinitionMemberFunction)Member;

        /// <summary>
        /// The type definition member function display model.
        /// </summary>
        public TypeDefinitionMemberFunctionViewModel MemberFunctionViewModel => (TypeDefinitionMemberFunctionViewModel)MemberViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeDefinitionMemberFunctionRowContent" /> class.
        /// </summary>
        /// <param name="dataSource">A data source for the underlying type definition member item.</param>
        /// <param name="memberFunctionViewModel">A view model for the underlying member view.</param>
        /// <param name="path">RowContentPositionPath for the row.</param>
        public TypeDefinitionMemberFunctionRowContent(TypeDefinitionMemberItemDataSourceBase dataSource, TypeDefinitionMemberFunctionViewModel memberFunctionViewModel, PathData path)
            : base(dataSource, memberFunctionViewModel, path)
        {
        }

        /// <summary>
        /// This method will be invoked when the member function has been modified in the source model.
        /// This allows the row content to receive notification of model changes in the case that the
        /// row is in view and another view has changed the underlying model.
        /// </summary>
        /// <param name="modelElement">The source model element that has been modified.</param>
        /// <param name="propertyName">The name of the property that changed.</param>
        /// <param name="transactionItem">The transaction item associated with the change. May be null
        /// if no transaction is present.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Each property is checked on its own, and any property other than AccessScope or
            // Target leaves the row untouched.
            if (propertyName.Equals("AccessScope"))
            {
                SetAndNotifyRowValueChanged(
                    DataSource.MemberAccessScopeColumnDescriptor.Column,
                    MemberFunction.AccessScope.GetLocalizedString());
            }

            if (propertyName.Equals("Target"))
            {
                // Notifications go out only when the shown path no longer matches the target's
                // last name, so a change that leaves the name as shown raises no extra row
                // updates.
                if (!GetValue(DataSource.MemberPathColumnDescriptor.Column).Equals(MemberFunction.Target.Last))
                {
                    // Only the last segment is replaced and the parent path is kept, so the row
                    // stays under the same parent while both the path and the name cells follow
                    // the rename.
                    var newPath = new PathData(Path.GetParentPath(), MemberFunction.Target.Last);
                    SetAndNotifyRowValueChanged(DataSource.MemberPathColumnDescriptor.Column, newPath);
                    SetAndNotifyRowValueChanged(DataSource.MemberNameTreeColumnDescriptor.Column, MemberFunction.Target.Last);
                }
            }
        }

        /// <summary>
        /// Update the model if a cell editor has been committed.
        /// </summary>
        /// <param name="column">The column that changed.</param>
        /// <param name="newValue">The new value.</param>
        protected override void UpdateModelOnCellValueSet(IDataColumn column, object newValue)
        {
            if (DataSource.MemberAccessScopeColumnDescriptor.Column == column)
            {
                // Text that matches no localized access scope gives null, and the edit is then
                // dropped without touching the model.
                DataTypes.NIAccessScope? newAccessScope = ((string)newValue).TryGetAccessScopeFromLocalizedString();

                if (newAccessScope != null)
                {
                    if (MemberFunction.AccessScope != newAccessScope)
                    {
                        // The change goes through the view model; the cell itself is refreshed
                        // when the model reports AccessScope to ModelPropertyChanged.
                        MemberFunctionViewModel.AccessScope = newAccessScope.Value;
                    }
                    else
                    {
                        // If user type in the same value, we still need to make sure that row is refreshed
                        // so that localized text stays exactly same
                        TypeDefinitionMemberRowContentBaseValues[column] = newValue;
                    }
                }
            }
            else if (DataSource.MemberNameTreeColumnDescriptor.Column == column)
            {
                // The name editor is expected to commit a string; any other type throws here.
                string newValueString = (string)newValue;
                if (MemberFunction.Target.Last != newValueString)
                {
                    // The rename goes through the view model, and the cells follow once the model
                    // reports the Target change.
                    MemberFunctionViewModel.MemberName = newValueString;
                }
                else
                {
                    // If user type in the same value, we still need to make sure that row is refreshed
                    // so that localized text stays exactly same
                    TypeDefinitionMemberRowContentBaseValues[column] = newValueString;
                }
            }
            else if (((TypeDefinitionMemberItemDataSource)DataSource).OverridesColumnDescriptor.Column == column)
            {
                // No action needed. The user can't change the value of this column.
                // But we need to information WPF that we ignored the request. Otherwise, it'll keep the value user typed around.
                // The next time user select the cell, it bring back the same value and be confusing.
                TypeDefinitionMemberRowContentBaseValues[column] = newValue;
            }
        }
    }
}
