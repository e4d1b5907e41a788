using System;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using GroupDescription = NationalInstruments.Controls.Tables.Model.GroupDescription;

// Written new (declared in no part; TypeDefinitionViewModel creates it over the ancestor member data source, the member
// table clears its selection): the table of a class's inherited members.
namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The table view model of a class's inherited members: read-only rows of the inherited methods and properties (with
    /// their accessors); selecting in it clears the selection of the class's own member table.
    /// </summary>
    internal sealed class TypeDefinitionAncestorMemberSourceTableViewModel : TypeDefinitionMemberSourceTableViewModelBase
    {
        // The member name is the tree column, after the create-override column (see the data source's column order).
        private const int TreeColumnIndex = 1;

        public TypeDefinitionAncestorMemberSourceTableViewModel(IDataSource<IRowContent> contentDataSource)
            : base(contentDataSource, GenerateRowViewModel, TreeColumnIndex)
        {
        }

        /// <inheritdoc />
        protected override SctGroupViewModel CreateGroupViewModel(GroupDescription groupDescription)
        {
            return new TypeDefinitionAncestorMemberTableGroupViewModel(this, groupDescription, DataSource, GetOrCreateRowViewModel);
        }

        /// <inheritdoc />
        protected override void UnselectAllSelectedRows()
        {
            foreach (var selected in Enumerable.Reverse(SelectedViewModels.Cast<SctRowViewModel>().ToArray()))
            {
                selected.IsSelected = false;
            }
        }

        /// <inheritdoc />
        public override void OnSelectionChanged(System.Collections.Generic.IEnumerable<DataRowRange> oldSelection, System.Collections.Generic.IEnumerable<DataRowRange> newSelection)
        {
            base.OnSelectionChanged(oldSelection, newSelection);
            var memberTable = TypeDefinitionViewModel.TypeDefinitionMemberSourceTableViewModel;
            if (SelectedRowCount > 0 && memberTable != null && !memberTable.IsSelectionChanging)
            {
                using (this.BeginSelectionChange())
                {
                    memberTable.ClearSelection();
                }
            }
        }

        /// <summary>
        /// Inherited members have no commands of their own in the context menu (their override is created from the
        /// row's create-override cell).
        /// </summary>
        /// <param name="contextMenuArgs">The context menu's arguments.</param>
        internal override void AddCommands(CreateContextMenuRoutedEventArgs contextMenuArgs)
        {
        }

        private static SctRowViewModel<IRowContent> GenerateRowViewModel(SctViewModel<IRowContent> sctViewModel, IRowContent content)
        {
            if (content is TypeDefinitionAncestorMemberPropertyRowContent propertyRowContent)
            {
                var propertyRowViewModel = new TypeDefinitionAncestorMemberPropertyRowViewModel(propertyRowContent, sctViewModel);
                propertyRowViewModel.Icon = propertyRowViewModel.SmallImageSource;
                return propertyRowViewModel;
            }
            if (content is TypeDefinitionAncestorMemberFunctionRowContent functionRowContent)
            {
                var functionRowViewModel = new TypeDefinitionAncestorMemberFunctionRowViewModel(functionRowContent, sctViewModel);
                functionRowViewModel.Icon = functionRowViewModel.SmallImageSource;
                return functionRowViewModel;
            }
            throw new InvalidOperationException("Can not add a non-member row content to a type definition ancestor member table.");
        }
    }
}
