/*
 * Customizes the data grid that lists conversion messages. It supplies the report's cell template
 * provider and adds a CellDisabled property to every column. It stretches the notes column to fill
 * leftover width and sends double-clicks to the table view model's handler for highlighting the
 * source object.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.Restricted.Conversion.ConversionReport
{
    public class ConversionMessagesDataGridBehavior : SctDataGridBehavior
    {
        public const string CellDisabledPropertyName = "CellDisabled";
        private readonly ITableCellTemplateProvider _cellTemplateProvider = new ConversionReportCellTemplateProvider();

        /// <summary>
        /// Created once for the type. Its value for a row comes from IsCellDisabled, so each
        /// column's cells can bind to the row's status value.
        /// </summary>
        protected static readonly PropertyDescriptor CellDisabledPropertyDescriptor = PropertyDescriptorHelpers.CreateDelegatingDescriptor<ContentTableRowViewModel>(CellDisabledPropertyName, IsCellDisabled);

        public override ITableCellTemplateProvider CellTemplateProvider
        {
            get { return _cellTemplateProvider; }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            // The cast requires the attached table view model to be a
            // ConversionMessagesTableViewModel; any other view model makes this line throw.
            DataGrid.PreviewMouseDoubleClick += ((ConversionMessagesTableViewModel)TableViewModel).HighlightSourceFileObject;

        }

        protected override IEnumerable<PropertyDescriptor> GetColumnPropertyDescriptors(ColumnDescriptor columnDescriptor)
        {
            // The extra descriptor is appended after the base descriptors, so every column gets
            // it, not just selected ones.
            return base.GetColumnPropertyDescriptors(columnDescriptor).Concat(CellDisabledPropertyDescriptor.ToEnumerable());
        }

        protected override void SetColumnProperties(ColumnDescriptor columnDescriptor, DataGridTemplateColumn column)
        {
            base.SetColumnProperties(columnDescriptor, column);
            if (columnDescriptor.Column == ConversionMessagesColumnManager.NotesColumn)
            {
                // A star width of 1.0 gives this column all the width the other columns leave
                // over.
                column.Width = new DataGridLength(1.0, DataGridLengthUnitType.Star);
            }
        }

        private static object IsCellDisabled(ContentTableRowViewModel contentTableRowViewModel)
        {
            var messageRow = contentTableRowViewModel.RowContent as MessageRow;
            // Rows that are not a MessageRow, and rows whose status value is null, count as not
            // disabled. Otherwise the status column value is returned as it is.
            return messageRow?.GetValue(ConversionMessagesColumnManager.StatusColumn) ?? false;
        }
    }
}
