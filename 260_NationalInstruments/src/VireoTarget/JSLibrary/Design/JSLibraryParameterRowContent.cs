/*
 * Table row for one parameter of a JavaScript library entry point, making the data type cell
 * editable and keeping it in step with the model. A "DataType" property change rewrites the cell
 * from the parameter's ParameterDataType. A user edit of that cell is cached before the base class
 * applies it to the model.
 */
using System;
using NationalInstruments.Compiler;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VireoTarget.JSLibrary.Design
{
    internal class JSLibraryParameterRowContent : ExternalLibraryParameterRowContent
    {
        public JSLibraryParameterRowContent(JSLibraryDataSource dataSource, ExternalLibraryParameter parameter, ExternalLibraryEntryPointRowContent entryPointRowContent)
            : base(dataSource, parameter, entryPointRowContent)
        { }

        public override bool IsEditable(IDataColumn column)
        {
            // The data type column is editable on parameter rows; all other columns defer to the
            // base.
            if (column == JSLibraryDataSource.DataTypeColumnDescriptor.Column)
            {
                return true;
            }

            return base.IsEditable(column);
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            if (propertyName.Equals("DataType"))
            {
                // Refreshes the cell from the model so type changes made through commands or undo
                // appear in the table.
                SetAndNotifyRowValueChanged(JSLibraryDataSource.DataTypeColumnDescriptor.Column, Parameter.ParameterDataType);
            }

            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        protected override void UpdateModelOnCellValueSet(IDataColumn column, object newValue)
        {
            // The cell cache is written before the base call, so the cell holds the typed value
            // even when the model raises no "DataType" change.
            if (column == JSLibraryDataSource.DataTypeColumnDescriptor.Column)
            {
                // Because the ActualType may change independently of the ParameterDataType in the model, we will always reset _values.
                _values[column] = newValue;
            }

            base.UpdateModelOnCellValueSet(column, newValue);
        }
    }
}
