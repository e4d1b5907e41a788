using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Restricted.DataComms.VI.Design.Commands.Helpers;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    /// <summary>
    /// Class for connecting an IOVariableContainer for an IONameControl to the RightRailViewModel
    /// </summary>
    internal class SharedVariableIONameControl : DataCommsRightRailBaseModel
    {
        private readonly PanelControlViewModel _nameControlEditor;
        private readonly IONameControlModel _nameControl;

        /// <summary>
        /// Creates a new instance of the <see cref="SharedVariableIONameControl"/> class.
        /// This private constructor should be called from within the static factory method.
        /// </summary>
        /// <param name="nameControlEditor">The Name Control that was clicked on.</param>
        /// <param name="nameControl">The NameControl to get/set the IOVariable.</param>
        private SharedVariableIONameControl(PanelControlViewModel nameControlEditor, IONameControlModel nameControl) : base(nameControlEditor)
        {
            _nameControlEditor = nameControlEditor;
            _nameControl = nameControl;
        }

        /// <summary>
        /// Creates a new model of this type if appropriate.
        /// </summary>
        /// <param name="nameControlViewModel">NameControlViewModel.</param>
        /// <param name="nameControl">IoNameControl.</param>
        /// <returns>A DataCommsRightRailBaseModel.</returns>
        public static DataCommsRightRailBaseModel Create(PanelControlViewModel nameControlViewModel, IONameControlModel nameControl)
        {
            // Returns null for an unsupported type, so callers must check for null before using
            // the model.
            return SharedVariableCommandHelper.IsSupported(nameControl.DataType)
                ? new SharedVariableIONameControl(nameControlViewModel, nameControl)
                : null;
        }

        /// <summary>
        /// Checks if service should be visible.
        /// </summary>
        protected override bool IsModelDataTypeCompatibleWithRightRailService()
        {
            // This checks the control's current type, not the type at creation, so the answer can
            // change after SetDataType.
            return SharedVariableCommandHelper.IsSupported(_nameControl.DataType);
        }

        /// <summary>
        /// Gets or sets ModelDataType.
        /// </summary>
        public override ValriTor ModelDataType
        {
            get
            {
                // Unlike the data accessor model, there is no null guard here, because the type is
                // read straight from the name control.
                return _nameControl.DataType;
            }
            set
            {
                _nameControl.DataType = value;
            }
        }

        /// <summary>
        ///  Returns the transaction manager for the model.
        /// </summary>
        protected override ITransactionManager ModelTransactionManager
        {
            get
            {
                return _nameControl.TransactionManager;
            }
        }

        /// <summary>
        /// Checks whether the given data type is same as the container type of the variable being set.
        /// </summary>
        /// <param name="dataType">Option data type.</param>
        protected override bool IsCompatibleOptionDataType(ValriTor dataType)
        {
            // Options are filtered by whether the current type is an IO variable container, so the
            // same option can be allowed for one control and refused for another.
            return (SharedVariableDynamicNodeBase.IsSupportedDataType(SharedVariableRefnumDataType.IsIOVariableContainerType(ModelDataType), dataType));
        }

        /// <summary>
        /// Returns the selection view model for this element
        /// </summary>
        protected override ElementViewModel SelectionViewModel { get { return _nameControlEditor; } }

        /// <summary>
        /// Nodes that can use this service.
        /// </summary>
        public override bool SelectionFilter(IViewModel viewModel)
        {
            // The editor is typed only as PanelControlViewModel, so the base helper does the
            // narrowing to IO name controls that a plain type test could not.
            return IsIONameControlViewModel(viewModel);
        }

        /// <summary>
        /// Populates the context for the badge.
        /// </summary>
        /// <param name="context">Context to be filled with info.</param>
        public override void PopulateContext(ICommandPresentationContext context)
        {
            SharedVariableCommandHelper.PopulateContext(this, context);
        }

        public override void SetDataType(DataTypeOption dataTypeOption)
        {
            // The type change is one committed transaction; if GetDataType or the setter throws,
            // the transaction is disposed without Commit.
            using (var transaction = ModelTransactionManager.BeginTransaction("DataTypeOption Changed"))
            {
                // The new type is derived from the current one, so the read has to come before the
                // write.
                ModelDataType = SharedVariableCommandHelper.GetDataType(ModelDataType, dataTypeOption);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Tells if it should have an auto-selection mode
        /// </summary>
        public override bool HasAutoSelection
        {
            // Auto-selection is off here, as for the data accessor; only the literal model turns
            // it on.
            get { return false; }
        }
    }
}
