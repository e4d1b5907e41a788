using NationalInstruments.Controls.SourceModel;
using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// A data type gallery model for numeric column types.
    /// </summary>
    internal class NumericColumnDataTypeGalleryEditor : IDataTypeGalleryEditor
    {
        private readonly LVDataGridColumnViewModel _columnViewModel;
        private readonly LVDataGridViewModelBase _dataGridViewModel;

        public NumericColumnDataTypeGalleryEditor(IViewModel viewModel)
        {
            // The cast throws if the view model is not a data grid view model; the column view
            // model below may be null if no view model exists for the selected column.
            _dataGridViewModel = (LVDataGridViewModelBase)viewModel;
            LVDataGridColumnModel columnElement = _dataGridViewModel.SelectedColumn;
            _columnViewModel = _dataGridViewModel.EditControl.TryGetViewModelForModel(columnElement) as LVDataGridColumnViewModel;
        }

        #region IDataTypeGalleryEditor Members

        /// <summary>
        ///  Gets the ValriTor that represents the data type of the numeric.
        /// </summary>
        public ValriTor SelectedDataType
        {
            get
            {
                // Numeric columns and selector columns each carry their own value type; any other
                // column element yields ValriTor.Unset.
                if (Model.ColumnElement is NumericControlModel)
                {
                    return ((NumericControlModel)Model.ColumnElement).ValueType;
                }
                if (Model.ColumnElement is LVSelectorModel)
                {
                    return ((LVSelectorModel)Model.ColumnElement).ValueType;
                }

                return ValriTor.Unset;
            }
        }

        public PropertyTypeCompatibility IsCompatibleOption(DataTypeOption dataTypeOption)
        {
            return PropertyTypeCompatibility.Compatible;
        }

        public IEnumerable<DataTypeOption> RegisteredOptions { get; set; }

        public DataTypeOption SelectedDataOption
        {
            // Returns the first registered option matching the current type, or null when none
            // matches; throws if RegisteredOptions was never set.
            get { return RegisteredOptions.FirstOrDefault(option => option.IsCompatibleType(SelectedDataType)); }
        }

        /// <summary>
        /// Sets the numeric type to the provided data type option
        /// </summary>
        /// <param name="dataTypeOption">A NumericTypeOption</param>
        public void SetDataType(DataTypeOption dataTypeOption)
        {
            NumericControlModel numericColumnModel = Model.ColumnElement as NumericControlModel;
            if (numericColumnModel != null)
            {
                // Both model updates sit in one user transaction so a single undo reverts the
                // column element and the column model together.
                using (var transaction = _columnViewModel.TransactionManager.BeginTransaction(
                    "Set numeric type",
                    TransactionPurpose.User
                    ))
                {
                    // The column model's value type is kept equal to the numeric element's type.
                    numericColumnModel.ValueType = dataTypeOption.DataType;
                    Model.ValueType = dataTypeOption.DataType;
                    transaction.Commit();
                }
            }
            else
            {
                LVSelectorModel selectorModel = Model.ColumnElement as LVSelectorModel;
                if (selectorModel != null)
                {
                    using (var transaction = _columnViewModel.TransactionManager.BeginTransaction(
                        "Set LVSelector type",
                        TransactionPurpose.User
                        ))
                    {
                        // The selector's data items are retyped to match, and the column model
                        // takes the selector's resulting control type rather than the raw option
                        // type.
                        selectorModel.ValueType = dataTypeOption.DataType;
                        selectorModel.UpdateDataItemType(dataTypeOption.DataType);
                        Model.ValueType = selectorModel.GetControlType();
                        transaction.Commit();
                    }
                }
                else
                {
                    // Unsupported column elements change nothing and skip the command refresh.
                    return;
                }
            }

            // Refreshing command content makes the ribbon reflect the new type; this runs only
            // after a committed change.
            DocumentEditSite editSite = DocumentEditSite.GetEditSite((_dataGridViewModel.ProxiedElement as System.Windows.Controls.Control));
            editSite.RefreshCommandContent();
        }

        /// <summary>
        /// Always returns null
        /// </summary>
        /// <remarks>Neeed to implement this to get the value type updated information</remarks>
        public Terminal TerminalToConfigure
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the view model
        /// </summary>
        public IViewModel ViewModel
        {
            get { return _columnViewModel; }
        }


        /// <summary>
        /// Gets the transaction manager
        /// </summary>
        public ITransactionManager TransactionManager
        {
            get { return _columnViewModel.TransactionManager; }
        }

        /// <summary>
        /// This gets the backing model for the numeric dropdown box.
        /// </summary>
        public LVDataGridColumnModel Model
        {
            get { return _columnViewModel.Model as LVDataGridColumnModel; }
        }

        #endregion
    }
}
