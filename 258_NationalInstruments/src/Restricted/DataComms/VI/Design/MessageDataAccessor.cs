/*
 * Adapts a data accessor and its editor to the DataComms right-rail model for message data types.
 * Create builds an adapter only when MessageCommandHelper accepts the accessor's data item type,
 * and returns null otherwise. ModelDataType reads and writes go straight to the accessor's data
 * item, and changes run through the accessor's transaction manager. Command population is handed
 * to MessageCommandHelper.
 */
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Design.Commands.Helpers;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    internal class MessageDataAccessor : DataCommsRightRailBaseModel
    {
        private readonly DataAccessorEditor _dataAccessorEditor;
        private readonly DataAccessor _dataAccessor;

        private MessageDataAccessor(DataAccessorEditor dataAccessorEditor, DataAccessor dataAccessor)
            : base(dataAccessorEditor)
        {
            _dataAccessorEditor = dataAccessorEditor;
            _dataAccessor = dataAccessor;
        }

        protected override bool IsModelDataTypeCompatibleWithRightRailService()
        {
            // The check repeats on each call because the ModelDataType setter can replace the type
            // after Create accepted it. The null-conditional chain returns false instead of
            // throwing when the accessor, its data item or its type is missing.
            return _dataAccessor?.DataItem?.DataType != null
                && MessageCommandHelper.IsSupported(ModelDataType);
        }

        public static DataCommsRightRailBaseModel Create(DataAccessorEditor dataAccessorEditor, DataAccessor dataAccessor)
        {
            return MessageCommandHelper.IsSupported(dataAccessor.DataItem.DataType)
                ? new MessageDataAccessor(dataAccessorEditor, dataAccessor) : null;
        }

        protected override ValriTor SelectedDataTypeSpecific()
        {
            // Yields the shape-command element type when the data type has a reference element
            // type, and PFTypes.Unknown otherwise.
            return ModelDataType.HasReferenceElementType()
                ? DataCommsCommandHelper.GetReferenceElementTypeUsedWithShapeCommand(ModelDataType)
                : PFTypes.Unknown;
        }

        public override ValriTor ModelDataType
        {
            get
            {
                return _dataAccessor.DataItem.DataType;
            }
            set
            {
                _dataAccessor.DataItem.DataType = value;
            }
        }

        protected override ElementViewModel SelectionViewModel => _dataAccessorEditor;

        public override bool SelectionFilter(IViewModel viewModel)
        {
            // Only DataAccessorEditor view models count as a selection for this adapter.
            return viewModel is DataAccessorEditor;
        }

        public override void PopulateContext(ICommandPresentationContext context)
        {
            MessageCommandHelper.PopulateContext(this, context);
        }

        protected override bool IsCompatibleOptionDataType(ValriTor dataType)
        {
            return DataTypesUtilities.IsSupportedDataType(DataTypesUtilities.IsSupportedMessagesPrimitiveType, dataType);
        }

        protected override ITransactionManager ModelTransactionManager => _dataAccessor.TransactionManager;
    }
}
