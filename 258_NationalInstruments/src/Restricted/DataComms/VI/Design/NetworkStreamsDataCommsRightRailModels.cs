/*
 * Network streams versions of the right-rail model for literal constants, data accessors and I/O
 * name controls. Each static Create returns null unless NetworkStreamCommandHelper.IsSupported
 * accepts the element's current type, so the base class factory lists fall through to the next
 * candidate. Each class reads and writes the data type directly on its model object. SetDataType
 * computes the new type with NetworkStreamCommandHelper.GetDataType inside one user transaction,
 * and command content comes from NetworkStreamCommandHelper.PopulateContext.
 */
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.DataComms.VI.Design.Commands.Helpers;
using NationalInstruments.SourceModel;
namespace NationalInstruments.Restricted.DataComms.VI.Design
{
   /// <summary>
   /// Right-rail model for a literal constant; it is the only network streams variant here that
   /// accepts the auto option.
   /// </summary>
   internal class NetworkStreamsIONameConstant : DataCommsRightRailBaseModel
   {
      private readonly Literal _constant;
      private readonly LiteralViewModel _selectedElement;
      private NetworkStreamsIONameConstant(LiteralViewModel viewModel, Literal constant)
         : base(viewModel)
      {
         _constant = constant;
         _selectedElement = viewModel;
      }
      public static NetworkStreamsIONameConstant Create(LiteralViewModel viewModel, Literal constant)
      {
         // Null tells the base factory chain to try the next constant factory.
         return NetworkStreamCommandHelper.IsSupported(constant.DataType) ? new NetworkStreamsIONameConstant(viewModel, constant) : null;
      }
      protected override bool IsCompatibleOptionDataType(ValriTor dataType)
      {
         return DataTypesUtilities.IsSupportedDataType(DataTypesUtilities.IsSupportedNetworkStreamsPrimitiveType, dataType);
      }
      protected override ElementViewModel SelectionViewModel
      {
         get { return _selectedElement; }
      }
      /// <summary>
      /// Writes go straight to the literal, so callers must already be inside a transaction, as
      /// SetDataType is.
      /// </summary>
      public override ValriTor ModelDataType
      {
         get
         {
            return _constant.DataType;
         }
         set
         {
            _constant.DataType = value;
         }
      }
      protected override ITransactionManager ModelTransactionManager
      {
         get { return _constant.TransactionManager; }
      }
      public override bool SelectionFilter(NationalInstruments.Core.IViewModel viewModel)
      {
         return viewModel is LiteralViewModel;
      }
      /// <summary>
      /// Makes auto and unset options compatible through the base IsCompatibleOption.
      /// </summary>
      public override bool HasAutoSelection
      {
         get { return true; }
      }
      /// <summary>
      /// Checked by the base class after a DataItem change; false unregisters the service.
      /// </summary>
      protected override bool IsModelDataTypeCompatibleWithRightRailService()
      {
         return NetworkStreamCommandHelper.IsSupported(ModelDataType);
      }
      /// <summary>
      /// Unlike the base version, this opens a transaction even when the computed type equals the
      /// current one.
      /// </summary>
      public override void SetDataType(DataTypeOption dataTypeOption)
      {
         using (var transaction = ModelTransactionManager.BeginTransaction("DataTypeOption Changed", TransactionPurpose.User))
         {
            ModelDataType = NetworkStreamCommandHelper.GetDataType(ModelDataType, dataTypeOption);
            transaction.Commit();
         }
      }
      public override void PopulateContext(NationalInstruments.Core.ICommandPresentationContext context)
      {
         NetworkStreamCommandHelper.PopulateContext(this, context);
      }
   }
   /// <summary>
   /// Right-rail model for a data accessor whose data item holds a network streams type.
   /// </summary>
   internal class NetworkStreamsDataAccessor : DataCommsRightRailBaseModel
   {
      private readonly DataAccessorEditor _dataAccessorEditor;
      private readonly DataAccessor _dataAccessor;
      private NetworkStreamsDataAccessor(DataAccessorEditor dataAccessorEditor, DataAccessor dataAccessor)
         : base(dataAccessorEditor)
      {
         _dataAccessorEditor = dataAccessorEditor;
         _dataAccessor = dataAccessor;
      }
      public static DataCommsRightRailBaseModel Create(DataAccessorEditor dataAccessorEditor, DataAccessor dataAccessor)
      {
         // Reads DataItem.DataType directly; the base CreateDataAccessor has already rejected
         // accessors with no data item.
         return NetworkStreamCommandHelper.IsSupported(dataAccessor.DataItem.DataType) ? new NetworkStreamsDataAccessor(dataAccessorEditor, dataAccessor) : null;
      }
      protected override bool IsCompatibleOptionDataType(ValriTor dataType)
      {
         // Returns false while the accessor has no data item or no data item type, whatever option
         // is offered.
         return _dataAccessor?.DataItem?.DataType != null && DataTypesUtilities.IsSupportedDataType(DataTypesUtilities.IsSupportedNetworkStreamsPrimitiveType, dataType);
      }
      protected override ElementViewModel SelectionViewModel
      {
         get { return _dataAccessorEditor; }
      }
      public override ValriTor ModelDataType
      {
         get
         {
            // Without a data item the getter reports PFTypes.Void, and the setter below then does
            // nothing.
            if (_dataAccessor.DataItem == null)
            {
               return PFTypes.Void;
            }
            return _dataAccessor.DataItem.DataType;
         }
         set
         {
            if (_dataAccessor.DataItem != null)
            {
               _dataAccessor.DataItem.DataType = value;
            }
         }
      }
      protected override ITransactionManager ModelTransactionManager
      {
         get { return _dataAccessor.TransactionManager; }
      }
      public override bool SelectionFilter(NationalInstruments.Core.IViewModel viewModel)
      {
         return viewModel is DataAccessorEditor;
      }
      public override bool HasAutoSelection
      {
         get { return false; }
      }
      /// <summary>
      /// False when the data item is gone or its type is unsupported, so the base class unregisters
      /// the service.
      /// </summary>
      protected override bool IsModelDataTypeCompatibleWithRightRailService()
      {
         return _dataAccessor.DataItem != null && NetworkStreamCommandHelper.IsSupported(_dataAccessor.DataItem.DataType);
      }
      public override void SetDataType(DataTypeOption dataTypeOption)
      {
         // Any change to the data type happens inside this single user transaction.
         using (var transaction = ModelTransactionManager.BeginTransaction("DataTypeOption Changed", TransactionPurpose.User))
         {
            ModelDataType = NetworkStreamCommandHelper.GetDataType(ModelDataType, dataTypeOption);
            transaction.Commit();
         }
      }
      public override void PopulateContext(NationalInstruments.Core.ICommandPresentationContext context)
      {
         NetworkStreamCommandHelper.PopulateContext(this, context);
      }
   }
   /// <summary>
   /// Right-rail model for an I/O name control on a panel; it does not accept the auto option.
   /// </summary>
   internal class NetworkStreamsIONameControl : DataCommsRightRailBaseModel
   {
      private readonly NationalInstruments.Controls.SourceModel.IONameControlModel _nameControl;
      private readonly NationalInstruments.PanelCommon.Design.PanelControlViewModel _nameControlEditor;
      private NetworkStreamsIONameControl(NationalInstruments.PanelCommon.Design.PanelControlViewModel nameControlEditor, NationalInstruments.Controls.SourceModel.IONameControlModel nameControl)
         : base(nameControlEditor)
      {
         _nameControlEditor = nameControlEditor;
         _nameControl = nameControl;
      }
      public static DataCommsRightRailBaseModel Create(NationalInstruments.PanelCommon.Design.PanelControlViewModel nameControlViewModel, NationalInstruments.Controls.SourceModel.IONameControlModel nameControlModel)
      {
         // Null lets the base factory chain move on to the message factory.
         return NetworkStreamCommandHelper.IsSupported(nameControlModel.DataType) ? new NetworkStreamsIONameControl(nameControlViewModel, nameControlModel) : null;
      }
      protected override bool IsModelDataTypeCompatibleWithRightRailService()
      {
         return NetworkStreamCommandHelper.IsSupported(_nameControl.DataType);
      }
      public override ValriTor ModelDataType
      {
         get
         {
            return _nameControl.DataType;
         }
         set
         {
            // Writes go straight to the control model; SetDataType supplies the surrounding
            // transaction.
            _nameControl.DataType = value;
         }
      }
      protected override ITransactionManager ModelTransactionManager
      {
         get { return _nameControl.TransactionManager; }
      }
      protected override bool IsCompatibleOptionDataType(ValriTor dataType)
      {
         return DataTypesUtilities.IsSupportedDataType(DataTypesUtilities.IsSupportedNetworkStreamsPrimitiveType, dataType);
      }
      protected override ElementViewModel SelectionViewModel
      {
         get { return _nameControlEditor; }
      }
      /// <summary>
      /// Accepts only panel controls whose model is an IONameControlModel.
      /// </summary>
      public override bool SelectionFilter(NationalInstruments.Core.IViewModel viewModel)
      {
         return IsIONameControlViewModel(viewModel);
      }
      public override bool HasAutoSelection
      {
         get { return false; }
      }
      public override void SetDataType(DataTypeOption dataTypeOption)
      {
         using (var transaction = ModelTransactionManager.BeginTransaction("DataTypeOption Changed", TransactionPurpose.User))
         {
            ModelDataType = NetworkStreamCommandHelper.GetDataType(ModelDataType, dataTypeOption);
            transaction.Commit();
         }
      }
      public override void PopulateContext(NationalInstruments.Core.ICommandPresentationContext context)
      {
         NetworkStreamCommandHelper.PopulateContext(this, context);
      }
   }
}
