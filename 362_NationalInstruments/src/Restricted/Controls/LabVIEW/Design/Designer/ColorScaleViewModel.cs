/*
 * Lets a graph's color scale be edited in the designer and keeps two representations in step: the
 * ColorScaleModel and a ColorScaleDouble view. SetProperty copies model values onto the view. The
 * nested ColorScaleViewMonitor carries view-side changes (inversion, adjuster) back into the model
 * inside transactions. OnRangeChanged rebuilds the model's gradient stops when the view's marker
 * range moves. A pending inversion is queued on the dispatcher and kept in InvertScaleDispatcher,
 * so a later range edit in the same transaction can cancel it and apply the flip itself. Detach
 * must be called when the element is removed, to unhook the observer and the RangeChanged handler
 * that InitializeView added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using NationalInstruments.DataTypes;
using NationalInstruments.Controls;
using NationalInstruments.Controls.SourceModel;

using NationalInstruments.SourceModel;

using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using ColorScaleModel = NationalInstruments.Controls.SourceModel.ColorScaleModel;
using NationalInstruments.Controls.Shell;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// The model passed in must be a ColorScaleModel at run time, because ColorScaleModel casts
    /// Model to that type.
    /// </summary>
    public class ColorScaleViewModel : ScaleBaseViewModel, IGraphViewModelComponent
    {
        public ColorScaleViewModel(NationalInstruments.Controls.SourceModel.ScaleModel model) : base(model)
        {
        }

        public ColorScaleDouble ColorScaleElement => ((ColorScaleDouble)ProxiedElement);

        public NationalInstruments.Controls.SourceModel.ColorScaleModel ColorScaleModel => ((NationalInstruments.Controls.SourceModel.ColorScaleModel)Model);

        #region Attach/Detach

        /// <summary>
        /// Method called when Element is removed during copy and paste,
        /// remove the ViewModel from all notifications to avoid memory leak,
        /// ViewModel is left dangling unless explicitly removed from notification.
        /// </summary>
        public void Detach()
        {
            // This undoes the two subscriptions: the notification observer, and the RangeChanged
            // handler attached in InitializeView. If the handler were left attached, the view
            // would keep this view model alive.
            TransactionManager.NotificationManager.RemoveObserver(Element, this);
            if (ColorScaleElement != null)
                ColorScaleElement.RangeChanged -= OnRangeChanged;
        }
        #endregion

        public override void SetLabelFontToView()
        {
            UpdateScaleLabelTemplate(ColorScaleElement);
        }

        /// <summary>
        /// The new scale starts with its label collapsed and no automatic range adjustment. Its
        /// major-division labels use a GeneralValueFormatter built from two format strings, with a
        /// left padding of 4.
        /// </summary>
        protected override Scale CreateScaleView()
        {
            var colorScale = new ColorScaleDouble
            {
                Label = NationalInstruments.Controls.LabVIEW.Design.Resources.LocalizedStrings.ColorScale_DisplayName,
                LabelVisibility = Visibility.Collapsed,
                Adjuster = RangeAdjuster.None,
                MajorDivisions = new ScaleLabeledDivisions()
                {
                    LabelPresenter = new GeneralValueFormatter("G6", "0.00E0") { Padding = new Thickness { Left = 4.0 } }
                }
            };
            return colorScale;
        }

        protected override void InitializeView(object view)
        {
            var currentView = (ColorScaleDouble)view;
            // The label template is set up before the base initialization runs. The model's
            // adjuster is written into the ActualAdjuster attached property, so the view starts
            // with the stored adjustment mode.
            UpdateScaleLabelTemplate(currentView);

            ScaleLegendCommandHost.SetActualAdjuster(currentView, ColorScaleModel.Adjuster);
            // Subscribed here and removed in Detach, so each created view has exactly one handler
            // to undo.
            currentView.RangeChanged += OnRangeChanged;

            base.InitializeView(view);
        }

        private void UpdateScaleLabelTemplate(Scale view)
        {
            var baseModel = (NationalInstruments.Controls.SourceModel.ScaleBaseModel)Model;
            var converter = new SMColorToSMBrushConverter();
            // The model's SMColor is converted to a solid brush, so the designer label is drawn in
            // the scale color and the model's label font.
            var legendScaleLabelTemplate = GetLabelTemplateForView(baseModel.LabelFont, (SMSolidColorBrush)converter.Convert(baseModel.ScaleColor, null, null, null), CartesianScaleLabelEditorHelper.LabelDataTemplateString);
            CartesianScaleLabelEditorHelper.SetupLabelForDesigner(this, view, legendScaleLabelTemplate);
        }

        #region Monitor
        private void OnRangeChanged(object sender, EventArgs eventArgs)
        {
            // The model range is taken from the first and last gradient-stop offsets, and the view
            // range from the first and last marker values. For example, a model of 0..10 with view
            // markers now at 0..20 gives different ranges, so the model is rewritten. A view at
            // 0..10 returns early.
            var colorScaleModel = ((NationalInstruments.Controls.SourceModel.ColorScaleModel)Model);
            //Check if markers changed, color scale solicits change from user interaction
            Range<double> oldRange = new Range<double>(colorScaleModel.Markers.GradientStops[0].Offset,
                colorScaleModel.Markers.GradientStops[colorScaleModel.Markers.GradientStops.Count - 1].Offset);
            Range<double> range = new Range<double>(System.Convert.ToDouble(ColorScaleElement.Markers[0].Value),
                System.Convert.ToDouble(ColorScaleElement.Markers[ColorScaleElement.Markers.Count - 1].Value));
            if (oldRange == range) //no point in updating the model
                return;
            // Each new stop pairs the model's color at index i with the view marker's value at the
            // same index. Colors come from the model and positions from the view, so the count of
            // view markers must not exceed the count of model stops.
            var stops = new List<SMGradientStop>();
            for (int i = 0; i < ColorScaleElement.Markers.Count; i++)
            {
                var gradientStop = new SMGradientStop((colorScaleModel).Markers.GradientStops[i].Color, System.Convert.ToDouble(ColorScaleElement.Markers[i].Value, System.Globalization.CultureInfo.InvariantCulture));
                stops.Add(gradientStop);
            }

            // With no transaction open, the markers are written in a new top-level non-user
            // transaction. Otherwise a nested transaction is used, which also folds in any pending
            // inversion before committing.
            if (((Element)Model).TransactionManager.ShouldBeginTransaction() is BeginTransactionState.Allowed or BeginTransactionState.AllowedAndDestinationDirty) //If the editor is not in a transaction already
            {
                ((Element)Model).TransactionManager.TransactTopLevel("changing range of axis in response to a side effect", TransactionPurpose.NonUser, delegate
                {
                    ((ColorScaleModel)Model).Markers = new SMLinearGradientBrush(stops);
                });
            }
            else
            {
                using (var trans = ((Element)Model).TransactionManager.BeginTransaction("editing axis range"))
                {
                    ((ColorScaleModel)Model).Markers = new SMLinearGradientBrush(stops);
                    TryToInvertScale(((ColorScaleModel)Model));
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// The only pending inversion is the one queued by the monitor's SetModelProperty. Aborting
        /// it and flipping IsInverted here puts the flip into the same transaction as the new
        /// markers, instead of a later separate save.
        /// </summary>
        private void TryToInvertScale(ColorScaleModel model)
        {
            if (InvertScaleDispatcher != null && InvertScaleDispatcher.Status == DispatcherOperationStatus.Pending)
            {
                InvertScaleDispatcher.Abort();
                InvertScaleDispatcher = null;
                model.IsInverted = !model.IsInverted; // already updated scale via monitor and swapped all crossing indices.
            }
        }

        /// <summary>
        /// Each case copies one model property onto the view; names not handled here fall through
        /// to the base class.
        /// </summary>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            switch (identifier.Name)
            {
                case "Location":
                    ColorScaleElement.Location = (NationalInstruments.Controls.RelativeLocation)value;
                    break;
                case "ScaleKind":
                    ColorScaleElement.ScaleKind = (RangeScaleKind)value;
                    break;
                case "Adjuster":
                    // The adjuster is set through the attached ActualAdjuster property rather than
                    // on the element. The monitor listens to that property but writes back only
                    // when the value differs from the model's, so this round trip makes no
                    // transaction.
                    ScaleLegendCommandHost.SetActualAdjuster((DependencyObject)ProxiedElement, (RangeAdjuster)value);
                    break;
                case "HighColor":
                    ColorScaleElement.HighColor = (System.Windows.Media.Color)(SMColor)value;
                    break;
                case "LowColor":
                    ColorScaleElement.LowColor = (System.Windows.Media.Color)(SMColor)value;
                    break;
                case "IsInverted":
                    ColorScaleElement.IsInverted = (bool)value;
                    break;
                case "Markers":
                    // Each gradient stop's offset becomes a marker value, so stop offsets carry
                    // scale values, not 0..1 fractions.
                    var markers = ((SMLinearGradientBrush)value).GradientStops.Select(s =>
                        new ColorScaleMarker(s.Offset, (System.Windows.Media.Color)s.Color));
                    ColorScaleElement.Markers.ReplaceAll(markers);
                    break;
                case "ScaleColor":
                    // One brush is shared by ticks and labels. SetLabelFontToView then rebuilds
                    // the label template, which reads ScaleColor from the model.
                    var solidBrush = new System.Windows.Media.SolidColorBrush(((SMColor)value).ToPlatformColor());
                    ColorScaleElement.MajorDivisions.TickBrush = solidBrush;
                    ColorScaleElement.MajorDivisions.LabelBrush = solidBrush;
                    SetLabelFontToView();
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.DefaultGroupCommand))
                {
                    // Adds the settings button and two font editors (label font and content font)
                    // to the default group.
                    context.Add(NationalInstruments.Controls.Design.GraphCommands.ColorScaleSettingsCommand, ButtonFactory.ForConfigurationPane);

                    // Label font settings
                    using (context.AddGroup(NationalInstruments.Controls.Design.GraphCommands.LabelFontSubgroupCommand))
                    {
                        FontEditorHelpers.AddFontEditor(context, ContentFontSettingCommand.UIComponentModelLabelFontFamilyCommand, ContentFontSettingCommand.UIComponentModelLabelFontSizeCommand, ContentFontSettingCommand.UIComponentModelLabelFontStyleCommand);
                    }

                    // Content font settings
                    using (context.AddGroup(ContentFontSettingCommand.ContentFontSubgroupCommand))
                    {
                        FontEditorHelpers.AddFontEditor(context, ContentFontSettingCommand.UIComponentModelContentFontFamilyCommand, ContentFontSettingCommand.UIComponentModelContentFontSizeCommand, ContentFontSettingCommand.UIComponentModelContentFontStyleCommand);
                    }
                }
            }
        }

        /// <summary>
        /// This assumes the major divisions' LabelPresenter is a ValueFormatter, as CreateScaleView
        /// sets it; another presenter type makes the cast throw.
        /// </summary>
        private ValueFormatter ValuePresenterWithFont => (ValueFormatter)ColorScaleElement.MajorDivisions.LabelPresenter;

        public override void AddComponent(IUIViewModel componentViewModel)
        {
            // The component's view is created first so its ProxiedElement exists before being
            // assigned as MajorDivisions.
            UIViewModelHelpers.EnsureViewCreated(componentViewModel); //The ComponentView needs to be created for Binding to occur
            if (componentViewModel is RangeLabeledDivisionsViewModel divisionsViewModel)
            {
                // Swapping in new divisions drops the font and brushes set on the old ones, so
                // both are applied again to the new object.
                ColorScaleElement.MajorDivisions = (ScaleLabeledDivisions)divisionsViewModel.ProxiedElement;
                SetContentFontToView();
                InitializeMajorDivisionsBrushProperties(ColorScaleElement.MajorDivisions);
            }
            base.AddComponent(componentViewModel);
        }

        private void InitializeMajorDivisionsBrushProperties(ScaleLabeledDivisions majorDivisions)
        {
            var brush = new SolidColorBrush((System.Windows.Media.Color)ColorScaleModel.ScaleColor);
            majorDivisions.TickBrush = brush;
            majorDivisions.LabelBrush = brush;
        }

        public override void SetContentFontToView()
        {
            SetFontToValueFormatter(ValuePresenterWithFont, ColorScaleModel.ContentFont);
        }

        #endregion

        /// <summary>
        /// Set in CreateScaleMonitor. Until then it is null, and so is the ViewMonitor that
        /// IGraphViewModelComponent exposes.
        /// </summary>
        private object _axisMonitor;

        GraphBaseViewModel IGraphViewModelComponent.GraphOwner { get; set; }
        IViewMonitor IGraphViewModelComponent.ViewMonitor => (IViewMonitor)_axisMonitor;

        protected override IEnumerable<RenderData> RenderData
        {
            get
            {
                yield return new ViewModelIconData(this)
                {
                    ImageUri = new ResourceUri(typeof(ColorScaleViewModel), "Resources/FrontPanel/NeutralColorScale")
                };
            }
        }

        /// <summary>
        /// Holds the dispatcher operation queued for an inversion, so TryToInvertScale can find it
        /// while it is still pending and abort it.
        /// </summary>
        private DispatcherOperation InvertScaleDispatcher { get; set; }

        protected override object CreateScaleMonitor(Scale scale)
        {
            _axisMonitor = new ColorScaleViewMonitor<ColorScaleDouble, ColorScaleModel>(this, (ColorScaleDouble)scale);
            return _axisMonitor;
        }

        /// <summary>
        /// Extends the scale monitor with an IsInverted property and an ActualAdjuster listener, so
        /// inversion and adjuster changes made in the view reach the model.
        /// </summary>
        private class ColorScaleViewMonitor<TView, TModel> : ScaleViewMonitor<TView, TModel>
            where TView : Scale where TModel : ColorScaleModel
        {
            private readonly DependencyPropertyListener _actualAdjusterListener;

            public ColorScaleViewMonitor(ScaleBaseViewModel owner, TView scale, params DependencyProperty[] properties)
                : base(owner, scale, AddBaseProperties(properties, IsInvertedProperty))
            {
                //handle the scenario where the scale range is adjusted by user interaction
                _actualAdjusterListener = new DependencyPropertyListener(scale, ScaleLegendCommandHost.ActualAdjusterProperty);
                // This listener catches range adjustments made by user interaction, which the base
                // monitor's property list does not cover.
                _actualAdjusterListener.Changed += ActualAdjusterListenerOnChanged;
            }

            private void ActualAdjusterListenerOnChanged(object sender, DependencyPropertyListenerChangedEventArgs e)
            {
                var scaleModel = Owner.Model as ColorScaleModel;
                if (scaleModel?.TransactionManager == null) return;
                var newAdjustedValue = (RangeAdjuster)e.NewValue;
                // Nothing happens when the view's adjuster already equals the model's. That is the
                // case when the change came from SetProperty.
                if(!object.Equals(newAdjustedValue, scaleModel.Adjuster))
                {
                    //If the editor is not in a transaction already
                    bool notInTransaction = scaleModel.TransactionManager.ShouldBeginTransaction() is BeginTransactionState.Allowed or BeginTransactionState.AllowedAndDestinationDirty;
                    bool interactive = scaleModel.TransactionManager.InteractiveTransactionOwner != null;
                    // Three cases result. With no transaction open, a top-level non-user
                    // transaction is used. Inside an interactive transaction, a nested non-user
                    // one is used. Inside a non-interactive transaction, a top-level user
                    // transaction is used.
                    bool topLevel = notInTransaction || !interactive;
                    TransactionPurpose purpose = notInTransaction || interactive ? TransactionPurpose.NonUser : TransactionPurpose.User;
                    if (topLevel)
                    {
                        scaleModel.TransactionManager.TransactTopLevel("editing axis adjuster", purpose, () =>
                            {
                                scaleModel.Adjuster = newAdjustedValue;
                            });
                    }
                    else
                    {
                        using (var trans = scaleModel.TransactionManager.BeginTransaction("editing axis adjuster", purpose))
                        {
                            scaleModel.Adjuster = newAdjustedValue;
                            trans.Commit();
                        }
                    }
                }
            }

            protected override void SetModelProperty(TModel model, string propertyName, object value)
            {
                switch (propertyName)
                {
                    case "IsInverted":
                        var viewModel = (ColorScaleViewModel)Owner;
                        // The write is deferred only when the value differs and the manager is not
                        // transacting. The queued action checks ShouldUpdateModelProperty again
                        // when it runs, because the state may have changed by then.
                        if (!model.IsInverted.Equals((bool)value) && !model.TransactionManager.IsTransacting)
                        {
                            //Prevent inverting the Scale (which saves) if the user is performing an interactive transaction on the Scale.
                            viewModel.InvertScaleDispatcher = Dispatcher.BeginInvoke(
                            new Action(() =>
                            {
                                if (ShouldUpdateModelProperty(model))
                                    base.SetModelProperty(model, propertyName, value);
                            }));
                        }
                        break;
                    default:
                        base.SetModelProperty(model, propertyName, value);
                        break;
                }
            }

            protected override void SetProperty(TModel model, string propertyName, object value)
            {
                switch (propertyName)
                {
                    case "IsInverted":
                        // Unlike SetModelProperty, this assigns IsInverted at once, with no
                        // dispatcher step.
                        model.IsInverted = (bool)value;
                        break;
                    default:
                        base.SetProperty(model, propertyName, value);
                        break;
                }
            }

            /// <summary>
            /// Registered on the monitor type and added to the base property list in the
            /// constructor. Changes go to the base OnPropertyChanged handler.
            /// </summary>
            public static readonly DependencyProperty IsInvertedProperty = DependencyProperty.Register(
                "IsInverted",
                typeof(bool),
                typeof(ColorScaleViewMonitor<TView, TModel>),
                new PropertyMetadata(OnPropertyChanged));
        }
    }
}
