using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.DataComms.VI.Design.Commands.Helpers;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.SourceModel;

using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    /// <summary>
    /// Class for connecting an Literal to the RightRailViewModel
    /// </summary>
    internal class SharedVariableLiteral : DataCommsRightRailBaseModel
    {
        private readonly Literal _constant;
        private readonly LiteralViewModel _selectedElement;

        /// <summary>
        /// Initializes a new instance of the <see cref="SharedVariableLiteral"/> class.
        /// This private constructor should be called from within the static factory method.
        /// </summary>
        /// <param name="viewModel">The LiteralViewModel.</param>
        /// <param name="constant">The Literal Model.</param>
        private SharedVariableLiteral(LiteralViewModel viewModel, Literal constant) : base(viewModel)
        {
            _constant = constant;
            _selectedElement = viewModel;
        }

        /// <summary>
        /// Creates the <see cref="SharedVariableLiteral"/> if the data type of the constant is supported.
        /// </summary>
        /// <param name="viewModel">The editor element the right rail is being invoked for.</param>
        /// <param name="constant">The Constant.</param>
        /// <returns>
        /// The <see cref="SharedVariableLiteral"/>.
        /// </returns>
        public static DataCommsRightRailBaseModel Create(LiteralViewModel viewModel, Literal constant)
        {
            // Returns null for an unsupported constant type, so callers must check for null before
            // using the model.
            return SharedVariableCommandHelper.IsSupported(constant.DataType) ? new SharedVariableLiteral(viewModel, constant) : null;
        }

        /// <summary>
        /// Checks whether the given data type is same as the container type of the variable being set.
        /// </summary>
        /// <param name="dataType">Option data type.</param>
        protected override bool IsCompatibleOptionDataType(ValriTor dataType)
        {
            // Options are filtered by whether the constant currently holds an IO variable
            // container type.
            return (SharedVariableDynamicNodeBase.IsSupportedDataType(SharedVariableRefnumDataType.IsIOVariableContainerType(ModelDataType), dataType));
        }

        /// <summary>
        /// Returns the selection view model for this element
        /// </summary>
        protected override ElementViewModel SelectionViewModel { get { return _selectedElement; } }

        /// <summary>
        /// Gets or sets ModelDataType.
        /// </summary>
        public override ValriTor ModelDataType
        {
            get
            {
                return _constant.DataType;
            }
            set
            {
                // The constant is written directly with no null guard; the surrounding transaction
                // in SetDataType is what groups the change.
                _constant.DataType = value;
            }
        }

        protected override ITransactionManager ModelTransactionManager
        {
            get
            {
                return _constant.TransactionManager;
            }
        }

        /// <summary>
        /// Nodes that can use this service.
        /// </summary>
        public override bool SelectionFilter(IViewModel viewModel)
        {
            // Any LiteralViewModel passes this filter, not only shared variable literals; the data
            // type is checked separately.
            return viewModel is LiteralViewModel;
        }

        /// <summary>
        /// Default is auto-select
        /// </summary>
        public override bool HasAutoSelection
        {
            get
            {
                // This is the only one of the three shared variable models that turns
                // auto-selection on.
                return true;
            }
        }

        /// <summary>
        /// Checks if service should be visible.
        /// </summary>
        protected override bool IsModelDataTypeCompatibleWithRightRailService()
        {
            // This checks the constant's current type, so the result can change after a type edit.
            return SharedVariableCommandHelper.IsSupported(_constant.DataType);
        }

        /// <summary>
        /// Sets the data type.
        /// </summary>
        /// <param name="dataTypeOption">the data type option</param>
        public override void SetDataType(DataTypeOption dataTypeOption)
        {
            // Commit runs only after the new type has been derived and set; an exception leaves
            // the transaction disposed without it.
            using (var transaction = ModelTransactionManager.BeginTransaction("DataTypeOption Changed"))
            {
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
