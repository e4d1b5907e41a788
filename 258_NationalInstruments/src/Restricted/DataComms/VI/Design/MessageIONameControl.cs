/*
 * Adapts a panel name control and its view model to the DataComms right-rail model for message
 * data types. It works like MessageDataAccessor, except that it reads and writes the type on the
 * IONameControlModel. Create returns null unless MessageCommandHelper supports the control's
 * current type. Type changes go through the control's transaction manager, selection is matched by
 * IsIONameControlViewModel, and MessageCommandHelper fills the command context.
 */
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Design.Commands.Helpers;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    internal class MessageIONameControl : DataCommsRightRailBaseModel
    {
        private readonly PanelControlViewModel _nameControlEditor;
        private readonly IONameControlModel _nameControl;

        private MessageIONameControl(PanelControlViewModel nameControlEditor, IONameControlModel nameControl): base(nameControlEditor)
        {
            _nameControlEditor = nameControlEditor;
            _nameControl = nameControl;
        }

        public static DataCommsRightRailBaseModel Create(PanelControlViewModel nameControlViewModel, IONameControlModel nameControlModel)
        {
            return MessageCommandHelper.IsSupported(nameControlModel.DataType)
                ? new MessageIONameControl(nameControlViewModel, nameControlModel) : null;
        }

        protected override bool IsModelDataTypeCompatibleWithRightRailService()
        {
            // The check repeats on every call because the ModelDataType setter can replace the
            // type after Create accepted it.
            return MessageCommandHelper.IsSupported(ModelDataType);
        }

        public override ValriTor ModelDataType
        {
            get { return _nameControl.DataType; }
            set
            {
                _nameControl.DataType = value;
            }
        }

        protected override ValriTor SelectedDataTypeSpecific()
        {
            // When the type has a reference element type, the shape-command element type is
            // returned; otherwise the result is PFTypes.Unknown.
            return ModelDataType.HasReferenceElementType()
                ? DataCommsCommandHelper.GetReferenceElementTypeUsedWithShapeCommand(ModelDataType)
                : PFTypes.Unknown;
        }

        protected override ITransactionManager ModelTransactionManager
        {
            get { return _nameControl.TransactionManager; }
        }

        protected override bool IsCompatibleOptionDataType(ValriTor dataType)
        {
            // An option type counts as compatible only when DataTypesUtilities accepts it under
            // the message primitive-type test.
            return DataTypesUtilities.IsSupportedDataType(DataTypesUtilities.IsSupportedMessagesPrimitiveType, dataType);
        }

        protected override ElementViewModel SelectionViewModel
        {
            get { return _nameControlEditor; }
        }

        public override bool SelectionFilter(IViewModel viewModel)
        {
            // Selection matching uses the inherited name-control test, not a type check against
            // the stored editor.
            return IsIONameControlViewModel(viewModel);
        }

        public override void PopulateContext(ICommandPresentationContext context)
        {
            MessageCommandHelper.PopulateContext(this, context);
        }
    }
}
