/*
 * Links a design-time cartesian axis model to a runtime range-scale view, passing changes both
 * ways. Model property changes arrive through SetProperty and are written onto the proxied axis,
 * mostly by reflection over the model's AxisBaseType. View-side changes flow back through the
 * nested monitor and the helper's RangeChanged event, and both write to the model inside
 * transactions. InitializeView must run before any range, minor tick or removed grid-line
 * handling, because it creates the Helper those paths use. A view-side IsInverted edit is deferred
 * on the dispatcher, and OnRangeChanged can abort that pending operation and apply the inversion
 * inside its own range transaction.
 */
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;
using NationalInstruments.Controls.Design;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// ViewModel class for the cartesian axis.
    /// </summary>
    public class CartesianAxisViewModel : AxisViewModel, IGraphViewModelComponent
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CartesianAxisViewModel"/> class.
        /// </summary>
        /// <param name="model">A CartesianAxisModel that this will be the View Model for.</param>
        public CartesianAxisViewModel(CartesianAxisModel model) : base(model)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the underlying cartesian axis.
        /// </summary>
        /// <value>The underlying cartesian axis.</value>
        [Browsable(false)]
        public ICartesianAxis AxisElement
        {
            // Direct cast, so a proxied element that is not an ICartesianAxis throws instead of
            // yielding null.
            get { return (ICartesianAxis)ProxiedElement; }
        }

        /// <summary>
        /// Gets the underlying cartesian axis ModelBase.
        /// </summary>
        /// <value>The underlying cartesian axis ModelBase.</value>
        [Browsable(false)]
        public CartesianAxisModel AxisModel
        {
            // Direct cast of the base Model; the constructor hands the base a CartesianAxisModel.
            get { return (CartesianAxisModel)Model; }
        }

        #endregion

        #region Other Properties

        /// <summary>
        /// Gets the cartesian axis helper that helps ensure similar code to handle all types of cartesian axis.
        /// </summary>
        /// <value>The cartesian axis helper.</value>
        protected AxisViewHelper Helper { get; private set; }

        /// <summary>
        /// Gets the axis monitor associated with the AxisModel.
        /// </summary>
        /// <value>The axis monitor associated with the AxisModel.</value>
        protected object AxisMonitor { get; private set; }

        /// <summary>
        /// Gets or sets theView Model for the graph owner of this element.
        /// </summary>
        /// <value>The View Model for the graph owner of this element.</value>
        GraphBaseViewModel IGraphViewModelComponent.GraphOwner { get; set; }

        /// <summary>
        /// Gets an IViewMonitor associated with the underlying axis view.
        /// </summary>
        IViewMonitor IGraphViewModelComponent.ViewMonitor
        {
            get
            {
                // Exposes the monitor stored by CreateScaleMonitor; this is null until
                // CreateScaleMonitor has run.
                return (IViewMonitor)this.AxisMonitor;
            }
        }

        /// <summary>
        /// Supplies a single icon entry, so design renderings show the neutral cartesian axis
        /// image, whose resource is resolved against this type.
        /// </summary>
        protected override IEnumerable<RenderData> RenderData
        {
            get
            {
                yield return new ViewModelIconData(this)
                {
                    ImageUri = new NationalInstruments.SourceModel.ResourceUri(typeof(CartesianAxisViewModel), @"Resources/FrontPanel/NeutralCartesianAxis")
                };
            }
        }

        /// <summary>
        /// Holds the pending operation that the monitor queued for an IsInverted change;
        /// OnRangeChanged aborts it while it is still pending and then clears it.
        /// </summary>
        private System.Windows.Threading.DispatcherOperation InvertScaleDispatcher { get; set; }

        #endregion

        #region Public and Overridden Methods

        /// <summary>
        /// Soft selection uses the shared default soft-selection brush, while GetHardSelectAdorners
        /// keeps the adorner's own highlight, so the two states look different.
        /// </summary>
        public override IEnumerable<Adorner> GetSoftSelectAdorners()
        {
            yield return new HighlightAdorner(this.View)
            {
                HighlightBrush = SelectionToolViewModel.DefaultSoftSelectionBrush
            };
        }

        public override IEnumerable<Adorner> GetHardSelectAdorners()
        {
            yield return new HighlightAdorner(this.View);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Creates a scale element to be displayed for this scale.
        /// </summary>
        /// <returns></returns>
        protected override Scale CreateScaleView()
        {
            // The model's value type is turned into a CLR runtime type so that CreateViewForType
            // can switch on its TypeCode; for example, a double-valued axis yields an AxisDouble.
            var axisType = PFTypes.ValriTorToRuntimeType(this.AxisModel.ValueType);
            // The created axis must also derive from RangeScale; the monitor and RangeScaleElement
            // both treat the view as one.
            return (RangeScale)this.CreateViewForType(axisType);
        }

        /// <summary>
        /// Creates a monitor for a scale model and view.
        /// </summary>
        protected override object CreateScaleMonitor(Scale scale)
        {
            // The monitor is stored as well as returned so the ViewMonitor getter can hand it out;
            // the 'as' gives the monitor null rather than throwing when the scale is not a
            // RangeScale.
            this.AxisMonitor = new CartesianAxisViewMonitor<RangeScale, NationalInstruments.Controls.SourceModel.CartesianAxisModel>(
                this,
                scale as RangeScale);
            return this.AxisMonitor;
        }

        /// <summary>
        /// Initializes a view to show the relationship between the existing model and a newly created view.
        /// </summary>
        /// <param name="view"></param>
        protected override void InitializeView(object view)
        {
            Scale scaleView = (Scale)view;

            // The label template is built here from the label font alone; UpdateScaleLabelTemplate
            // later rebuilds it with the scale color as well.
            var labelDataTemplate = this.GetLabelTemplateForView(
                AxisModel.LabelFont,
                CartesianScaleLabelEditorHelper.LabelDataTemplateString);
            CartesianScaleLabelEditorHelper.SetupLabelForDesigner(this, scaleView, labelDataTemplate);

            // Copies the model's adjuster onto the view's attached ActualAdjuster property; the
            // monitor's listener ignores values that equal the model's, so this copy is not
            // written back.
            ScaleLegendCommandHost.SetActualAdjuster(scaleView, AxisModel.Adjuster);

            // The chart flag is set only for a ChartModel owner; nothing here sets it back to
            // false for other owners.
            if (this.AxisModel.Owner is ChartModel)
            {
                AxisHelpers.SetOwnerIsChart(scaleView, true);
            }
            // InitializeView can run again for a new view, so the handler is removed from the old
            // helper first; otherwise the old helper would keep calling OnRangeChanged.
            if (this.Helper != null)
            {
                this.Helper.RangeChanged -= this.OnRangeChanged;
            }
            var axisType = PFTypes.ValriTorToRuntimeType(this.AxisModel.ValueType);
            // The helper is picked by the same runtime value type as the view, through the
            // overridable CreateHelper.
            this.Helper = this.CreateHelper(axisType, (ICartesianAxis)scaleView);
            this.Helper.RangeChanged += this.OnRangeChanged;

            // Base initialization runs last, so Helper is already set if it leads to SetProperty
            // calls for Range or MinorTickVisibility.
            base.InitializeView(view);
        }

        /// <summary>
        /// Called when the range property of the axis changes.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">An <see cref="EventArgs"/> that holds the event data.</param>
        protected virtual void OnRangeChanged(object sender, EventArgs eventArgs)
        {
            // Without a model or a transaction manager the change is dropped, because there is
            // nothing to record it in.
            if (this.AxisModel == null || this.AxisModel.TransactionManager == null)
            {
                return;
            }
            var range = this.Helper.Range;
            var graphOwner = ((IGraphViewModelComponent)this).GraphOwner;
            // Interactive when the owning graph is doing a run-time update or an interactive
            // transaction is already open, otherwise Nominal; only the nested-transaction branch
            // below uses this purpose.
            var transactionPurpose = (graphOwner != null && graphOwner.IsRunTimeUpdate) ||
                                     this.AxisModel.TransactionManager.InteractiveTransactionOwner != null
                ? TransactionPurpose.Interactive
                : TransactionPurpose.Nominal;
            // Skipping equal ranges ends the round trip in which SetProperty pushes the model's
            // range into the helper, the helper raises RangeChanged, and this handler would write
            // the same value back.
            if (!Equals(range, this.AxisModel.Range))
            {
                // When a nested transaction may not begin here, the range is set in a top-level
                // transaction, which is always marked Interactive.
                if (this.AxisModel.TransactionManager.ShouldBeginTransaction() == BeginTransactionState.NotAllowed)
                {
                    this.AxisModel.TransactionManager.TransactTopLevel("changing range of axis in response to a side effect",
                        TransactionPurpose.Interactive, () =>
                        {
                            this.AxisModel.Range = range;
                        });
                }
                else
                {
                    // Otherwise the range is written in a nested transaction that is committed at
                    // the end of the block.
                    using (var transaction = this.AxisModel.TransactionManager.BeginTransaction("editing axis range", transactionPurpose))
                    {
                        this.AxisModel.Range = range;

                        // If range change came from invert plot operation, we need to abort the transaction
                        // for the invert property in order to have proper model updates, hence this workaround.
                        if (InvertScaleDispatcher != null && InvertScaleDispatcher.Status == DispatcherOperationStatus.Pending)
                        {
                            // Aborting stops the monitor's queued IsInverted write, and the toggle
                            // below applies the inversion in this same transaction, so range and
                            // inversion are committed together.
                            InvertScaleDispatcher.Abort();
                            this.InvertScaleDispatcher = null;
                            // A toggle is correct here because the monitor queues the operation
                            // only when the view's boolean differs from the model's.
                            this.AxisModel.IsInverted = !this.AxisModel.IsInverted;
                        }
                        transaction.Commit();
                    }
                }
            }
        }

        public override void SetLabelFontToView()
        {
            // A label font change rebuilds the whole label template, which also reapplies the
            // current scale color.
            UpdateScaleLabelTemplate();
        }

        protected override void ApplyScaleColorChangeToView(System.Windows.Media.SolidColorBrush scaleBrush)
        {
            // The base applies the brush first; the label template is then rebuilt so the tick
            // labels take the same color.
            base.ApplyScaleColorChangeToView(scaleBrush);
            UpdateScaleLabelTemplate();
        }

        /// <summary>
        /// Updates the scale label template using the current label template, label font, and color.
        /// </summary>
        private void UpdateScaleLabelTemplate()
        {
            // The model's color is converted into a source-model brush because
            // GetLabelTemplateForView takes a brush; the cast below fails if the converter returns
            // any other kind of object.
            var color = new SMColorToSMBrushConverter();
            var scaleModel = (ScaleBaseModel)this.Model;
            this.ScaleElement.LabelTemplate = this.GetLabelTemplateForView(
                scaleModel.LabelFont,
                (SMSolidColorBrush)color.Convert(scaleModel.ScaleColor, null, null, null),
                CartesianScaleLabelEditorHelper.LabelDataTemplateString);
        }

        /// <summary>
        /// Reaches the ValueFormatter that draws the major division labels; each of the three casts
        /// throws if the element, its major divisions or its presenter has a different type.
        /// </summary>
        private ValueFormatter ValuePresenterWithFont => (ValueFormatter)((ScaleLabeledDivisions)this.RangeScaleElement.MajorDivisions).LabelPresenter;

        /// <summary>
        /// Writes the model's content font onto the major-division label formatter; AddComponent
        /// calls this again after it replaces the major divisions.
        /// </summary>
        public override void SetContentFontToView() =>
            UIComponentViewModel.SetFontToValueFormatter(this.ValuePresenterWithFont, this.AxisModel.ContentFont);

        /// <summary>
        /// Adds configuration-pane groups after the base content, in this order: visual style,
        /// layout, format, scale, and then axis limit options when the owner is a cartesian graph.
        /// </summary>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                {
                    context.Add(GraphScaleCommands.SetAxisLabelVisibilityCommand, CheckBoxFactory.ForConfigurationPane);
                    context.Add(GraphScaleCommands.SetGridVisibilityCommand, CheckBoxFactory.ForConfigurationPane);
                    using (context.AddGroup(GraphCommands.LabelFontSubgroupCommand))
                    {
                        context.AddFontEditor(ContentFontSettingCommand.UIComponentModelLabelFontFamilyCommand,
                            ContentFontSettingCommand.UIComponentModelLabelFontSizeCommand,
                            ContentFontSettingCommand.UIComponentModelLabelFontStyleCommand);
                    }
                    using (context.AddGroup(ContentFontSettingCommand.ContentFontSubgroupCommand))
                    {
                        context.AddFontEditor(ContentFontSettingCommand.UIComponentModelContentFontFamilyCommand,
                            ContentFontSettingCommand.UIComponentModelContentFontSizeCommand,
                            ContentFontSettingCommand.UIComponentModelContentFontStyleCommand);
                    }
                }

                using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                {
                    // Only one location command is shown, and the axis orientation decides which
                    // one.
                    if (this.AxisModel.Orientation == SMOrientation.Horizontal)
                    {
                        context.Add(GraphScaleCommands.HorizontalAxisLocationCommand);
                    }
                    else
                    {
                        context.Add(GraphScaleCommands.VerticalAxisLocationCommand);
                    }
                }

                using (context.AddGroup(ConfigurationPaneCommands.FormatGroupCommand))
                {
                    GraphScaleCommands.AddAxisDisplayTypeContent(context);
                    GraphScaleCommands.AddAxisDigitsContent(context);

                    // Add the time value format editor only if time stamp improvements are enabled.
                    if (MocCommonFeatureToggles.AreTimeStampImprovementsEnabled)
                    {
                        context.AddTimeValueFormatEditor(GraphScaleCommands.EditTimeValueFormatCommand);
                    }
                }

                using (context.AddGroup(ConfigurationPaneCommands.ScaleGroupCommand))
                {
                    context.Add(GraphScaleCommands.InvertScaleCommand, CheckBoxFactory.ForConfigurationPane);
                    context.Add(GraphScaleCommands.ScaleLabelsCommandInstance, ChoiceRadioGroupFactory.ForConfigurationPane);
                    context.Add(GraphScaleCommands.ScaleTickMarksCommandInstance, ChoiceRadioGroupFactory.ForConfigurationPane);
                    context.Add(GraphScaleCommands.SetAxisAutoScaleCommand, ChoiceComboBoxFactory.ForConfigurationPane);
                    context.Add(GraphScaleCommands.SetAxisMappingCommandInstance, ChoiceRadioGroupFactory.ForConfigurationPane);

                    // If a time stamp absolute gen limit is used and the FT is enabled, we want to use a time stamp text box for the two range limit cards.
                    if (GraphScaleCommands.IsAbsoluteTimeFormatter(this.AxisModel.MajorDivisions.LabelPresenter) && ControlsDesignFeatureToggles.IsTimeStampTextBoxForAxisMinMaxValueEnabled)
                    {
                        context.Add(GraphScaleCommands.CartesianAxisRangeMinimumCommand, new TimeStampTextBoxFactory());
                        context.Add(GraphScaleCommands.CartesianAxisRangeMaximumCommand, new TimeStampTextBoxFactory());
                    }
                    // If a time stamp relative gen limit is used and the FT is enabled, we want to use a time stamp timespan text box for the two range limit cards.
                    else if (GraphScaleCommands.IsRelativeTimeFormatter(this.AxisModel.MajorDivisions.LabelPresenter) && ControlsDesignFeatureToggles.IsTimeStampTextBoxForAxisMinMaxValueEnabled)
                    {
                        // Minimum is set to PrecisionTimeSpan.MinValue, so the range limit editors
                        // accept time spans down to that value, including negative ones.
                        context.Add(GraphScaleCommands.CartesianAxisRangeMinimumCommand, new TimeStampTimeSpanTextBoxFactory() { Minimum = PrecisionTimeSpan.MinValue });
                        context.Add(GraphScaleCommands.CartesianAxisRangeMaximumCommand, new TimeStampTimeSpanTextBoxFactory() { Minimum = PrecisionTimeSpan.MinValue });
                    }
                    // The default case, where a Numeric Text Box will be displayed for the two range limit cards.
                    else
                    {
                        // In this default case the limits are edited as doubles whatever the axis
                        // value type is.
                        context.Add(GraphScaleCommands.CartesianAxisRangeMinimumCommand, new NumericTextBoxFactory(PFTypes.Double));
                        context.Add(GraphScaleCommands.CartesianAxisRangeMaximumCommand, new NumericTextBoxFactory(PFTypes.Double));
                    }
                }

                // Limit options are added only when the axis owner is a CartesianGraphModel.
                if (this.AxisModel.Owner is CartesianGraphModel)
                {
                    GraphScaleCommands.AddAxisLimitsOptionsContent(context);
                }
            }
        }

        /// <summary>
        /// The same proxied element as AxisElement, seen as a RangeScale; the cast throws if it is
        /// not one.
        /// </summary>
        private RangeScale RangeScaleElement => (RangeScale)this.ProxiedElement;

        /// <summary>
        /// Creates the axis view helper for the given value type and axis view.
        /// </summary>
        /// <param name="valueType">The value type of the axis.</param>
        /// <param name="view">The axis view.</param>
        /// <returns>The axis view helper.</returns>
        protected virtual AxisViewHelper CreateHelper(Type valueType, ICartesianAxis view)
        {
            // Overridable so a derived view model can supply a different helper; the default
            // chooses one by value type.
            return AxisViewHelper.CreateHelper(valueType, view);
        }

        /// <summary>
        /// Creates an appropriate ICartesianAxis proxied element depending on the TypeCode.
        /// </summary>
        /// <param name="axisType"></param>
        /// <returns></returns>
        protected virtual ICartesianAxis CreateViewForType(Type axisType)
        {
            // Each integer and floating-point TypeCode maps to the axis of the matching width and
            // sign, so Int32 yields AxisInt32; only the double axis gets extra setup.
            switch (Type.GetTypeCode(axisType))
            {
                case TypeCode.Byte:
                    return new AxisUInt8();
                case TypeCode.SByte:
                    return new AxisInt8();
                case TypeCode.Int16:
                    return new AxisInt16();
                case TypeCode.UInt16:
                    return new AxisUInt16();
                case TypeCode.Int32:
                    return new AxisInt32();
                case TypeCode.UInt32:
                    return new AxisUInt32();
                case TypeCode.Int64:
                    return new AxisInt64();
                case TypeCode.UInt64:
                    return new AxisUInt64();
                case TypeCode.Single:
                    return new AxisSingle();
                case TypeCode.Double:
                    // The double axis starts with no range adjuster and its own division and
                    // grid-line objects; its minor grid lines are stroked in the model's minor
                    // grid-line color, and SetMinorGridLinesColor later replaces that stroke.
                    var axis = new AxisDouble { Adjuster = RangeAdjuster.None };
                    axis.MajorDivisions = new RangeLabeledDivisions();
                    axis.MinorDivisions = new RangeDivisions();
                    axis.MinorGridLines = new GridLines { Stroke = new SolidColorBrush((Color)AxisModel.MinorGridLinesColor) };
                    return axis;
                default:
                    // Every other TypeCode, such as Boolean, Decimal, DateTime or String, falls
                    // through and is rejected.
                    throw new ArgumentException("Type must be a numeric type.");
            }
        }

        /// <summary>
        /// Adds a component to this component view model.
        /// </summary>
        /// <param name="componentViewModel">The component to add.</param>
        public override void AddComponent(IUIViewModel componentViewModel)
        {
            // The component's view must exist before its ProxiedElement can be attached to this
            // axis or to the graph.
            UIViewModelHelpers.EnsureViewCreated(componentViewModel);
            var gridLinesViewModel = componentViewModel as GridLinesViewModel;
            if (gridLinesViewModel != null)
            {
                // Grid lines and major divisions are set by reflection on the model's
                // AxisBaseType, so the property is found on the concrete typed axis whatever its
                // value type.
                this.AxisModel.AxisBaseType.GetProperty("MajorGridLines").SetValue(AxisElement, gridLinesViewModel.ProxiedElement, null);
            }
            else if (componentViewModel is RangeLabeledDivisionsViewModel)
            {
                var divisionsViewModel = (RangeLabeledDivisionsViewModel)componentViewModel;
                var divisions = divisionsViewModel.ProxiedElement;
                this.AxisModel.AxisBaseType.GetProperty("MajorDivisions").SetValue(AxisElement, divisions, null);
                // The content font lives on the major divisions' label formatter, which was just
                // replaced, so it is applied again.
                this.SetContentFontToView();
            }
            else if (componentViewModel is RangeLimitViewModel)
            {
                var limitViewModel = (RangeLimitViewModel)componentViewModel;
                // A limit's owner's owner is the graph container; limits are drawn as children of
                // the LayeredGraph rather than of the axis, so the graph's view model is found or
                // created to reach that element.
                var graphContainer = limitViewModel.LimitModel.Owner.Owner;
                var graphViewModel = (GraphBaseViewModel)this.EditControl.FindOrCreateViewModelForModel(null, graphContainer);
                var graph = (LayeredGraph)graphViewModel.ProxiedElement;
                graph.Children.Add(limitViewModel.ProxiedElement);
            }
            // Base handling runs for every component type, after this axis has attached the
            // component's element.
            base.AddComponent(componentViewModel);
        }

        /// <summary>
        /// Undoes what AddComponent attached when the matching model component is removed; base
        /// handling runs first.
        /// </summary>
        public override void ComponentRemoved(NationalInstruments.SourceModel.Element owner, NationalInstruments.SourceModel.Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);
            // Removed grid lines are cleared through the helper's grid-lines property, which needs
            // InitializeView to have run; removed major divisions are replaced by a new
            // RangeLabeledDivisions, so the axis still has a divisions object.
            if (oldComponent is GridLinesModel)
            {
                ((DependencyObject)AxisElement).ClearValue(Helper.GridLinesProperty);
            }
            else if (oldComponent is RangeLabeledDivisionsModel)
            {
                ((RangeScale)AxisElement).MajorDivisions = new RangeLabeledDivisions();
            }
        }

        /// <summary>
        /// Writes model property changes onto the proxied runtime axis, converting source-model
        /// enums to WPF values where needed; names not handled here go to the base.
        /// </summary>
        protected override void SetProperty(DynamicProperties.PropertySymbol identifier, object value)
        {
            var propertyName = identifier.Name;
            switch (propertyName)
            {
                case nameof(CartesianAxisModel.Range):
                    // Setting the helper's range can raise RangeChanged; OnRangeChanged then finds
                    // the range equal to the model's and writes nothing.
                    this.Helper.Range = (IRange)value;
                    break;
                case nameof(CartesianAxisModel.Orientation):
                    {
                        var property = this.AxisModel.AxisBaseType.GetProperty("Orientation");
                        var smOrientation = (SMOrientation)value;
                        var orientation = NationalInstruments.Controls.Runtime.SMOrientationConverter.ToOrientation(smOrientation);
                        property.SetValue(ProxiedElement, orientation, null);
                    }
                    break;
                case nameof(CartesianAxisModel.Location):
                    {
                        var location = (NationalInstruments.Controls.RelativeLocation)value;
                        this.AxisModel.AxisBaseType.GetProperty("Location").SetValue(this.ProxiedElement, location, null);
                        // Label padding depends on whether the new location is near or far.
                        this.EnsureLabelPresenterHasProperPadding(location);
                        // Rebinding waits until Background priority, after the layout for the new
                        // location has had a chance to run, and the adorners are then refreshed to
                        // follow the moved axis.
                        Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,
                            (Action)delegate
                            {
                                this.UpdateViews();
                                SelectionToolViewModel.RefreshAdorners(View);
                            });
                    }
                    break;
                case nameof(CartesianAxisModel.LabelVisibility):
                    {
                        var property = this.AxisModel.AxisBaseType.GetProperty("LabelVisibility");
                        var smVisibility = (SMVisibility)value;
                        var visibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.ToVisibility(smVisibility);
                        property.SetValue(this.ProxiedElement, visibility, null);
                    }
                    break;
                case nameof(CartesianAxisModel.ScaleKind):
                    // The value is passed on unchanged, so the model's value must already have the
                    // runtime property's type for the reflected set to succeed.
                    this.AxisModel.AxisBaseType.GetProperty("ScaleKind").SetValue(this.ProxiedElement, value, null);
                    break;
                case nameof(CartesianAxisModel.IsInverted):
                    this.AxisModel.AxisBaseType.GetProperty("IsInverted").SetValue(this.ProxiedElement, value, null);
                    break;
                case nameof(CartesianAxisModel.MinorTickVisibility):
                    {
                        var visibility = NationalInstruments.Controls.Runtime.SMVisibilityConverter.ToVisibility((SMVisibility)value);
                        // Minor tick visibility is set through the helper's minor divisions, so it
                        // needs InitializeView to have created Helper.
                        this.Helper.MinorDivisions.TickVisibility = visibility;
                    }
                    break;
                case nameof(CartesianAxisModel.Adjuster):
                    {
                        var adjuster = (RangeAdjuster)value;
                        // Every adjuster becomes the actual adjuster, but only an unlocked one is
                        // also stored as the previous adjuster, so the previous adjuster keeps the
                        // last value that was not locked.
                        ScaleLegendCommandHost.SetActualAdjuster((DependencyObject)this.ProxiedElement, adjuster);
                        if (!ScaleLegendCommandHost.IsAxisLocked(adjuster))
                        {
                            ScaleLegendCommandHost.SetPreviousAdjuster((DependencyObject)this.ProxiedElement, adjuster);
                        }
                    }
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// Replaces the whole stroke brush rather than changing the color of the existing brush.
        /// </summary>
        protected override void SetMinorGridLinesColor(Color gridLinesColor)
        {
            ((AxisDouble)this.ProxiedElement).MinorGridLines.Stroke = new SolidColorBrush(gridLinesColor);
        }

        /// <summary>
        /// Watches the scale's ScaleKind, IsInverted and Location, plus its attached
        /// ActualAdjuster, and writes their changes back to the model.
        /// </summary>
        private class CartesianAxisViewMonitor<TView, TModel> : ScaleViewMonitor<TView, TModel>
            where TView : RangeScale
            where TModel : CartesianAxisModel
        {
            #region Dependency Properties

            /// <summary>
            /// Registered with type object so it can hold the runtime scale kind; the model setter
            /// casts the value to RangeScaleKind.
            /// </summary>
            public static readonly DependencyProperty ScaleKindProperty = DependencyProperty.Register("ScaleKind",
                typeof(object), typeof(CartesianAxisViewMonitor<TView, TModel>),
                new PropertyMetadata(OnPropertyChanged));

            public static readonly DependencyProperty IsInvertedProperty = DependencyProperty.Register("IsInverted",
                typeof(bool), typeof(CartesianAxisViewMonitor<TView, TModel>),
                new PropertyMetadata(OnPropertyChanged));

            public static readonly DependencyProperty LocationProperty = DependencyProperty.Register("Location",
                typeof(NationalInstruments.Controls.RelativeLocation), typeof(CartesianAxisViewMonitor<TView, TModel>),
                new PropertyMetadata(OnPropertyChanged));

            #endregion

            #region Member Variables

            /// <summary>
            /// Listens to the attached ActualAdjuster property, which is not part of the monitored
            /// property list, so it is watched separately.
            /// </summary>
            private readonly NationalInstruments.Controls.Internal.DependencyPropertyListener _actualAdjusterListener;

            #endregion

            #region Constructors

            /// <summary>
            /// Properties passed in by the caller are merged with this monitor's three, and the
            /// base monitor watches all of them.
            /// </summary>
            public CartesianAxisViewMonitor(ScaleBaseViewModel owner, TView scale, params DependencyProperty[] properties)
                : base(owner, scale,
                    AddBaseProperties(
                        properties,
                        new DependencyProperty[] { ScaleKindProperty, IsInvertedProperty, LocationProperty }))
            {
                _actualAdjusterListener = new NationalInstruments.Controls.Internal.DependencyPropertyListener(scale, ScaleLegendCommandHost.ActualAdjusterProperty);
                _actualAdjusterListener.Changed += ActualAdjusterListenerOnChanged;
            }

            #endregion

            private void ActualAdjusterListenerOnChanged(object sender, NationalInstruments.Controls.Internal.DependencyPropertyListenerChangedEventArgs e)
            {
                var model = Owner.Model as CartesianAxisModel;
                if (model is null || model.TransactionManager is null)
                {
                    return;
                }
                // The attached value must be a RangeAdjuster; a value equal to the model's is
                // ignored, which stops SetProperty's own writes from coming back as edits.
                var adjuster = (RangeAdjuster)e.NewValue;
                if (!Equals(adjuster, model.Adjuster))
                {
                    var cannotBeginTransaction = model.TransactionManager.ShouldBeginTransaction() == BeginTransactionState.NotAllowed;
                    var isInteractive = model.TransactionManager.InteractiveTransactionOwner != null;
                    // A top-level transaction is used when nesting is not allowed or no
                    // interactive transaction is open; otherwise a nested Interactive transaction
                    // is used. For example, nesting allowed with no interactive owner gives a
                    // top-level Nominal transaction.
                    var useTransactTopLevel = cannotBeginTransaction || !isInteractive;
                    var purpose = cannotBeginTransaction || isInteractive ? TransactionPurpose.Interactive : TransactionPurpose.Nominal;

                    if (useTransactTopLevel)
                    {
                        model.TransactionManager.TransactTopLevel("editing axis adjuster", purpose,
                            () => { model.Adjuster = adjuster; });
                    }
                    else
                    {
                        using (var activeTransaction = model.TransactionManager.BeginTransaction("editing axis adjuster", purpose))
                        {
                            model.Adjuster = adjuster;
                            activeTransaction.Commit();
                        }
                    }
                }
            }

            protected override void SetModelProperty(TModel model, string propertyName, object value)
            {
                // Only an IsInverted value that differs from the model's is deferred; it is queued
                // on the dispatcher, and the operation is stored on the owning view model so that
                // OnRangeChanged can abort it.
                if (propertyName == "IsInverted" && !model.IsInverted.Equals((bool)value))
                {
                    CartesianAxisViewModel viewModel = (CartesianAxisViewModel)Owner;
                    viewModel.InvertScaleDispatcher = Dispatcher.BeginInvoke((Action)(() =>
                    {
                        // The update condition is checked when the queued operation runs, not when
                        // it is queued.
                        if (ShouldUpdateModelProperty(model))
                        {
                            base.SetModelProperty(model, propertyName, value);
                        }
                    }));
                    // Nothing is written now; the model changes when the queued operation runs, or
                    // when OnRangeChanged aborts it and toggles the value itself.
                    return;
                }
                base.SetModelProperty(model, propertyName, value);
            }

            /// <summary>
            /// Maps the three extra monitored properties to typed model setters; every other name
            /// goes to the base.
            /// </summary>
            protected override void SetProperty(TModel model, string propertyName, object value)
            {
                switch (propertyName)
                {
                    case nameof(CartesianAxisModel.ScaleKind):
                        model.ScaleKind = (RangeScaleKind)value;
                        break;
                    case nameof(CartesianAxisModel.IsInverted):
                        model.IsInverted = (bool)value;
                        break;
                    case nameof(CartesianAxisModel.Location):
                        model.Location = (NationalInstruments.Controls.RelativeLocation)value;
                        break;
                    default:
                        base.SetProperty(model, propertyName, value);
                        break;
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// A Near location pads the labels by 4 on the right, and any other location pads them by 4
        /// on the left; nothing happens when there are no divisions or no label presenter.
        /// </summary>
        private void EnsureLabelPresenterHasProperPadding(NationalInstruments.Controls.RelativeLocation location)
        {
            var divisions = Helper.MajorDivisions;
            if (divisions != null && divisions.LabelPresenter != null)
            {
                ((ValueFormatter)divisions.LabelPresenter).Padding = location == NationalInstruments.Controls.RelativeLocation.Near
                    ? new Thickness { Right = 4 }
                    : new Thickness { Left = 4 };
            }
        }

        /// <summary>
        /// Rebinds this view model to the scale host that shows the axis at its current location;
        /// once both hosts are cached they are reused, and while either is missing the visual tree
        /// is searched again.
        /// </summary>
        private void UpdateViews()
        {
            var graphParent = (UIElement)((AxisDouble)this.ProxiedElement).GraphParent;
            if (graphParent != null)
            {
                // Clears this view model from the current view before binding to the host.
                NationalInstruments.Core.ViewModelBase.SetViewModel(this.View, null);
                if (_nearView != null && _farView != null)
                {
                    this.BindToView(this.GetCurrentView());
                }
                else
                {
                    // Only hosts under the graph whose Scale is this axis are matched, one at the
                    // near target position and one at the far; a result is null when no such host
                    // exists.
                    IEnumerable<ScaleHost> axesHosts = VisualTreeWalker.FindVisualChildren<ScaleHost>(graphParent);
                    ScaleHost nearScaleHost = axesHosts.FirstOrDefault(delegate (ScaleHost scaleHost)
                        {
                            return ((RelativePosition)LayeredGraph.GetTargetPosition(scaleHost) == RelativePosition.Near && scaleHost.Scale == this.ProxiedElement);
                        });
                    ScaleHost farScaleHost = axesHosts.FirstOrDefault(delegate (ScaleHost scaleHost)
                        {
                            return ((RelativePosition)LayeredGraph.GetTargetPosition(scaleHost) == RelativePosition.Far && scaleHost.Scale == this.ProxiedElement);
                        });
                    this._nearView = nearScaleHost;
                    this._farView = farScaleHost;
                    this.BindToView(this.GetCurrentView());
                }
            }
        }

        /// <summary>
        /// The Far location uses the far host; every other location, Near included, uses the near
        /// host.
        /// </summary>
        private PlatformVisual GetCurrentView()
        {
            if (this.AxisModel.Location == NationalInstruments.Controls.RelativeLocation.Far)
            {
                return _farView;
            }
            return _nearView;
        }

        #endregion

        /// <summary>
        /// Cached scale hosts for the two locations; UpdateViews fills them and GetCurrentView
        /// picks between them.
        /// </summary>
        private PlatformVisual _nearView = null;
        private PlatformVisual _farView = null;
    }
}
