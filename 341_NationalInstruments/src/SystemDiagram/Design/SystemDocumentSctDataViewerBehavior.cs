using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// The behavior of the system document's table, in the data viewer generation of the scalable configuration table
    /// (written new from its callers, the hardware column property provider and the table's drag and drop handler; it
    /// carries over what the data grid generation's SystemDocumentSctDataGridBehavior did): the hardware columns' cell templates and the match state
    /// column's icon and tool tip, drag and drop on the tree column when the table's data can be edited, the tree
    /// column's name edited in a tree text box, and the last column stretched to the table's edge.
    /// </summary>
    internal class SystemDocumentSctDataViewerBehavior : ShellSctDataViewerBehavior
    {
        private IEnumerable<DragDropColumn> _dragDropColumns;
        private ISctCellTemplateProvider _templateProvider;

        private SystemDocumentSctTableViewModel SystemDocumentSctTableViewModel => SctViewModel as SystemDocumentSctTableViewModel;

        /// <summary>
        /// The system diagram's cell templates (the hardware detection and match state columns; the shell's for the rest).
        /// </summary>
        public override ISctCellTemplateProvider CellTemplateProvider =>
            _templateProvider ?? (_templateProvider = new SystemDiagramTableCellTemplateProvider());

        /// <summary>
        /// Only true when <see cref="OnAttached"/> found the table's data editable.
        /// </summary>
        protected override bool EnableDragDrop => _dragDropColumns != null;

        protected override IEnumerable<DragDropColumn> DragDropColumns => _dragDropColumns ?? Enumerable.Empty<DragDropColumn>();

        protected override bool ExtendLastColumnToEdge => true;

        protected override void OnAttached()
        {
            // Set before the base attaches, which asks for the drag and drop handler and columns.
            var tableViewModel = SystemDocumentSctTableViewModel;
            if (tableViewModel != null && tableViewModel.SupportsDragDrop)
            {
                _dragDropColumns = new[] { new DragDropColumn(tableViewModel.SystemDocumentSctDataSource.ColumnManager.TreeColumn) };
            }
            base.OnAttached();
        }

        protected override IDragDropHandler CreateDragDropHandler()
        {
            return new SystemDocumentSctDragDropHandler(this);
        }

        protected override IEnumerable<PropertyDescriptor> GetColumnPropertyDescriptors(ColumnDescriptor columnDescriptor)
        {
            var propertyDescriptors = new List<PropertyDescriptor>(base.GetColumnPropertyDescriptors(columnDescriptor));
            propertyDescriptors.AddRange(new HardwareSctColumnPropertyProvider(this).GetColumnPropertyDescriptors(columnDescriptor));
            return propertyDescriptors;
        }

        public override ICellPopup CreateCellPopup(IScalableConfigurationTable table, ICell cell)
        {
            // Only editable tree column cells get the tree text box popup (the name with its icon).
            if (IsEditableTreeColumnCell(cell))
            {
                return new SystemDocumentSctTreeTextBoxPopup(table, cell);
            }
            return base.CreateCellPopup(table, cell);
        }
    }
}
