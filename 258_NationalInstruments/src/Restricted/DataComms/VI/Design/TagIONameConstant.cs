/*
 * Backs the right-rail type editor for a tag I/O name constant, storing the chosen element type as
 * an ElementDataTypeFilter entry in the constant's instance data rather than in its data type.
 * Create returns null unless the constant's type is a supported tag endpoint. FilterDataType reads
 * that entry back, and AdaptDataType, TypeAdapt and the initial AdaptToEnteredData all depend on
 * whether it is Unset. SetDataType writes or removes the entry inside one transaction. The
 * remaining gallery-adapter members return fixed values.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using Commands = NationalInstruments.Restricted.DataComms.VI.Design.Commands;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using Helpers = NationalInstruments.Restricted.DataComms.VI.Design.Commands.Helpers;


namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    internal class TagIONameConstant : DataCommsRightRailBaseModel, IAdaptableDataTypeGalleryEditor
    {
        private TagIONameConstant(IONameConstantViewModel viewModel, IONameConstant constant) : base(viewModel)
        {
            _constant = constant;
            _selectedElement = viewModel;
            // This is seeded once from the filter, and nothing in this class recomputes it when
            // SetDataType later changes the entry.
            AdaptToEnteredData = this.FilterDataType.IsUnset();
        }
        public static TagIONameConstant Create(LiteralViewModel viewModel, Literal constantModel)
        {
            if (Helpers.TagCommandHelper.IsSupportedEndpoint(constantModel.DataType))
            {
                // Both arguments are narrowed with as, so a view model or literal of another kind
                // is stored as a null field.
                return new TagIONameConstant(viewModel as IONameConstantViewModel, constantModel as IONameConstant);
            }
            return null;
        }

        /// <summary>
        /// A missing entry, or a stored value that is not an ValriTor, reads as Unset.
        /// </summary>
        private ValriTor FilterDataType =>
        Helpers.DataCommsCommandHelper.GetInstanceDataDictionaryProperty(_constant, "ElementDataTypeFilter") is ValriTor type ? type : ValriTor.Unset;

        protected override Boolean AdaptDataType
        {
            get
            {
                // Adaptation stays on only while no element filter is stored.
                return this.FilterDataType.IsUnset();
            }
        }
        protected override ElementViewModel SelectionViewModel
        {
            get { return _selectedElement; }
        }
        public override ValriTor ModelDataType
        {
            get { return _constant.DataType; }
            set { _constant.DataType = value; }
        }
        protected override ITransactionManager ModelTransactionManager
        {
            get { return _constant.TransactionManager; }
        }
        public override bool SelectionFilter(IViewModel viewModel)
        {
            var referenceProperty = viewModel as IONameConstantViewModel;
            return referenceProperty != null;
        }
        protected override bool IsModelDataTypeCompatibleWithRightRailService()
        {
            // Only the endpoint is checked here, whereas TagIONameControl and TagDataAccessor also
            // check the configuration.
            return Helpers.TagCommandHelper.IsSupportedEndpoint(this.ModelDataType);
        }
        public override bool HasAutoSelection
        {
            get
            {
                return true;
            }
        }
        public override bool HasGenericParameterCommand
        {
            get
            {
                return false;
            }
        }
        protected override Boolean IsCompatibleOptionDataType(ValriTor dataType)
        {
            // This is the same option rule as the other tag editors: a supported tag primitive
            // type that is not an Rcx type.
            return DataTypesUtilities.IsSupportedDataType(DataTypesUtilities.IsSupportedTagPrimitiveType, dataType) && !DataTypesUtilities.IsDataCommsRcxType(dataType);
        }

        #region IAdaptableDataTypeGalleryEditor Members

        public AutoAdaptOption TypeAdapt
        {
            get
            {
                // Example: with no stored filter this reports ApplyToEnteredData, and once
                // SetDataType stores a type it reports ApplyToSelectedData.
                return this.FilterDataType.IsUnset() ? AutoAdaptOption.ApplyToEnteredData : AutoAdaptOption.ApplyToSelectedData;
            }
        }
        public AutoAdaptOption FixedPointPrecisionAdapt
        {
            get
            {
                // Returns the enum's zero value.
                return default(AutoAdaptOption);
            }
            set
            {
                // other implementation of this interface require it be settable, but it should remain defaulted in this MC
            }
        }
        /// <summary>
        /// Indicates whether the selection is compatible with the original model data type.
        /// In this editor's case, if the type is set, it won't be compatible anymore
        /// </summary>
        public bool AdaptToEnteredData { get; set; }

        public ValriTor GetAdaptToEnteredDataType(ValriTor targetType)
        {
            // No Processing of the Target Type for Constants
            return targetType;
        }

        /// <summary>
        /// Indicates whether we should enable the checkbox. In this editor's case, the custom
        /// component has the checkbox as well so we should not show it for the usual 'adapt to
        /// entered data' option.
        /// </summary>
        public bool SupportsAdaptToEnteredData
        {
            get { return false; }
        }

        public object LiteralData
        {
            // No literal value is offered to the gallery, so callers always get null.
            get { return null; }
        }
        #endregion
        protected override ValriTor SelectedDataTypeSpecific()
        {
            ValriTor selectedType = ValriTor.Unset;
            // A reference type with an element type selects that element type, and anything else
            // selects PFTypes.Unknown, so the Unset initializer is always replaced.
            if ((ReferencesTypeUtilities.HasReferenceElementType(this.ModelDataType)))
            {
                selectedType = Helpers.DataCommsCommandHelper.GetReferenceElementTypeUsedWithShapeCommand(this.ModelDataType);
            }
            else
            {
                selectedType = PFTypes.Unknown;
            }
            return selectedType;
        }
        public override void SetDataType(DataTypeOption dataTypeOption)
        {
            using (IActiveTransaction transaction = this.ModelTransactionManager.BeginTransaction("Set the Element Data Type on InstanceDataEntryModel"))
            {
                // Choosing the auto option removes the filter, which makes FilterDataType read
                // Unset again and turns AdaptDataType and ApplyToEnteredData back on. Any other
                // option stores its DataType under the same key.
                if (dataTypeOption is AutoDataTypeOption)
                {
                    _constant.RemoveInstanceDataEntryModel("ElementDataTypeFilter");
                }
                else
                {
                    _constant.AddInstanceDataEntryModel("ElementDataTypeFilter", dataTypeOption.DataType);
                }
                transaction.Commit();
            }
        }

        public override void PopulateContext(ICommandPresentationContext context)
        {
            // Passes true here; the control and data-accessor editors pass false.
            Helpers.TagCommandHelper.PopulateContext(this, context, true);
        }

        /// <summary>
        /// _constant holds both the filter entry and the data type, while _selectedElement is the
        /// view model returned by SelectionViewModel.
        /// </summary>
        private readonly IONameConstant _constant;
        private readonly IONameConstantViewModel _selectedElement;
    }
}
