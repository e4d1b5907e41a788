/*
 * Adapts a panel I/O name control and its view model to the DataComms right-rail base model for
 * tag endpoints, reading and writing the control model's data type through its own transaction
 * manager. Create returns null unless the type is a supported tag endpoint and configuration, and
 * the same test later decides compatibility. Selection accepts view models that
 * IsIONameControlViewModel recognizes, and the command context comes from TagCommandHelper.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DataComms.DataTypes;
using Commands = NationalInstruments.Restricted.DataComms.VI.Design.Commands;
using NationalInstruments.SourceModel;
using Helpers = NationalInstruments.Restricted.DataComms.VI.Design.Commands.Helpers;


namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    internal class TagIONameControl : DataCommsRightRailBaseModel
    {
        private TagIONameControl(PanelControlViewModel nameControlEditor, IONameControlModel nameControl)
            : base(nameControlEditor)
        {
            _nameControlEditor = nameControlEditor;
            _nameControl = nameControl;
        }

        public static DataCommsRightRailBaseModel Create(PanelControlViewModel nameControlViewModel, IONameControlModel nameControlModel)
        {
            // Create and IsModelDataTypeCompatibleWithRightRailService run the same test, so a new
            // instance starts out compatible, though a later type change can make it incompatible.
            if (Helpers.TagCommandHelper.IsSupportedEndpointAndConfiguration(nameControlModel.DataType))
            {
                return new TagIONameControl(nameControlViewModel, nameControlModel);
            }
            return null;
        }

        protected override bool IsModelDataTypeCompatibleWithRightRailService()
        {
            return Helpers.TagCommandHelper.IsSupportedEndpointAndConfiguration(this.ModelDataType);
        }
        public override ValriTor ModelDataType
        {
            get { return _nameControl.DataType; }
            set { _nameControl.DataType = value; }
        }

        protected override ValriTor SelectedDataTypeSpecific()
        {
            var selectedType = ValriTor.Unset;

            // Example: a reference type carrying an element type yields that element type from the
            // shape-command helper, and any other type yields PFTypes.Unknown.
            if (ReferencesTypeUtilities.HasReferenceElementType(this.ModelDataType))
            {
                selectedType = Helpers.DataCommsCommandHelper.GetReferenceElementTypeUsedWithShapeCommand(this.ModelDataType);
            }
            else
            {
                selectedType = PFTypes.Unknown;
            }
            return selectedType;
        }

        protected override ITransactionManager ModelTransactionManager
        {
            get { return _nameControl.TransactionManager; }
        }

        protected override Boolean IsCompatibleOptionDataType(ValriTor dataType)
        {
            // Options must be supported tag primitive types and must not be Rcx types.
            return DataTypesUtilities.IsSupportedDataType(DataTypesUtilities.IsSupportedTagPrimitiveType, dataType) && !DataTypesUtilities.IsDataCommsRcxType(dataType);
        }

        protected override ElementViewModel SelectionViewModel
        {
            get { return _nameControlEditor; }
        }

        public override bool SelectionFilter(IViewModel viewModel)
        {
            // The filter checks the kind of view model, not whether it is _nameControlEditor.
            return IsIONameControlViewModel(viewModel);
        }
        public override void PopulateContext(ICommandPresentationContext context)
        {
            // false matches TagDataAccessor, and TagIONameConstant passes true.
            Helpers.TagCommandHelper.PopulateContext(this, context, false);
        }

        private readonly PanelControlViewModel _nameControlEditor;
        private readonly IONameControlModel _nameControl;
    }
}
