/*
 * Shared base for type definition member tables built on SctViewModel. It casts the data source to
 * TypeDefinitionMemberItemDataSourceBase to reach the type definition view model, and it exposes
 * the first group as a member table group. It re-sorts the rows when the member path column
 * changes and turns the selected row ranges into row view models. Derived tables supply the
 * context menu commands and the deselect step.
 */
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.MocCommon.Design
{
    internal abstract class TypeDefinitionMemberSourceTableViewModelBase : SctViewModel<IRowContent>
    {
        internal abstract void AddCommands(CreateContextMenuRoutedEventArgs contextMenuArgs);

        /// <summary>
        /// Always passes true as the third base argument, together with the caller's generator and
        /// tree column index.
        /// </summary>
        private protected TypeDefinitionMemberSourceTableViewModelBase(IDataSource<IRowContent> contentDataSource,
            Func<SctViewModel<IRowContent>, IRowContent, SctRowViewModel<IRowContent>> rowViewModelGenerator,
            int treeColumnIndex)
            : base(contentDataSource, rowViewModelGenerator, true, treeColumnIndex)
        {
        }

        internal TypeDefinitionMemberTableGroupViewModelBase TableGroupViewModel => GetTableGroupViewModel();

        internal virtual void Uninitialize()
        {
            TypeDefinitionMemberItemDataSource.Uninitialize();
        }

        /// <summary>
        /// The cast throws if DataSource is another type, and TypeDefinitionViewModel and
        /// Uninitialize both depend on it.
        /// </summary>
        internal TypeDefinitionMemberItemDataSourceBase TypeDefinitionMemberItemDataSource => (TypeDefinitionMemberItemDataSourceBase)DataSource;

        internal TypeDefinitionViewModel TypeDefinitionViewModel => TypeDefinitionMemberItemDataSource.TypeDefinitionViewModel;

        public override void RowColumnValueChanged(IRowContent row, int index, IDataColumn column, object oldValue, object newValue)
        {
            // Compares the columns by reference, so only a change in the member path column
            // triggers Sort. The sort runs before the base handles the change.
            if (ReferenceEquals(column, TypeDefinitionMemberItemDataSource.MemberPathColumnDescriptor.Column))
            {
                Sort();
            }

            base.RowColumnValueChanged(row, index, column, oldValue, newValue);
        }

        private TypeDefinitionMemberTableGroupViewModelBase GetTableGroupViewModel()
        {
            var result = AllGroups.FirstOrDefault();

            // Returns null when there are no groups; the cast throws if the first group is of
            // another type.
            return result is null ? null : (TypeDefinitionMemberTableGroupViewModelBase)result;
        }

        public override bool UpdateSelectionWhenRowsAreAdded => false;

        protected virtual void UnselectAllSelectedRows()
        {
        }

        internal IEnumerable<IViewModel> SelectedViewModels
        {
            get
            {
                // A deferred query that is evaluated again on each enumeration, so callers copy it
                // before changing the selection.
                return SelectedRowRanges.Indices().Select(index => (IViewModel)GetRowViewModel(index));
            }
        }
    }
}
