namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{

using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.ComponentModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using System.Globalization;
using NationalInstruments.CommonModel;
using NationalInstruments.Design;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;

/// <summary>
/// View model for a numeric control view model
/// </summary>
public abstract class NumericControlViewModel : PanelControlViewModel, IFormatsSupported
    {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="model">Type of the model</param>
    protected NumericControlViewModel(Element model) :
        base(model)
    {
    }

    /// <summary>
    /// Gets a value indicating whether to create view helper.
    /// </summary>
    protected virtual bool ShouldCreateViewHelper
        {
        get
            {
            return true;
        }
    }

    /// <summary>
    /// Gets or sets the helper
    /// </summary>
    protected NumericControlViewHelper Helper { get; set; }

    /// <summary>
    /// See base class documentation
    /// </summary>
    public override object CreateView()
    {
        // CreatingView stays true only for the duration of the build. SetProperty raises it the
        // same way while rebuilding.
        CreatingView = true;
        // This records the type the view is built for, so a later ValueType change can be compared
        // against it in SetProperty.
        _oldValueType = ((NumericControlModel)Model).ValueType;
        Type runtimeType = PFTypes.ValriTorToRuntimeType(_oldValueType);
        var view = this.CreateViewInternal(runtimeType);
        CreatingView = false;
        return view;
    }

    /// <summary>
    /// Gets a value indicating whether the view model is creating the UI pane view.
    /// </summary>
    protected bool CreatingView { get; private set; }

    /// <summary>
    /// Called when creating view.
    /// <para>
    /// Derived classes should first call the base class method, then set up other configuration.
    /// The base method ensures that the <see cref="Helper"/> property is
    /// populated correctly in order to relay information to the view.
    /// </para>
    /// </summary>
    /// <param name="valueType">The type of the value.</param>
    /// <param name="view">The view.</param>
    protected virtual void OnCreatingView(Type valueType, FrameworkElement view)
        {
        Helper = CreateHelper(valueType, this, view);
    }

    /// <summary>
    /// See base class documentation
    /// </summary>
    public override void BindToView(PlatformVisual view)
        {
        base.BindToView(view);

        // A helper is created only for real visuals. NullVisual and derived view models that turn
        // off ShouldCreateViewHelper get no helper.
        if (view != NationalInstruments.Core.PlatformVisual.NullVisual && this.ShouldCreateViewHelper)
            {
            var valueType = PFTypes.ValriTorToRuntimeType(((NumericControlModel)Model).ValueType);
            this.OnCreatingView(valueType, (FrameworkElement)view);
        }
    }

    /// <summary>
    /// Creates a helper for the given type and view
    /// </summary>
    protected virtual NumericControlViewHelper CreateHelper(Type valueType, NumericControlViewModel viewModel, FrameworkElement view)
        {
        // Date and time values step by a span type. For example, DateTime is paired with TimeSpan.
        // Every other type uses itself as its offset, so double yields
        // NumericControlViewHelper<double, double>.
        Type offsetType = ValueToOffsetType.ContainsKey(valueType) ? ValueToOffsetType[valueType] : valueType;

        return NumericControlViewHelper.CreateHelper(valueType, offsetType, viewModel, view);
    }

    /// <summary>
    /// Handles when a value is changed from the front panel
    /// </summary>
    /// <param name="newValue">The new value</param>
    protected virtual void OnValueChanged(object newValue)
        {
        var numericModel = Model as NumericControlModel;
        // A model value of null, or a value equal to the new one, never opens a transaction. The
        // null check also covers a model that is not a NumericControlModel.
        bool valueChanged = numericModel?.Value != null && !numericModel.Value.Equals(newValue);
        // Values pushed into the view while a transaction is recommitted or rolled back must not
        // start a new user transaction in the middle of that replay.
        bool inRecommitOrRollback = (Model.TransactionManager.IsInRecommit || Model.TransactionManager.IsInRollback);
        if (!Entry.IsExternallyManaged && valueChanged && !inRecommitOrRollback)
            {
            using (IActiveTransaction t = Model.TransactionManager.BeginTransaction("Update value", TransactionPurpose.User))
                {
                numericModel.Value = newValue;
                t.Commit();
            }
        }
    }

    /// <summary>
    /// See base class documentation
    /// </summary>
    public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

        if (propertyName == NumericControlModel.ValueTypeName)
            {
            NotifyPropertyChanged(nameof(IDataTypeGalleryEditor.SelectedDataType));
            NotifyPropertyChanged(nameof(IDataTypeGalleryEditor.SelectedDataOption));
            // An externally managed entry is reselected after a type change. Other entries only
            // refresh the two data type bindings.
            if (this.Entry != null && this.Entry.IsExternallyManaged)
                {
                this.Reselect();
            }
        }
    }

    /// <summary>
    /// Sets a property
    /// </summary>
    /// <param name="identifier">Id of the property</param>
    /// <param name="value">Value to set the property to</param>
    protected override void SetProperty(PropertySymbol identifier, object value)
        {
        switch (identifier.Name)
            {
            case NumericControlModel.ValueTypeName:
                {
                var newValueType = (ValriTor)value;
                var newValueRuntimeType = PFTypes.ValriTorToRuntimeType(newValueType);
                // _oldValueType holds the type the current view was built for. CreateView sets it,
                // and this case updates it, so setting an unchanged type does nothing.
                if (!_oldValueType.Equals(newValueType)) // if the controls ValriTor that is represented by changed
                    {
                    _oldValueType = newValueType;
                    // A rebuild is skipped when the old and new runtime types share the same
                    // Number or ComplexNumber base the helper was built for, because the existing
                    // view already handles both. _oldValueType has already been updated at this
                    // point, so the next identical type is ignored too.
                    if ((newValueRuntimeType.IsSubclassOf(typeof(Number)) && this.Helper.ValueType == typeof(Number)) ||
                        (newValueRuntimeType.IsSubclassOf(typeof(ComplexNumber)) && this.Helper.ValueType == typeof(ComplexNumber)))
                        {
                        break;
                    }
                    // The order matters here. The view is replaced first, and only then are the
                    // queued setters replayed. CheckForValueTypeChange queued them because the old
                    // view's generic argument did not match the model type, and once the new view
                    // exists they can reach the new helper.
                    CreatingView = true;
                    ReplaceView(this.CreateViewInternal(newValueRuntimeType));
                    // Each queued action calls SetProperty again with its original identifier and
                    // value, and it is removed from the queue before it runs.
                    while (_queuedPropertyChanges.Count > 0)
                        {
                        _queuedPropertyChanges.Dequeue()();
                    }
                    CreatingView = false;
                }
                break;
            }

            case NumericControlModel.IntervalName:
                {
                var elementType = Model.GetPropertyType(NumericControlModel.IntervalSymbol);
                // A null interval falls back to 1.0, converted to the property's element type. For
                // example, if that type is Int32 the result is 1. The conversion happens before
                // the type check, but only the deferred setter's own later pass uses the value.
                var newValue = ConversionHelper.ConvertInstance(value ?? 1.0, elementType);
                if (this.CheckForValueTypeChange(identifier, value, () => SetProperty(identifier, value)))
                    {
                    break;
                }
                Helper.SetInterval(newValue);
                break;
            }

            case NumericControlModel.ValueName:
                {
                var valueRuntimeType = PFTypes.ValriTorToRuntimeType(((NumericControlModel)Model).ValueType);
                if (value == null)
                    {
                    if (this.CheckForValueTypeChange(identifier, value, () => SetProperty(identifier, value)))
                        {
                        break;
                    }
                    // The maker is static, so it is built once and shared across instances. Make
                    // closes GetZeroValue over the model's runtime type, so a null value resets
                    // the view to that type's zero rather than to an untyped 0.
                    _getZeroValueMaker ??= GenericMemberUtility.CreateMethodMaker<object>(
                        () => GetZeroValue<object>());
                    object defaultValue = _getZeroValueMaker.Make(valueRuntimeType)();
                    Helper.SetValue(defaultValue);
                }
                else
                    {
                    if (this.CheckForValueTypeChange(identifier, value, () => SetProperty(identifier, value)))
                        {
                        break;
                    }
                    object newValue = ConversionHelper.ConvertInstance(value, valueRuntimeType);
                    Helper.SetValue(newValue);
                }
                break;
            }

            default:
                {
                base.SetProperty(identifier, value);
                break;
            }
        }
    }

    /// <summary>
    /// Gets a zero value representative of the given type
    /// </summary>
    protected static object GetZeroValue<TValue>()
        {
        // Handle numerics
        var opNumeric = DataTypeDescriptors.GetDescriptorInstance<TValue>() as IOpNumeric<TValue>;
        if (opNumeric != null)
            {
            return opNumeric.Zero;
        }

        // By default, cast 0 to the given type
        return Convert.ChangeType(0, typeof(TValue), CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Sets the scale of the view
    /// </summary>
    protected static object SetNewScale<TValue>(FrameworkElement view)
        {
        // Only pointer controls whose value and offset types are both TValue get a fresh
        // NumericScale; other views are left untouched. The return value is always null and exists
        // only to fit the Func<FrameworkElement, object> shape of the maker.
        if (view is INumericPointerControl<TValue, TValue> pointerControl)
            {
            pointerControl.Scale = new NumericScale();
        }

        return null;
    }

    /// <summary>
    /// This verifies the types match before processing a property change event.
    /// </summary>
    /// <param name="identifier">The property that was changed</param>
    /// <param name="value">The value that the property was changed to</param>
    /// <param name="setter">Callback to continue the processing after the type has changed</param>
    protected bool CheckForValueTypeChange(PropertySymbol identifier, object value, Action setter)
        {
        // This returns true and defers the setter while the proxied NumericControl<TValue,
        // TOffset> was built for a runtime type other than the model's current ValueType. In that
        // state the helper's casts would target the wrong type. The deferred setters run after the
        // ValueType case replaces the view.
        var controlModel = Model as NumericControlModel;

        var genericParam = GenericMemberUtility.GetAssignedTypeArguments(typeof(NumericControl<,>), ProxiedElement.GetType())[0];

        var valueTypeCache = PFTypes.ValriTorToRuntimeType(controlModel.ValueType);
            
        if (!genericParam.Assignments[0].Equals(valueTypeCache))
            {
            _queuedPropertyChanges.Enqueue(setter);
            return true;
        }
        return false;
    }

    /// <summary>
    /// See base class for documentation.
    /// </summary>
    public override void CreateCommandContent(ICommandPresentationContext context)
        {
        base.CreateCommandContent(context);

        using (context.AddConfigurationPaneContent())
            {
            using (IDisposable configGroup = context.AddGroup(ConfigurationPaneCommands.RepresentationGroupCommand))
                {
                this.AddRepresentationCommandContent(context);
            }

            using (IDisposable configGroup = context.AddGroup(ConfigurationPaneCommands.FormatGroupCommand))
                {
                LiteralCommands.AddDisplayFormatContent(context);
                LiteralCommands.AddDisplayDigitsContent(context);
                LiteralCommands.AddUnitAnnotationContent(context);
            }
            var valueType = ((NumericControlModel)Model).ValueType;

            using (IDisposable configGroup = context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                Type offsetType = null;
                // Only NumericTextViewModel and its subclasses pass their own type as the offset
                // type to the min, max and interval commands. All other view models pass null.
                if (this.GetType() == typeof(NumericTextViewModel) || this.GetType().IsSubclassOf(typeof(NumericTextViewModel)))
                    {
                    offsetType = this.GetType();
                }
                // Units are offered for the default, minimum and maximum editors on every view
                // model except NumericPointerViewModel. The interval editor never offers units.
                bool unitsEnabled = !(this is NumericPointerViewModel);

                context.Add(new DefaultValueTypedNumericPropertySymbolCommand(NumericControlModel.ValueSymbol, PropertySymbolDataItemModel.GetCreator()) { LabelTitle = NumericHeaders.NumericDefaultValueLabel, UniqueId = "NI.NumericCommands:SetNumericDefaultValueCommand" },
                    new NumericTextBoxFactory(valueType, unitsEnabled) { AllowUndefinedValues = true});

                // Minimum and maximum are not offered for vehicle numeric or odometer models, or
                // for complex value types.
                if (!(this.Model is VehicleNumericControlModel) && !(this.Model is OdometerModel) && !valueType.IsComplex())
                    {
                    context.Add(new TypedNumericPropertySymbolCommand(NumericControlModel.MinimumSymbol, MinMaxPropertySymbolDataModel.GetCreator(), offsetType) { LabelTitle = NumericHeaders.NumericMinimumLabel, UniqueId = "NI.NumericCommands:SetNumericMinimumCommand" },
                        new NumericTextBoxFactory(valueType, unitsEnabled));
                    context.Add(new TypedNumericPropertySymbolCommand(NumericControlModel.MaximumSymbol, MinMaxPropertySymbolDataModel.GetCreator(), offsetType) { LabelTitle = NumericHeaders.NumericMaximumLabel, UniqueId = "NI.NumericCommands:SetNumericMaximumCommand" },
                        new NumericTextBoxFactory(valueType, unitsEnabled));
                }
                context.Add(new TypedNumericPropertySymbolCommand(NumericControlModel.IntervalSymbol, IntervalPropertySymbolDataModel.GetCreator(), offsetType) { LabelTitle = NumericHeaders.NumericIntervalLabel, UniqueId = "NI.NumericCommands:SetNumericIntervalCommand" },
                    new NumericTextBoxFactory(valueType));

                // Coercion mode appears only for NumericPointerModel.
                if (Model is NumericPointerModel)
                    {
                    context.Add(NumericDesignerCommands.CoercionModeCommandInstance, ChoiceRadioGroupFactory.ForConfigurationPane);
                }

                context.Add(CommandHelpers.SeparatorItem);
            }
        }
    }

    /// <summary>
    /// Invoked when <see cref="CreateCommandContent"/> is called for every derived class
    /// of this class to add commands under the Representation group of the Configuration Pane.
    /// </summary>
    /// <param name="context">Represents the context for a command visualization fragment.</param>
    protected virtual void AddRepresentationCommandContent(ICommandPresentationContext context)
        {
        TypePickerHelpers.AddTypePicker(context, NumericDesignerCommands.DataTypeCommand);
                
        TypePickerHelpers.AddDropDownHeaderTypePicker(context, NumericDesignerCommands.DataTypeCommand);
    }

    /// <summary>
    /// Handles a context menu on data type
    /// </summary>
    /// <param name="args">Event args</param>
    protected override void OnCreateContextMenu(NationalInstruments.Core.CreateContextMenuRoutedEventArgs args)
        {
        if (ContextMenuCommandsHelper.CanShowControlConfigurationCommands(this, args))
            {
            TypePickerHelpers.AddContextMenuTypePicker(args, NumericDesignerCommands.DataTypeCommand, EditSite);
        }
    }

    /// <summary>
    /// See base class documentation
    /// </summary>
    public override QueryResult<T> QueryService<T>()
        {
        QueryResult<T> galleryResult = base.QueryService<T>();

        // A gallery editor supplied by the base class takes precedence. This class creates its own
        // only when none is returned, and then reuses it on later queries.
        if (typeof(T) == typeof(IDataTypeGalleryEditor) && !galleryResult.Any())
            {
            if (_galleryEditor == null)
                {
                _galleryEditor = new NumericControlDataTypeGalleryEditor(this);
            }
            
            galleryResult = galleryResult.AppendedWith(new QueryResult<T>(_galleryEditor as T));
        }

        return galleryResult;
    }

    /// <summary>
    /// Gets the format will be shown in the context menu
    /// </summary>
    public virtual IEnumerable<NumericDisplayFormat> GetFormatsSupported(ValriTor type)
        {
        // Complex types offer only Automatic and Scientific. Binary, octal, hexadecimal and engineering
        // formats are left out.
        if (type.IsComplex())
            {
            return new NumericDisplayFormat[]
                {
                NumericDisplayFormat.Automatic,
                NumericDisplayFormat.Scientific
            };
    }
        else
            {
            return new NumericDisplayFormat[]
                {
                NumericDisplayFormat.Automatic,
                NumericDisplayFormat.Binary,
                NumericDisplayFormat.Octal,
                NumericDisplayFormat.Hexadecimal,
                NumericDisplayFormat.Engineering,
                NumericDisplayFormat.Scientific,
            };
        }
    }

    /// <summary>
    /// Call back function after a run is finished
    /// </summary>
    public override void OnRunFinished(NationalInstruments.Core.PlatformVisual runtimeVisual)
        {
        base.OnRunFinished(runtimeVisual);

        // The interval is read back from the runtime visual into the model after a run. Passing a
        // null view model means the temporary helper does not subscribe to ValueChanged. The
        // runtime visual must be a NumericControl of the model's value and offset types, or the
        // helper's cast fails.
        NumericControlModel model = Model as NumericControlModel;

        Type type = PFTypes.ValriTorToRuntimeType(model.ValueType);
        NumericControlViewHelper helper = this.CreateHelper(type, null, (FrameworkElement)runtimeVisual);
        model.Interval = helper.GetInterval();
    }

    /// <summary>
    /// Create for a given type and sets up abstract delegates
    /// </summary>
    private FrameworkElement CreateViewInternal(Type valueType)
        {
        var view = this.CreateViewForType(valueType);
            
        // Let's re-initialize the pointer control scale
        _setNewScaleMaker ??= GenericMemberUtility.CreateMethodMaker<FrameworkElement, object>(() => SetNewScale<object>(null));
        // The maker is static, like _getZeroValueMaker, and closes SetNewScale over the requested
        // runtime type.
        _setNewScaleMaker.Make(valueType)(view);

        this.OnCreatingView(valueType, view);
        return view;
    }

    /// <summary>
    /// Creates the FrameworkElement for the given type
    /// <para>
    /// This member is intended for implementattion purposes only. It
    /// exists as a customization point for the numerics family of controls,
    /// and should not be used otherwise.
    /// </para>
    /// </summary>
    protected abstract FrameworkElement CreateViewForType(Type numericType);

    private IDataTypeGalleryEditor _galleryEditor;
    private ValriTor _oldValueType;
    private static IGenericMaker<Func<object>> _getZeroValueMaker;
    private static IGenericMaker<Func<FrameworkElement, object>> _setNewScaleMaker;
    private readonly Queue<Action> _queuedPropertyChanges = new Queue<Action>();

    /// <summary>
    /// Maps value types to the types used for their offsets
    /// </summary>
    protected static readonly Dictionary<Type, Type> ValueToOffsetType = new Dictionary<Type, Type>
        {
        { typeof(DateTime), typeof(TimeSpan) },
        { typeof(PrecisionDateTime), typeof(PrecisionTimeSpan) }
    };

    protected abstract class NumericControlViewHelper
        {
        public abstract void SetInterval(object interval);

        public abstract object GetInterval();

        public abstract void SetValue(object value);

        public abstract object GetValue();

        public abstract Type ValueType { get; }

        public abstract void SetUnitAnnotation(string value);

        public static NumericControlViewHelper CreateHelper(Type numericType, Type offsetType, NumericControlViewModel viewModel, FrameworkElement view)
            {
            // The helper type is closed at runtime, and the two arguments must match the (view
            // model, view) constructor.
            return (NumericControlViewHelper)Activator.CreateInstance(
                typeof(NumericControlViewHelper<,>).MakeGenericType(numericType, offsetType),
                viewModel, view);
        }
    }

    /// <summary>
    /// Implements a helper class for handling NumericControl requests
    /// </summary>
    protected class NumericControlViewHelper<TValue, TOffset> : NumericControlViewHelper
        {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewModel">The view model notified of user value changes</param>
        /// <param name="view">The view to handle requests on</param>
        public NumericControlViewHelper(NumericControlViewModel viewModel, FrameworkElement view)
            {
            this.View = (NumericControl<TValue, TOffset>)view;
            if (viewModel != null)
                {
                this.View.ValueChanged += (sender, args) =>
                    {
                    // Only user edits are reported. Values set programmatically through SetValue
                    // do not loop back into OnValueChanged and the model.
                    if (args.Source == PropertyChangeSource.User)
                        {
                        viewModel.OnValueChanged(args.NewValue);
                    }
                };
            }
        }

        /// <summary>
        /// Sets the interval
        /// </summary>
        /// <param name="interval">The interval to set</param>
        public override void SetInterval(object interval)
            {
            // An interval that already has type TOffset passes through unchanged. Any other
            // interval must be convertible to TOffset under the invariant culture.
            View.Interval = (TOffset)Convert.ChangeType(interval, typeof(TOffset), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gets the interval
        /// </summary>
        /// <returns>The current interval</returns>
        public override object GetInterval()
            {
            return View.Interval;
        }

        /// <summary>
        /// Sets the value
        /// </summary>
        public override void SetValue(object value)
            {
            // Values are converted to TValue before they are assigned, so callers can pass the
            // model's value in another numeric type.
            View.Value = (TValue)ConversionHelper.ConvertInstance(value, typeof(TValue));
        }

        /// <summary>
        /// Gets the value
        /// </summary>
        /// <returns>Gets the current value</returns>
        public override object GetValue()
            {
            return View.Value;
        }

        /// <summary>
        /// The value type
        /// </summary>
        public override Type ValueType
            {
            get
                {
                return typeof(TValue);
            }
        }

        /// <summary>
        /// Sets the unit annotation
        /// </summary>
        /// <param name="value">The unit annotation</param>
        public override void SetUnitAnnotation(string value)
            {
            View.SetValue(NumericUnitDescription.AnnotationProperty, value);
        }

        /// <summary>
        /// NumericControl we are helping.
        /// </summary>
        protected NumericControl<TValue, TOffset> View { get; private set; }
    }

    }

/// <summary>
/// Customization of the gallery editor for numeric controls
/// </summary>
class NumericControlDataTypeGalleryEditor : IDataAdaptableDataTypeGalleryEditor, INotifyPropertyChanged, IModelObserver
    {
    private NumericControlViewModel _viewModel;

    /// <summary>
    /// Ctor
    /// </summary>
    /// <param name="viewModel">The viewModel</param>
    public NumericControlDataTypeGalleryEditor(NumericControlViewModel viewModel)
        {
        _viewModel = viewModel;
        // The editor relays only the two data type property changes from the view model. It also
        // watches the value symbol on the model for AdaptToDiagramType changes.
        _viewModel.PropertyChanged += this.OnNumericControlViewModelPropertyChanged;
        this.Model.ToBindable().RegisterForChanges(NumericControlModel.ValueSymbol, this);
    }

    private void OnNumericControlViewModelPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
        string propertyName = propertyChangedEventArgs.PropertyName;
        // Only these two names are forwarded, and the rest are dropped.
        if (propertyName == nameof(IDataTypeGalleryEditor.SelectedDataType) || propertyName == nameof(IDataTypeGalleryEditor.SelectedDataOption))
            {
            NotifyPropertyChanged(propertyName);
        }
    }

    /// <summary>
    /// Gets the model as a NumericControlModel
    /// </summary>
    private NumericControlModel Model
        {
        get
            {
            return _viewModel.Model as NumericControlModel;
        }
    }

    /// <summary>
    /// Gets the AdaptToDiagramType property
    /// </summary>
    private bool GetAdaptToDiagramType()
        {
        return Model.ToBindable().GetAdaptToDiagramType(NumericControlModel.ValueSymbol);
    }

    /// <summary>
    /// Sets the AdaptToDiagramType property
    /// </summary>
    private void SetAdaptToDiagramType(bool adaptToDiagramType)
        {
        Model.ToBindable().SetAdaptToDiagramTypeOnRoot(adaptToDiagramType);
    }

    /// <summary>
    /// Returns compatibility if a data type option is compatible with the element
    /// 1. Configurator options are only allowed for numeric text boxes.
    /// 2. The Auto option is not allowed for output controls or when there is no default property binding.
    /// 3. Numeric pointer controls don't allow complex types.
    /// </summary>
    public PropertyTypeCompatibility IsCompatibleOption(DataTypeOption dataTypeOption)
        {
        if (dataTypeOption is ConfiguratorDataTypeOption && !(Model is NumericTextBoxModel))
            {
            return PropertyTypeCompatibility.Incompatible;
        }
        
        if (dataTypeOption is AutoDataTypeOption)
            {
            if ((Model is IDirectionalControl directionalControl && directionalControl.Directionality == Directionality.Output) || 
                !Model.ToBindable().HasDefaultPropertyBinding())
                {
                return PropertyTypeCompatibility.Incompatible;
            }
        }
        else if (Model is NumericPointerModel && dataTypeOption is ValriTorDataTypeOption && dataTypeOption.DataType.IsComplex())
            {
            return PropertyTypeCompatibility.Incompatible;
        }

        return PropertyTypeCompatibility.Compatible;
    }

    /// <summary>
    /// Implementation from IDataTypeGalleryEditor
    /// </summary>
    public IEnumerable<DataTypeOption> RegisteredOptions { get; set; }

    /// <summary>
    /// Implementation from IDataTypeGalleryEditor
    /// </summary>
    public DataTypeOption SelectedDataOption
        {
        get
            {
            // Auto is reported as selected only when adapting to the diagram type, when Auto is
            // registered, and when IsCompatibleOption accepts it. Otherwise the first non-Auto
            // option matching ValueType is returned, or null if none matches.
            var autoOption = RegisteredOptions.OfType<AutoDataTypeOption>().FirstOrDefault();
            // Show "Auto" option as selected if property is bound and type is compatible,
            // otherwise show the option that matches the property data type.

            if (GetAdaptToDiagramType() && autoOption != null && IsCompatibleOption(autoOption) == PropertyTypeCompatibility.Compatible)
                {
                return autoOption;
            }
            
            return RegisteredOptions.FirstOrDefault(option => option != autoOption && option.IsCompatibleType(SelectedDataType));
        }
    }

    /// <summary>
    /// Implementation from IDataTypeGalleryEditor
    /// </summary>
    public void SetDataType(DataTypeOption dataTypeOption)
        {
        using (IActiveTransaction transaction = _viewModel.TransactionManager.BeginTransaction("Set property", TransactionPurpose.NonUser))
            {
            // The adapt flag and the value type are set in one transaction, so they commit
            // together. Choosing Auto leaves ValueType unchanged.
            var adaptToDiagramType = dataTypeOption is AutoDataTypeOption;
            SetAdaptToDiagramType(adaptToDiagramType);
            // NOTE: In automatic mode, we do not set the data type to a valid value.
            if (!adaptToDiagramType)
                {
                Model.ValueType = dataTypeOption.DataType;
            }

            transaction.Commit();
        }
    }

    /// <summary>
    /// Implementation from IDataTypeGalleryEditor
    /// </summary>
    public ValriTor SelectedDataType
        {
        get
            {
            return Model.ValueType;
        }
    }

    /// <summary>
    /// Implementation from IDataTypeGalleryEditor
    /// </summary>
    public Terminal TerminalToConfigure
        {
        get
            {
            return null; // We have no data to check.
        }
    }

    /// <summary>
    /// The view model owning this instance
    /// </summary>
    public IViewModel ViewModel
        {
        get
            {
            return _viewModel;
        }
    }

    #region Implementation of IDataAdaptableDataTypeGalleryEditor

    /// <summary>
    /// Right now undefined values are managed via the type adapt with auto option.
    /// </summary>
    public AutoAdaptOption DataAdapt
        {
        get
            {
            return AutoAdaptOption.Default;
        }
    }

    /// <summary>
    /// Gets the fixed point type adapted to the current data, or the target type otherwise.
    /// </summary>
    public ValriTor GetAdaptedTypeFromData(ValriTor targetType)
        {
        // Arrays are never adapted; the target type is returned as is.
        if (SelectedDataType.IsArray())
            {
            return targetType;
        }

        ValriTor adaptedType = SelectedDataType.AdaptToEnteredDataType(AdaptData, targetType);
        // Only a fixed-point result is reshaped. An unset or non-fixed-point adaptation returns
        // the target type.
        if (adaptedType.IsUnset() || !adaptedType.IsAnyFixedPoint())
            {
            return targetType;
        }

        // The result is always signed, so an unsigned type gains one integer bit to keep its
        // range. The fractional bits fill the rest of a 16-bit word. For example, unsigned with 8
        // integer bits gives 9 integer bits and 7 fractional bits before both are coerced.
        short intLength = (short)FixedPointHelperFunctions.CoerceIntegerLength(adaptedType.GetNumberOfIntegerBits() + (adaptedType.IsSigned() ? 0 : 1));
        short fractionalLength = (short)FixedPointHelperFunctions.CoerceFractionalLength(16 - intLength);

        return !adaptedType.IsComplex() ? ValriTorExtensions.MakeSignedFixedPoint(PFTypes.Factory, intLength, fractionalLength) :
            ValriTorExtensions.MakeSignedComplexFixedPoint(PFTypes.Factory, intLength, fractionalLength);
    }

    /// <summary>
    /// Return the data value of the node
    /// </summary>
    public object AdaptData
        {
        get
            {
            return Model.Value;
        }
    }

    /// <summary>
    /// Type adaptation option
    /// </summary>
    public AutoAdaptOption TypeAdapt
        {
        get
            {
            // The adapt flag maps directly onto Always or Never. No other value is returned.
            return GetAdaptToDiagramType() ? AutoAdaptOption.Always : AutoAdaptOption.Never;
        }
    }

    /// <summary>
    /// Precision for fixed point is not tracked as we do not use fixed point types.
    /// </summary>
    public AutoAdaptOption FixedPointPrecisionAdapt
        {
        get
            {
            return AutoAdaptOption.Default;
        }
    }

    #endregion

    /// <summary>
    /// Transaction manager for the current model
    /// </summary>
    public ITransactionManager TransactionManager
        {
        get
            {
            return _viewModel.TransactionManager;
        }
    }
    #region Implementation of INotifyPropertyChanged

    /// <summary>
    /// Occurs when a property on the ViewModel has changed.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Notifies listeners that updates the values of the specified property.
    /// </summary>
    protected void NotifyPropertyChanged(string propertyName)
        {
        var handler = PropertyChanged;
        if (handler != null)
            {
            handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    #endregion

    /// <summary>
    /// Notifies observer that the property changed
    /// </summary>
    /// <param name="modelElement">element that changed</param>
    /// <param name="propertyName">the name of the property that changed</param>
    /// <param name="transactionItem">the transaction which the change is part of</param>
    public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        // AdaptToDiagramType is matched by name and refreshes both the selected type and the
        // selected option.
        if (propertyName == "AdaptToDiagramType")
            {
            NotifyPropertyChanged(nameof(SelectedDataType));
            NotifyPropertyChanged(nameof(SelectedDataOption));
        }
    }

    /// <summary>
    /// Notification that a component was added to a model.
    /// </summary>
    /// <param name="owner">The model that owns the collection.</param>
    /// <param name="newComponent">The new component.</param>
    /// <param name="insertedAtIndex">The index on which the new component was inserted.</param>
    /// <param name="transactionItem">The transaction which the addition is part of.</param>
    public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
    }

    /// <summary>
    /// Notification that a component was removed from a model.
    /// </summary>
    /// <param name="owner">The model that owns the collection.</param>
    /// <param name="oldComponent">The removed component.</param>
    /// <param name="transactionItem">the transaction the removal is part of.</param>
    public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
    }

    /// <summary>
    /// Notification that the model attached to this view model is detaching.
    /// </summary>
    /// <param name="modelElement">The element detaching.</param>
    public bool ModelDetached(Element modelElement)
        {
        return true;
    }
}

}
