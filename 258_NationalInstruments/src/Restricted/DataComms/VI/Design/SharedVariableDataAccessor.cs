using System;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.DataComms.VI.Design.Commands.Helpers;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.SourceModel;

using NationalInstruments.Restricted.DataComms.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    /// <summary>
    /// Right rail model for a SGL or IOVar dyn node data accessor (constant).
    /// </summary>
    internal class SharedVariableDataAccessor : DataCommsRightRailBaseModel
    {
        /// <summary>
        /// The editor is kept separately from the base constructor argument so that
        /// SelectionViewModel can return it as the element to select.
        /// </summary>
        private readonly DataAccessorEditor _dataAccessorEditor;
        private readonly DataAccessor _dataAccessor;

        /// <summary>
        /// Initializes a new instance of the <see cref="SharedVariableDataAccessor"/> class.
        /// </summary>
        /// <param name="dataAccessorEditor"> The DataAccessorEditor.</param>
        /// <param name="dataAccessor"> The DataAccessor. </param>
        private SharedVariableDataAccessor(DataAccessorEditor dataAccessorEditor, DataAccessor dataAccessor) : base(dataAccessorEditor)
        {
            _dataAccessorEditor = dataAccessorEditor;
            _dataAccessor = dataAccessor;
        }

        /// <summary>
        /// Creates the <see cref="SharedVariableDataAccessor"/> if the <see cref="DataType"/> is valid.
        /// </summary>
        /// <param name="dataAccessorEditor"> The dataAccessorEditor. </param>
        /// <param name="dataAccessor"> The dataAccessor. </param>
        /// <returns>
        /// The <see cref="SharedVariableDataAccessor"/>.
        /// </returns>
        public static DataCommsRightRailBaseModel Create(
            DataAccessorEditor dataAccessorEditor, 
            DataAccessor dataAccessor)
        {
            // Returns null instead of throwing when the accessor's type is not supported, so
            // callers must check for null before using the model.
            return SharedVariableCommandHelper.IsSupported(dataAccessor.DataItem.DataType) ? new SharedVariableDataAccessor(dataAccessorEditor, dataAccessor) : null;
        }

        /// <summary>
        /// Checks whether the given data type is same as that of the element.
        /// </summary>
        protected override bool IsCompatibleOptionDataType(ValriTor dataType)
        {
            // The result depends on whether the current type is an IO variable container, so the
            // same option can be accepted for one accessor and rejected for another.
            return (SharedVariableDynamicNodeBase.IsSupportedDataType(SharedVariableRefnumDataType.IsIOVariableContainerType(ModelDataType), dataType));
        }

        /// <summary>
        /// Returns the selection view model for this element
        /// </summary>
        protected override ElementViewModel SelectionViewModel { get { return _dataAccessorEditor; } }

        /// <summary>
        /// Gets or sets ModelDataType.
        /// </summary>
        public override ValriTor ModelDataType
        {
            get
            {
                // An accessor with no data item reports Void instead of throwing.
                if (_dataAccessor.DataItem == null)
                {
                    return PFTypes.Void;
                }
                return _dataAccessor.DataItem.DataType;
            }
            set
            {
                // Writes are dropped without error while there is no data item, so reading back
                // after a set can still give Void.
                if(_dataAccessor.DataItem != null)
                {
                    _dataAccessor.DataItem.DataType = value;                    
                }
            }
        }

        protected override ITransactionManager ModelTransactionManager
        {
            get
            {
                return _dataAccessor.TransactionManager;
            }
        }

        /// <summary>
        /// Selection filter for selecting the DataAccessorEditor.
        /// </summary>
        public override bool SelectionFilter(IViewModel viewModel)
        {
            return viewModel is DataAccessorEditor;
        }
        
        /// <summary>
        /// Not supported.
        /// </summary>
        public override bool HasAutoSelection
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Checks if service should be visible.
        /// </summary>
        protected override bool IsModelDataTypeCompatibleWithRightRailService()
        {
            // The null-conditional chain hides the service when the accessor, its item or the
            // item's type is missing, instead of throwing.
            return _dataAccessor?.DataItem?.DataType != null && SharedVariableCommandHelper.IsSupported(_dataAccessor.DataItem.DataType);
        }

        /// <summary>
        /// Sets the data type.
        /// </summary>
        /// <param name="dataTypeOption">the data type option</param>
        public override void SetDataType(DataTypeOption dataTypeOption)
        {
            // Commit is reached only if GetDataType and the setter both succeed; on an exception
            // the transaction is disposed without it.
            using (var transaction = ModelTransactionManager.BeginTransaction("DataTypeOption Changed"))
            {
                // The new type is built from the current one, so the read must happen before the
                // write.
                ModelDataType = SharedVariableCommandHelper.GetDataType(ModelDataType, dataTypeOption);
                transaction.Commit();
            }
        }

        public override void PopulateContext(ICommandPresentationContext context)
        {
            SharedVariableCommandHelper.PopulateContext(this, context);
        }
    }
}
