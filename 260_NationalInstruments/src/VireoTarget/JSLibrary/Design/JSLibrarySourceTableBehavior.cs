/*
 * Table behavior for the JavaScript library source table that enables drag and drop, supplies cell
 * templates and sizes the columns. The drag-drop column list is built on first use from the
 * table's first column, and drops are handled by a JSLibraryDragDropHandler created for this
 * behavior. Column setup runs the base properties first and then overrides widths for known
 * descriptors. The name, JavaScript global, member path and data type columns share the free width
 * equally. The add-parameter button column is held at its minimum width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.ExternalCode.SourceModel;
using DataGridLength = System.Windows.Controls.DataGridLength;
using DataGridLengthUnitType = System.Windows.Controls.DataGridLengthUnitType;

namespace NationalInstruments.VireoTarget.JSLibrary.Design
{
    /// <summary>
    /// An implmentation of SctDataGridBehavior that controls the custom DataGrid UI
    /// for SCT.
    /// </summary>
    public class JSLibrarySourceTableBehavior : ShellSctDataViewerBehavior
    {
        /// <summary>
        /// Null until DragDropColumns is first read, then reused for the life of the behavior.
        /// </summary>
        private List<DragDropColumn> _dragDropColumns;

        /// <inheritdoc/>
        protected override bool EnableDragDrop => true;

        /// <inheritdoc/>
        protected override IEnumerable<DragDropColumn> DragDropColumns
        {
            get
            {
                // Built lazily because SctViewModel's columns are read here; First throws if the
                // view model has no columns at that point.
                if (_dragDropColumns == null)
                {
                    _dragDropColumns = new List<DragDropColumn>()
                    {
                        new DragDropColumn(SctViewModel.AllColumns.First().Column),
                    };
                }
                return _dragDropColumns;
            }
        }

        /// <inheritdoc/>
        protected override IDragDropHandler CreateDragDropHandler()
        {
            // The handler gets this behavior so it can reach the table; MemberDragDropHandler
            // casts the base DragDropHandler back to this type.
            return new JSLibraryDragDropHandler(this);
        }

        internal JSLibraryDragDropHandler MemberDragDropHandler => (JSLibraryDragDropHandler)DragDropHandler;

        /// <inheritdoc/>
        protected override void SetColumnProperties(ColumnDescriptor columnDescriptor, NationalInstruments.Controls.DataGridTemplateColumn column)
        {
            // Base properties are applied first so the widths set below replace any the base
            // chose.
            base.SetColumnProperties(columnDescriptor, column);

            if (columnDescriptor.Equals(ExternalLibraryDataSource.NameTreeColumnDescriptor))
            {
                // Let column expand to fill available space
                column.Width = new DataGridLength(1.0, DataGridLengthUnitType.Star);

                // Resetting the Max Width to infinity if DataGrid max width was set before.
                column.MaxWidth = Double.PositiveInfinity;
            }

            if (columnDescriptor.Equals(JSLibraryDataSource.JavaScriptGlobalColumnDescriptor))
            {
                column.Width = new DataGridLength(1.0, DataGridLengthUnitType.Star);
            }

            if (columnDescriptor.Equals(ExternalLibraryDataSource.MemberPathColumnDescriptor))
            {
                column.Width = new DataGridLength(1.0, DataGridLengthUnitType.Star);
            }

            if (columnDescriptor.Equals(JSLibraryDataSource.DataTypeColumnDescriptor))
            {
                column.Width = new DataGridLength(1.0, DataGridLengthUnitType.Star);
            }

            if (columnDescriptor.Equals(JSLibraryDataSource.AddParameterButtonColumnDescriptor))
            {
                // A one pixel width leaves the minimum width as the size the column actually
                // shows.
                column.Width = new DataGridLength(1.0, DataGridLengthUnitType.Pixel);
                column.MinWidth = JSLibraryDataSource.AddParameterButtonColumnMinimumWidth;
            }
        }

        /// <inheritdoc/>
        public override ISctCellTemplateProvider CellTemplateProvider { get; } = new DataTypeCellControlTemplateProvider();
    }
}
