/*
 * Customizes a configuration-table viewer that lists type-definition members. It covers drag and
 * drop, double-click opening, column widths, in-cell editing popups and column menu properties.
 * The behavior casts SctViewModel to TypeDefinitionMemberSourceTableViewModelBase to read the data
 * source's column descriptors, so it depends on being attached to that view model type. Drag and
 * drop uses only the table's first column and is carried out by a
 * TypeDefinitionMemberSourceTableDragDropHandler that receives this behavior.
 */
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Shell;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Additional behavior for TypeDefinitionMemberItemDataSourceBase objects
    /// </summary>
    public class TypeDefinitionMemberSourceTableBehavior : ShellSctDataViewerBehavior
    {
        /// <summary>
        /// Built on the first read of DragDropColumns and reused afterwards. It holds only the
        /// first column of SctViewModel.AllColumns, and First() throws if the view model has no
        /// columns at that point.
        /// </summary>
        private List<DragDropColumn> _dragDropColumns;

        /// <inheritdoc/>
        public override bool AllowResizingStarColumns => true;

        /// <inheritdoc />
        protected override bool EnableDragDrop => true;

        /// <inheritdoc/>
        protected override IEnumerable<DragDropColumn> DragDropColumns => _dragDropColumns =
                    _dragDropColumns ?? new List<DragDropColumn>
                    {
                        new DragDropColumn(SctViewModel.AllColumns.First().Column),
                    };

        /// <inheritdoc />
        protected override IDragDropHandler CreateDragDropHandler() => new TypeDefinitionMemberSourceTableDragDropHandler(this);

        /// <summary>
        /// Returns the CellTemplateProvider for the SctDataViewer
        /// </summary>
        public override ISctCellTemplateProvider CellTemplateProvider { get; } = new MembersTableCellTemplateProvider
        {
            UseIconsInTreeView = true
        };

        /// <summary>
        /// Casts the base handler that CreateDragDropHandler supplied, so replacing that factory
        /// with another handler type would make this property throw.
        /// </summary>
        internal TypeDefinitionMemberSourceTableDragDropHandler TypeDefinitionDragDropHandler => (TypeDefinitionMemberSourceTableDragDropHandler)DragDropHandler;

        /// <inheritdoc/>
        protected override void OnPreviewMouseDoubleClick(SctDataViewerCell niCell, MouseButtonEventArgs e)
        {
            // The base handling runs first, and the member-specific check only adds behavior on
            // top of it.
            base.OnPreviewMouseDoubleClick(niCell, e);
            var memberItemDataSource = ((TypeDefinitionMemberSourceTableViewModelBase)SctViewModel).TypeDefinitionMemberItemDataSource;
            // The null check keeps Equals from being called on a missing descriptor.
            var isMemberPathColumnOrMemberNameColumn = (niCell.ColumnDescriptor != null) &&
                                                       (niCell.ColumnDescriptor.Equals(memberItemDataSource.MemberPathColumnDescriptor) ||
                                                        niCell.ColumnDescriptor.Equals(memberItemDataSource.MemberNameTreeColumnDescriptor));

            // Header cells are excluded, so double-clicking the name or path header does not open
            // anything.
            if (!niCell.IsColumnHeader && isMemberPathColumnOrMemberNameColumn)
            {
                // Marking the event handled stops any further double-click processing once the
                // document is being opened.
                e.Handled = true;
                // The `as` cast gives null for rows that are not member functions, and
                // OpenMemberFunctionDocument then does nothing.
                OpenMemberFunctionDocument(SctViewModel.GetRowViewModel(niCell.LocalRowIndex) as TypeDefinitionMemberFunctionRowViewModel);
            }
        }

        /// <inheritdoc />
        protected override void SetColumnProperties(ColumnDescriptor columnDescriptor, DataViewerTemplateColumn column)
        {
            base.SetColumnProperties(columnDescriptor, column);

            var memberSourceTable = ((TypeDefinitionMemberSourceTableViewModelBase)SctViewModel).TypeDefinitionMemberItemDataSource;

            // The name tree and path columns each get one star share, so they split the leftover
            // width evenly. Only the name column has its maximum width lifted.
            if (columnDescriptor.Equals(memberSourceTable.MemberNameTreeColumnDescriptor))
            {
                column.Width = new DataViewerLength(1, DataViewerLengthUnitType.Star);
                column.MaxWidth = double.PositiveInfinity;
            }
            else if (columnDescriptor.Equals(memberSourceTable.MemberPathColumnDescriptor))
            {
                column.Width = new DataViewerLength(1, DataViewerLengthUnitType.Star);
            }
            else if (columnDescriptor.Equals(memberSourceTable.MemberAccessScopeColumnDescriptor))
            {
                // Access scope is sized to its header text rather than taking a share of the
                // leftover width.
                column.Width = new DataViewerLength(1, DataViewerLengthUnitType.SizeToHeader);
            }
        }
        private static void OpenMemberFunctionDocument(TypeDefinitionMemberFunctionRowViewModel memberFunctionRowViewModel)
        {
            // Only the row view model is null-checked; the content and member function view model
            // are expected to be present.
            memberFunctionRowViewModel?.MemberFunctionRowContent.MemberFunctionViewModel.OpenDocument();
        }

        /// <inheritdoc/>
        public override ICellPopup CreateCellPopup(IScalableConfigurationTable table, ICell cell)
        {
            // A null cell gives a null Column, which fails the pattern and falls through to the
            // base popup.
            if ((cell?.Column) is TreeColumn)
            {
                var currentRow = cell.SctGroupViewModel.SctViewModel.GetRowViewModel(cell.LocalRowIndex);
                // The flag tells the popup whether the edited row is a member function row.
                return new FileNameTextBoxPopup(table, cell, currentRow is TypeDefinitionMemberFunctionRowViewModel);
            }

            return base.CreateCellPopup(table, cell);
        }

        /// <inheritdoc/>
        protected override IEnumerable<PropertyDescriptor> GetColumnPropertyDescriptors(ColumnDescriptor columnDescriptor)
        {
            // A new provider is made on each call. Its descriptors are appended after the base
            // ones, so base menu entries come first.
            var provider = new MemberTableColumnPropertyProvider(this);
            var columnMenuPropertyDescriptors = provider.GetColumnPropertyDescriptors(columnDescriptor);
            return base.GetColumnPropertyDescriptors(columnDescriptor)
                .Concat(columnMenuPropertyDescriptors);
        }
    }
}
