/*
 * Table row for one JavaScript library entry point, keeping the JavaScript global cell and the
 * entry point's Symbol in sync in both directions. Edits to that cell go through a user
 * transaction. The resulting "Symbol" property change comes back through ModelPropertyChanged and
 * refreshes the cell. The row starts with an empty parameter row list, and the data source fills
 * it as parameters are added to this entry point.
 */
using System;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VireoTarget.JSLibrary.Design
{
    internal class JSLibraryEntryPointRowContent : ExternalLibraryEntryPointRowContent
    {
        /// <summary>
        /// Assumes the base DataSource is always the JSLibraryDataSource passed to the constructor;
        /// the cast fails for any other source.
        /// </summary>
        private JSLibraryDataSource JsLibraryDataSource => (JSLibraryDataSource) DataSource;

        public JSLibraryEntryPointRowContent(JSLibraryDataSource dataSource, ExternalLibraryEntryPoint entryPoint)
            : base(dataSource, entryPoint)
        {
            // Starts empty; ComponentAdded has the data source add one entry per new parameter of
            // this entry point.
            ParameterRowContents = new System.Collections.Generic.List<ExternalLibraryParameterRowContent>();
        }

        /// <summary>
        /// Called for components added anywhere the row observes, so it filters on the owner and on
        /// membership in the parameter list before creating a row.
        /// </summary>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // If any new parameter, add its row content
            if (owner == EntryPoint)
            {
                // Reference match against the current parameter list; components added to the
                // entry point that are not parameters give null and are ignored.
                var newParameter = EntryPoint.Parameters.FirstOrDefault(parameter => parameter == newComponent);
                if (newParameter != null)
                {
                    // The data source builds the parameter row under this entry point row before
                    // the base class processes the same addition.
                    JsLibraryDataSource.AddParameterRowContent(newParameter, this);
                }
            }

            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
        }

        public override bool IsEditable(IDataColumn column)
        {
            // These three columns are editable on the entry point row whatever the base class
            // decides; every other column defers to the base.
            if (column == JSLibraryDataSource.JavaScriptGlobalColumnDescriptor.Column ||
                column == JSLibraryDataSource.AddParameterButtonColumnDescriptor.Column ||
                column == JSLibraryDataSource.DataTypeColumnDescriptor.Column)
            {
                return true;
            }

            return base.IsEditable(column);
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only "Symbol" is handled here; the cell is refreshed from the model value so undo,
            // redo and edits elsewhere show up in the table.
            if (propertyName.Equals("Symbol"))
            {
                SetAndNotifyRowValueChanged(JSLibraryDataSource.JavaScriptGlobalColumnDescriptor.Column, EntryPoint.Symbol);
            }
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        protected override void UpdateModelOnCellValueSet(IDataColumn column, object newValue)
        {
            if (JSLibraryDataSource.JavaScriptGlobalColumnDescriptor.Column == column)
            {
                // A non-string cell value throws InvalidCastException here; null passes the cast.
                var newSymbol = (string) newValue;
                // A transaction runs only when the text differs, so retyping the same symbol
                // creates no undo entry.
                if (EntryPoint.Symbol != newSymbol)
                {
                    // The property change raised by this assignment reaches ModelPropertyChanged,
                    // which stores the value in the cell.
                    EntryPoint.TransactionManager.TransactUser("Set symbol name", () => EntryPoint.Symbol = newSymbol);
                }
                else
                {
                    // Reset _values because no property change fired
                    _values[column] = newSymbol;
                }
            }
            // These columns have no model property written here, so the cell cache is updated
            // directly or the typed value would not be kept.
            if (column == JSLibraryDataSource.AddParameterButtonColumnDescriptor.Column ||
                column == JSLibraryDataSource.DataTypeColumnDescriptor.Column)
            {
                // Reset _values because no property change fired
                _values[column] = newValue;
            }

            // The base still runs for every column, including the ones handled above.
            base.UpdateModelOnCellValueSet(column, newValue);
        }
    }
}
