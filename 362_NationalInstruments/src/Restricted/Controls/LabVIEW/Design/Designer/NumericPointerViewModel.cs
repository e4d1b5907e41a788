using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Restricted.Controls.Design;
using NationalInstruments.SourceModel;
using System.Globalization;
using NationalInstruments.Controls.Converters;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Base class of the gauge and slide viewmodels
    /// </summary>
    public abstract partial class NumericPointerViewModel : NumericControlViewModel
    {
        /// <summary>
        /// Gets the private numeric pointer model
        /// </summary>
        private NumericPointerModel NumericPointerModel
        {
            // Throws InvalidCastException if this view model is built on a model that is not a
            // NumericPointerModel; every member that reads it depends on that.
            get { return (NumericPointerModel)Model; }
        }

        /// <summary>
        /// Dictionary cacheing of CustomDivisionModels and CustomDivisions.
        /// Doing this over index because it is difficult to get
        /// model data in the collectionchanged events of the underlying control.
        /// This data is needed to layout the collection properly.
        /// </summary>
        private readonly Dictionary<CustomDivisionModel, CustomDivision> _divisionEntries = new Dictionary<CustomDivisionModel, CustomDivision>();

        private DependencyPropertyListener _rangeListener;

        /// <summary>
        /// Built once per process on first range change and shared by all instances; Make(type)
        /// yields IsRangeEqual closed over the runtime value type.
        /// </summary>
        private static IGenericMaker<Func<IRange, NumericPointerModel, bool>> _isRangeEqual;

        /// <summary>
        /// Inverts the scale of the given numeric pointer model
        /// </summary>
        /// <param name="numericPointerModel">The model whose scale is inverted</param>
        protected abstract void InvertScale(NumericPointerModel numericPointerModel);

        /// <summary>
        /// Observable collection of custom divisions on the proxied base scale of the control view
        /// </summary>
        public RangeObservableCollection<CustomDivision> BackingCustomDivisions { get; private set; } = new RangeObservableCollection<CustomDivision>();
        
        /// <summary>
        /// Default constructor for NumericPointerViewModel
        /// </summary>
        /// <param name="model">The backing model of this viewmodel</param>
        protected NumericPointerViewModel(Element model)
            : base(model)
        {
        }

        /// <inheritdoc/>
        public override IEnumerable<NumericDisplayFormat> GetFormatsSupported(NationalInstruments.DataTypes.ValriTor type)
        {
            // Only engineering display format is offered for pointer controls, whatever ValriTor is
            // passed.
            var formats = new Collection<NumericDisplayFormat>();
            formats.Add(NumericDisplayFormat.Engineering);
            return formats;
        }

        /// <summary>
        /// Dispatcher operation for scheduling updates if NumericPointerModelExtensions.InverScale
        /// </summary>
        protected DispatcherOperation InvertScaleDispatcher { get; set; }

        /// <inheritdoc/>
        protected override NumericControlViewHelper CreateHelper(Type valueType, NumericControlViewModel viewModel, FrameworkElement view)
        {
            // The helper is closed over the control's runtime value type, so
            // NumericPointerViewHelper<T> can cast the view to NumericPointer<T, T>.
            var helperType = typeof(NumericPointerViewHelper<>).MakeGenericType(valueType);
            return (NumericControlViewHelper)Activator.CreateInstance(helperType, viewModel, view);
        }

        /// <inheritdoc/>
        protected override void OnCreatingView(Type valueType, FrameworkElement view)
        {
            base.OnCreatingView(valueType, view);
            var pointerViewHelper = Helper as ISetNumericPointerProperties;
            // Applied once at creation; SetInteractionMode maps None to All and drops mechanical
            // manipulation inside typedefs.
            pointerViewHelper?.SetInteractionMode(NumericPointerModel.InteractionMode);
            // Runs after base creation so the view and its scale exist before custom divisions are
            // inserted into it.
            AddCustomDivisionComponents(view);
        }

        /// <inheritdoc/>
        public override void PostAddedToVisualTree()
        {
            base.PostAddedToVisualTree();
            // Restarts the Range listener on the proxied element; any previous listener is dropped
            // first.
            ListenToRangeDependencyProperty(ProxiedElement as FrameworkElement);
        }

        /// <summary>
        /// Overriding this guarantees that the designer item registrations of
        /// the CustomDivisionModels are removed, or their viewmodels are still alive
        /// until the design session ends.
        /// </summary>
        public override void Removed()
        {
            base.Removed();

            // We need to remove EditControl.DesignerRegistry Key/Value 
            // of the CustomDivisionModel/CustomDivisionViewModel on destroy
            // because this embeded CustomDivisionViewModel is attached to an embeded
            // model that is never attached to an editcontrol.
            // This implies that no Destroy messages are routed to this embedded viewmodel
            foreach (var customDivisionModel in Element.Components.OfType<CustomDivisionModel>())
            {
                // Registering null clears the registry entry for each embedded division model so
                // its view model can be released.
                EditControl.RegisterDesignerItem(null, customDivisionModel);
            }
        }

        /// <summary>
        /// Overriding this guarantees that the custom divisions collection
        /// of the proxied scale is properly aware of UI update model
        /// changes and properly bound the children view of NumericPointer.
        /// </summary>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);

            // See ComponentRemoved for details about why Contains(ProxiedElement)
            // is implicitly satisfied.
            if (newComponent is CustomDivisionModel && Entry != null && !Entry.IsExternallyManaged &&
                ProxiedElement is INumericPointerControl)
            {
                var customDivisionModel = (CustomDivisionModel)newComponent;
                var customDivision = GetCustomDivision(customDivisionModel);

                // Element is the numeric pointer model here.
                int divisionIndex = ((NumericPointerModel)owner).CustomDivisions.IndexOf(customDivisionModel);
                GetNumericScale((FrameworkElement)ProxiedElement).CustomDivisions.Insert(divisionIndex, customDivision);
                BackingCustomDivisions.Insert(divisionIndex, customDivision);
                // Add throws if this model is already mapped, so the same division must not be
                // added twice without a removal.
                _divisionEntries.Add(customDivisionModel, customDivision);
            }
        }

        /// <summary>
        /// Overriding this guarantees that the custom divisions collection
        /// of the proxied scale is properly aware of UI update model
        /// changes and properly bound the children view of NumericPointer.
        /// </summary>
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);

            // Gating on Contains(ProxiedElement) is not really properly implemented into
            // our framework.  We rely on the fact that none of our NumericPointer components
            // are added to the the UI updater propagation chain.
            var customDivisionModel = oldComponent as CustomDivisionModel;
            CustomDivision customDivision;
            if (customDivisionModel != null && ProxiedElement is INumericPointerControl)
            {
                // A division that was never mapped, for example one added while the entry was
                // externally managed, is ignored here.
                if (_divisionEntries.TryGetValue(customDivisionModel, out customDivision))
                {
                    GetNumericScale((FrameworkElement)ProxiedElement).CustomDivisions.Remove(customDivision);
                    BackingCustomDivisions.Remove(customDivision);
                    // The map entry is removed last, after both visual lists have dropped the
                    // division it pointed to.
                    _divisionEntries.Remove(customDivisionModel);
                }
            }
        }

        /// <summary>
        /// Handles the property changed event from the model and forwards on to the design session.
        /// </summary>
        /// <param name="modelElement">The model element that changed</param>
        /// <param name="propertyName">The property that changed</param>
        /// <param name="transactionItem">TransactionItem from the property change event.
        /// Encapsulates new value, old value and model element. Never null.</param>
        /// <remarks>
        /// This is an internal API that supports the product infrastructure and is not intended to be used directly from your code.
        /// </remarks>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // HACK: when changing the typedef to or from a regular control,
            // we have to change the interaction mode for the control as the interaction mode
            // is disabled in typedef mode.
            // NOTE: the interaction mode will be disabled when the frontpanel contains ANY typedef,
            // even if there are no typedef-controls in the inspected part of the panel.
            if (propertyName == "IsTypeDefinitionTargetChange")
            {
                var propertyTransaction = transactionItem as PropertyTransactionItem;
                if (propertyTransaction == null)
                    return;

                var view = ProxiedElement as INumericPointerControl;
                if (view == null)
                    return;

                var mode = NumericPointerModel.InteractionMode;

                // fix for the bug that if the control mode was none, the Mode cannot be set to MechanicalManipulation and it always set to None.
                mode = mode == NumericPointerInteractionModes.None ? NumericPointerInteractionModes.AllMask : mode;

                // During undo or redo the change is reversed, so the old value is the state being
                // restored; otherwise the new value is.
                if ((transactionItem.State == TransactionState.RolledBack || transactionItem.State == TransactionState.RolledForward) ? (bool)propertyTransaction.OldValue : (bool)propertyTransaction.NewValue)
                    mode = mode & ~NumericPointerInteractionModes.Drag;

                view.InteractionMode = mode;
            }
        }

        /// <inheritdoc/>
        /// <remarks>
        /// Overriding this method in order to manage the lifetime of CustomDivisionViewModels of this
        /// control view's child view CustomDivisionCollection lifetime 
        /// </remarks>
        public override void BindChildViewsToViewModels()
        {
            base.BindChildViewsToViewModels();
            FrameworkElement view = (FrameworkElement)ProxiedElement;

            // Rebinding can give a new proxied element, so the Range listener is attached again to
            // the current view.
            ListenToRangeDependencyProperty(view);

            // Lazy query; Any, Count and Zip below each enumerate it again and so call
            // FindOrCreateChildViewModel again.
            var customDivisionModels = Element.Components.Select(FindOrCreateChildViewModel).OfType<CustomDivisionViewModel>();

            if (customDivisionModels.Any() && ProxiedElement is INumericPointerControl)
            {
                var customDivisionCollection = GetNumericScale(view).CustomDivisions;
                NationalInstruments.Core.Log.Assert(3288999947u, customDivisionModels.Count() == customDivisionCollection.Count, "Mismatch between child view and view model lists");

                // Pairs view models with scale divisions by position, which assumes both lists
                // keep the model's component order.
                foreach (var entry in customDivisionModels.Zip(from c in customDivisionCollection select c))
                {
                    var customDivisionViewModel = entry.Key;
                    if (customDivisionViewModel.Entry == null || !customDivisionViewModel.Entry.IsExternallyManaged)
                    {
                        // View models without an externally managed entry get a new entry before
                        // being rebound to the existing division view.
                        ViewEntry viewEntry = new ViewEntry(true);
                        customDivisionViewModel.Entry = viewEntry;
                    }
                    customDivisionViewModel.RebindView(entry.Value);
                }
            }
        }

        /// <inheritdoc/>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // Helpers that do not implement the pointer interface fall back to the base handling
            // for every property.
            var pointerViewHelper = Helper as ISetNumericPointerProperties;
            if (pointerViewHelper == null)
            {
                base.SetProperty(identifier, value);
                return;
            }
            var model = (NumericControlModel)Model;
            switch (identifier.Name)
            {
                case "CoercionMode":
                    pointerViewHelper.SetCoercionMode((NumericPointerCoercionMode)value);
                    break;
                case "InteractionMode":
                    pointerViewHelper.SetInteractionMode((NumericPointerInteractionModes)value);
                    break;
                case "MechanicalAction":
                    pointerViewHelper.SetMechanicalAction((MechanicalAction)value);
                    break;
                case "ScaleVisibility":
                    pointerViewHelper.SetScaleVisibility(NationalInstruments.Controls.Runtime.SMVisibilityConverter.ToVisibility((SMVisibility)value));
                    break;
                case "ScaleLabel":
                    pointerViewHelper.SetScaleLabel(value);
                    break;
                case "ScaleLabelVisibility":
                    pointerViewHelper.SetScaleLabelVisibility(NationalInstruments.Controls.Runtime.SMVisibilityConverter.ToVisibility((SMVisibility)value));
                    break;
                case "ScaleLabelOrientation":
                    pointerViewHelper.SetLabelOrientation((RelativeOrientation)value);
                    break;
                case "BaselineStrokeThickness":
                    pointerViewHelper.SetBaselineStrokeThickness((double)value);
                    break;
                case "ScaleKind":
                    pointerViewHelper.SetScaleKind((RangeScaleKind)value);
                    break;
                case "MinorTickSize":
                    pointerViewHelper.SetMinorTickSize((Size)value);
                    break;
                case "MajorTickSize":
                    pointerViewHelper.SetMajorTickSize((Size)value);
                    break;
                case "MinorTickMark":
                    pointerViewHelper.SetMinorTickMark((TickShape)value);
                    break;
                case "MajorTickMark":
                    pointerViewHelper.SetMajorTickMark((TickShape)value);
                    break;
                case "MinorTickVisibility":
                    pointerViewHelper.SetMinorTickVisibility(NationalInstruments.Controls.Runtime.SMVisibilityConverter.ToVisibility((SMVisibility)value));
                    break;
                case "MajorTickVisibility":
                    pointerViewHelper.SetMajorTickVisibility(NationalInstruments.Controls.Runtime.SMVisibilityConverter.ToVisibility((SMVisibility)value));
                    break;
                case "MinorRangeDivisionsMode":
                    pointerViewHelper.SetMinorRangeDivisionsMode((RangeDivisionsMode)value);
                    break;
                case "MajorRangeDivisionsMode":
                    pointerViewHelper.SetMajorRangeDivisionsMode((RangeDivisionsMode)value);
                    break;
                case "RangeLabelsOrientation":
                    pointerViewHelper.SetRangeLabelsOrientation((RelativeOrientation)value);
                    break;
                case "RangeLabelsVisibility":
                    pointerViewHelper.SetRangeLabelsVisibility(NationalInstruments.Controls.Runtime.SMVisibilityConverter.ToVisibility((SMVisibility)value));
                    break;
                case "Minimum":
                    {
                        var valueType = model.ValueType;
                        var otherValue = model.Maximum;
                        // If the value's type no longer matches the model's value type, the retry
                        // is handed to CheckForValueTypeChange and the range is not set now.
                        if (CheckForValueTypeChange(identifier, value,
                            () => SetProperty(identifier, value)))
                        {
                            break;
                        }
                        // The model's current Maximum is paired with the new Minimum because the
                        // control takes the whole range at once.
                        pointerViewHelper.SetRange(value, otherValue, valueType);
                        break;
                    }
                case "Maximum":
                    {
                        var valueType = model.ValueType;
                        var otherValue = model.Minimum;
                        if (CheckForValueTypeChange(identifier, value,
                            () => SetProperty(identifier, value)))
                        {
                            break;
                        }
                        pointerViewHelper.SetRange(otherValue, value, valueType);
                        break;
                    }
                case "PointerBrush":
                    pointerViewHelper.SetPointerBrush(value as SMBrush);
                    break;
                case "BaselineStroke":
                    pointerViewHelper.SetBaselineStroke(value as SMBrush);
                    break;
                case "TickBrush":
                    pointerViewHelper.SetTickBrush(value as SMBrush);
                    break;
                case "LabelBrush":
                    pointerViewHelper.SetLabelBrush(value as SMBrush);
                    break;
                case "Interval":
                    var type = PFTypes.ValriTorToRuntimeType(model.ValueType);
                    // A null interval is treated as 0 and converted to the control's runtime type;
                    // for example 0.5 under an integer type becomes 0 after rounding.
                    object convertedValue = Convert.ChangeType(value ?? 0.0, type, CultureInfo.InvariantCulture);
                    if (CheckForValueTypeChange(identifier, value,
                            () => SetProperty(identifier, value)))
                    {
                        break;
                    }
                    Helper.SetInterval(convertedValue);
                    break;
                case "LabelPresenter":
                    pointerViewHelper.SetLabelPresenter(value as string);
                    break;
                case "ShowEndPointsOnCustomDivisions":
                    // These two properties are accepted but change nothing on the view, and are
                    // kept from the base handler.
                    break;
                case "EnableTextLabels":
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <inheritdoc/>
        public override void PreRemovedFromVisualTree()
        {
            base.PreRemovedFromVisualTree();
            // Stops range edits made while the view is leaving the tree from being written back to
            // the model.
            StopListeningToRangeDependencyProperty();
        }

        /// <summary>
        /// Whether this view model shall listen for Range changes on the Element
        /// </summary>
        protected virtual bool ListensForRangeProperty => true;

        private void ListenToRangeDependencyProperty(FrameworkElement view)
        {
            if (_rangeListener != null)
            {
                StopListeningToRangeDependencyProperty();
            }

            if (ListensForRangeProperty)
            {
                // The name is read from a closed generic only to get the dependency property name;
                // any NumericPointer<T, T> shares it.
                _rangeListener = new DependencyPropertyListener(view, NumericPointer<short, short>.RangeProperty.Name);
                _rangeListener.Changed += OnRangeListenerChanged;
            }
        }

        private void StopListeningToRangeDependencyProperty()
        {
            if (_rangeListener != null)
            {
                _rangeListener.Changed -= OnRangeListenerChanged;
                _rangeListener = null;
            }
        }

        private void OnRangeListenerChanged(object sender, DependencyPropertyListenerChangedEventArgs args)
        {
            OnRangeChanged((IRange)args.NewValue);
        }

        private void OnRangeChanged(IRange newValue)
        {
            // Range changes while the view is being built or not yet in the root visual must not
            // create model transactions.
            if (CreatingView || !IsViewAttachedInRootVisual())
                return;

            NationalInstruments.Core.Log.AssertIsNotNull(1848681261u, NumericPointerModel, "NumericPointerModel must not be null here.");

            var maximum = newValue.GetMaximum();
            var minimum = newValue.GetMinimum();
            if (_isRangeEqual == null)
            {
                _isRangeEqual = GenericMemberUtility.CreateMethodMaker<IRange, NumericPointerModel, bool>(() => IsRangeEqual<object>(null, null));
            }
            var type = PFTypes.ValriTorToRuntimeType(NumericPointerModel.ValueType);

            //We only need to write to the model if the range has actually changed.
            if (!_isRangeEqual.Make(type).Invoke(newValue, NumericPointerModel)
                && NumericPointerModel.TransactionManager != null)
            {
                BeginTransactionState shouldBeginTransaction = NumericPointerModel.TransactionManager.ShouldBeginTransaction();
                IActiveTransaction transaction = null;
                // With no transaction allowed, transaction stays null; using and Commit both
                // accept null.
                if (shouldBeginTransaction == BeginTransactionState.Allowed || shouldBeginTransaction == BeginTransactionState.AllowedAndDestinationDirty)
                    transaction = NumericPointerModel.TransactionManager.BeginTransaction("Update range and isinverted if nessessary", TransactionPurpose.User);
                using (transaction)
                {
                    if (shouldBeginTransaction != BeginTransactionState.PerformInTransactionContext)
                    {
                        // A pending scale inversion is run now, inside this transaction, so it is
                        // undone together with the range update.
                        if (InvertScaleDispatcher != null && InvertScaleDispatcher.Status == DispatcherOperationStatus.Pending)
                        {
                            InvertScaleDispatcher.Abort();
                            InvertScaleDispatcher = null;
                            InvertScale(NumericPointerModel);
                        }
                        // Maximum is set before Minimum; the same order is used in the side-effect
                        // branch below.
                        NumericPointerModel.Maximum = maximum;
                        NumericPointerModel.Minimum = minimum;
                    }
                    else
                    {
                        // When a transaction is being forced, the range is written in its own
                        // top-level generic transaction instead.
                        NumericPointerModel.TransactionManager.TransactTopLevel("Update range in response to side effect", TransactionPurpose.NonUser, () =>
                        {
                            NumericPointerModel.Maximum = maximum;
                            NumericPointerModel.Minimum = minimum;
                        });
                    }
                    transaction?.Commit();
                }
            }
        }

        /// <summary>
        /// Externally managed views count as attached only when the root modeled visual is one of
        /// their ancestors.
        /// </summary>
        private bool IsViewAttachedInRootVisual()
        {
            // We need to add this logic, otherwise an unwanted transaction is generated when the boolean control dragged out from the palette to the BD or FP.

            if (Entry.IsExternallyManaged)
            {
                var rootVisual = EditControl.RootModeledVisual;
                return VisualTreeWalker.FindAncestorOfType<FrameworkElement>(View, false, a => a == rootVisual, null) != null;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Both ranges are converted to TValue before comparing, so values equal after conversion,
        /// such as 3.0 and 3 for an integer type, count as equal.
        /// </summary>
        private static bool IsRangeEqual<TValue>(IRange newRange, NumericPointerModel model)
        {
            TValue convertedNewRangeMin = (TValue)Convert.ChangeType(newRange.GetMinimum(), typeof(TValue), CultureInfo.InvariantCulture);
            TValue convertedNewRangeMax = (TValue)Convert.ChangeType(newRange.GetMaximum(), typeof(TValue), CultureInfo.InvariantCulture);
            TValue convertedModelMin = (TValue)Convert.ChangeType(model.Minimum, typeof(TValue), CultureInfo.InvariantCulture);
            TValue convertedModelMax = (TValue)Convert.ChangeType(model.Maximum, typeof(TValue), CultureInfo.InvariantCulture);

            var op = ((IOpComparison<TValue>)DataTypeDescriptors.GetDescriptorInstance<TValue>());
            return op.Compare(convertedNewRangeMin, convertedModelMin) == 0 && op.Compare(convertedNewRangeMax, convertedModelMax) == 0;
        }

        /// <summary>
        /// Sizes are cut to int; a 100.7 by 40.2 rect gives a 100 by 40 bitmap with 100*40*4 =
        /// 16000 zero bytes.
        /// </summary>
        private ImageSource CreateImageFromContent(SMRect bounds)
        {
            byte[] pixelData = new byte[(int)bounds.Width * (int)bounds.Height * 4];

            // BGRA order, B,G,R,A = 0,0,0,0 means fully transparent black.
            BitmapSource bitmap = BitmapSource.Create(
                (int)bounds.Width,
                (int)bounds.Height,
                96,
                96,
                PixelFormats.Pbgra32,
                null,
                pixelData,
                (int)bounds.Width * 4);

            var dv = new DrawingVisual();
            using (DrawingContext drawingContext = dv.RenderOpen())
            {
                drawingContext.DrawImage(bitmap, new Rect(0, 0, (int)bounds.Width, (int)bounds.Height)); // this sets the background by turning on blackness of the background
                ((ISetNumericPointerProperties)this.Helper).Render(drawingContext);
            }
            // The result is a vector DrawingImage of the helper's render over the transparent
            // base, not a rasterized bitmap.
            return new DrawingImage(dv.Drawing);
        }

        /// <summary>
        /// Returns an image rendered from the content of the control
        /// </summary>
        public override PlatformImage GetContentPlaceholderImage(string name, SMRect bounds)
        {
            // Cast assumes PlatformImage has a conversion from ImageSource; name is not used.
            return (PlatformImage)CreateImageFromContent(bounds);
        }

        private CustomDivision GetCustomDivision(CustomDivisionModel divisionModel)
        {
            var customDivisionVM = EditControl.FindOrCreateViewModelForModel(this, divisionModel) as CustomDivisionViewModel;
            if(customDivisionVM != null)
            {
                customDivisionVM.EnsureViewCreated();
                var divisionView = (CustomDivision)customDivisionVM.ProxiedElement;
                // Brushes are copied only when set on the model, so unset values leave the
                // division's own defaults.
                if (NumericPointerModel.IsSet(NumericPointerModel.LabelBrushSymbol))
                {
                    divisionView.LabelBrush = NumericPointerModel.LabelBrush?.AsBrush;
                }
                if (NumericPointerModel.IsSet(NumericPointerModel.TickBrushSymbol))
                {
                    divisionView.TickBrush = NumericPointerModel.TickBrush?.AsBrush;
                }
                return divisionView;
            }
            else
            {
                // Callers add this null into the division lists without checking.
                return null;
            }
        }

        private void AddCustomDivisionComponents(FrameworkElement view)
        {
            if (!(view is INumericPointerControl))
            {
                return;
            }

            // Clears all three lists so a view recreated for the same model does not keep
            // duplicate divisions or map keys.
            _divisionEntries.Clear();
            BackingCustomDivisions.Clear();
            var customDivisionCollection = GetNumericScale(view).CustomDivisions;
            customDivisionCollection.Clear();
            var customDivisionsList = new List<CustomDivision>();
            foreach (var customDivisionModel in Element.Components.OfType<CustomDivisionModel>())
            {
                var divisionView = GetCustomDivision(customDivisionModel);
                customDivisionsList.Add(divisionView);
                _divisionEntries.Add(customDivisionModel, divisionView);
            }
            // Added in bulk with AddRange, in model component order, to both the scale and the
            // backing list.
            customDivisionCollection.AddRange(customDivisionsList);
            this.BackingCustomDivisions.AddRange(customDivisionsList);
        }

        private static NumericScale GetNumericScale(FrameworkElement view)
        {
            // Assumes the control's scale is a NumericScale; any other scale throws here.
            return (NumericScale)((INumericPointerControl)view).Scale;
        }

        #region Designer command
        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // The scale color command is offered only while this feature toggle is on; base
            // commands are added in either case.
            if (NationalInstruments.FeatureToggles.ControlsDesignFeatureToggles.AreNumericPointerUserConfigurableThemeColorsEnabled)
            {
                using (context.AddConfigurationPaneContent())
                {
                    using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                    {
                        using (context.AddGroup(ContentFontSettingCommand.ContentFontSubgroupCommand))
                        {
                            context.Add(CommandHelpers.CreateAdjacentSeparator(NationalInstruments.Controls.Design.NumericDesignerCommands.ScaleColorCommand, false));
                            context.Add(NationalInstruments.Controls.Design.NumericDesignerCommands.ScaleColorCommand, ColorBoxFactory.ForColorOnlyConfigurationPane);
                        }
                    }
                }
            }
            base.CreateCommandContent(context);
        }
        #endregion
    }
}
