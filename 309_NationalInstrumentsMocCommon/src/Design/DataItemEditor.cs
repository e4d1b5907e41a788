namespace NationalInstruments.MocCommon.Design
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using NationalInstruments;
    using NationalInstruments.Compiler;
    using NationalInstruments.Composition;
    using NationalInstruments.Controls;
    using NationalInstruments.Controls.Shell;
    using NationalInstruments.Core;
    using NationalInstruments.Design;
    using NationalInstruments.CommonModel;
    using NationalInstruments.DataTypes;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.ExecutionFramework;
    using NationalInstruments.MocCommon.Resources;
    using NationalInstruments.MocCommon.SourceModel;
    using NationalInstruments.PanelCommon.SourceModel;
    using NationalInstruments.PanelCommon.Design;
    using NationalInstruments.Search;
    using NationalInstruments.Shell;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.SourceModel.Persistence;
    // The panel's bindable controls provide 318's binding behaviors (405 declares another interface of the same name).
    using IProvidePropertyBindingBehavior = NationalInstruments.PanelCommon.SourceModel.IProvidePropertyBindingBehavior;

    /// <summary>
    /// This class holds information about a data item to display.
    /// </summary>
    public class DataItemEditor : ElementViewModel, IDataAdaptableDataTypeGalleryEditor
    {
        private bool _allModelsDataTypeNotComputed = true;
        private ValriTor _allModelsDataType = ValriTor.Unset;

        IFunctionExecutionService _compiler = null;
        IDataItemOwner _dataItemOwner = null;

        IDataspace _viDataspace=null;

        readonly IScheduledActivityManager _scheduledActivityManager;

        private static WeakReference<DataItem> _findTerminalsForDataItem;
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataItem"></param>
        public DataItemEditor(DataItem dataItem)
            : base(dataItem)
        {
            _scheduledActivityManager = dataItem.Host.GetSharedExportedValue<IScheduledActivityManager>();
            WatchCompiler();
        }

        #endregion

        // The editor's reads and edits of its data item, in the form its properties call them (the base's typed forms
        // take the model's type as a type argument).
        private TValue GetProperty<TValue>(Func<DataItem, TValue> getter)
        {
            return Model is DataItem dataItem ? getter(dataItem) : default(TValue);
        }

        private void Execute(Action<DataItem> action)
        {
            Execute<DataItem>(action);
        }

        #region Public

        #region Properties

        #region Command Views

        /// <summary>
        /// Gets the label on the table to indicate whether this data item adapts to what it's wired to in the diagram.
        /// </summary>
        /// <remarks>
        /// This property is localizable.
        /// </remarks>
        [SuppressMessage("Microsoft.Globalization", "CA1303:AccessWideningRule", Justification = "Part of the MVVM pattern")]
        [SuppressMessage("Microsoft.Globalization", "CA1306:AccessWideningRule", Justification = "Part of the MVVM pattern")]
        public string AdaptToTypeString
        {
            get
            {
                return LocalizedStrings.DataItemEditor_AdaptToWiredTypeLabel;
            }
        }

        /// <summary>
        /// Gets and sets whether the data item adapts its type to what it's wired to in the diagram.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "This property is part of a TableView, so it matches the viewmodel data.")]
        public bool AdaptToDiagramType
        {
            get
            {
                return ConvertToDefault(GetProperty(model => model.AdaptToDiagramType));
            }
            set
            {
                using (var transaction = TransactionManager.BeginTransaction("Adapt to diagram type", TransactionPurpose.User))
                {
                    // The tag marks this change so listeners can tell an adapt-mode change apart
                    // from other edits.
                    transaction.AddTag(new BasicTag(DataItem.AdaptToDiagramChangeTag));
                    Execute(model => model.AdaptToDiagramType = value);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// The buffer size as a string.
        /// </summary>
        /// <remarks>
        /// Writing a value that is not a valid number is ignored.
        /// </remarks>
        public string BufferSize
        {
            get
            {
                return GetProperty(model => model.BufferSize.ToString(CultureInfo.CurrentCulture));
            }
            set
            {
                int newBufferSize = 0;
                // Text that cannot be parsed changes nothing and starts no transaction. Parsing
                // uses the current culture, like the getter.
                if (Int32.TryParse(value, out newBufferSize))
                {
                    using (var transaction = TransactionManager.BeginTransaction("Set buffer size", TransactionPurpose.User))
                    {
                        Execute(model => model.BufferSize = newBufferSize);
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// The call order of the DataItem.
        /// </summary>
        public int CallIndex
        {
            get { return DataItem.CallIndex; }
        }

        /// <summary>
        /// Indicates if there's at least one binding that can find a corresponding control on a Panel.
        /// </summary>
        public bool CanFindControls
        {
            get { return DataItems.Any(CanFindControl); }
        }

        private bool CanFindControl(DataItem dataItem)
        {
            // This is true when at least one selected item has a bound control.
            return FindControlForDataItem(dataItem) != null;
        }

        /// <summary>
        /// Indicates if there's at least one terminal that can be found on a block diagram.
        /// </summary>
        public bool CanFindTerminals
        {
            get { return DataItem.DataAccessors.Any(); }
        }

        /// <summary>
        /// Indicates if the DataItem can be moved down in the VI's data items.
        /// </summary>
        public bool CanMoveDown
        {
            get
            {
                // These are false without a watched owner, even when the model has one. An empty
                // owner list makes First or Last throw.
                return _dataItemOwner != null && !(_dataItemOwner.DataItems.Last() == DataItem);
            }
        }

        /// <summary>
        /// Indicates if the DataItem can be moved up in the VI's data items.
        /// </summary>
        public bool CanMoveUp
        {
            get
            {
                return _dataItemOwner != null && !(_dataItemOwner.DataItems.First() == DataItem);
            }
        }

        /// <summary>
        /// Gets and sets the value of the first known binding's control.
        /// </summary>
        /// <remarks>
        /// The value is read from or written to the live version of the front panel.
        /// </remarks>
        public object CurrentValue
        {
            get
            {
                // While the owning VI is reserved for execution and a dataspace is known, the
                // value is read from the running dataspace by compiled name. Otherwise it comes
                // from the model.
                if (DataItem.DataItemOwner != null && DataItem.DataItemOwner.Envoy != null)
                {
                    var execService = DataItem.DataItemOwner.Envoy.QueryService<IExecutionService>().FirstOrDefault();
                    if (execService != null && execService.IsReserved && VIDataspace != null)
                    {
                        return VIDataspace.GetPropertyValue(DataItem.CompiledName);
                    }
                }
                return DataItem.CurrentValue;
            }
            set
            {
                // With no owner or no envoy the setter does nothing at all, while the getter still
                // falls back to the model value.
                if (DataItem.DataItemOwner != null && DataItem.DataItemOwner.Envoy != null)
                {
                    var execService = DataItem.DataItemOwner.Envoy.QueryService<IExecutionService>().FirstOrDefault();
                    if (execService != null && execService.IsReserved && VIDataspace != null)
                    {
                        // A live write goes straight to the dataspace, with no transaction, so it
                        // cannot be undone and it does not change the stored value.
                        VIDataspace.SetPropertyValue(DataItem.CompiledName, value);
                    }
                    else
                    {
                        // A model write is marked non-user, so it is kept apart from user edits in
                        // the transaction history.
                        using (var transaction = TransactionManager.BeginTransaction(@"Set Current Value", TransactionPurpose.NonUser))
                        {
                            Execute(model => model.CurrentValue = value);
                            transaction.Commit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the model.
        /// </summary>
        public DataItem DataItem
        {
            get
            {
                return (DataItem)Element;
            }
        }

        /// <summary>
        /// Gets and sets the name of the data item.
        /// </summary>
        /// <remarks>
        /// The setter throws an exception if several data items are selected.
        /// </remarks>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string", Justification = "This property is part of a TableView, so it matches the viewmodel data.")]
        public string Name
        {
            get
            {
                if (IsMultiViewModel)
                {
                    return LocalizedStrings.DataItemEditor_MultipleItemsLabel;
                }
                else
                    return DataItem.Name;
            }
            set
            {
                if (IsMultiViewModel)
                {
                    // A multiple selection shows a placeholder label, so a name cannot be set on
                    // it.
                    throw new InvalidOperationException("Cannot set same data item name on multiple data items at same time.");
                }
                else
                {
                    // An unchanged name skips the transaction, so no empty undo step is recorded.
                    if (DataItem.Name != value)
                    {
                        using (var transaction = TransactionManager.BeginTransaction(@"Change Name", TransactionPurpose.User))
                        {
                            DataItem.Name = value;
                            transaction.Commit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A collection of DataItems corresponding to this view model (for multiple-selection).
        /// </summary>
        public IEnumerable<DataItem> DataItems => Elements.Cast<DataItem>();

        /// <summary>
        /// Gets and sets the data type of the data item.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "type", Justification = "This property is part of a TableView, so it matches the viewmodel data.")]
        public ValriTor DataType
        {
            get
            {
                // The combined type of all selected items is computed once and cached until it is
                // invalidated. If any selected item differs from the first, the result is Unset. A
                // selection of Int32, Int32 and Double therefore shows Unset.
                if (_allModelsDataTypeNotComputed)
                {
                    _allModelsDataTypeNotComputed = false;
                    _allModelsDataType = DataItem.DataType;
                    if (DataItems != null && DataItems.Any(model => !model.DataType.Equals(_allModelsDataType)))
                    {
                        _allModelsDataType = ValriTor.Unset;
                    }
                }
                return _allModelsDataType;
            }
            set
            {
                using (var transaction = TransactionManager.BeginTransaction(@"Set Data Type", TransactionPurpose.User))
                {
                    Execute(model =>
                                {
                                    model.AdaptToDiagramType = false;
                                    model.DataType = value;
                                });
                    transaction.Commit();
                }
                // The setter does not wait for a DataType notification. It clears the cache itself
                // so the next read sees the new type at once.
                InvalidateDataTypeCaches();
            }
        }

        /// <summary>
        /// Gets the default value used when creating new controls on a panel for this data item.
        /// </summary>
        public object DefaultValue
        {
            get
            {
                return DataItem.DefaultValue;
            }
        }

        /// <summary>
        /// Gets the bindings for this data item that are reachable on the front panel.
        /// </summary>
        public IEnumerable<DataItemBinding> DPBindings
        {
            get
            {
                // Bindings are listed only for a single selection. Otherwise this is null.
                return IsSingleViewModel ? DataItem.GetBindings() : null;
            }
        }

        /// <summary>
        /// Gets the bindings that are reachable on the front panel as a comma delineated string.
        /// </summary>
        public string DPBindingsText
        {
            get
            {
                string result = string.Empty;
                var bindings = DPBindings ?? Enumerable.Empty<DataItemBinding>();
                var lastBinding = bindings.LastOrDefault();
                foreach (var binding in bindings)
                {
                    // Names are joined with newlines, with none after the last. Single selection
                    // only, and empty otherwise.
                    result += binding.DisplayName;
                    if (lastBinding == binding)
                    {
                        break;
                    }
                    result += "\n";
                }
                return result;
            }
        }

        /// <summary>
        /// Gets if the data item is a method excecute or property category.
        /// </summary>
        /// <remarks>
        /// False is the parameter is used by some specific on-diagram node, like the power gauge.
        /// </remarks>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "This property is part of a TableView, so it matches the viewmodel data.")]
        public bool ForCall
        {
            get
            {
                return DataItem.ForCall;
            }
        }

        /// <summary>
        /// Indicates if the DataItem keeps track its history of values.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "This property is part of a TableView, so it matches the viewmodel data.")]
        public bool IsBuffered
        {
            get
            {
                return ConvertToDefault(GetProperty(model => model.IsBuffered));
            }
            set
            {
                using (var transaction = TransactionManager.BeginTransaction(@"Keep history of values", TransactionPurpose.User))
                {
                    Execute(model => model.IsBuffered = value);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Indicates if the DataItem is disconnected.
        /// </summary>
        public bool IsDisconnected
        {
            get
            {
                return ConvertToDefault(GetProperty(model => model.CallDirection == ParameterCallDirection.Disconnected));
            }
        }

        /// <summary>
        /// Gets or sets the call direction.
        /// </summary>
        public ParameterCallDirection CallDirection
        {
            get
            {
                ParameterCallDirection? callDirection = GetProperty(model => model.CallDirection);
                // A mixed selection yields no common value and is shown as Disconnected.
                if (callDirection == null)
                {
                    return ParameterCallDirection.Disconnected;
                }
                return (ParameterCallDirection)callDirection;
            }
            set
            {
                using (var transaction = TransactionManager.BeginTransaction(@"Modify Connector Pane", TransactionPurpose.User))
                {
                    this.Execute(model =>
                        {
                            // Any direction other than Disconnected adds or updates the connector
                            // pane entry. Disconnected removes it.
                            if (value != ParameterCallDirection.Disconnected)
                            {
                                model.ConnectorPane.AddParameter(model, value);
                            }
                            else
                            {
                                model.ConnectorPane.RemoveParameter(model);
                            }
                        });

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Indicates if the DataItem is connected.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "This property is part of a TableView, so it matches the viewmodel data.")]
        public bool IsConnected
        {
            get
            {
                return !IsDisconnected;
            }
            set
            {
                // Setting the current state does nothing. Otherwise the item is added or removed
                // with the default direction.
                if (value != IsConnected)
                {
                    using (var transaction = TransactionManager.BeginTransaction(@"Modify Connector Pane", TransactionPurpose.User))
                    {

                        this.Execute(model =>
                            {
                                if (value == true)
                                {
                                    model.ConnectorPane.AddParameter(model);
                                }
                                else
                                {
                                    model.ConnectorPane.RemoveParameter(model);
                                }

                            });

                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Indicates if the DataItem is a call input.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "This property is part of a TableView, so it matches the viewmodel data.")]
        public bool IsIn
        {
            get
            {
                return ConvertToDefault(GetProperty(model => model.IsIn));
            }
        }


        /// <summary>
        /// Indicates if the DataItem is a call input or call input output.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "This property is part of a TableView, so it matches the viewmodel data.")]
        public bool IsInOrInOut
        {
            get
            {
                return ConvertToDefault(GetProperty(model => model.IsInOrInOut));
            }
            set
            {
                using (var transaction = TransactionManager.BeginTransaction(@"Modify Connector Pane", TransactionPurpose.User))
                {
                    Execute(model =>
                                {
                                    // Only the Input flag is toggled and the Output flag is kept.
                                    // For example, Output plus input becomes InputOutput.
                                    var newBit = model.CallDirection;
                                    if (value)
                                        newBit |= ParameterCallDirection.Input;
                                    else
                                        newBit &= ~ParameterCallDirection.Input;
                                    model.AddToConnectorPane(newBit);
                                });
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Indicates if the DataItem is a call input output.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "This property is part of a TableView, so it matches the viewmodel data.")]
        public bool IsInOut
        {
            get
            {
                return ConvertToDefault(GetProperty(model => model.CallDirection == ParameterCallDirection.InOut));
            }
        }

        /// <summary>
        /// Indicates if the DataItem is a call output.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "This property is part of a TableView, so it matches the viewmodel data.")]
        public bool IsOut
        {
            get
            {
                return ConvertToDefault(GetProperty(model => model.IsOut));
            }
        }

        /// <summary>
        /// Indicates if the DataItem is a call output or call input output.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "This property is part of a TableView, so it matches the viewmodel data.")]
        public bool IsOutOrInOut
        {
            get
            {
                return DataItem.IsOutOrInOut;
            }
            set
            {
                using (var transaction = TransactionManager.BeginTransaction(@"Modify Connector Pane", TransactionPurpose.User))
                {
                    Execute(model =>
                                {
                                    // Only the Output flag is toggled and the Input flag is kept.
                                    // For example, InputOutput minus output becomes Input.
                                    var newBit = model.CallDirection;
                                    if (value)
                                        newBit |= ParameterCallDirection.Output;
                                    else
                                        newBit &= ~ParameterCallDirection.Output;
                                    model.AddToConnectorPane(newBit);
                                });
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets and sets the binding associated with this data item, if there is only one.
        /// </summary>
        /// <remarks>
        /// If there is not exactly one binding, this will return null on a get.
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification = "This setter is needed by the TableView for the front panel binding column. The TableView part will be removed in FUSE 3.3.2.")]
        public DataItemBinding SingleBinding
        {
            get
            {
                var bindings = DataItem.GetBindings();
                // Null unless there is exactly one binding. The setter ignores writes.
                return (bindings.Count() == 1) ? bindings.First() : null;
            }
            set
            {
                // Do nothing. See header comment for reasoning.
            }
        }

        #endregion


        /// <summary>
        /// The owner of the data items.
        /// </summary>
        public IDataItemOwner DataItemOwner
        {
            get
            {
                return DataItem.DataItemOwner;
            }
        }


        #endregion

        #region Actions


        /// <summary>
        /// Adds a data item binding to a control on the front panel.
        /// </summary>
        /// <param name="control">
        /// The control to bind to.
        /// </param>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1", Justification = "Method doesn't use external data in a way that would be harmful.  Suppressing for now, but may want to pre-file the message.")]
        public bool AddBinding(IPanelBindable control)
        {
            using (var transaction = TransactionManager.BeginTransaction(@"Change Parameter Binding", TransactionPurpose.User))
            {
                var availableProperties = GetAvailablePropertiesForBinding(control, string.Empty);
                var chosenProperty = ChoosePropertyForNewControl(control, availableProperties, null);
                if (chosenProperty != null)
                {
                    AddBindingToControl(control, chosenProperty);
                }
                // AddBinding passes more-than-two while the change methods pass more-than-one. The
                // name is kept only if the item still has more than one binding afterwards (see
                // MakeDefaultName).
                MakeDefaultName(DataItemHelpers.GetBindings(DataItem).HasMoreThan(2));
                transaction.Commit();
            }
            return true;
        }

        /// <summary>
        /// Binds the data item with the given control on the front panel.
        /// </summary>
        /// <param name="binding">
        /// The existing binding to the data item.
        /// </param>
        /// <param name="newControl">
        /// The control to replace the control that's being removed.
        /// </param>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1", Justification = "Method doesn't use external data in a way that would be harmful.  Suppressing for now, but may want to pre-file the message.")]
        public bool ChangeControl(DataItemBinding binding, IPanelBindable newControl)
        {
            bool isChanged = false;
            if (!binding.Bindable.Equals(newControl))
            {
                using (var transaction = TransactionManager.BeginTransaction(@"Change Parameter Binding", TransactionPurpose.User))
                {
                    var oldControl = binding.Bindable;

                    // remove old binding
                    binding.DataItem.DataItemOwner.BindingManager.RemoveBinding(oldControl, binding.PropertySymbol);
                    // Once the binding is removed, a control with no item on its default property
                    // is given a fresh default item, so no control is left without one.
                    if( DataItemHelpers.GetDefaultPropertyDataItem(oldControl) == null )
                    {
                            oldControl.TryMakeDefaultDataItem();
                    }

                    // add new binding
                    IEnumerable<PropertySymbol> availableProperties = GetAvailablePropertiesForBinding(newControl, string.Empty);
                    var chosenProperty = ChoosePropertyForNewControl(newControl, availableProperties, binding.PropertySymbol);
                    if (chosenProperty != null)
                    {
                        AddBindingToControl(newControl, chosenProperty);
                    }
                    MakeDefaultName(DataItemHelpers.GetBindings(DataItem).HasMoreThan(1));
                    transaction.Commit();
                }
                isChanged = true;
            }
            return isChanged;
        }

        /// <summary>
        /// Changes the Property associated with the databinding on the control.
        /// </summary>
        /// <param name="binding">
        /// The existing binding to the data item.
        /// </param>
        /// <param name="newProperty">
        /// The new property on the control to bind to.
        /// </param>
        /// <returns>
        /// Returns true if the binding is changed.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1", Justification = "Method doesn't use external data in a way that would be harmful.  Suppressing for now, but may want to pre-file the message.")]
        public bool ChangeProperty(DataItemBinding binding, PropertySymbol newProperty)
        {
            bool isChanged = false;
            if (binding.PropertySymbol != newProperty)
            {
                using (var transaction = TransactionManager.BeginTransaction(@"Change Parameter Binding", TransactionPurpose.User))
                {
                    var oldControl = binding.Bindable;

                    // remove old binding
                    binding.DataItem.DataItemOwner.BindingManager.RemoveBinding(oldControl, binding.PropertySymbol);
                    if (DataItemHelpers.GetDefaultPropertyDataItem(oldControl) == null)
                    {
                        oldControl.TryMakeDefaultDataItem();
                    }

                    // add new binding
                    AddBindingToControl(binding.Bindable, newProperty);
                    MakeDefaultName(DataItemHelpers.GetBindings(DataItem).HasMoreThan(1));
                    transaction.Commit();
                }
                isChanged = true;
            }
            return isChanged;
        }

        /// <summary>
        /// Chooses a property on a control to connect to.
        /// </summary>
        /// <param name="control">
        /// The new control that the prop is being bound to. Cannot be null.
        /// </param>
        /// <param name="availableProperties">The available properties on the control.</param>
        /// <param name="previousProperty">
        /// Previous property that was bound. Can be null if no previous property.
        /// </param>
        /// <returns>The chosen propety. Null is no good property can be found.</returns>
        /// <remarks>
        /// The property chosen is the first of the following that fulfills the condition.
        /// 1. The previous property if there was one, and it is available on the new control.
        /// 2. The default property of the new control, if it is available.
        /// 3. The first property with a matching type, or else the first property when ordered by property name.
        /// </remarks>
        public PropertySymbol ChoosePropertyForNewControl(IPanelBindable control, IEnumerable<PropertySymbol> availableProperties, PropertySymbol previousProperty)
        {
            if (control == null)
            {
                return null;
            }

            PropertySymbol chosenProperty = null;
            if (previousProperty != null)
            {
                // Property names are compared ordinally, so names differing only in case do not
                // match here.
                chosenProperty = availableProperties.FirstOrDefault(prop => string.CompareOrdinal(prop.Name, previousProperty.Name) == 0);
            }

            if (chosenProperty == null)
            {
                var defaultProperty = control.DefaultBindableProperty;
                if (defaultProperty != null && availableProperties.Any(prop => string.CompareOrdinal(prop.Name, defaultProperty.Name) == 0))
                {
                    chosenProperty = defaultProperty;
                }
            }

            if (chosenProperty == null)
            {
                PropertySymbol typeMatchProperty = null;
                // An unplaced control has no reliable property type yet, so type matching is
                // skipped and the name order decides.
                if (!(DataItemOwner.IsUnplaced(control.Element))) //Don't try to match type unless the control has been placed.
                {
                    typeMatchProperty = availableProperties.FirstOrDefault(prop => DataItem.DataType.EqualsWithoutModifiers(PFTypes.TypeToValriTor(control.GetPropertyType(prop))));
                }
                if(typeMatchProperty == null)
                {
                    // The fallback sorts names ignoring case. An empty list gives null.
                    typeMatchProperty = availableProperties.OrderBy(prop => prop.Name, StringComparer.OrdinalIgnoreCase).FirstOrDefault();
                }
                if (typeMatchProperty != null)
                {
                    chosenProperty = typeMatchProperty;
                }
            }

            return chosenProperty;
        }

        /// <summary>
        /// Creates a new data item and performs default initialization and name logic.
        /// </summary>
        /// <returns>A newly initialized data item.</returns>
        public static DataItem CreateNewLocalDataItem()
        {
            return new DataItem()
            {
                DataType = SolvaNia.Double,
                AdaptToDiagramType = true,
                Name = LocalizedStrings.DataItemEditor_LocalDataItemName,
            };
        }

        /// <summary>
        /// Deletes the DataItem.
        /// </summary>
        /// <remarks>
        /// Panel items that were bound to it get a new default data item if they have none.
        /// </remarks>
        public void DeleteDataItem()
        {
            using (var transaction = TransactionManager.BeginTransaction(@"Delete Data Item", TransactionPurpose.User))
            {
                // Bound panel items are collected before deletion, because the bindings are gone
                // afterwards. Distinct keeps a control with several bound properties to one visit.
                var boundPanelItems = DataItemHelpers.GetBindings(this.DataItem).Select(b => b.Bindable.Element).Distinct().ToList();
                this.DataItem.Delete();
                foreach (UIModel boundPanelItem in boundPanelItems)
                {
                    // Replace deleted data item.
                    IPanelBindable bindable = boundPanelItem.ToBindable();
                    if (DataItemHelpers.GetDefaultPropertyDataItem(bindable) == null)
                    {
                        bindable.TryMakeDefaultDataItem();
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Deletes only controls from a panel; not terminals.
        /// </summary>
        public void DeleteControlsOnly()
        {
            using (var transaction = TransactionManager.BeginTransaction(@"Delete Controls Only", TransactionPurpose.User))
            {
                Execute(model => model.DeleteControlsOnly());
                transaction.Commit();
            }
        }

        /// <summary>
        /// Delete only the terminals on a block diagram and leave the data items and front panel items.
        /// </summary>
        public void DeleteTerminalsOnly()
        {
            using (var transaction = TransactionManager.BeginTransaction(@"Delete Terminals Only", TransactionPurpose.User))
            {
                Execute(model => model.DeleteTerminalsOnly());
                transaction.Commit();
            }
        }

        /// <summary>
        /// Jump to the control(s) on the front panel and so that they are visible.
        /// </summary>
        /// <param name="forWho"></param>
        public void FindControls(FrameworkElement forWho)
        {
            FindControls(DataItem, forWho, null);
        }

        /// <summary>
        /// Jump to the control(s) on the front panel and so that they are visible.
        /// </summary>
        /// <param name="dataItem"></param>
        /// <param name="forWho"></param>
        /// <param name="findComplete"></param>
        public static void FindControls(DataItem dataItem, DependencyObject forWho, Action<IViewModel> findComplete)
        {
            var control = FindControlForDataItem(dataItem);
            if (control != null)
            {
                if (DocumentEditSite.GetEditSite(forWho) is DocumentEditSite site)
                {
                    var panelEditor = site.ActiveEditors.OfType<IPanelEditorInfo>().FirstOrDefault();

                    if (panelEditor != null)
                    {
                        site.SwitchToEditor(panelEditor);
                        // The find is posted to the dispatcher so the editor switch can finish
                        // first.
                        forWho.Dispatcher.BeginInvoke(
                        AsyncTaskPriority.Normal,
                        PlatformDispatcher.AsyncOperationAlwaysValid,
                        () =>
                        {
                            site.FindViewModelForModelElement(control, new FindViewModelOptions(true, true, true), findComplete);
                        });
                    }
                }
                else if(findComplete != null)
                {
                    findComplete(null);
                }
            }
            else if (findComplete != null)
            {
                findComplete(null);
            }
        }

        /// <summary>
        /// Finds a bindable that is also a BDPD.
        /// </summary>
        /// <param name="dataItem"></param>
        public static Element FindControlForDataItem(DataItem dataItem)
        {
            return dataItem.GetBindings()
                            .Select(binding => binding.Bindable.Element)
                            .Distinct()
                            .FirstOrDefault();
        }

        /// <summary>
        /// Jump to the data item in the VI's conceptual view.
        /// </summary>
        /// <param name="forWho"></param>
        public void FindDataItem(DependencyObject forWho)
        {
            FindDataItem(DataItem, forWho);
        }

        /// <summary>
        /// Jump to the data item in the VI's conceptual view.
        /// </summary>
        /// <param name="dataItem"></param>
        /// <param name="forWho"></param>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "Method doesn't use external data in a way that would be harmful.")]
        public static void FindDataItem(DataItem dataItem, DependencyObject forWho)
        {
            DocumentEditSite site = DocumentEditSite.GetEditSite(forWho);
            if (site != null)
            {
                var options = new FindViewModelOptions(true, true, true);
                options.AttachService(new FindDataItemOptions(FindDataItemMode.FindOnConnectorPane));
                site.FindViewModelForModelElement(dataItem, options, null);
            }
            
        }

        /// <summary>
        /// Jump to all terminals on the block diagram that refer to this master data item.
        /// </summary>
        /// <param name="forWho"></param>
        public void FindTerminals(DependencyObject forWho)
        {
            FindTerminals(DataItem, forWho, new FindViewModelOptions(true, true, true), null);
        }

        /// <summary>
        /// Jump to the first terminal associated with the data item on the block diagram.
        /// </summary>
        /// <param name="dataItem"></param>
        /// <param name="forWho"></param>
        /// <param name="options"></param>
        /// <param name="findComplete"></param>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "Method doesn't use external data in a way that would be harmful.")]
        public static void FindTerminals(DataItem dataItem, DependencyObject forWho, FindViewModelOptions options, Action<IViewModel> findComplete)
        {
            var terminal = dataItem.DataAccessors.FirstOrDefault();
            if (terminal != null)
            {
                var site = DocumentEditSite.GetEditSite(forWho);
                if (site != null)
                {
                    var blockDiagram = site.ActiveEditors.OfType<IDiagramEditorInfo>().FirstOrDefault();
                    if (blockDiagram != null)
                    {
                        site.SwitchToEditor(blockDiagram);
                        // With one terminal, the view jumps straight to it. With several, a
                        // results list is shown instead and the callback gets null at once.
                        if (dataItem.DataAccessors.Count() == 1)
                        {
                            // only one terminal, jump to it
                            forWho.Dispatcher.BeginInvoke(
                                AsyncTaskPriority.Normal,
                                PlatformDispatcher.AsyncOperationAlwaysValid,
                                () => site.FindViewModelForModelElement(terminal, options, findComplete));
                        }
                        else
                        {
                            // show a big list in the search results
                            forWho.Dispatcher.BeginInvoke(
                                AsyncTaskPriority.Normal,
                                PlatformDispatcher.AsyncOperationAlwaysValid,
                                () => { _findTerminalsForDataItem = new WeakReference<DataItem>(dataItem); site.ShowCustomResultsInFindDialog(LocalizedStrings.DataAccessorEditor_FindTerminalsCommand + @": " + dataItem.Name, WrapAllTerminalsIntoSearchResults); });
                            if (findComplete != null)
                            {
                                findComplete(null);
                            }
                        }
                    }
                }
            }
        }

        private static List<IHit> WrapAllTerminalsIntoSearchResults()
        {
            List<IHit> hitList = new List<IHit>();
            DataItem dataItem;
            if (_findTerminalsForDataItem.TryGetTarget(out dataItem))
            {
                DataAccessor dataAccessor = dataItem.DataAccessors.FirstOrDefault();
                if (dataAccessor != null)
                {
                    // All hits share the group id of the first accessor's referencing envoy.
                    string dataItemsGroupId = dataAccessor.Definition.ReferencingEnvoy.MakeAbsoluteQualifiedName().ToSerializedString();
                    foreach (DataAccessor da in dataItem.DataAccessors) //For Multi-Selection
                    {
                        if (da != null)
                        {
                            Hit name = new Hit();
                            name.Title = da.DataItemName;
                            name.Target = da.Identifier.ToParsableString();
                            name.Properties.Add("groupId", dataItemsGroupId);
                            hitList.Add(name);
                        }
                    }
                }
            }
            return hitList;
        }

        #endregion

        #region Available properties

        /// <summary>
        /// Data item property Name
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502: Avoid excessive complexity", Justification = "This has fixed bugs that have needed the nested functionality.  We're not going to refactor at this time.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506: Avoid excessive class coupling", Justification = "This has fixed bugs that have needed the nested functionality.  We're not going to refactor at this time.")]
        public IEnumerable<PropertySymbol> GetAvailablePropertiesForBinding(DataItemBinding binding)
        {
            return GetAvailablePropertiesForBinding(binding.Bindable, binding.PropertySymbol.Name);
        }

        /// <summary>
        /// Data item property Name.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502: Avoid excessive complexity", Justification = "This has fixed bugs that have needed the nested functionality.  We're not going to refactor at this time.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506: Avoid excessive class coupling", Justification = "This has fixed bugs that have needed the nested functionality.  We're not going to refactor at this time.")]
        private IEnumerable<PropertySymbol> GetAvailablePropertiesForBinding(IPanelBindable bindable, string propertyName)
        {
            List<PropertySymbol> availableProperties = new List<PropertySymbol>();
            foreach (PropertySymbol propertySymbol in bindable.BindablePropertyList)
            {
                // If this property is already bound to a data item...
                if (bindable.GetBindings().Any(boundProperty => boundProperty.PropertySymbol == propertySymbol))
                {
                    // ...only add it to the list of available properties if it's already bound to this data item.
                    if (propertySymbol.Name != propertyName)
                    {
                        continue;
                    }
                }
                // Once the item has two or more bindings, only properties whose type exactly
                // equals the item's type are offered, so all controls stay type-consistent.
                if (DataItem.GetBindings().HasMoreThan(1))
                {
                    if (!DataItem.DataType.Equals(bindable.GetPropertyDataType(propertySymbol)))
                    {
                        continue;
                    }
                }

                availableProperties.Add(propertySymbol);
            }
            return availableProperties;
        }

        #endregion

        /// <summary>
        /// Merge properties from other data item into this DataItem.
        /// </summary>
        /// <param name="newItem">Other data item to merge.</param>
        /// <remarks>
        /// The other DataItem is deleted.
        /// </remarks>
        public void MergeWithDataItem(DataItem newItem)
        {
            // Merging only works on a single selected item.
            if (IsMultiViewModel)
            {
                throw new InvalidOperationException("Don't support merging groups of data items.");
            }
            using (var transaction = TransactionManager.BeginTransaction(@"Merge two Data Items.", TransactionPurpose.User))
            {
                // This records whether this item had any binding before the merge. It decides
                // whether the default name may be kept.
                var wasMultiBound = DataItem.GetBindings().Any();

                DataItem.DataType = newItem.DataType;
                DataItem.AdaptToDiagramType = newItem.AdaptToDiagramType;
                DataItem.BufferSize = newItem.BufferSize;
                DataItem.IsLatched = newItem.IsLatched;
                DataItem.CurrentValue = newItem.CurrentValue;
                DataItem.DefaultValue = newItem.DefaultValue;
                DataItem.CallUsage = newItem.CallUsage;
                DataItem.CallIndex = newItem.CallIndex;

                // The other item is asked to merge into this one after the properties are copied.
                // Per the remarks it ends up deleted, so its bindings move here.
                newItem.MergeWithDataItem(DataItem);

                // With exactly one resulting binding, the other item's name is reused. Otherwise a
                // default name is made.
                if (DataItem.GetBindings().Count() == 1)
                {
                    DataItem.Name = newItem.Name;
                }
                else
                {
                    MakeDefaultName(wasMultiBound);
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Move data item down in calling conventions
        /// </summary>
        public void MoveDown()
        {
            // The new index is not checked against the item count here.
            SetIndex(DataItem.CallIndex + 1);
        }

        /// <summary>
        /// Move data item up in calling conventions
        /// </summary>
        public void MoveUp()
        {
            // The index is clamped at 0. Moving down has no upper clamp.
            SetIndex(Math.Max(0, DataItem.CallIndex - 1));
        }

        /// <summary>
        /// Gets a value indicating whether to handle the property changed event based on the sender.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="args">Holds the name of the changed property.</param>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            base.HandlePropertyChanged(sender, args);

            // One handler receives both compiler and dataspace notifications. The sender's type
            // decides the route, and the compiler is checked first.
            IFunctionExecutionService executionService = sender as IFunctionExecutionService;

            if (executionService != null)
            {
                HandleCompilerPropertyChanged(sender, args);
            }
            else
            {
                IDataspace dataspace = sender as IDataspace;
                if (dataspace != null)
                {
                    HandleRuntimePropertyChanged(sender, args);
                }
            }
        }

        /// <summary>
        /// Removes the binding between a data item and a control on the front panel.
        /// </summary>
        /// <param name="bindingToRemove">
        /// The binding to remove.
        /// </param>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1", Justification = "Method doesn't use external data in a way that would be harmful.")]
        public void RemoveBinding(DataItemBinding bindingToRemove)
        {
            using (var transaction = TransactionManager.BeginTransaction(@"Change Parameter Binding", TransactionPurpose.User))
            {
                bindingToRemove.DataItem.DataItemOwner.BindingManager.RemoveBinding(bindingToRemove.Bindable, bindingToRemove.PropertySymbol);
                if (DataItemHelpers.GetDefaultPropertyDataItem(bindingToRemove.Bindable) == null)
                {
                    bindingToRemove.Bindable.TryMakeDefaultDataItem();
                }
                MakeDefaultName(DataItem.GetBindings().Any());
                transaction.Commit();
            }
        }

        /// <summary>
        /// Changes the data type or underlying element data type of the VI Terminal.
        /// </summary>
        /// <param name="elementType">The type to set.</param>
        /// <remarks>
        /// If the type is an array, the @e elementType is converted into the underlying element type of the array.
        /// If the type is an enum, the elementType is converted to be the same kind of enumeration type,
        /// (either unsigned or signed), and then that type is used as the element type.
        /// </remarks>
        public void SetElementDataType(ValriTor elementType)
        {
            using (var transaction = TransactionManager.BeginTransaction(@"Set Data Type", TransactionPurpose.User))
            {
                // The tag marks this transaction as a data type change, so listeners can tell it
                // apart from other edits.
                transaction.AddTag(new BasicTag(DataItem.DataTypeChangeTag));
                this.Execute(
                    model =>
                    {
                        // Choosing an explicit type always turns adapting off first, so a later
                        // diagram change will not overwrite the chosen type.
                        model.AdaptToDiagramType = false;
                        if (model.DataType.IsArray())
                        {
                            ValriTor newDataType;
                            ValriTor currentType = model.DataType;
                            var binding = DataItemHelpers.GetBindings(model).FirstOrDefault();
                            if (binding != null)
                            {
                                // A binding whose element is not an array model yields no enum
                                // selector here.
                                var panelEnumModel = (binding.Bindable.Element as IArrayModel)?.ArrayElement as IEnumSelectorModel;
                                if (panelEnumModel != null)
                                {
                                    //Indicates that the array is bound to an array selector
                                    elementType = SelectorHelpers.ConvertEnumType(panelEnumModel, panelEnumModel.EnumType, elementType);
                                }
                            }

                            // A fixed-size array keeps its rank sizes, and a variable array keeps
                            // its rank. Only the element type is replaced.
                            newDataType = currentType.IsFixedSizeArray() ? elementType.MakeFixedSizeArray(currentType.GetRankSizes().ToArray()) : elementType.MakeArray(currentType.GetRank());
                            model.DataType = newDataType;
                        }
                        else if (model.DataType.IsEnumeration())
                        {
                            // For an enumeration the first binding's element, if any, gives the
                            // converter its members; an item bound to no enum selector keeps its
                            // own members over the new type.
                            var enumModel = DataItemHelpers.GetBindings(model).FirstOrDefault()?.Bindable.Element as IEnumSelectorModel;
                            if (enumModel != null || !SelectorHelpers.ValidEnumTypes.Contains(elementType))
                            {
                                model.DataType = SelectorHelpers.ConvertEnumType(enumModel, model.DataType, elementType);
                            }
                            else
                            {
                                var enumBuilder = elementType.DefineEnumeration();
                                foreach (var member in model.DataType.GetMembers())
                                {
                                    enumBuilder.DefineEnumerationMember(member.GetName(), member.GetEnumerationValue<uint>());
                                }
                                model.DataType = enumBuilder.CreateType();
                            }
                        }
                        else
                        {
                            model.DataType = elementType;
                        }
                    });
                transaction.Commit();
            }
            // This runs after the commit, so the cached combined type is recomputed from the
            // committed models on the next read.
            InvalidateDataTypeCaches();
        }

        /// <summary>
        /// Control how data item is being written to state boxes in call order.
        /// </summary>
        /// <param name="index">
        /// The new position of the data item. Lower indices are before higher indices.
        /// </param>
        public void SetIndex(int index)
        {
            using (var transaction = TransactionManager.BeginTransaction(@"Reorder VI Terminals", TransactionPurpose.User))
            {
                DataItem.CallIndex = index;
                transaction.Commit();
            }
        }

        #endregion

        /// <summary>
        /// Called when the model is removed from its parent.
        /// </summary>
        public override void Removed()
        {
            // Subscriptions are dropped before the base removal, while the element and owner are
            // still reachable.
            StopWatchingCompiler();
            base.Removed();
        }

        /// <summary>
        /// Method that is called when a model property value is changed.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string", Justification = "This property is part of a TableView, so it matches the viewmodel data.")]
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Each model change re-raises the editor properties derived from it, so the bound
            // table cells refresh.
            if (propertyName == @"Name")
            {
                NotifyPropertyChanged(@"Name");
                NotifyPropertyChanged(@"DPBindings");
                NotifyPropertyChanged(@"DPBindingsText");
            }
            else if (propertyName == @"ControlIndicatorChange")
            {
                NotifyPropertyChanged(@"SelectedDataOption");
                NotifyPropertyChanged(@"SelectedDataType");
            }
            else if (propertyName == @"DPBindingsPropertyName")
            {
                NotifyPropertyChanged(@"DPBindings");
                NotifyPropertyChanged(@"SingleBinding");
                NotifyPropertyChanged(@"DPBindingsText");
            }
            else if (propertyName == @"DataType")
            {
                // A model type change can come from outside this editor, such as an undo, so the
                // cached combined type is dropped before listeners read DataType again.
                InvalidateDataTypeCaches();
                NotifyPropertyChanged(@"DataType");
            }
            else if (propertyName == @"CallDirection")
            {
                NotifyPropertyChanged(@"CallDirection");
                NotifyPropertyChanged(@"IsInOrInOut");
                NotifyPropertyChanged(@"IsIn");
                NotifyPropertyChanged(@"IsOut");
                NotifyPropertyChanged(@"IsOutOrInOut");
                NotifyPropertyChanged(@"IsInOut");
                NotifyPropertyChanged(@"IsConnected");
            }
            else if (propertyName == @"CurrentValue")
            {
                NotifyPropertyChanged(@"CurrentValue");
            }
            else if (propertyName == @"DefaultValue")
            {
                NotifyPropertyChanged(@"DefaultValue");
            }
            else if (propertyName == @"CallIndex")
            {
                NotifyPropertyChanged(@"CallIndex");
            }
            else if (propertyName == @"AdaptToDiagramType")
            {
                NotifyPropertyChanged(@"AdaptToDiagramType");
                NotifyPropertyChanged(@"SelectedDataOption");
                NotifyPropertyChanged(@"SelectedDataType");
            }
            
        }

        #region Private

        /// <summary>
        /// Adds a binding between a data item and a control on the front panel, and updates the properties
        /// of the data item.
        /// </summary>
        /// <param name="control">The control is already known to the data item owner, so may have already been updated by a different item.</param>
        /// <param name="property"></param>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1", Justification = "Method doesn't use external data in a way that would be harmful.  Suppressing for now, but may want to pre-file the message.")]
        private void AddBindingToControl(IPanelBindable control, PropertySymbol property)
        {
            // Binding a property that is already bound throws. Callers pick from the available
            // properties, which leave out properties bound elsewhere.
            if (control.GetBindings().Any(kvp => kvp.PropertySymbol == property))
            {
                throw new InvalidOperationException("Should not be able to replace an existing binding.");
            }
            // Only the first binding may reshape the item's properties from the control. Later
            // bindings must fit the existing item.
            if (!DataItem.GetBindings().Any())
            {
                this.DataItem.UpdateDataItemProperties(control, property);
            }
            DataItem.DataItemOwner.BindingManager.SetBinding(control, property, DataItem);
        }

        /// <summary>
        /// Sets the AllModelElementsDataType to null to force them to be recomputed again
        /// the next time someone asks for DataType.
        /// </summary>
        private void InvalidateDataTypeCaches()
        {
            // Both fields are reset together. The flag decides recomputation, and the Unset value
            // only matters until then.
            _allModelsDataTypeNotComputed = true;
            _allModelsDataType = ValriTor.Unset;
            // The gallery selections are derived from DataType, so they are raised with every
            // cache reset.
            NotifyPropertyChanged(@"SelectedDataOption");
            NotifyPropertyChanged(@"SelectedDataType");
        }

        /// <summary>
        /// Assigns new name to data item based on current bindings.
        /// </summary>
        /// <param name="wasMultiBound">True if required to keep name.</param>
        private void MakeDefaultName(bool wasMultiBound)
        {
            // A name is kept only when the caller says the item was already bound to several
            // controls and it still has more than one. In every other case a default name is made
            // from the current bindings.
            if (wasMultiBound && DataItem.GetBindings().HasMoreThan(1))
            {
                // don't bother updating if it won't change
                return;
            }
            DataItem.Name = DataItem.MakeDefaultName();
        }

        /// <summary>
        /// Returns the moderator for the control by checking the element.
        /// </summary>
        /// <param name="element">The control being accessed, complete with its PropertyBindingBehaviors.</param>
        /// <returns>A PropertyTypeModerator object, if available on the bindable, null otherwise.</returns>
        private static IPropertyTypeModerator BindableToModerator(IPanelBindable element)
        {
            // Controls without binding behaviors, such as the transparent SubPanel, give no
            // moderator.
            if (!(element.Element is IProvidePropertyBindingBehavior behaviorProvider))
            {
                return null;
            }

            return behaviorProvider.CreateModerator();
        }

        #region Command Handlers
        /// <summary>
        /// See <see cref="CommandHelper.CellContextMenuCanExecuteHandler"/> for more information.
        /// </summary>
        /// <param name="parameter">See <see cref="CommandHelper.CellContextMenuCanExecuteHandler"/>.</param>
        /// <param name="selection">See <see cref="CommandHelper.CellContextMenuCanExecuteHandler"/>.</param>
        /// <param name="host">See <see cref="CommandHelper.CellContextMenuCanExecuteHandler"/>.</param>
        /// <param name="site">See <see cref="CommandHelper.CellContextMenuCanExecuteHandler"/>.</param>
        private static void HandleDeleteControlOnly(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            DataItemEditor dataItem = selection.OfType<DataItemEditor>().FirstOrDefault();
            if (dataItem != null)
            {
                dataItem.DeleteControlsOnly();
            }
        }

        /// <summary>
        /// See <see cref="CommandHelper.CellContextMenuCanExecuteHandler"/> for more information.
        /// </summary>
        /// <param name="parameter">See <see cref="CommandHelper.CellContextMenuCanExecuteHandler"/>.</param>
        /// <param name="selection">See <see cref="CommandHelper.CellContextMenuCanExecuteHandler"/>.</param>
        /// <param name="host">See <see cref="CommandHelper.CellContextMenuCanExecuteHandler"/>.</param>
        /// <param name="site">See <see cref="CommandHelper.CellContextMenuCanExecuteHandler"/>.</param>
        /// <returns><see langword="true"/> for can handle.</returns>
        private static bool HandleCanDeleteControlOnly(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            DataItemEditor dataItem = selection.OfType<DataItemEditor>().FirstOrDefault();
            if (dataItem != null)
            {
                // Both delete-only commands are enabled only when some selected item has both a
                // terminal and a binding. Each command acts on the first selected editor, through
                // Execute.
                return dataItem.DataItems.Any(model => model.DataAccessors.Any() && model.GetBindings().Any());
            }
            return false;
        }

        /// <summary>
        /// ICommandEx for Deleting Control Only of a DataItem
        /// </summary>
        [SuppressMessage("Microsoft.MSInternal", "CA903:InternalNewAPIRequiresReview", Justification = "this new API is internal")]
        public static readonly ICommandEx DeleteControlOnlyCommand = new ShellSelectionRelayCommand(HandleDeleteControlOnly, HandleCanDeleteControlOnly)
        {
            UniqueId = "DataItemEditor.DeleteControlOnlyCommand",
            LabelTitle = LocalizedStrings.DataItemEditor_DeleteControlOnlyCommandName,
            SmallImageSource = (ImageSource)ResourceHelpers.LoadImage(typeof(DataItemEditor), @"Resources/deleteControlsNotTerminals16x16.png"),
            LargeImageSource = (ImageSource)ResourceHelpers.LoadImage(typeof(DataItemEditor), @"Resources/deleteControlsNotTerminals32x32.png"),
        };


        /// <summary>
        /// See <see cref="CommandHelper.CellContextMenuCanExecuteHandler"/> for more information.
        /// </summary>
        /// <param name="parameter">See <see cref="CommandHelper.CellContextMenuCanExecuteHandler"/>.</param>
        /// <param name="selection">See <see cref="CommandHelper.CellContextMenuCanExecuteHandler"/>.</param>
        /// <param name="host">See <see cref="CommandHelper.CellContextMenuCanExecuteHandler"/>.</param>
        /// <param name="site">See <see cref="CommandHelper.CellContextMenuCanExecuteHandler"/>.</param>
        private static void HandleDeleteTerminalsOnly(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            DataItemEditor dataItem = selection.OfType<DataItemEditor>().FirstOrDefault();
            if (dataItem != null)
            {
                dataItem.DeleteTerminalsOnly();
            }
        }

        /// <summary>
        /// See <see cref="CommandHelper.CellContextMenuCanExecuteHandler"/> for more information.
        /// </summary>
        /// <param name="parameter">See <see cref="CommandHelper.CellContextMenuCanExecuteHandler"/>.</param>
        /// <param name="selection">See <see cref="CommandHelper.CellContextMenuCanExecuteHandler"/>.</param>
        /// <param name="host">See <see cref="CommandHelper.CellContextMenuCanExecuteHandler"/>.</param>
        /// <param name="site">See <see cref="CommandHelper.CellContextMenuCanExecuteHandler"/>.</param>
        /// <returns><see langword="true"/> for can handle.</returns>
        private static bool HandleCanDeleteTerminalsOnly(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            DataItemEditor dataItem = selection.OfType<DataItemEditor>().FirstOrDefault();
            if (dataItem != null)
            {
                return dataItem.DataItems.Any(model => model.DataAccessors.Any() && model.GetBindings().Any());
            }
            return false;
        }

        /// <summary>
        /// ICommandEx for Deleting Terminals Only of a DataItem
        /// </summary>
        [SuppressMessage("Microsoft.MSInternal", "CA903:InternalNewAPIRequiresReview", Justification = "this new API is internal")]
        public static readonly ICommandEx DeleteTerminalsOnlyCommand = new ShellSelectionRelayCommand(HandleDeleteTerminalsOnly, HandleCanDeleteTerminalsOnly)
        {
            UniqueId = "DataItemEditor.DeleteTerminalsOnlyCommand",
            LabelTitle = LocalizedStrings.DataItemEditor_DeleteTerminalsOnlyCommandName,
            SmallImageSource = (ImageSource)ResourceHelpers.LoadImage(typeof(DataItemEditor), @"Resources/deleteTerminalsNotControls16x16.png"),
            LargeImageSource = (ImageSource)ResourceHelpers.LoadImage(typeof(DataItemEditor), @"Resources/deleteTerminalsNotControls32x32.png"),
        };
        #endregion

        /// <summary>
        /// Called from the constructor. Only a file with a referencing envoy has an execution
        /// service to watch. The owner is also observed so that ordering state can follow owner
        /// changes.
        /// </summary>
        void WatchCompiler()
        {
            if (DataItem.File != null && DataItem.File.ReferencingEnvoy != null)
            {
                _compiler = FunctionExecutionServiceHelper.GetFunctionExecutionService(DataItem.File);
                if (_compiler != null)
                {
                    PropertyChangedEventManager.AddListener(_compiler, this, string.Empty);
                    ReservedUnreservedEventManager.AddListener(_compiler, this);

                    // The initial dataspace is picked up here so a running VI shows live values as
                    // soon as the editor exists.
                    VIDataspace = GetDataspaceForActiveClone(_compiler);
                }
            }

            if (DataItem.DataItemOwner != null)
            {
                _dataItemOwner = DataItem.DataItemOwner;
                NotificationManager.AddObserver(_dataItemOwner as Element, this);
            }
        }

        /// <summary>
        /// This undoes each subscription made when watching began, and clears the fields so a
        /// second call does nothing.
        /// </summary>
        void StopWatchingCompiler()
        {
            if (_compiler != null)
            {
                PropertyChangedEventManager.RemoveListener(_compiler, this, string.Empty);
                ReservedUnreservedEventManager.RemoveListener(_compiler, this);
                VIDataspace = null;
                _compiler = null;
            }

            if (_dataItemOwner != null)
            {
                NotificationManager.RemoveObserver(_dataItemOwner as Element, this);
                _dataItemOwner = null;
            }
        }

        IDataspace VIDataspace
        {
            get
            {
                return _viDataspace;
            }
            set
            {
                // Swapping the dataspace always moves the weak listener from the old one to the
                // new one, so only the current dataspace can raise runtime value changes. A
                // dataspace that does not raise change notifications is stored but not listened
                // to.
                if (_viDataspace is INotifyPropertyChanged oldValue)
                {
                    PropertyChangedEventManager.RemoveListener(oldValue, this, string.Empty);
                }

                _viDataspace = value;

                if (_viDataspace is INotifyPropertyChanged newValue)
                {
                    PropertyChangedEventManager.AddListener(newValue, this, string.Empty);
                }
            }
        }
        void HandleCompilerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == @"FunctionDataspace")
            {
                VIDataspace = (sender as IFunctionExecutionService).FunctionDataspace;
            }
        }

        /// <summary>
        /// The reserved or unreserved event may arrive on any thread. Off the UI thread the same
        /// handler is posted to the UI thread and runs again there, so the dataspace swap and
        /// notification always happen on the UI thread.
        /// </summary>
        void HandleReservedUnreserved(object sender, ReservedUnreservedEventArgs e)
        {
            // Nothing is scheduled or touched once shutdown has begun.
            if (_scheduledActivityManager.IsShuttingDown)
            {
                return;
            }

            if (_scheduledActivityManager.IsUIThread)
            {
                // Weak events can still reach an editor whose element was detached but not yet
                // collected, so a detached or unrooted element is ignored.
                if (Element == null || Element.IsDetachedOrDetaching() || !Element.Rooted)
                {
                    // this editor may or may not have been removed from its view container and 
                    // garbage collected yet when this method is called. It is preferred not to respond when it has been removed
                    // from its parent at this point. 
                    return;
                }

                var compiler = sender as IFunctionExecutionService;

                if (compiler != null)
                {
                    VIDataspace = GetDataspaceForActiveClone(compiler);
                    // Reserving switches where CurrentValue reads from, between the live dataspace
                    // and the model, so the value is re-announced.
                    NotifyPropertyChanged(@"CurrentValue");
                }
            }
            else
            {
                _scheduledActivityManager.RunUIActivityAsync(@"DataItemEditor.HandleReservedUnreserved",
                     () =>
                     {
                         HandleReservedUnreserved(sender, e);
                     }).IgnoreAwait(@"HandleReservedUnreserved");
            }
        }

        void HandleRuntimePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A runtime dataspace raises changes by compiled name, not display name, so only this
            // item's own entry refreshes CurrentValue.
            if (e.PropertyName == DataItem.CompiledName)
            {
                NotifyPropertyChanged(@"CurrentValue");
            }
        }


        private IDataspace GetDataspaceForActiveClone(IFunctionExecutionService execService)
        {
            IDataspace dataspace = null;

            ITopLevelPanelExecutable executableFunction = null;
            var envoy = DataItem.File?.ReferencingEnvoy;

            if (envoy != null)
            {
                var documentManager = envoy.Host.GetSharedExportedValue<IDocumentManager>();
                // Only a document that is already bound and supports execution gives an active
                // clone. No document is loaded from here.
                if (documentManager.GetAlreadyBoundDocument(envoy) is IDocumentExecutionContext docExecution)
                {
                    executableFunction = docExecution.GetExecutableFunction(docExecution.ActiveClonePath) as ITopLevelPanelExecutable;
                }
            }

            // Only while the service is reserved (running) and the active clone has an executable
            // is that clone's dataspace used. Otherwise the service's own function dataspace is
            // used. The cast assumes the concrete service class.
            if (((FunctionExecutionService)execService).IsReserved && executableFunction != null)
            {
                dataspace = executableFunction.Dataspace;
            }
            else
            {
                dataspace = execService.FunctionDataspace;
            }

            return dataspace;
        }

        /// <summary>
        /// To be a good citizen of the weak event manager paradigm, subclasses should override this
        /// method to call <see cref="WeakEventManagerBase{E,A,M}.HandleEvent"/> to perform common single-event 
        /// handling behavior that's authored per class. Like the other overrides for this method, this override calls base so single-event
        /// handling behavior will be properly handled.
        /// </summary>
        /// <param name="managerType">The type of event manager.</param>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event parameters.</param>
        /// <returns>True if this listener handles the event for the given manager type; false otherwise.</returns>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Reserved and unreserved events are handled here and then still passed to the base
            // class, which handles the property-changed events.
            if (managerType == typeof(ReservedUnreservedEventManager))
            {
                HandleReservedUnreserved(sender, (ReservedUnreservedEventArgs)e);
            }
            return base.ReceiveWeakEvent(managerType, sender, e);
        }
        #endregion
        #region IDataAdaptableDataTypeGalleryEditor Implementation

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "This is a copy of SelectedDataType property in DataItemEditor (FPGA) and will go away when old view code is removed.")]
        public ValriTor SelectedDataType
        {
            get
            {
                // Arrays and enums are reduced to their element or base type, and type definitions
                // to their underlying type. For example, an array of an enum of UInt8 shows UInt8.
                ValriTor localSelectedDataType = DataType;
                if (localSelectedDataType.IsArray())
                {
                    localSelectedDataType = PFTypes.GetElementTypeUsingEphemeral(localSelectedDataType);
                    if (localSelectedDataType.IsEnumeration())
                        localSelectedDataType = localSelectedDataType.GetDataType();
                }
                else if (localSelectedDataType.IsEnumeration())
                    localSelectedDataType = localSelectedDataType.GetDataType();
                localSelectedDataType = localSelectedDataType.GetUnderlyingTypeIfTypeDefinition();
                return localSelectedDataType;
            }
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers", Justification =
            "This method was refactored from a property to accommodate data item that has no bindings. The method is also on a private class and will be removed when the legacy data type gallery code is removed."
           )]
        public PropertyTypeCompatibility IsCompatibleOption(DataTypeOption dataTypeOption)
        {
            if (dataTypeOption is ConfiguratorDataTypeOption)
            {
                // The configurator option is judged by the default normalized fixed-point type.
                var fxpType = FixedPointHelperFunctions.DefaultNormalizedType;
                return IsCompatibleType(fxpType);
            }
            else if(dataTypeOption is ValriTorDataTypeOption)
            {
                 return IsCompatibleType(dataTypeOption.DataType);
            }
            else if(dataTypeOption is AutoDataTypeOption)
            {
                var terminal = DataItem.DataAccessors.FirstOrDefault();
                
                // Auto is refused when the first terminal is an output.
                if (terminal != null && terminal.Direction == Direction.Output)
                {
                    return PropertyTypeCompatibility.Incompatible;
                }
            }
            return PropertyTypeCompatibility.Exact;
        }

        private PropertyTypeCompatibility IsCompatibleType(ValriTor type)
        {
            return IsCompatibleType(type, DPBindings);
        }

        /// <summary>
        /// Determines whether the given type is compatible with all items in the given bindings list.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="bindings">A collection of DataItem bindings.</param>
        /// <returns>The typical compatibility rating.</returns>
        public static PropertyTypeCompatibility IsCompatibleType(ValriTor type, IEnumerable<DataItemBinding> bindings)
        {
            // Only the first binding is ever judged, since each branch returns. No bindings means
            // Exact.
            foreach (var binding in bindings)
            {
                var behaviorProvider = binding.Bindable.Element as IProvidePropertyBindingBehavior;

                if (behaviorProvider == null)
                {
                    // Transparent Control types like SubPanel don't support behaviors.
                    return PropertyTypeCompatibility.NotAvailable;
                }

                var moderator = behaviorProvider.CreateModerator();
                PropertyBindingBehavior behavior;

                if (behaviorProvider is IArrayModel arrayModel)
                {
                    if (arrayModel.ArrayElement is IEnumSelectorModel && SelectorHelpers.ValidEnumTypes.Contains(type))
                    {
                        // For enum selectors an allowed integer type is wrapped in an enumeration
                        // of that type before testing.
                        type = type.DefineEnumeration().CreateType();
                    }

                    // A one-element fixed-size array stands in for the array type, so only the
                    // element type is tested.
                    behavior = new PropertyBindingBehavior(type.MakeFixedSizeArray(1, 1), isDefaultBehavior: true);
                }
                else if (behaviorProvider is IEnumSelectorModel)
                {
                    if (SelectorHelpers.ValidEnumTypes.Contains(type))
                    {
                        behavior = new PropertyBindingBehavior(type.DefineEnumeration().CreateType(), isDefaultBehavior: true);
                    }
                    else
                    {
                        return PropertyTypeCompatibility.Incompatible;
                    }
                }
                else
                {
                    behavior = new PropertyBindingBehavior(type, isDefaultBehavior: true);
                }
                PropertyTypeCompatibilityResult compatibilityResult = moderator.IsCompatibleBehavior(@"Value", behavior);

                return compatibilityResult.Compatibility;
            }

            //if we have no bindings, we have no restrictions on the type, as the FPD created will inherit the type and attempt to update.
            return PropertyTypeCompatibility.Exact;
        }

        /// <inheritdoc/>
        public IEnumerable<DataTypeOption> RegisteredOptions { get; set; }


        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "Method doesn't use external data in a way that would be harmful.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:Avoid excessive complexity", Justification = "There isn't an obvious way to simplify this method")]
        public DataTypeOption SelectedDataOption
        {
            get 
            {
                // Auto is chosen only while adapting is on and Auto is fully compatible. Otherwise
                // the first other registered option that accepts the element type is chosen. A
                // null RegisteredOptions throws.
                var autoOption = RegisteredOptions.OfType<AutoDataTypeOption>().FirstOrDefault();
                if(AdaptToDiagramType && autoOption != null && IsCompatibleOption(autoOption) == PropertyTypeCompatibility.Exact)
                {
                    return autoOption;

                }
                return RegisteredOptions.FirstOrDefault(option => option != autoOption && option.IsCompatibleType(SelectedDataType));
            }
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Data should be validated externally.")]
        public void SetDataType(DataTypeOption dataTypeOption)
        {
            using (var transaction = TransactionManager.BeginTransaction("DataTypeOption Changed", TransactionPurpose.User))
            {
                // Auto only turns adapting on. An Unset type option changes nothing but still
                // commits.
                if (dataTypeOption is AutoDataTypeOption)
                {
                    AdaptToDiagramType = true;
                }
                else if (!dataTypeOption.DataType.IsUnset())
                {
                    SetElementDataType(dataTypeOption.DataType);
                }
                transaction.Commit();
            }
        }

        /// <inheritdoc/>
        public Terminal TerminalToConfigure
        {
            get
            {
                // Only an output-direction terminal can be configured. Null when none exists.
                var terminal = DataItem.DataAccessors.FirstOrDefault(da => da.Direction == Direction.Output);
                if (terminal != null)
                {
                    return terminal.Terminal;
                }

                return null;
            }
        }

        /// <inheritdoc/>
        public IViewModel ViewModel
        {
            get { return this; }
        }

        /// <inheritdoc/>
        public AutoAdaptOption DataAdapt
        {
            get { return AutoAdaptOption.Unavailable; }
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification =
        "There isn't an obvious way to simplify this method"
       )]
        public ValriTor GetAdaptedTypeFromData(ValriTor targetType)
        {
            if (DataType.IsArray())
            {
                //arrays must be defined statically
                return targetType;
            }

            // Arrays never reach here. The entered value is run through the adapter with the
            // current type; if the result is unset or not fixed point, the target type is returned
            // unchanged.
            ValriTor guessedType = DataServices.AdaptToEnteredDataType(DataType, AdaptData, targetType);

            if (guessedType.IsUnset() || !guessedType.IsAnyFixedPoint())
            {
                return targetType;
            }

            // An unsigned guess gets one extra integer bit because the result is always signed, so
            // the sign bit needs room. For example, an unsigned guess with 5 integer bits becomes
            // 6 before coercion.
            var intLength = (short)FixedPointHelperFunctions.CoerceIntegerLength(guessedType.GetNumberOfIntegerBits() + (guessedType.IsSigned() ? 0 : 1));
            // The fractional length fills whatever remains of a 16-bit word after the integer
            // bits. For example, 6 integer bits leave 10 fractional bits, before coercion into the
            // allowed range.
            var fraction = (short)FixedPointHelperFunctions.CoerceFractionalLength(16 - intLength);

            // The result is always signed. A complex guess keeps its complex shape with the same
            // lengths.
            return guessedType.IsComplex() ?
                SolvaNia.Factory.MakeSignedComplexFixedPoint(intLength, fraction) :
                SolvaNia.Factory.MakeSignedFixedPoint(intLength, fraction);
        }

        /// <inheritdoc/>
        public object AdaptData
        {
            get { return CurrentValue; }
        }

        /// <inheritdoc/>
        public AutoAdaptOption TypeAdapt
        {
            get { return AdaptToDiagramType ? AutoAdaptOption.Enabled : AutoAdaptOption.Disabled; }
        }

        /// <inheritdoc/>
        public AutoAdaptOption FixedPointPrecisionAdapt
        {
            get { return AutoAdaptOption.Unavailable; }
        }
        #endregion
    }

}
