/*
 * Builds and runs the right-rail data type gallery for one selected data comms element. Create
 * needs exactly one selected item whose data type passes the typedef filter. It then tries the
 * data accessor, I/O name control and constant factory lists in that order, and the first non-null
 * model wins. The model then serves as IDataTypeGalleryEditor. RegisterService installs it on the
 * selection view model and subscribes to model notifications, and UnregisterService reverses both;
 * it also runs when the model detaches or its data item turns incompatible. Subclasses supply the
 * data type, transaction manager and compatibility checks, and view model data type changes are
 * relayed as SelectedDataType and SelectedDataOption notifications.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Design.Commands.Helpers;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
namespace NationalInstruments.Restricted.DataComms.VI.Design
{
   internal abstract class DataCommsRightRailBaseModel : IDataTypeGalleryEditor, IModelObserver, INotifyPropertyChanged
   {
      /// <summary>
      /// Factories for data accessors, tried in list order until one returns non-null, so an
      /// earlier factory that accepts a type hides the later ones. Lazy defers building the list
      /// until the first data accessor is checked.
      /// </summary>
      private static readonly Lazy<IEnumerable<Func<DataAccessorEditor, DataAccessor, DataCommsRightRailBaseModel>>> _dataAccessorToModelLazy =
         new Lazy<IEnumerable<Func<DataAccessorEditor, DataAccessor, DataCommsRightRailBaseModel>>>(() => new List<Func<DataAccessorEditor, DataAccessor, DataCommsRightRailBaseModel>>
         {
            TagDataAccessor.Create,
            SharedVariableDataAccessor.Create,
            NetworkStreamsDataAccessor.Create,
            MessageDataAccessor.Create
         });
      /// <summary>
      /// Factories for I/O name controls, tried in the same first-non-null order as the data
      /// accessor list.
      /// </summary>
      private static readonly Lazy<IEnumerable<Func<PanelControlViewModel, IONameControlModel, DataCommsRightRailBaseModel>>> _ioNameControlToModelLazy =
         new Lazy<IEnumerable<Func<PanelControlViewModel, IONameControlModel, DataCommsRightRailBaseModel>>>(() => new List<Func<PanelControlViewModel, IONameControlModel, DataCommsRightRailBaseModel>>
         {
            TagIONameControl.Create,
            SharedVariableIONameControl.Create,
            NetworkStreamsIONameControl.Create,
            MessageIONameControl.Create
         });
      /// <summary>
      /// Factories for constants; this list holds three entries, so a literal that none of them
      /// accepts makes CreateIONameConstant return null.
      /// </summary>
      private static readonly Lazy<IEnumerable<Func<LiteralViewModel, Literal, DataCommsRightRailBaseModel>>> _ioConstantToModelLazy =
         new Lazy<IEnumerable<Func<LiteralViewModel, Literal, DataCommsRightRailBaseModel>>>(() => new List<Func<LiteralViewModel, Literal, DataCommsRightRailBaseModel>>
         {
            TagIONameConstant.Create,
            SharedVariableLiteral.Create,
            NetworkStreamsIONameConstant.Create
         });
      public abstract void PopulateContext(ICommandPresentationContext context);
      protected abstract bool IsCompatibleOptionDataType(ValriTor dataType);
      protected abstract ElementViewModel SelectionViewModel { get; }
      public abstract ValriTor ModelDataType { get; set; }
      protected abstract ITransactionManager ModelTransactionManager { get; }
      public abstract bool SelectionFilter(IViewModel viewModel);
      protected abstract bool IsModelDataTypeCompatibleWithRightRailService();
      /// <summary>
      /// Returns null unless the selection holds exactly one item and that item's data type passes
      /// IsDataTypeSupportedByRightRailModel.
      /// </summary>
      public static DataCommsRightRailBaseModel Create(IEnumerable<IViewModel> selection)
      {
         var viewModel = selection.FirstOrDefault();
         var dataType = DataCommsCommandHelper.GetDataType(viewModel);
         if (selection.HasExactly(1) && IsDataTypeSupportedByRightRailModel(dataType))
         {
            // Each `as` cast yields null for other view model types, and each Create helper
            // returns null on null input. The chain therefore reaches the helper that matches the
            // item's kind, and it falls through if that helper's factories all decline.
            return CreateDataAccessor(viewModel as DataAccessorEditor) ??
                   CreateIONameControlModel(viewModel as PanelControlViewModel) ??
                   CreateIONameConstant(viewModel as LiteralViewModel);
         }
         return null;
      }
      /// <summary>
      /// Any non-typedef type passes. A typedef passes only if it is not a tag endpoint, a tag
      /// configuration, a shared variable class hierarchy type or a network streams type, so a
      /// typedef'd network streams type makes Create return null.
      /// </summary>
      private static bool IsDataTypeSupportedByRightRailModel(ValriTor dataType)
      {
         return !dataType.IsTypedef() || (!dataType.IsTagEndpoint() && !dataType.IsTagConfiguration()
                                          && !SharedVariableRefnumDataType.IsSharedVariableClassHierarchyType(dataType)
                                          && !NetworkStreamsRefnumDataType.IsNetworkStreamsType(dataType));
      }
      /// <summary>
      /// Walks the factories in order and returns the first non-null model, or null when every
      /// factory declines or the list is empty.
      /// </summary>
      private static DataCommsRightRailBaseModel GetDataCommsRightRailModelOrNull<TViewModel, TNode>(TViewModel viewModel, TNode node,
         IEnumerable<Func<TViewModel, TNode, DataCommsRightRailBaseModel>> nodeToModel)
      {
         foreach (var convertToModel in nodeToModel)
         {
            var rightRailService = convertToModel(viewModel, node);
            if (rightRailService != null)
            {
               return rightRailService;
            }
         }
         return null;
      }
      private static DataCommsRightRailBaseModel CreateDataAccessor(DataAccessorEditor dataAccessorEditor)
      {
         var dataAccessor = (dataAccessorEditor?.Model) as DataAccessor;
         // This rejects accessors without a data item before any factory runs, because the
         // factories read DataItem.DataType.
         if (dataAccessor?.DataItem == null)
         {
            return null;
         }
         return GetDataCommsRightRailModelOrNull(dataAccessorEditor, dataAccessor, _dataAccessorToModelLazy.Value);
      }
      private static DataCommsRightRailBaseModel CreateIONameControlModel(PanelControlViewModel nameControlEditor)
      {
         // The model must be an IONameControlModel before the cast below, so other panel controls
         // return null.
         if (!((nameControlEditor?.Model) is IONameControlModel))
         {
            return null;
         }
         var ioNameControlModel = (IONameControlModel)nameControlEditor.Model;
         return GetDataCommsRightRailModelOrNull(nameControlEditor, ioNameControlModel, _ioNameControlToModelLazy.Value);
      }
      private static DataCommsRightRailBaseModel CreateIONameConstant(LiteralViewModel constantViewModel)
      {
         if (!((constantViewModel?.Model) is Literal))
         {
            return null;
         }
         var literal = (Literal)constantViewModel.Model;
         return GetDataCommsRightRailModelOrNull(constantViewModel, literal, _ioConstantToModelLazy.Value);
      }
      /// <summary>
      /// Kept so that RegisterService and UnregisterService detach the handler from the same object
      /// the constructor subscribed to.
      /// </summary>
      private readonly ViewElementViewModel _observedViewModel;
      /// <summary>
      /// Subscribes at once, so property relays start before RegisterService is called.
      /// </summary>
      protected DataCommsRightRailBaseModel(ViewElementViewModel viewModel)
      {
         _observedViewModel = viewModel;
         viewModel.PropertyChanged += ViewModelOnPropertyChanged;
      }
      /// <summary>
      /// Default selection: the element type when ModelDataType has a reference element type,
      /// otherwise PFTypes.Unknown. SelectedDataOption matches registered options against this
      /// value.
      /// </summary>
      protected virtual ValriTor SelectedDataTypeSpecific()
      {
         return ModelDataType.HasReferenceElementType() ? ModelDataType.GetReferenceElementType() : PFTypes.Unknown;
      }
      public ValriTor SelectedDataType
      {
         get
         {
            return SelectedDataTypeSpecific();
         }
      }
      internal void RegisterService()
      {
         SelectionViewModel.SetService<IDataTypeGalleryEditor>(this);
         // Removing before adding keeps a single handler, even though the constructor already
         // subscribed or registration is repeated.
         _observedViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
         _observedViewModel.PropertyChanged += ViewModelOnPropertyChanged;
         // we must register the service before adding observers otherwise this will cause issues
         // for Tunnel models.
         SelectionViewModel.NotificationManager.AddObserver(SelectionViewModel.Element, this);
      }
      internal void UnregisterService()
      {
         SelectionViewModel.RemoveService(this);
         // we must unregister the service before removing observers otherwise this will cause issues
         // for Tunnel models.
         SelectionViewModel.NotificationManager.RemoveObserver(SelectionViewModel.Element, this);
         // Detaching the view model handler here stops further SelectedDataType and
         // SelectedDataOption relays after unregistration.
         _observedViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
      }
      public virtual bool HasGenericParameterCommand
      {
         get
         {
            return true;
         }
      }
      /// <summary>
      /// Auto and unset options are compatible only when HasAutoSelection is true, and other
      /// options go to the subclass check. A typedef option that passes is then rejected when the
      /// active document is a type definition whose name the option's type reaches. For example,
      /// while editing typedef "X", an option typed as a reference to "X" becomes Incompatible.
      /// </summary>
      public PropertyTypeCompatibility IsCompatibleOption(DataTypeOption dataTypeOption)
      {
         var typeIsCompatible = (dataTypeOption is AutoDataTypeOption || dataTypeOption.DataType.IsUnset())
            ? HasAutoSelection
            : IsCompatibleOptionDataType(dataTypeOption.DataType);
         if (typeIsCompatible && dataTypeOption.DataType.IsTypedef())
         {
            var envoy = SelectionViewModel?.EditSite?.ActiveDocument?.Envoy;
            var typeDefName = envoy?.Name.Last;
            // The document name is used only when the envoy's model definition is a type
            // definition; a null name short-circuits the check.
            if (typeDefName != null && envoy.ModelDefinitionType == (BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition" &&
                !TypeDoesNotContainTypeDefNameRecursively(dataTypeOption.DataType, typeDefName))
            {
               typeIsCompatible = false;
            }
         }
         return typeIsCompatible ? PropertyTypeCompatibility.Compatible : PropertyTypeCompatibility.Incompatible;
      }
      /// <summary>
      /// Follows only the chain of reference element types, returning false at the first typedef
      /// with the given name and true when the chain ends. A reference to a reference to typedef
      /// "X" returns false after two steps.
      /// </summary>
      private bool TypeDoesNotContainTypeDefNameRecursively(ValriTor type, string name)
      {
         if (type.IsTypedef() && type.GetName() == name)
         {
            return false;
         }
         if (type.IsReferenceType() && type.HasReferenceElementType())
         {
            return TypeDoesNotContainTypeDefNameRecursively(type.GetReferenceElementType(), name);
         }
         return true;
      }
      /// <summary>
      /// With the default false, auto and unset options are incompatible unless a subclass
      /// overrides this.
      /// </summary>
      public virtual bool HasAutoSelection
      {
         get
         {
            return false;
         }
      }
      /// <summary>
      /// When true, SelectedDataOption returns the registered auto option instead of matching the
      /// current type.
      /// </summary>
      protected virtual bool AdaptDataType
      {
         get { return false; }
      }
      /// <summary>
      /// Calls made through IModelObserver reach the explicit implementations further down, and
      /// these public members repeat the same logic for direct callers.
      /// </summary>
      public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
      {
         // The service is removed only when a DataItem change leaves a type that the subclass no
         // longer supports.
         if (propertyName == "DataItem" && !IsModelDataTypeCompatibleWithRightRailService())
         {
            UnregisterService();
         }
      }
      public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
      {
      }
      public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
      {
      }
      public bool ModelDetached(Element modelElement)
      {
         UnregisterService();
         return true;
      }
      /// <summary>
      /// Set from outside; SelectedDataOption enumerates it, so it must be assigned before that
      /// property is read.
      /// </summary>
      public IEnumerable<DataTypeOption> RegisteredOptions { get; set; }
      public virtual DataTypeOption SelectedDataOption
      {
         get
         {
            // Returns the first registered option that accepts the selected type, or null when
            // none does.
            if (AdaptDataType)
            {
               return RegisteredOptions.OfType<AutoDataTypeOption>().FirstOrDefault();
            }
            var type = SelectedDataType;
            return RegisteredOptions.FirstOrDefault(option => option.IsCompatibleType(type));
         }
      }
      /// <summary>
      /// Keeps the array shape of the existing element type. If that type is a non-typedef array,
      /// the chosen type is wrapped as an array, and a fixed-size array keeps its one-dimension
      /// size. A typedef choice replaces the element type as it is. For example, a reference to a
      /// fixed-size array of 4 of some type, given option T, becomes a reference to a fixed-size
      /// array of 4 of T.
      /// </summary>
      public virtual void SetDataType(DataTypeOption dataTypeOption)
      {
         var existingDataType = ModelDataType.GetReferenceElementType();
         var newDataType = dataTypeOption.DataType;
         ValriTor newRefType;
         if (newDataType.IsTypedef())
         {
            newRefType = ModelDataType.SpecializeReferenceType(newDataType);
         }
         else
         {
            newRefType = ModelDataType.SpecializeReferenceType(
               (existingDataType.IsArray() && !existingDataType.IsTypedef()) 
                  ? existingDataType.IsFixedSizeArray() ? newDataType.MakeFixedSizeArray(existingDataType.GetOneDimFixedSize()) : newDataType.MakeArray()
                  : newDataType);
         }
         // No transaction is opened when the specialized reference type equals the current one.
         if (!ModelDataType.Equals(newRefType))
         {
            using (var transaction = ModelTransactionManager.BeginTransaction("Configuration Changed", TransactionPurpose.User))
            {
               ModelDataType = newRefType;
               transaction.Commit();
            }
         }
      }
      /// <summary>
      /// Always null for these models.
      /// </summary>
      public Terminal TerminalToConfigure { get { return null; } }
      /// <summary>
      /// The Gallery ViewModel associated with the Service
      /// </summary>
      public IViewModel ViewModel
      {
         get { return SelectionViewModel; }
      }
      /// <summary>
      /// Service TransactionManager
      /// </summary>
      public ITransactionManager TransactionManager
      {
         get { return SelectionViewModel.TransactionManager; }
      }
      public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
      /// <summary>
      /// Raises the event only when there are subscribers.
      /// </summary>
      protected void NotifyPropertyChanged(string propertyName)
      {
         if (this.PropertyChanged != null)
         {
            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
         }
      }
      void IModelObserver.ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
      {
         if (propertyName == "DataItem" && !IsModelDataTypeCompatibleWithRightRailService())
         {
            UnregisterService();
         }
      }
      void IModelObserver.ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
      {
      }
      void IModelObserver.ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
      {
      }
      bool IModelObserver.ModelDetached(Element modelElement)
      {
         UnregisterService();
         return true;
      }
      /// <summary>
      /// Relays only for a ViewElementViewModel sender whose model is in the Valid state. A
      /// "DataType" change raises both SelectedDataType and SelectedDataOption, because both are
      /// derived from the data type; the other two names are forwarded as they are.
      /// </summary>
      private void ViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
      {
         var propertyName = propertyChangedEventArgs.PropertyName;
         var senderViewModel = sender as ViewElementViewModel;
         if (propertyName == "DataType" || propertyName == "SelectedDataType" || propertyName == "SelectedDataOption")
         {
            if (senderViewModel != null && (senderViewModel.Model as Content).State == ElementState.Valid)
            {
               if (propertyName == "DataType")
               {
                  NotifyPropertyChanged("SelectedDataType");
                  NotifyPropertyChanged("SelectedDataOption");
               }
               else
               {
                  NotifyPropertyChanged(propertyName);
               }
            }
         }
      }

      /// <summary>
      /// Needs both a PanelControlViewModel and an IONameControlModel model; subclasses use this as
      /// their selection filter.
      /// </summary>
      public static bool IsIONameControlViewModel(IViewModel viewModel)
      {
         return viewModel is PanelControlViewModel && viewModel.Model is IONameControlModel;
      }
   }
}
