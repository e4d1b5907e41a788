/*
 * Adapts a data accessor and its editor to the DataComms right-rail base model for tag endpoints,
 * reading and writing the data type held on the accessor's data item. Instances come only from
 * Create, which returns null when that type is not a supported tag endpoint and configuration.
 * Element-type selection, option filtering and the command context are delegated to
 * TagCommandHelper, DataCommsCommandHelper and DataTypesUtilities. Type edits go through the
 * accessor's own transaction manager.
 */
using System;
using NationalInstruments.DataTypes;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.MocCommon.Design;
using Commands = NationalInstruments.Restricted.DataComms.VI.Design.Commands;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using Helpers = NationalInstruments.Restricted.DataComms.VI.Design.Commands.Helpers;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    internal class TagDataAccessor : DataCommsRightRailBaseModel
    {
        private TagDataAccessor(DataAccessorEditor dataAccessorEditor, DataAccessor dataAccessor) : base(dataAccessorEditor)
        {
            _dataAccessorEditor = dataAccessorEditor;
            _dataAccessor = dataAccessor;
        }

        protected override bool IsModelDataTypeCompatibleWithRightRailService()
        {
            // The null-conditional chain makes this false when the accessor, its data item or the
            // type is null, and the && then keeps the helper from being called with a null type.
            var isDataTypeValid = _dataAccessor?.DataItem?.DataType != null;
            return isDataTypeValid && Helpers.TagCommandHelper.IsSupportedEndpointAndConfiguration(this.ModelDataType);
        }

        public static DataCommsRightRailBaseModel Create(DataAccessorEditor dataAccessorEditor, DataAccessor dataAccessor)
        {
            // DataItem is dereferenced directly here, so the caller has to pass an accessor whose
            // data item is set.
            if (Helpers.TagCommandHelper.IsSupportedEndpointAndConfiguration(dataAccessor.DataItem.DataType))
            {
                return new TagDataAccessor(dataAccessorEditor, dataAccessor);
            }

            return null;
        }

        protected override ValriTor SelectedDataTypeSpecific()
        {
            // For a reference type that has an element type, the selection is that element type;
            // any other type yields PFTypes.Unknown.
            if (ReferencesTypeUtilities.HasReferenceElementType(this.ModelDataType))
            {
                return Helpers.DataCommsCommandHelper.GetReferenceElementTypeUsedWithShapeCommand(this.ModelDataType);
            }
            else
            {
                return PFTypes.Unknown;
            }
        }
        public override ValriTor ModelDataType
        {
            get { return _dataAccessor.DataItem.DataType; }
            set { _dataAccessor.DataItem.DataType = value; }
        }
        protected override Boolean IsCompatibleOptionDataType(ValriTor dataType)
        {
            // An option type qualifies only when it is a supported tag primitive type and is not
            // an Rcx type.
            return DataTypesUtilities.IsSupportedDataType(DataTypesUtilities.IsSupportedTagPrimitiveType, dataType) && !DataTypesUtilities.IsDataCommsRcxType(dataType);
        }
        protected override ElementViewModel SelectionViewModel
        {
            get { return _dataAccessorEditor; }
        }
        public override bool SelectionFilter(IViewModel viewModel)
        {
            // Any DataAccessorEditor passes, not only the one this instance wraps.
            var dataAccessor = viewModel as DataAccessorEditor;
            return dataAccessor != null;
        }

        public override void PopulateContext(ICommandPresentationContext context)
        {
            // Passes false for the flag; TagIONameConstant passes true to the same helper.
            Helpers.TagCommandHelper.PopulateContext(this, context, false);
        }

        protected override ITransactionManager ModelTransactionManager
        {
            get { return _dataAccessor.TransactionManager; }
        }

        private readonly DataAccessorEditor _dataAccessorEditor;
        private readonly DataAccessor _dataAccessor;
    }
}
